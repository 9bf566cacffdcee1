/*
 * Reads and writes ProjectApplyMajorDetails8 records by calling stored procedures through
 * DBHelper. NewEntityFromReader maps every result row into a ProjectApplyMajorDetails8Info. Insert
 * and Update defer to DBBase. Delete and GetByID use fixed procedure names keyed by @detailsid.
 * Search, FuzzySearch and the two count methods derive the procedure name from the condition
 * object's prefix and a suffix, then pass the condition parameters to SearchHelp (paged rows) or
 * GetCountHelp (a total). Database errors are rethrown as ProjectException, with SQL errors
 * carrying an offset error code.
 */
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SqlClient; 
using com.solletra.project.module.bases; 
using com.solletra.project.module.utility; 
namespace com.solletra.project.module.dataaccess{ 
	/// <summary> 
	///	DBHelper for Entity: ProjectApplyMajorDetails8 
	/// </summary> 
	public class DBProjectApplyMajorDetails8 : DBBase { 
		/// <summary>
		/// Eagerly built sole instance returned by GetInstance; the constructor is protected, so
		/// only this type and subclasses can create others.
		/// </summary>
		private static DBProjectApplyMajorDetails8 instance = new DBProjectApplyMajorDetails8(); 

		/// <summary> 
		/// Constructor 
		/// </summary> 
		protected DBProjectApplyMajorDetails8() 
		{ 
		} 

		/// <summary> 
		/// Get DBProjectApplyMajorDetails8 instance
		/// </summary> 
		public static DBProjectApplyMajorDetails8 GetInstance() 
		{ 
			return instance; 
		} 

		/// <summary> 
		/// Convert SqlDataReader to ProjectApplyMajorDetails8Info
		/// </summary> 
		/// <param name="dataReader">SqlDataReader</param> 
		/// <returns>ProjectApplyMajorDetails8Info</returns> 
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader) 
		{ 
			ProjectApplyMajorDetails8Info info = new ProjectApplyMajorDetails8Info(); 
			// Mapping is by ordinal: the procedure must return ID, project ID, start time, end
			// time, result, sum and the CZ column in this order; column 0 has no null guard.
			info.DetailsID = dataReader.GetInt32(0); 
			if(!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1); 
			// Start and end times are read as DateTime, so those columns must come back as
			// date/time types.
			if(!dataReader.IsDBNull(2)) info.ProStartTime = dataReader.GetDateTime(2); 
			if(!dataReader.IsDBNull(3)) info.ProEndTime = dataReader.GetDateTime(3); 
			if(!dataReader.IsDBNull(4)) info.ProResult = dataReader.GetString(4); 
			// The sum column is read with GetDouble, so it must come back as a floating-point
			// value.
			if(!dataReader.IsDBNull(5)) info.ProSum = dataReader.GetDouble(5); 
			// NULL columns are skipped, leaving the property at the default of a freshly
			// constructed info object.
			if(!dataReader.IsDBNull(6)) info.ProCZ = dataReader.GetString(6); 
			return info; 
		} 

		/// <summary> 
		/// Insert a record to database 
		/// </summary> 
		/// <param name="info">ProjectApplyMajorDetails8Info</param> 
		/// <returns>Effect rows</returns> 
		public int Insert( ProjectApplyMajorDetails8Info info ) 
		{ 
			// Delegates to DBBase.Insert, which produces the affected-row count.
			return base.Insert(info); 
		} 


		/// <summary> 
		/// Update a record 
		/// </summary> 
		/// <param name="info">ProjectApplyMajorDetails8Info</param> 
		public void Update( ProjectApplyMajorDetails8Info info) 
		{ 
			// No return value; any result or failure handling is whatever DBBase.Update does.
			base.Update(info); 
		} 

		/// <summary> 
		/// delete 
		/// </summary> 
		/// <param name="detailsid">detailsid</param> 
		public void Delete(int detailsid) 
		{ 
			List<SqlParameter> sqlParams = new List<SqlParameter>(); 
			SqlParameter paramdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4); 
			paramdetailsid.Value = detailsid; 
			sqlParams.Add(paramdetailsid); 
			try 
			{ 
				string SPName = "projectapplymajordetails8_delete"; 
				// Fixed procedure name; the single @detailsid parameter identifies the row.
				DBHelper.ExecuteNonQuery(SPName, sqlParams); 
			} 
			catch (SqlException e) 
			{ 
				// Shows the debug dialog first; GetByID and the search helpers skip this step.
				ApplicationLog.ShowDebugDialog(e); 
				// Wraps the error with code 100000 plus the SQL error number, so error 50000
				// becomes 150000; the SqlException stays as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e); 
			} 
			catch (System.Exception e) 
			{ 
				ApplicationLog.ShowDebugDialog(e); 
				// Non-SQL errors are wrapped with the stack-trace text only.
				throw new ProjectException(StackTraceUtil.getStackTrace(e)); 
			} 
		} 

		/// <summary> 
		/// Get a record 
		/// </summary> 
		/// <param name="detailsid">detailsid</param> 
		/// <returns>ProjectApplyMajorDetails8Info</returns> 
		public ProjectApplyMajorDetails8Info GetByID(int detailsid) 
		{ 
			// Returned unchanged (null) if the procedure yields no row.
			ProjectApplyMajorDetails8Info info = null; 
			SqlDataReaderDecorator reader = null; 
			// Prepare parameters 
			List<SqlParameter> sqlParams = new List<SqlParameter>(); 
			SqlParameter paramdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4); 
			paramdetailsid.Value = detailsid; 
			sqlParams.Add(paramdetailsid); 
			try 
			{ 
				SqlDataReader sqlReader = DBHelper.ExecuteReader("projectapplymajordetails8_getbyid",sqlParams.ToArray()); 
				reader = new SqlDataReaderDecorator(sqlReader); 
				// Reads at most one row; extra rows from the procedure are not looked at.
				if(reader.Read()) info = (ProjectApplyMajorDetails8Info)NewEntityFromReader(reader); 
			} 
			catch(SqlException ex) 
			{ 
				 throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex); 
			} 
			catch(System.Exception ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
			} 
			finally 
			{ 
				// Closes the reader on success and on failure; null only when ExecuteReader itself
				// threw.
				if( reader != null) reader.Close(); 
			} 
			return info; 
		} 

		/// <summary> 
		/// Fuzzy search 
		/// </summary> 
		/// <param name="info">Search conditions</param> 
		/// <param name="pageIndex">pageIndex</param> 
		/// <param name="pageSize">pageSize</param> 
		/// <param name="orderBy">orderBy</param> 
		/// <param name="isDesc">Is desc</param> 
		/// <param name="userRole">User's role. Leave blank if not applicable.</param> 
		/// <returns>ProjectApplyMajorDetails8Info List</returns> 
		public List<ProjectApplyMajorDetails8Info> FuzzySearch(ProjectApplyMajorDetails8FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) 
		{ 
			string tableNamePrefix = info.GetSPPrefix(); 
			// "fuzzysearch" is the only difference from Search in how the procedure name is built.
			string SPName = GetSPName(tableNamePrefix,"fuzzysearch"); 
			List<SqlParameter> sqlParams = info.GetSqlParameters(false); 
			return SearchHelp(SPName,sqlParams,pageIndex,pageSize,orderBy,isDesc,userRole); 
		} 

		/// <summary> 
		/// Search 
		/// </summary> 
		/// <param name="info">Search conditions</param> 
		/// <param name="pageIndex">pageIndex</param> 
		/// <param name="pageSize">pageSize</param> 
		/// <param name="orderBy">orderBy</param> 
		/// <param name="isDesc">Is desc</param> 
		/// <param name="userRole">User's role. Leave blank if not applicable.</param> 
		/// <returns>ProjectApplyMajorDetails8Info List</returns> 
		public List<ProjectApplyMajorDetails8Info> Search(ProjectApplyMajorDetails8Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) 
		{ 
			// The prefix comes from the condition object, so the info subtype chooses the target
			// procedure.
			string tableNamePrefix = info.GetSPPrefix(); 
			string SPName = GetSPName(tableNamePrefix,"search"); 
			List<SqlParameter> sqlParams = info.GetSqlParameters(false); 
			return SearchHelp(SPName,sqlParams,pageIndex,pageSize,orderBy,isDesc,userRole); 
		} 

		/// <summary> 
		/// Search helper method. This method is used by Search and FuzzySearch 
		/// </summary> 
		/// <param name="SPName">SPName</param> 
		/// <param name="lstParams">Parameters</param> 
		/// <param name="pageIndex">pageIndex</param> 
		/// <param name="pageSize">pageSize</param> 
		/// <param name="orderBy">orderBy</param> 
		/// <param name="isDesc">Is desc</param> 
		/// <param name="userRole">Role of the operator</param> 
		public List<ProjectApplyMajorDetails8Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) 
		{ 
			// Adds parameters directly to lstParams, so the list passed in is changed by this
			// call.
			List<ProjectApplyMajorDetails8Info> lst = new List<ProjectApplyMajorDetails8Info>(); 
			// @pageindex and @pagesize are always sent, whatever the values, and are passed
			// through unchecked.
			SqlParameter paramPageIndex = new SqlParameter("@" + "pageindex", SqlDbType.Int); 
			paramPageIndex.Value = pageIndex; 
			lstParams.Add(paramPageIndex); 
			SqlParameter paramPageSize = new SqlParameter("@" + "pagesize", SqlDbType.Int); 
			paramPageSize.Value = pageSize; 
			lstParams.Add(paramPageSize); 
			// Added only when Validation.ValidateNull(orderBy) is false, capped at 100 characters
			// by the parameter size.
			if (!Validation.ValidateNull(orderBy)) 
			{ 
				SqlParameter paramOrderBy = new SqlParameter("@" + "orderby", SqlDbType.VarChar, 100); 
				paramOrderBy.Value = orderBy; 
				lstParams.Add(paramOrderBy); 
			} 
			// Always sent, so the procedure receives a sort direction even without a sort column.
			SqlParameter paramIsDesc = new SqlParameter("@" + "desc", SqlDbType.Bit); 
			paramIsDesc.Value = isDesc; 
			lstParams.Add(paramIsDesc); 
			// Added only when Validation.ValidateNull(userRole) is false, capped at 4000
			// characters.
			if (!Validation.ValidateNull(userRole)) 
			{ 
				SqlParameter paramRole = new SqlParameter("@" + "userrole", SqlDbType.VarChar, 4000); 
				paramRole.Value = userRole; 
				lstParams.Add(paramRole); 
			} 
			SqlParameter[] p = lstParams.ToArray(); 
			SqlDataReaderDecorator reader = null; 
			try 
			{ 
				SqlDataReader sqlReader = DBHelper.ExecuteReader(SPName, p); 
				reader = new SqlDataReaderDecorator(sqlReader); 
				// Each row becomes one info object in result order; an empty result gives an empty
				// list.
				while (reader.Read()) 
				{ 
					Entity entity = NewEntityFromReader(reader); 
					lst.Add((ProjectApplyMajorDetails8Info)entity); 
				} 
			} 
			catch(SqlException ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex); 
			} 
			catch(System.Exception ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
			} 
			finally 
			{ 
				if(reader != null) reader.Close(); 
			} 
			return lst; 
		} 

		/// <summary> 
		/// Fuzzy search rowount 
		/// </summary> 
		/// <param name="info">Search conditions</param> 
		/// <returns>record count</returns> 
		public int GetFuzzyCount(ProjectApplyMajorDetails8FuzzyInfo info, string userRole) 
		{ 
			string tableNamePrefix = info.GetSPPrefix(); 
			string SPName = GetSPName(tableNamePrefix,"fuzzysearch"); 
			List<SqlParameter> sqlParams = info.GetSqlParameters(false); 
			// Uses the fuzzysearch procedure, so the total matches the rows FuzzySearch would page
			// through.
			return GetCountHelp(SPName,sqlParams,userRole); 
		} 

		/// <summary> 
		/// Search rowcount 
		/// </summary> 
		/// <param name="info">Search conditions</param> 
		/// <returns>record count</returns> 
		public int GetCount(ProjectApplyMajorDetails8Info info, string userRole) 
		{ 
			string tableNamePrefix = info.GetSPPrefix(); 
			string SPName = GetSPName(tableNamePrefix,"search"); 
			List<SqlParameter> sqlParams = info.GetSqlParameters(false); 
			// Uses the search procedure with the same condition parameters as Search.
			return GetCountHelp(SPName,sqlParams,userRole); 
		} 

		/// <summary> 
		/// Search rowcount helper method. This method is used by GetCount and GetFuzzyCount 
		/// </summary> 
		/// <param name="SPName">SPName</param> 
		/// <param name="lstParams">Parameters</param> 
		/// <param name="userRole">Role of the operator</param> 
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole) 
		{ 
			// Returned as is if nothing overwrites it, so no rows or a NULL first column gives 0.
			int _count = 0; 
			// @docount=true switches the shared search procedure to counting; paging and sort
			// parameters are left out.
			SqlParameter paramDoCount = new SqlParameter("@" + "docount", SqlDbType.Bit); 
			paramDoCount.Value = true; 
			lstParams.Add(paramDoCount); 
			if (!Validation.ValidateNull(userRole)) 
			{ 
				SqlParameter paramRole = new SqlParameter("@" + "userrole", SqlDbType.VarChar, 4000); 
				paramRole.Value = userRole; 
				lstParams.Add(paramRole); 
			} 
			SqlParameter[] p = lstParams.ToArray(); 
			SqlDataReaderDecorator reader = null; 
			try 
			{ 
				SqlDataReader sqlReader = DBHelper.ExecuteReader(SPName, p); 
				reader = new SqlDataReaderDecorator(sqlReader); 
				// Keeps the last non-null value of column 0; if two rows return 3 and 9, the count
				// is 9.
				while (reader.Read()) 
				{ 
				if(!reader.IsDBNull(0)) 
				_count = reader.GetInt32(0); 
				 } 
			} 
			catch(SqlException ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex); 
			} 
			catch(System.Exception ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
			} 
			finally 
			{ 
				if(reader != null) reader.Close(); 
			} 
			return _count; 
		} 

	}//end of class 
} //end of namespace 

/*
 * Stores and loads ProjectApplyECommerceDevelopDetails2Info records through named stored
 * procedures, mapping eight result columns by position onto the entity. A single shared instance
 * from GetInstance handles every call. Delete and GetByID bind the @detailsid key themselves.
 * Search and count calls take their filter parameters from an info object, append paging, sorting,
 * role or count values, and choose the procedure from the object's prefix plus a suffix. SQL
 * failures become ProjectException with code 100000 plus the SQL error number, and readers are
 * closed in finally blocks.
 */
namespace com.solletra.project.module.dataaccess
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;

	using com.solletra.project.module.bases;
	
	/// <summary>
	/// Supplies NewEntityFromReader for the row mapping used by GetByID and SearchHelp; Insert and
	/// Update only forward typed arguments to DBBase.
	/// </summary>
	public class DBProjectApplyECommerceDevelopDetails2 : DBBase
	{	
		/// <summary>
		/// Protected, so outside code reaches the object through GetInstance instead of new.
		/// </summary>
		protected DBProjectApplyECommerceDevelopDetails2()
		{
		}
		
		/// <summary>
		/// 获取ProjectApplyECommerceDevelopDetails2类的实例
		/// </summary>
		/// <returns>ProjectApplyECommerceDevelopDetails2类的实例</returns>
		public static DBProjectApplyECommerceDevelopDetails2 GetInstance()
		{
			// Returns the instance made by the static initializer at the end of the class; type
			// initialization sets it before this method first runs.
			return instance;
		}
		
		/// <summary>
		/// 从SqlDataReader中得到类类型实体
		/// </summary>
		/// <returns>得到的类类型实体</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Ordinals 0 to 7 are fixed, so each procedure feeding this mapper must return the
			// columns in this order; ProjectID in column 1 is an int, and columns 2 to 7 are
			// strings.
			ProjectApplyECommerceDevelopDetails2Info result = new ProjectApplyECommerceDevelopDetails2Info();
			// DetailsID has no null check, so column 0 must never be NULL in any result set mapped
			// here.
			result.DetailsID = dataReader.GetInt32(0); 
			// Each NULL column is skipped, leaving the property at its value from the Info
			// constructor.
			if (!dataReader.IsDBNull(1)) 
				result.ProjectID = dataReader.GetInt32(1); 
			if (!dataReader.IsDBNull(2)) 
				result.DevelHonor = dataReader.GetString(2); 
			if (!dataReader.IsDBNull(3)) 
				result.DevelTarget = dataReader.GetString(3); 
			if (!dataReader.IsDBNull(4)) 
				result.DevelContent = dataReader.GetString(4); 
			if (!dataReader.IsDBNull(5)) 
				result.Develbenefits = dataReader.GetString(5); 
			if (!dataReader.IsDBNull(6)) 
				result.DevelSocial = dataReader.GetString(6); 
			if (!dataReader.IsDBNull(7)) 
				result.DevelSchedule = dataReader.GetString(7); 
			return result;
		}
		
		public int Insert(ProjectApplyECommerceDevelopDetails2Info info)
		{
			return base.Insert(info);
		}
		
		public void Update(ProjectApplyECommerceDevelopDetails2Info info)
		{
			base.Update(info);
		}
		
		public void Delete(int detailsid)
		{
			List<SqlParameter> lstParams = new List<SqlParameter>();
			// @detailsid is bound as a 4-byte Int whose name must match the delete procedure's
			// parameter.
			SqlParameter param = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
			param.Value = detailsid;
			lstParams.Add(param);
			try
			{
				string spName = "projectapplyecommercedevelopdetails2_delete";
				DBHelper.ExecuteNonQuery(spName, lstParams);
			} 
			catch (SqlException dbex) 
			{
				// Of the methods here, only Delete shows the debug dialog before rethrowing.
				com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(dbex); 
				// The code is 100000 plus the SQL error number, e.g. SQL error 50 gives 100050,
				// and the SqlException travels on as the inner exception.
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(dbex), 100000+dbex.Number, dbex);
			}
			catch(Exception ex)
			{
				com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
				// Other exceptions are rethrown with only the stack trace text, carrying no
				// numeric code and no inner exception.
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
		}

		public ProjectApplyECommerceDevelopDetails2Info GetByID(int detailsid)
		{
			ProjectApplyECommerceDevelopDetails2Info result = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
			param.Value = detailsid;
			lstParams.Add(param);
			try
			{
				string spName = "projectapplyecommercedevelopdetails2_getbyid";
				SqlDataReader dr = DBHelper.ExecuteReader(spName, lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(dr);
				// Only the first row is mapped; a key with no match returns null.
				if (dataReader.Read())
					result = (ProjectApplyECommerceDevelopDetails2Info)this.NewEntityFromReader(dataReader);
			}
			catch (SqlException dbex)
			{
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(dbex), 100000+dbex.Number, dbex);
			}
			catch (Exception ex)
			{
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// The null guard covers a failure inside ExecuteReader, before any reader exists;
				// in every other case the reader is closed.
				if (dataReader != null) dataReader.Close();
			}
			return result;
		}
		
		/// <summary>
		/// Differs from Search only in the info type and in the "fuzzysearch" suffix used to name
		/// the procedure.
		/// </summary>
		public List<ProjectApplyECommerceDevelopDetails2Info> FuzzySearch(ProjectApplyECommerceDevelopDetails2FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
			string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
		}
		
		public List<ProjectApplyECommerceDevelopDetails2Info> Search(ProjectApplyECommerceDevelopDetails2Info info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
			string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
		}
		
		public List<ProjectApplyECommerceDevelopDetails2Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
			// The result starts empty and is returned as is when no rows come back, so callers
			// never receive null from here.
			List<ProjectApplyECommerceDevelopDetails2Info> result = new List<ProjectApplyECommerceDevelopDetails2Info>();
			SqlParameter param = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			param.Value = pageIndex;
			// Added to the list it was handed, not to a copy; reusing that list in another call
			// would repeat these parameters.
			lstParams.Add(param);
			param = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			param.Value = pageSize;
			lstParams.Add(param);
			// @orderby (VarChar(100)) and @userrole (VarChar(4000)) are added only when
			// Validation.ValidateNull returns false for them; @desc is always sent.
			if (!com.solletra.project.module.utility.Validation.ValidateNull(orderBy))
			{
				param = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				param.Value = orderBy;
				lstParams.Add(param);
			}
			param = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			param.Value = isDesc;
			lstParams.Add(param);
			if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
			{
				param = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar,4000);
				param.Value = userRole;
				lstParams.Add(param);
			}
			SqlParameter[] spParams = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader dr = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(dr);
				// Rows are mapped one by one through NewEntityFromReader, keeping the procedure's
				// order.
				while (dataReader.Read())
				{
					Entity entity = NewEntityFromReader(dataReader);
					result.Add((ProjectApplyECommerceDevelopDetails2Info)entity);
				}
			}
			catch (SqlException dbex)
			{
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(dbex), 100000+dbex.Number, dbex);
			}
			catch (Exception ex)
			{
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (dataReader != null) dataReader.Close();
			}
			return result;
		}
		
		/// <summary>
		/// Shares the procedure name and filter parameters with FuzzySearch, so the total matches
		/// what the pages are drawn from; GetCount mirrors Search the same way.
		/// </summary>
		public int GetFuzzyCount(ProjectApplyECommerceDevelopDetails2FuzzyInfo info,string userRole)
		{
			string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.GetCountHelp(spName, lstParams,userRole);
		}
		
        public int GetCount(ProjectApplyECommerceDevelopDetails2Info info,string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.GetCountHelp(spName, lstParams,userRole);
        }
        
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole)
        {
            int result = 0;
			// @docount set to true tells the shared search procedure to count instead of page; no
			// @pageindex, @pagesize, @orderby or @desc is sent.
			SqlParameter param = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
			param.Value = true;
			lstParams.Add(param);	
			if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
			{
				param = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar,4000);
				param.Value = userRole;
				lstParams.Add(param);
			}
			SqlParameter[] spParams = lstParams.ToArray();
			SqlDataReaderDecorator dataReader=null;
			try
			{
				SqlDataReader dr = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(dr);
				// All rows are read and the last non-NULL column 0 value is kept; with no rows or
				// only NULLs the result is 0.
				while (dataReader.Read())
				{
					if (!dataReader.IsDBNull(0))
						result = dataReader.GetInt32(0);
				}
			}
			catch (SqlException dbex)
			{
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(dbex),100000+dbex.Number, dbex);
			}
			catch (Exception ex)
			{
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (dataReader != null) dataReader.Close();
			}
			return result;
        }
        /// <summary>
        /// Created once by the static initializer, before GetInstance can first return it.
        /// </summary>
        private static DBProjectApplyECommerceDevelopDetails2 instance = new DBProjectApplyECommerceDevelopDetails2();
    }
}

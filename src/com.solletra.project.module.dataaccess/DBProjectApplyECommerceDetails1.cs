/*
 * Reads and writes ProjectApplyECommerceDetails1Info records through stored procedures, building
 * each entity from a result row by column position. One shared instance, reached through
 * GetInstance, serves all callers. Delete and GetByID bind their own key parameter. The search and
 * count paths start from the parameters an info object supplies, append paging, sort, role or
 * count values, and run a procedure named from that object's prefix. SQL errors are rethrown as
 * ProjectException with code 100000 plus the SQL error number, and every opened reader is closed
 * in a finally block.
 */
namespace com.solletra.project.module.dataaccess
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;

	using com.solletra.project.module.bases;
	
	/// <summary>
	/// Overrides NewEntityFromReader so the search and lookup methods below can turn rows into
	/// typed entities; Insert and Update just forward to DBBase with a narrowed argument type.
	/// </summary>
	public class DBProjectApplyECommerceDetails1 : DBBase
	{	
		/// <summary>
		/// Protected, so outside code cannot call new on this class and must go through
		/// GetInstance; subclasses can still construct their own copies.
		/// </summary>
		protected DBProjectApplyECommerceDetails1()
		{
		}
		
		/// <summary>
		/// 获取ProjectApplyECommerceDetails1类的实例
		/// </summary>
		/// <returns>ProjectApplyECommerceDetails1类的实例</returns>
		public static DBProjectApplyECommerceDetails1 GetInstance()
		{
			// Returns the object built by the static field initializer at the end of the class;
			// that field is set during type initialization, before this method first runs.
			return instance;
		}
		
		/// <summary>
		/// 从SqlDataReader中得到类类型实体
		/// </summary>
		/// <returns>得到的类类型实体</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Columns are read by ordinal, so every procedure whose rows pass through here must
			// return these 44 columns (0 to 43) in exactly this order; a shifted column would fill
			// the wrong property or fail in the typed getter.
			ProjectApplyECommerceDetails1Info result = new ProjectApplyECommerceDetails1Info();
			// Column 0 is read with no null check, so the key column must never be NULL in any
			// result set mapped here.
			result.ProjectApplyECommerceDetails3ID = dataReader.GetInt32(0); 
			// A NULL column is skipped rather than read, which leaves the property at whatever
			// value the Info constructor gave it.
			if (!dataReader.IsDBNull(1)) 
				result.ProjectID = dataReader.GetInt32(1); 
			if (!dataReader.IsDBNull(2)) 
				result.ProjectType = dataReader.GetString(2); 
			if (!dataReader.IsDBNull(3)) 
				result.Description = dataReader.GetString(3); 
			if (!dataReader.IsDBNull(4)) 
				result.UnitName = dataReader.GetString(4); 
			if (!dataReader.IsDBNull(5)) 
				result.UnitCreateTime = dataReader.GetDateTime(5); 
			if (!dataReader.IsDBNull(6)) 
				result.Capital = dataReader.GetString(6); 
			if (!dataReader.IsDBNull(7)) 
				result.CorRepName = dataReader.GetString(7); 
			if (!dataReader.IsDBNull(8)) 
				result.CorRepSex = dataReader.GetString(8); 
			if (!dataReader.IsDBNull(9)) 
				result.CorRepEdu = dataReader.GetString(9); 
			if (!dataReader.IsDBNull(10)) 
				result.CorRepMajor = dataReader.GetString(10); 
			if (!dataReader.IsDBNull(11)) 
				result.CorRepID = dataReader.GetString(11); 
			if (!dataReader.IsDBNull(12)) 
				result.CorRepPosition = dataReader.GetString(12); 
			if (!dataReader.IsDBNull(13)) 
				result.CorRepPhone = dataReader.GetString(13); 
			if (!dataReader.IsDBNull(14)) 
				result.CorRepMobile = dataReader.GetString(14); 
			if (!dataReader.IsDBNull(15)) 
				result.CorRepEmail = dataReader.GetString(15); 
			if (!dataReader.IsDBNull(16)) 
				result.CorMasterName = dataReader.GetString(16); 
			if (!dataReader.IsDBNull(17)) 
				result.CorMasterSex = dataReader.GetString(17); 
			if (!dataReader.IsDBNull(18)) 
				result.CorMasterEdu = dataReader.GetString(18); 
			if (!dataReader.IsDBNull(19)) 
				result.CorMasterMajor = dataReader.GetString(19); 
			if (!dataReader.IsDBNull(20)) 
				result.CorMasterID = dataReader.GetString(20); 
			if (!dataReader.IsDBNull(21)) 
				result.CorMasterPosition = dataReader.GetString(21); 
			if (!dataReader.IsDBNull(22)) 
				result.CorMasterPhone = dataReader.GetString(22); 
			if (!dataReader.IsDBNull(23)) 
				result.CorMasterMobile = dataReader.GetString(23); 
			if (!dataReader.IsDBNull(24)) 
				result.CorMasterEmail = dataReader.GetString(24); 
			if (!dataReader.IsDBNull(25)) 
				result.ContractSex = dataReader.GetString(25); 
			if (!dataReader.IsDBNull(26)) 
				result.ContractEdu = dataReader.GetString(26); 
			if (!dataReader.IsDBNull(27)) 
				result.ContractMajor = dataReader.GetString(27); 
			if (!dataReader.IsDBNull(28)) 
				result.ContractID = dataReader.GetString(28); 
			if (!dataReader.IsDBNull(29)) 
				result.ContractPosition = dataReader.GetString(29); 
			if (!dataReader.IsDBNull(30)) 
				result.EmployNum = dataReader.GetString(30); 
			if (!dataReader.IsDBNull(31)) 
				result.InCome = dataReader.GetString(31); 
			if (!dataReader.IsDBNull(32)) 
				result.LiRun = dataReader.GetString(32); 
			if (!dataReader.IsDBNull(33)) 
				result.CorType = dataReader.GetString(33); 
			if (!dataReader.IsDBNull(34)) 
				result.FuZaiLi = dataReader.GetString(34); 
			if (!dataReader.IsDBNull(35)) 
				result.Reserve1 = dataReader.GetString(35); 
			if (!dataReader.IsDBNull(36)) 
				result.Reserve2 = dataReader.GetString(36); 
			if (!dataReader.IsDBNull(37)) 
				result.Reserve3 = dataReader.GetString(37); 
			if (!dataReader.IsDBNull(38)) 
				result.ServiceCorNum = dataReader.GetString(38); 
			if (!dataReader.IsDBNull(39)) 
				result.ZiZuoE = dataReader.GetString(39); 
			if (!dataReader.IsDBNull(40)) 
				result.JinFei = dataReader.GetString(40); 
			if (!dataReader.IsDBNull(41)) 
				result.Ext1 = dataReader.GetString(41); 
			if (!dataReader.IsDBNull(42)) 
				result.Ext2 = dataReader.GetString(42); 
			if (!dataReader.IsDBNull(43)) 
				result.Ext3 = dataReader.GetString(43); 
			return result;
		}
		
		public int Insert(ProjectApplyECommerceDetails1Info info)
		{
			return base.Insert(info);
		}
		
		public void Update(ProjectApplyECommerceDetails1Info info)
		{
			base.Update(info);
		}
		
		public void Delete(int projectapplyecommercedetails3id)
		{
			// The key is bound as a 4-byte Int named @projectapplyecommercedetails3id, which must
			// match the parameter name of the delete procedure.
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@projectapplyecommercedetails3id", System.Data.SqlDbType.Int, 4);
			param.Value = projectapplyecommercedetails3id;
			lstParams.Add(param);
			try
			{
				string spName = "projectapplyecommercedetails1_delete";
				DBHelper.ExecuteNonQuery(spName, lstParams);
			} 
			catch (SqlException dbex) 
			{
				// Only Delete raises the debug dialog before rethrowing; GetByID, SearchHelp and
				// GetCountHelp rethrow without it.
				com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(dbex); 
				// The SQL error number is offset into the project's code range, e.g. SQL error 50
				// becomes code 100050, and the SqlException is kept as the inner exception.
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(dbex), 100000+dbex.Number, dbex);
			}
			catch(Exception ex)
			{
				com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
				// Non-SQL failures get only the stack trace text, with no numeric code and no
				// inner exception passed.
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
		}

		public ProjectApplyECommerceDetails1Info GetByID(int projectapplyecommercedetails3id)
		{
			ProjectApplyECommerceDetails1Info result = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@projectapplyecommercedetails3id", System.Data.SqlDbType.Int, 4);
			param.Value = projectapplyecommercedetails3id;
			lstParams.Add(param);
			try
			{
				string spName = "projectapplyecommercedetails1_getbyid";
				// Here ExecuteReader receives an array, whereas Delete hands the List itself to
				// ExecuteNonQuery.
				SqlDataReader dr = DBHelper.ExecuteReader(spName, lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(dr);
				// Only the first row is mapped; when the key matches nothing, result stays null
				// and that null is returned.
				if (dataReader.Read())
					result = (ProjectApplyECommerceDetails1Info)this.NewEntityFromReader(dataReader);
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
				// If ExecuteReader threw, dataReader is still null, hence the guard; otherwise the
				// reader is closed on success and on every caught exception.
				if (dataReader != null) dataReader.Close();
			}
			return result;
		}
		
		/// <summary>
		/// FuzzySearch and Search differ only in the info type and the suffix, "fuzzysearch" or
		/// "search", given to GetSPName.
		/// </summary>
		public List<ProjectApplyECommerceDetails1Info> FuzzySearch(ProjectApplyECommerceDetails1FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
			string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
		}
		
		public List<ProjectApplyECommerceDetails1Info> Search(ProjectApplyECommerceDetails1Info info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
			string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
		}
		
		public List<ProjectApplyECommerceDetails1Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
			List<ProjectApplyECommerceDetails1Info> result = new List<ProjectApplyECommerceDetails1Info>();
			SqlParameter param = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			// pageIndex and pageSize go through unchecked; which rows a page holds is decided by
			// the procedure.
			param.Value = pageIndex;
			// Parameters are appended to the caller's list itself, not to a copy, so a list reused
			// across calls would carry these entries into the next call.
			lstParams.Add(param);
			param = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			param.Value = pageSize;
			lstParams.Add(param);
			// @orderby is sent only when Validation.ValidateNull returns false for orderBy; its
			// value is typed VarChar(100).
			if (!com.solletra.project.module.utility.Validation.ValidateNull(orderBy))
			{
				param = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				param.Value = orderBy;
				lstParams.Add(param);
			}
			// @desc is always sent, even when no @orderby is.
			param = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			param.Value = isDesc;
			lstParams.Add(param);
			if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
			{
				// @userrole is sent under the same ValidateNull test as @orderby, typed
				// VarChar(4000).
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
				// Each row becomes one entity, added in the order the procedure returns them; with
				// no rows the method returns an empty list, not null.
				while (dataReader.Read())
				{
					Entity entity = NewEntityFromReader(dataReader);
					result.Add((ProjectApplyECommerceDetails1Info)entity);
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
		/// Uses the same procedure name and info parameters as FuzzySearch, so the total covers the
		/// same filters as the pages; GetCount pairs with Search in the same way.
		/// </summary>
		public int GetFuzzyCount(ProjectApplyECommerceDetails1FuzzyInfo info,string userRole)
		{
			string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.GetCountHelp(spName, lstParams,userRole);
		}
		
        public int GetCount(ProjectApplyECommerceDetails1Info info,string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
			string spName = GetSPName(sPPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.GetCountHelp(spName, lstParams,userRole);
        }
        
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole)
        {
            int result = 0;
			// @docount set to true is what separates a count call from a search call on the same
			// procedure; no paging or sort parameters are added.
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
				// Every returned row is read and the last non-NULL value in column 0 wins; with no
				// rows, or only NULLs, the count stays 0.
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
        /// The static initializer creates the single instance before GetInstance can first run;
        /// placing the field at the end of the class does not change that order.
        /// </summary>
        private static DBProjectApplyECommerceDetails1 instance = new DBProjectApplyECommerceDetails1();
    }
}

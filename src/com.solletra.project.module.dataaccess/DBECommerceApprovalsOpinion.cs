/*
 * Maps the results of the ecommerceapprovalsopinion stored procedures to
 * ECommerceApprovalsOpinionInfo objects through one shared instance. Insert and Update are handed
 * to the base class, and Delete and GetByID call procedure names built from the table name. Search
 * and FuzzySearch take a procedure name from the entity's prefix and pass it to SearchHelp, which
 * adds the paging, ordering and role parameters. GetCount and GetFuzzyCount run those same
 * procedures with a count flag, so a page and its total use one filter. Every reader opened here
 * is closed in a finally block, and errors from the procedure calls are rethrown as
 * ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{

	public class DBECommerceApprovalsOpinion : DBBase
	{
		#region Singleton Pattern
		/// <summary>
		/// Created once when the class is first used and returned to every caller by GetInstance,
		/// so all query state has to stay in local variables.
		/// </summary>
		private static DBECommerceApprovalsOpinion instance = new DBECommerceApprovalsOpinion();
		
		//这里定义成protected，主要为了使外部无法直接创建实例。
		protected DBECommerceApprovalsOpinion()
		{
			
		}

		public static DBECommerceApprovalsOpinion GetInstance()
		{
			return instance;
		}
		#endregion

		/// <summary>
		/// Reads columns by position, so the procedures must return OpinionID, ProjectID,
		/// ApprvOpinion, ApprvAuditor, ApprvTime, Status and Ext1 in that order. Column 0 is read
		/// without a null check; any other NULL column leaves its property at its default value.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			ECommerceApprovalsOpinionInfo info = new ECommerceApprovalsOpinionInfo();
			info.OpinionID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))
				info.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				info.ApprvOpinion = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				info.ApprvAuditor = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))
				info.ApprvTime = dataReader.GetDateTime(4);
			if(!dataReader.IsDBNull(5))
				info.Status = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6))
				info.Ext1 = dataReader.GetString(6);
			return info;
		}
		
		
		public int Insert(ECommerceApprovalsOpinionInfo info)
		{
			return base.Insert(info);
		}
		
		public void Update(ECommerceApprovalsOpinionInfo info)
		{
			base.Update(info);
		}
		
		/// <summary>
		/// Failures are shown through ApplicationLog.ShowDebugDialog before they are wrapped. A
		/// SqlException keeps its number, offset by 100000, so Number 50000 becomes code 150000.
		/// </summary>
		public void Delete(int opinionid)
		{
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter para = new SqlParameter("@opinionid", SqlDbType.Int, 4);
			para.Value = opinionid;
			lstParams.Add(para);
			try
			{
				string strSPName = "ecommerceapprovalsopinion" + "_delete";
				DBHelper.ExecuteNonQuery(strSPName, lstParams);
			}
			catch (SqlException ex)
			{			
				ApplicationLog.ShowDebugDialog(ex);
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}			
			catch (Exception ex)
			{			
				ApplicationLog.ShowDebugDialog(ex);					
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		
		/// <summary>
		/// Returns null when the procedure yields no row, and maps only the first row if it yields
		/// several. Unlike Delete, it wraps failures without showing the debug dialog.
		/// </summary>
		public ECommerceApprovalsOpinionInfo GetByID(int opinionid)
		{
			ECommerceApprovalsOpinionInfo info = null;
            SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter para = new SqlParameter("@opinionid", SqlDbType.Int, 4);
			para.Value = opinionid;
			lstParams.Add(para);
            try
            {
                string strSPName = "ecommerceapprovalsopinion" + "_getbyid";                
				SqlDataReader reader = DBHelper.ExecuteReader(strSPName, lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                {
                    info = (ECommerceApprovalsOpinionInfo)NewEntityFromReader(dataReader);
                }
			}
			catch (SqlException ex)
			{
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);				
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));				
			}
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
			return info;			
		}
		
		/// <summary>
		/// The procedure name comes from GetSPName with the filter's prefix and "fuzzysearch", and
		/// the filter values come from GetSqlParameters(false). SearchHelp then appends its paging
		/// parameters to that same list.
		/// </summary>
		public List<ECommerceApprovalsOpinionInfo> FuzzySearch(ECommerceApprovalsOpinionFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string Prefix = info.GetSPPrefix();
			string strSPName = GetSPName(Prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(strSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		public List<ECommerceApprovalsOpinionInfo> Search(ECommerceApprovalsOpinionInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string Prefix = info.GetSPPrefix();
			string strSPName = GetSPName(Prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(strSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		public List<ECommerceApprovalsOpinionInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ECommerceApprovalsOpinionInfo> result = new List<ECommerceApprovalsOpinionInfo>();

			SqlParameter paraPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
			paraPageIndex.Value = pageIndex;
			lstParams.Add(paraPageIndex);
			
			SqlParameter paraPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
			paraPageSize.Value = pageSize;
			lstParams.Add(paraPageSize);			
			
			// @orderby is sent only when Validation.ValidateNull returns false for orderBy. @desc
			// is always sent, even when no @orderby is given.
			if(!Validation.ValidateNull(orderBy))
			{
				SqlParameter paraOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				paraOrderBy.Value = orderBy;
				lstParams.Add(paraOrderBy);
			}
			
			SqlParameter paraIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
			paraIsDesc.Value = isDesc;
			lstParams.Add(paraIsDesc);
			
			// @userrole is added only for a non-empty role and may be up to 4000 characters long.
			if(!Validation.ValidateNull(userRole))
			{
				SqlParameter paraRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				paraRole.Value = userRole;
				lstParams.Add(paraRole);
			}			
			SqlParameter[] sqlparams = lstParams.ToArray();
			
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlparams);
				dataReader = new SqlDataReaderDecorator(reader);				
                // Rows keep the order the procedure returns them in. With no rows, the result is
                // an empty list, never null.
                while (dataReader.Read())
                {
                    ECommerceApprovalsOpinionInfo info = (ECommerceApprovalsOpinionInfo)NewEntityFromReader(dataReader);
                    result.Add(info);
                }
			}
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Runs on success and after a failure alike, so the reader is closed even when a
                // row fails to map.
                if(dataReader !=null)
                {
                    dataReader.Close();                    
                }    
            }
			return result;
		}	
		
		public int GetFuzzyCount(ECommerceApprovalsOpinionFuzzyInfo info, string userRole)
		{
			string Prefix = info.GetSPPrefix();
			// Uses the same fuzzysearch procedure and filter parameters as FuzzySearch, so the
			// count is taken under the same filter as the pages.
			string strSPName = GetSPName(Prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(strSPName, lstParams, userRole);
		}
		
		public int GetCount(ECommerceApprovalsOpinionInfo info, string userRole)
		{
			string Prefix = info.GetSPPrefix();
			string strSPName = GetSPName(Prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(strSPName, lstParams, userRole);
		}
		
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int result = 0;
			
			// Although the variable is named paraIsDesc, it carries the @docount flag, not a sort
			// direction.
			SqlParameter paraIsDesc = new SqlParameter("@docount", SqlDbType.Bit);
			paraIsDesc.Value = true;
			lstParams.Add(paraIsDesc);
						
			if(!Validation.ValidateNull(userRole))
			{
				SqlParameter paraRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				paraRole.Value = userRole;
				lstParams.Add(paraRole);
			}			
			SqlParameter[] sqlparams = lstParams.ToArray();
			
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlparams);
				dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    if(!dataReader.IsDBNull(0))
                    	result = dataReader.GetInt32(0);
                }
			}
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if(dataReader !=null)
                {
                    dataReader.Close();
                }    
            }
			return result;
		}		
	}
}

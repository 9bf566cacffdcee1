/*
 * Maps result rows holding a detail ID, a project ID, a fund total and fifteen numbered fund
 * amounts to ProjectApplyTeckDetails4Info objects, and runs the stored procedures that insert,
 * update, delete, fetch, search and count them through one shared instance. Every read runs a
 * procedure through DBHelper.ExecuteReader, wraps the reader in SqlDataReaderDecorator, turns each
 * row into an entity with NewEntityFromReader and closes the reader in a finally block. Search and
 * count calls name the procedure from the criteria object's prefix plus a suffix, and helper
 * methods append paging, sorting, counting and role parameters to the criteria's own parameters.
 * Database failures reach callers as ProjectException, with SQL errors carrying 100000 plus the
 * server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
	public class DBProjectApplyTeckDetails4 : DBBase
	{
		#region 单件化
		/// <summary>
		/// The constructor is protected so callers go through GetInstance; the one instance is
		/// created when the type is initialized and is shared by every caller.
		/// </summary>
		protected DBProjectApplyTeckDetails4()
		{ 
		}
		private static DBProjectApplyTeckDetails4 instance = new DBProjectApplyTeckDetails4();
		public static DBProjectApplyTeckDetails4 GetInstance()
		{
			return instance;
		}
		#endregion
		#region DBBase的抽象实现
		/// <summary>
		/// 从SqlDataReader中读取数据并构造相应的对象
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns></returns>
		protected override solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Columns are read by position, so every procedure feeding this method must return
			// them in this order: detail ID, project ID, fund total, then ProFund1 to ProFund15 at
			// ordinals 3 to 17. A database NULL in any column after the first leaves that property
			// at its default value.
			ProjectApplyTeckDetails4Info info = new ProjectApplyTeckDetails4Info();
			// Column 0 is read without a NULL check, so every row must carry a detail ID.
			info.DetailsID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1))
				info.ProjectID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2))
				info.ProFundTotal = dataReader.GetDouble(2);
			if (!dataReader.IsDBNull(3))
				info.ProFund1 = dataReader.GetDouble(3);
			if (!dataReader.IsDBNull(4))
				info.ProFund2 = dataReader.GetDouble(4);
			if (!dataReader.IsDBNull(5))
				info.ProFund3 = dataReader.GetDouble(5);
			if (!dataReader.IsDBNull(6))
				info.ProFund4 = dataReader.GetDouble(6);
			if (!dataReader.IsDBNull(7))
				info.ProFund5 = dataReader.GetDouble(7);
			if (!dataReader.IsDBNull(8))
				info.ProFund6 = dataReader.GetDouble(8);
			if (!dataReader.IsDBNull(9))
				info.ProFund7 = dataReader.GetDouble(9);
			if (!dataReader.IsDBNull(10))
				info.ProFund8 = dataReader.GetDouble(10);
			if (!dataReader.IsDBNull(11))
				info.ProFund9 = dataReader.GetDouble(11);
			if (!dataReader.IsDBNull(12))
				info.ProFund10 = dataReader.GetDouble(12);
			if (!dataReader.IsDBNull(13))
				info.ProFund11 = dataReader.GetDouble(13);
			if (!dataReader.IsDBNull(14))
				info.ProFund12 = dataReader.GetDouble(14);
			if (!dataReader.IsDBNull(15))
				info.ProFund13 = dataReader.GetDouble(15);
			if (!dataReader.IsDBNull(16))
				info.ProFund14 = dataReader.GetDouble(16);
			if (!dataReader.IsDBNull(17))
				info.ProFund15 = dataReader.GetDouble(17);
			return info;
		}
		#endregion
		#region 新增项目--经费预算明细表
		/// <summary>
		/// 新增项目--经费预算明细表
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public int Insert(ProjectApplyTeckDetails4Info info)
		{
			// Insert and Update hand the entity to DBBase, which owns the generic write path;
			// these wrappers only narrow the parameter type.
			return base.Insert(info);
		}
		#endregion
		#region 修改项目--经费预算明细表
		/// <summary>
		/// 修改项目--经费预算明细表
		/// </summary>
		/// <param name="info"></param>
		public void Update(ProjectApplyTeckDetails4Info info)
		{
			base.Update(info);
		}
		#endregion
		#region 删除项目--经费预算明细表
		/// <summary>
		/// 删除项目--经费预算明细表
		/// </summary>
		/// <param name="detailsid"></param>
		public void Delete(int detailsid)
		{
			// Deletion uses a fixed procedure name rather than GetSPName, and unlike the read
			// methods both catch blocks call ApplicationLog.ShowDebugDialog before rethrowing.
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
			param.Value = detailsid;
			lstParams.Add(param);
			try
			{
				string strSPName = "projectapplyteckdetails4_delete";
				DBHelper.ExecuteNonQuery(strSPName, lstParams);
			}
			catch (SqlException se)
			{
				ApplicationLog.ShowDebugDialog(se);
				// For example, a SqlException with Number 2627 surfaces as a ProjectException with
				// code 102627, and the original stays attached as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);  //将数据访问的底层异常封装成应用的异常类
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Any other failure is wrapped with only its stack trace text and no error code.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		#endregion
		#region 根据编号查询项目--经费预算明细表信息
		/// <summary>
		/// 根据编号查询项目--经费预算明细表信息
		/// </summary>
		/// <param name="detailsid"></param>
		/// <returns><seealso cref="ProjectApplyTeckDetails4Info"/></returns>
		public ProjectApplyTeckDetails4Info GetByID(int detailsid)
		{
			// Stays null when the procedure returns no row, so callers receive null for an unknown
			// ID.
			ProjectApplyTeckDetails4Info info = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
			param.Value = detailsid;
			lstParams.Add(param);
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader("projectapplyteckdetails4_getbyid", lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				// Only the first row is mapped; any further rows are ignored.
				if (dataReader.Read())
					info = (ProjectApplyTeckDetails4Info)NewEntityFromReader(dataReader);
			}
			catch (SqlException se)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);  //将数据访问的底层异常封装成应用的异常类
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// dataReader is still null when ExecuteReader throws, so only a reader that was
				// actually wrapped gets closed.
				if (dataReader != null)
					dataReader.Close();
			}
			return info;
		}
		#endregion
		#region 查询项目--经费预算明细表信息
		/// <summary>
		/// 从数据库中查询模糊查询符合条件的项目--经费预算明细表
		/// </summary>
		/// <param name="info"></param>
		/// <param name="pageIndex">参考 <seealso cref="PagingCriteria"/></param>
		/// <param name="pageSize">参考 <seealso cref="PagingCriteria"/></param>
		/// <param name="orderBy"></param>
		/// <param name="isDesc"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
		public List<ProjectApplyTeckDetails4Info> FuzzySearch(ProjectApplyTeckDetails4FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Fuzzy and exact search share SearchHelp and differ only in the criteria type and in
			// the suffix, fuzzysearch or search, that GetSPName joins to the criteria's prefix.
			string SPPrefix = info.GetSPPrefix();
			string strSPName = GetSPName(SPPrefix, "fuzzysearch");
			// GetSqlParameters(false) supplies the filter parameters; SearchHelp then appends its
			// own parameters to this same list.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(strSPName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
		}
		/// <summary>
		/// 从数据库中查询精确查询符合条件的项目--经费预算明细表
		/// </summary>
		/// <param name="info"></param>
		/// <param name="pageIndex">参考 <seealso cref="PagingCriteria"/></param>
		/// <param name="pageSize">参考 <seealso cref="PagingCriteria"/></param>
		/// <param name="orderBy"></param>
		/// <param name="isDesc"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
		public List<ProjectApplyTeckDetails4Info> Search(ProjectApplyTeckDetails4Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string SPPrefix = info.GetSPPrefix();
			string strSPName = GetSPName(SPPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(strSPName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
		}
		/// <summary>
		/// 执行数据查询的帮助方法
		/// </summary>
		/// <param name="SPName"></param>
		/// <param name="lstParams"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="orderBy"></param>
		/// <param name="isDesc"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
		public List<ProjectApplyTeckDetails4Info> SearchHelp(
            string SPName, 
            List<SqlParameter> lstParams,
            int pageIndex, int pageSize, 
            string orderBy, bool isDesc,
            string userRole)
		{
			List<ProjectApplyTeckDetails4Info> results = new List<ProjectApplyTeckDetails4Info>();
			// @pageindex and @pagesize are always sent, unlike @orderby and @userrole, which
			// depend on their inputs.
			SqlParameter pIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			pIndex.Value = pageIndex;
			// Parameters are added to the caller's list itself, so the list passed in grows by up
			// to five entries during the call.
			lstParams.Add(pIndex);
			SqlParameter pSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			pSize.Value = pageSize;
			lstParams.Add(pSize);
			// When ValidateNull flags orderBy, @orderby is left off entirely rather than sent as
			// an empty string.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter pOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				pOrderBy.Value = orderBy;
				lstParams.Add(pOrderBy);
			}
			// @desc is sent on every call, even when no sort column was given.
			SqlParameter pIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			pIsDesc.Value = isDesc;
			lstParams.Add(pIsDesc);

            // @userrole, up to 4000 characters, is likewise sent only when ValidateNull does not
            // flag it.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }
			SqlParameter[] colP = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, colP);
				dataReader = new SqlDataReaderDecorator(reader);
				// Each returned row becomes one entity in the order the procedure returns them; an
				// empty result gives an empty list, never null.
				while (dataReader.Read())
				{
					Entity info = NewEntityFromReader(dataReader);
					results.Add((ProjectApplyTeckDetails4Info)info);
				}
			}
			catch (SqlException se)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);  //将数据访问的底层异常封装成应用的异常类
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
			return results;
		}
		/// <summary>
		/// 模糊查询项目--经费预算明细表记录数
		/// </summary>
		/// <param name="info"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
        public int GetFuzzyCount(ProjectApplyTeckDetails4FuzzyInfo info, string userRole)
		{
			// Calls the same fuzzysearch procedure as FuzzySearch, but GetCountHelp sends @docount
			// instead of paging and sort parameters and reads column 0 as the count.
			string SPPrefix = info.GetSPPrefix();
			string strSPName = GetSPName(SPPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(strSPName, lstParams, userRole);
		}
		/// <summary>
		/// 精确查询项目--经费预算明细表记录数
		/// </summary>
		/// <param name="info"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
        public int GetCount(ProjectApplyTeckDetails4Info info, string userRole)
		{
			string SPPrefix = info.GetSPPrefix();
			string strSPName = GetSPName(SPPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(strSPName, lstParams, userRole);
		}
		/// <summary>
		/// 查询记录数帮助方法
		/// </summary>
		/// <param name="SPName"></param>
		/// <param name="lstParams"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole)
		{
			int count = 0;
			// @docount is set to true on every count call, and no @pageindex, @pagesize, @orderby
			// or @desc is added here.
			SqlParameter pDocount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
			pDocount.Value = true;
			lstParams.Add(pDocount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }
			SqlParameter[] colP = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, colP);
				dataReader = new SqlDataReaderDecorator(reader);
				// Each row overwrites count with its column 0 value, so the last non-NULL value
				// wins: rows returning 12 then 15 give 15. With no rows, or only NULLs, the result
				// stays 0.
				while (dataReader.Read())
				{
					if (!dataReader.IsDBNull(0))
						count = dataReader.GetInt32(0);
				}
			}
			catch (SqlException se)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);  //将数据访问的底层异常封装成应用的异常类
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
			return count;
		}
		#endregion
	}
}

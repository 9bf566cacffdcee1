/*
 * Maps result rows holding an integer record ID, an integer project ID and three text fields to
 * TblTechCenterPast3YearProjectInfo objects, and runs the insert, update, delete, fetch, search
 * and count procedures for them through one shared instance. Reads run a procedure through
 * DBHelper.ExecuteReader, wrap the reader in SqlDataReaderDecorator, build entities with
 * NewEntityFromReader and close the reader in a finally block. Only exact search is offered:
 * Search and GetCount both call the procedure named from the criteria prefix plus search, the
 * count path sending @docount in place of paging and sort parameters. Failures are rethrown as
 * ProjectException, SQL errors with code 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
	public class DBTblTechCenterPast3YearProject : DBBase
	{
		#region 单件化
		/// <summary>
		/// Protected so instances come only from GetInstance, which always returns the single
		/// object created at type initialization.
		/// </summary>
		protected DBTblTechCenterPast3YearProject()
		{ 
		}
		private static DBTblTechCenterPast3YearProject instance = new DBTblTechCenterPast3YearProject();
		public static DBTblTechCenterPast3YearProject GetInstance()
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
			// Values are taken by ordinal, so the getbyid and search procedures must return RecID,
			// ProID, ProjectName, ProjectKind and BeginAndEnd in exactly this column order; a NULL
			// leaves the matching property at its default.
			TblTechCenterPast3YearProjectInfo info = new TblTechCenterPast3YearProjectInfo();
			// This is the only column read without a NULL check, so a row lacking it cannot be
			// mapped.
			info.RecID = dataReader.GetInt32(0);  //记录ID
			if (!dataReader.IsDBNull(1))  //项目编号
				info.ProID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2))  //项目名称
				info.ProjectName = dataReader.GetString(2);
			if (!dataReader.IsDBNull(3))  //项目级别
				info.ProjectKind = dataReader.GetString(3);
			if (!dataReader.IsDBNull(4))  //项目执行起止时间
				info.BeginAndEnd = dataReader.GetString(4);
			return info;
		}
		#endregion
		#region 新增技术中心近三年项目
		/// <summary>
		/// 新增技术中心近三年项目
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public int Insert(TblTechCenterPast3YearProjectInfo info)
		{
			// Writes go through DBBase; this class adds only the typed signature for Insert and
			// Update.
			return base.Insert(info);
		}
		#endregion
		#region 修改技术中心近三年项目
		/// <summary>
		/// 修改技术中心近三年项目
		/// </summary>
		/// <param name="info"></param>
		public void Update(TblTechCenterPast3YearProjectInfo info)
		{
			base.Update(info);
		}
		#endregion
		#region 删除技术中心近三年项目
		/// <summary>
		/// 删除技术中心近三年项目
		/// </summary>
		/// <param name="recid"></param>
		public void Delete(int recid)
		{
			// The record is removed through a fixed procedure name, and both failure paths show a
			// debug dialog through ApplicationLog before wrapping the exception.
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@recid", System.Data.SqlDbType.Int, 4);
			param.Value = recid;
			lstParams.Add(param);
			try
			{
				string strSPName = "tbltechcenterpast3yearproject_delete";
				DBHelper.ExecuteNonQuery(strSPName, lstParams);
			}
			catch (SqlException se)
			{
				ApplicationLog.ShowDebugDialog(se);
				// A SqlException numbered 547, say, becomes error code 100547 on the rethrown
				// ProjectException.
				throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);  //将数据访问的底层异常封装成应用的异常类
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Non-SQL failures keep only their stack trace text and carry no code.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		#endregion
		#region 根据编号查询技术中心近三年项目信息
		/// <summary>
		/// 根据编号查询技术中心近三年项目信息
		/// </summary>
		/// <param name="recid"></param>
		/// <returns><seealso cref="TblTechCenterPast3YearProjectInfo"/></returns>
		public TblTechCenterPast3YearProjectInfo GetByID(int recid)
		{
			// Returned unchanged as null when no row matches recid.
			TblTechCenterPast3YearProjectInfo info = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@recid", System.Data.SqlDbType.Int, 4);
			param.Value = recid;
			lstParams.Add(param);
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader("tbltechcenterpast3yearproject_getbyid", lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				// A second row, if any, is never read.
				if (dataReader.Read())
					info = (TblTechCenterPast3YearProjectInfo)NewEntityFromReader(dataReader);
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
				// Closing is skipped when ExecuteReader failed, because no reader was ever
				// wrapped.
				if (dataReader != null)
					dataReader.Close();
			}
			return info;
		}
		#endregion
		#region 查询技术中心近三年项目信息
		/// <summary>
		/// 从数据库中查询精确查询符合条件的技术中心近三年项目
		/// </summary>
		/// <param name="info"></param>
		/// <param name="pageIndex">参考 <seealso cref="PagingCriteria"/></param>
		/// <param name="pageSize">参考 <seealso cref="PagingCriteria"/></param>
		/// <param name="orderBy"></param>
		/// <param name="isDesc"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
		public List<TblTechCenterPast3YearProjectInfo> Search(TblTechCenterPast3YearProjectInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// The procedure name comes from the criteria's prefix plus search, and
			// GetSqlParameters(false) provides the filters that SearchHelp extends.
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
		public List<TblTechCenterPast3YearProjectInfo> SearchHelp(
            string SPName, 
            List<SqlParameter> lstParams,
            int pageIndex, int pageSize, 
            string orderBy, bool isDesc,
            string userRole)
		{
			List<TblTechCenterPast3YearProjectInfo> results = new List<TblTechCenterPast3YearProjectInfo>();
			SqlParameter pIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			pIndex.Value = pageIndex;
			// These additions change the caller's list: after the call it also holds the paging,
			// sort and role parameters.
			lstParams.Add(pIndex);
			SqlParameter pSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			pSize.Value = pageSize;
			lstParams.Add(pSize);
			// An orderBy that ValidateNull flags sends no @orderby at all; a value is capped at
			// 100 characters by the parameter size.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter pOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				pOrderBy.Value = orderBy;
				lstParams.Add(pOrderBy);
			}
			// The sort direction is always passed, independent of whether @orderby was added.
			SqlParameter pIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			pIsDesc.Value = isDesc;
			lstParams.Add(pIsDesc);

            // Role text, up to 4000 characters, is passed only when ValidateNull does not flag it.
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
				// Builds one entity per row; if the procedure returns nothing, the list comes back
				// empty rather than null.
				while (dataReader.Read())
				{
					Entity info = NewEntityFromReader(dataReader);
					results.Add((TblTechCenterPast3YearProjectInfo)info);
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
		/// 精确查询技术中心近三年项目记录数
		/// </summary>
		/// <param name="info"></param>
        /// <param name="userRole">参考 <seealso cref="UserRoleCriteriaInfo"/></param>
		/// <returns></returns>
        public int GetCount(TblTechCenterPast3YearProjectInfo info, string userRole)
		{
			// Shares the search procedure with Search, so a count matches the same filters that
			// Search applies, minus paging.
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
			// The flag is always true here and no paging or sort parameters are added alongside
			// it.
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
				// Column 0 of each row replaces the running value, so the last non-NULL value is
				// returned: a result of 3 then 8 gives 8, while no rows or only NULLs give 0.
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

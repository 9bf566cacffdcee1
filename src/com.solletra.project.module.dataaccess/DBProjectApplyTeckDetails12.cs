/*
 * Reads and writes project detail records through stored procedures, mapping six columns: an ID, a
 * project ID, an attachment name, a number, a file path and a file type. Callers reach it through
 * the one shared instance from GetInstance. Insert and Update hand the entity to the DBBase base
 * class, while Delete and GetByID call fixed procedure names with a single @detailsid parameter.
 * Search and FuzzySearch build a procedure name from the entity's prefix and a suffix, then let
 * SearchHelp add paging, sort and role parameters and turn each row into an entity through
 * NewEntityFromReader. GetCount and GetFuzzyCount call the same procedures with @docount set to
 * true and read back one integer.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 立项附件清单
    /// </summary>
    public class DBProjectApplyTeckDetails12 : DBBase
    {
    	/// <summary>
        /// 默认构造方法
        /// </summary>
        protected DBProjectApplyTeckDetails12()
            : base()
        {

        }
		/// <summary>
		/// Built once when the type is initialised, so every GetInstance call returns this same
		/// object and all callers share it.
		/// </summary>
		private static DBProjectApplyTeckDetails12 instance = new DBProjectApplyTeckDetails12();
		/// <summary>
        /// 取得实例
        /// </summary>
        /// <returns>类实例</returns>
        public static DBProjectApplyTeckDetails12 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 从SqlDataReader构造数据实体
        /// </summary>
        /// <param name="dataReader">SqlDataReader实例</param>
        /// <returns>数据实体</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by position, not by name. The procedures must therefore return
            // DetailsID, ProjectID, ProAttachName, ProNum, FilePath and FileType at ordinals 0 to
            // 5, in that order.
            ProjectApplyTeckDetails12Info info = new ProjectApplyTeckDetails12Info();
            // Unlike the other columns, DetailsID is read without an IsDBNull check, so the
            // procedures are expected to always return a value in ordinal 0.
            info.DetailsID = dataReader.GetInt32(0);
            // A NULL in any later column skips its assignment, leaving the property at whatever a
            // new instance starts with.
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.ProAttachName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ProNum = dataReader.GetInt32(3);
            if (!dataReader.IsDBNull(4)) info.FilePath = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.FileType = dataReader.GetString(5);

            // Returned as the base Entity type, so GetByID and SearchHelp cast it back to
            // ProjectApplyTeckDetails12Info.
            return info;
        }
        #region 以下为默认生成的方法
        /// <summary>
        /// 添加立项附件清单
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails12数据实体</param>
        /// <returns>DetailsID</returns>
        public int Insert(ProjectApplyTeckDetails12Info info)
        {
           // Forwards to DBBase.Insert; the int it returns is documented as the new DetailsID.
           return base.Insert(info);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails12数据实体</param>
        public void Update(ProjectApplyTeckDetails12Info info)
        {
			base.Update(info);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="detailsid">详情ID</param>
        public void Delete(int detailsid)
        {
            // Built as a one-entry list because DBHelper.ExecuteNonQuery is called with a list
            // here.
            List<SqlParameter> paramList = new List<SqlParameter>();
            // Size 4 matches the byte width of a SQL int.
            SqlParameter param = new SqlParameter("@detailsid",SqlDbType.Int,4);
            param.Value = detailsid;
            paramList.Add(param);
            try
            {
				string strSPName = "projectapplyteckdetails12_delete";
                // The result of ExecuteNonQuery is not read, so deleting an ID that has no row
                // gives no signal to the caller.
                DBHelper.ExecuteNonQuery(strSPName, paramList);
            }
            catch(SqlException exc)
            {
				// 屏蔽详细异常，显示自定义信息
                ApplicationLog.ShowDebugDialog(exc);
                // A SQL error is shown through ShowDebugDialog, then rethrown as ProjectException
                // with code 100000 plus the server error number; for example, Number 208 becomes
                // 100208. The original exception is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000+exc.Number , exc);
            }
            catch(Exception exc)
            {
				ApplicationLog.ShowDebugDialog(exc);
                // Any other failure is also shown, then rethrown carrying only the stack trace
                // text, with no code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
        }

        /// <summary>
        /// 根据ID取得对象
        /// </summary>
        /// <param name="detailsid">详情ID</param>
        /// <returns>ProjectApplyTeckDetails12Info</returns>
        public ProjectApplyTeckDetails12Info GetByID(int detailsid)
        {
            // Stays null when the procedure returns no row, which is how a caller detects a
            // missing ID.
            ProjectApplyTeckDetails12Info result = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@detailsid",SqlDbType.Int,4);
            param.Value = detailsid;
            paramList.Add(param);

            try
            {
                string strSPName = "projectapplyteckdetails12_getbyid";
                SqlDataReader sdr = DBHelper.ExecuteReader(strSPName, paramList.ToArray());
                dataReader = new SqlDataReaderDecorator(sdr);
                // Only the first row is read; any further rows are ignored.
                if (dataReader.Read()) result = (ProjectApplyTeckDetails12Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlExc)
            {
                // 屏蔽详细异常，显示自定义信息
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExc), 100000+sqlExc.Number , sqlExc);
            }
            catch (Exception exc)
            {
                // Unlike Delete, neither catch block in this method calls ShowDebugDialog before
                // wrapping the exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                // Runs on success and on failure; the null check covers ExecuteReader throwing
                // before the decorator exists.
                if (dataReader != null) dataReader.Close();
            }

            return result;
        }

        #region 模糊查询
        /// <summary>
        /// 根据ProjectApplyTeckDetails12Fuzzy返回List
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails12Fuzzy数据实体</param>
        /// <param name="pageIndex">第几页(0基)</param>
        /// <param name="pageSize">每页显示多少条</param>
        /// <param name="orderBy">排序的字段名</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>ProjectApplyTeckDetails12Info列表</returns>
        public List<ProjectApplyTeckDetails12Info> FuzzySearch(ProjectApplyTeckDetails12FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The procedure name comes from the entity's prefix plus "fuzzysearch". GetFuzzyCount
            // uses the same name, so listing and counting share one procedure.
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "fuzzysearch");

            // Holds the entity's filter parameters; SearchHelp appends paging and sort parameters
            // to this same list.
            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(strSPName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据ProjectApplyTeckDetails12返回List
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails12数据实体</param>
        /// <param name="pageIndex">第几页(0基)</param>
        /// <param name="pageSize">每页显示多少条</param>
        /// <param name="orderBy">排序的字段名</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>ProjectApplyTeckDetails12Info列表</returns>
        public List<ProjectApplyTeckDetails12Info> Search(ProjectApplyTeckDetails12Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Same path as FuzzySearch but with the suffix "search", which is the name GetCount
            // also uses.
            string strSPName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(strSPName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion


		#region 查询帮助
        /// <summary>
        /// Entity保存列表时的查询的帮助方法
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="lstParams">Sql参数数组</param>
        /// <param name="pageIndex">第几页(0基)</param>
        /// <param name="pageSize">每页显示多少条</param>
        /// <param name="orderBy">排序的字段名</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>ProjectApplyTeckDetails12Info列表</returns>
        public List<ProjectApplyTeckDetails12Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Parameters are added in place to lstParams, so the list passed in is changed by this
            // call.
            List<ProjectApplyTeckDetails12Info> result = new List<ProjectApplyTeckDetails12Info>();
            // pageIndex and pageSize are forwarded without a range check. For example, pageIndex 2
            // with pageSize 20 is the third page of 20 under the documented 0-based scheme.
            SqlParameter pageIndexParam = new SqlParameter("@pageindex", SqlDbType.Int);
            pageIndexParam.Value = pageIndex;
            lstParams.Add(pageIndexParam);
            SqlParameter pageSizeParam = new SqlParameter("@pagesize", SqlDbType.Int);
            pageSizeParam.Value = pageSize;
            lstParams.Add(pageSizeParam);
			
			  // @orderby is added only when Validation.ValidateNull returns false for orderBy;
			  // otherwise the procedure receives no @orderby at all.
			  if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter orderByParam = new SqlParameter("@orderby", SqlDbType.VarChar,100);
                orderByParam.Value = orderBy;
                lstParams.Add(orderByParam);
            }

			// @desc is always sent, even when no @orderby was added.
			SqlParameter descParam = new SqlParameter("@desc", SqlDbType.Bit);
            descParam.Value = isDesc;
            lstParams.Add(descParam);
			
			 // @userrole follows the same rule as @orderby: it is sent only when ValidateNull
			 // returns false for userRole.
			 if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                userRoleParam.Value = userRole;
                lstParams.Add(userRoleParam);
            }
            SqlParameter [] arrParams =  lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader(SPName, arrParams);
                dataReader = new SqlDataReaderDecorator(sdr);
                // Each row becomes one entity, kept in the order the procedure returns them. With
                // no rows the result is an empty list, never null.
                while (dataReader.Read())
                {
                    ProjectApplyTeckDetails12Info info = (ProjectApplyTeckDetails12Info)NewEntityFromReader(dataReader);
                    result.Add(info);
                }
            }

            catch (SqlException sqlExc)
            {
                // 屏蔽详细异常，显示自定义信息
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExc), 100000+sqlExc.Number , sqlExc);
            }
            catch (Exception exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }
            return result;
        }
        #endregion
		
		
		#region 取记录数
        /// <summary>
        /// 根据ProjectApplyTeckDetails12Fuzzy 取记录数
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails12Fuzzy数据实体</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>记录数</returns>
        public int GetFuzzyCount(ProjectApplyTeckDetails12FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(strSPName, paramList, userRole);
        }
        #endregion

        #region 取记录数
        /// <summary>
        /// 根据ProjectApplyTeckDetails12 取记录数
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails12数据实体</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>记录数</returns>
        public int GetCount(ProjectApplyTeckDetails12Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(strSPName, paramList, userRole);
        }
        #endregion

		#region 取记录数帮助
        /// <summary>
        /// 取记录数的帮助方法
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="lstParams">Sql参数数组</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>记录数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no row, or only NULL in column 0.
            int result = 0;

            // @docount true is appended to the filter parameters; no paging, @orderby or @desc
            // parameter is sent for a count.
            SqlParameter doCountParam = new SqlParameter("@docount", SqlDbType.Bit);
            doCountParam.Value = true;
            lstParams.Add(doCountParam);
			
			 if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                userRoleParam.Value = userRole;
                lstParams.Add(userRoleParam);
            }
            SqlParameter [] arrParams =  lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader(SPName, arrParams);
                dataReader = new SqlDataReaderDecorator(sdr);
                // Every row is read, and result keeps the last non-null value in column 0. For
                // example, rows 12 then NULL give 12, while rows 12 then 15 give 15.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) result = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlExc)
            {
                // 屏蔽详细异常，显示自定义信息
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExc), 100000+sqlExc.Number , sqlExc);
            }
            catch (Exception exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }
            return result;
        }
        #endregion

        #endregion
    }
}

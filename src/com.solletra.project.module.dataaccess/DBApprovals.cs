/*
 * Maps approval records between the database and ApprovalsInfo objects by calling stored
 * procedures through DBHelper. A single shared instance, reached through GetInstance, serves every
 * caller. Search and FuzzySearch, and their counting twins GetCount and GetFuzzyCount, take the
 * procedure name prefix and the filter parameters from the info object. They then hand off to
 * SearchHelp or GetCountHelp, which append paging or count parameters, run the procedure and turn
 * rows into entities through NewEntityFromReader or into a total. Database failures are rethrown
 * as ProjectException, with a SqlException's error number raised by 100000.
 */
namespace com.solletra.project.module.dataaccess
{
    using com.solletra.project.module.bases;
    using com.solletra.project.module.utility;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    /// <summary>
    /// Insert and Update are delegated to DBBase, while delete, lookup and search build their own
    /// parameter lists here.
    /// </summary>
    public class DBApprovals : DBBase
    {
        /// <summary>
        /// Created once when the class is initialised; the protected constructor stops code outside
        /// the class and its subclasses from making more instances.
        /// </summary>
        private static DBApprovals instance = new DBApprovals();
        
        /// <summary> 
        /// 获取 Approvals 的实例
        /// </summary>
        protected DBApprovals()
        {
        }

        /// <summary>
        /// 创建 DBApprovals 的实例
        /// </summary>
        public static DBApprovals GetInstance()
        {
            return instance;
        }

        #region NewEntityFromReader
        /// <summary>
        /// 从 SqlDataReaderDecorator 对象生成一个 ApprovalsInfo 对象
        /// </summary>
        /// <param name="dataReader"> SqlDataReaderDecorator 对象</param>
        /// <returns> ApprovalsInfo 对象 </returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Relies on the procedures returning columns in a fixed order: 0 the approval ID, 1
            // the project ID, 2 to 4 the three state strings, 5 the flow ID and 6 the item number;
            // reordering a procedure's select list would put values into the wrong properties.
            ApprovalsInfo info = new ApprovalsInfo();
            // Column 0 is read with no null test, so every row must carry an ID; the nullable
            // columns below are skipped when NULL, and the property keeps whatever default
            // ApprovalsInfo gives it.
            info.ApprovalsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.UnitApprvState = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.RecomApprvState = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.DirectorApprvState = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ApprovaFlowID = dataReader.GetInt32(5);
            if (!dataReader.IsDBNull(6)) info.Item = dataReader.GetInt32(6);
            // Returned as the base Entity type, so callers cast it back to ApprovalsInfo.
            return info;
        }
        #endregion

        #region 增、改、删
        /// <summary>
        /// 增加一个 Approvals 的实体到数据库
        /// </summary>
        /// <param name="info"> 要增加的 ApprovalsInfo 对象 </param>
        /// <returns> 返回执行的结果</returns>
        public int Insert(ApprovalsInfo info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// 修改一个 Approvals 的实体
        /// </summary>
        /// <param name="info"> 要修改的 ApprovalsInfo 对象</param>
        public void Update(ApprovalsInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除指定的 Approvals 的实体
        /// </summary>
        /// <param name="approvalsid">要删除Approvals的ID</param>
        public void Delete(int approvalsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // The parameter name must match the one declared by the approvals_delete procedure.
            SqlParameter paramapprovalsid = new SqlParameter("@approvalsid", System.Data.SqlDbType.Int,4);
            paramapprovalsid.Value = approvalsid;
            lstParams.Add(paramapprovalsid);
            
            try
            {
                string SPName = "approvals_delete";
                // Any result of the call is discarded, so Delete gives the caller no sign of
                // whether a row was actually removed.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException sqlexc)
            {
                // Delete is the only method here that shows the debug dialog before rethrowing;
                // the read methods wrap and rethrow without it.
                ApplicationLog.ShowDebugDialog(sqlexc);
                // The SQL Server error number is offset by 100000, so error 547 reaches callers as
                // code 100547, and the SqlException is passed along as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlexc), 100000 + sqlexc.Number, sqlexc);
            }
            catch (Exception exc)
            {
                ApplicationLog.ShowDebugDialog(exc);
                // Any other failure is wrapped using only its stack trace text; unlike the branch
                // above, no number and no inner exception are passed.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
        }
        #endregion

        #region 获取、查询
        /// <summary>
        /// 获取指定的 Approvals 的实体
        /// </summary>
        /// <param name="approvalsid">ApprovalsID</param>
        /// <returns>返回相应的 ApprovalsInfo 对象</returns>
        public ApprovalsInfo GetByID(int approvalsid)
        {
            // Stays null when the procedure returns no row, so callers must test the result before
            // use.
            ApprovalsInfo info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramapprovalsid = new SqlParameter("@approvalsid", System.Data.SqlDbType.Int,4);
            paramapprovalsid.Value = approvalsid;
            lstParams.Add(paramapprovalsid);

            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader("approvals_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(sdr);
                // Only the first row is read; any further rows from approvals_getbyid are ignored.
                if (dataReader.Read()) info = (ApprovalsInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlexc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlexc), 100000 + sqlexc.Number, sqlexc);
            }
            catch (Exception exc)
            {  
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                // The reader is closed in finally so it is released whether the read succeeds or
                // throws; it is null only when ExecuteReader or the decorator constructor failed.
                if (dataReader != null) dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 模糊查询 of Approvals
        /// </summary>
        /// <param name="info"> ApprovalsFuzzyInfo 对象</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">需要排序的列名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的 ApprovalsInfo 列表</returns>
        public List<ApprovalsInfo> FuzzySearch(ApprovalsFuzzyInfo info, int pageIndex, int pageSize,
                string orderBy, bool isDesc, string userRole)
        {
            // The info object supplies a prefix, and GetSPName joins it with "fuzzysearch", the
            // same name GetFuzzyCount resolves for counting.
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            // The filter values from info become the first parameters; SearchHelp then adds
            // paging, sorting and role parameters to this same list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询 of Approvals
        /// </summary>
        /// <param name="info"> ApprovalsInfo 对象</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">需要排序的列名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的 ApprovalsInfo 列表</returns>
        public List<ApprovalsInfo> Search(ApprovalsInfo info, int pageIndex, int pageSize,
                string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            // Uses the "search" procedure, the same one GetCount runs with the count flag set.
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询 之帮助方法
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">SqlParemeter 参数列表</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">需要排序的列名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回ApprovalsInfo列表</returns>
        public List<ApprovalsInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex,
                int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Starts empty and is returned empty, never null, when no rows match.
            List<ApprovalsInfo> list = new List<ApprovalsInfo>();
            
            // Adds to the caller's list in place, so one list must not be passed twice: a second
            // call would add @pageindex and the other parameters again.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);
            SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);
            // @orderby is left out of the call whenever Validation.ValidateNull flags the value,
            // so the procedure receives no sort column in that case.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramorderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                paramorderBy.Value = orderBy;
                lstParams.Add(paramorderBy);
            }
            // @desc is sent on every call, even when no sort column is.
            SqlParameter paramisDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            paramisDesc.Value = isDesc;
            lstParams.Add(paramisDesc);

            // The role condition is sent only when given, as VarChar of up to 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramuserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramuserRole.Value = userRole;
                lstParams.Add(paramuserRole);
            }

            SqlParameter[] paramArray = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader(SPName, paramArray);
                dataReader = new SqlDataReaderDecorator(sdr);
                // One ApprovalsInfo is built per row in the order the procedure returns them, so
                // sorting and paging come wholly from the procedure.
                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);
                    list.Add((ApprovalsInfo)entity);
                }
            }
            catch (SqlException sqlexc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlexc), 100000 + sqlexc.Number, sqlexc);
            }
            catch (Exception exc)
            {                
                // This catch also takes in failures from the row mapping and the cast, turning
                // them into a ProjectException as well.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return list;
        }

        /// <summary>
        /// 获取 Approvals 模糊查询的结果数
        /// </summary>
        /// <param name="info">ApprovalsFuzzyInfo 对象</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的结果数</returns>
        public int GetFuzzyCount(ApprovalsFuzzyInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // Counting runs the same fuzzy search procedure as FuzzySearch; GetCountHelp sets it
            // apart with the @docount flag.
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取 Approvals 查询的结果数
        /// </summary>
        /// <param name="info">ApprovalsInfo 对象</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的结果数</returns>
        public int GetCount(ApprovalsInfo info,string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 计算查询结果数之帮助方法
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">SqlParemeter 参数列表</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no rows or only NULL in the first column.
            int count = 0;

            // @docount is always true here, and since no paging or sort parameters are added, the
            // procedure receives only the filters, this flag and an optional role.
            SqlParameter paramdocount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            paramdocount.Value = true;
            lstParams.Add(paramdocount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramuserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramuserRole.Value = userRole;
                lstParams.Add(paramuserRole);
            }

            SqlParameter[] paramArray = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader(SPName, paramArray);
                dataReader = new SqlDataReaderDecorator(sdr);

                while (dataReader.Read())
                {
                    // Every row is read and each non-null first column overwrites the last, so if
                    // the procedure returned 12 and then 15 the result would be 15.
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlexc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlexc), 100000 + sqlexc.Number, sqlexc);
            }
            catch (Exception exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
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

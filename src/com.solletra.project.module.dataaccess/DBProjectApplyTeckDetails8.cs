/*
 * Reads and writes ProjectApplyTeckDetails8 detail records through named stored procedures run by
 * DBHelper, mapping each result row to a ProjectApplyTeckDetails8Info. All callers share the one
 * instance returned by GetInstance. Insert and Update pass straight to DBBase, while Delete and
 * GetByID each build a single ID parameter. The search and count methods let the info object
 * choose the procedure prefix and filter parameters, then call SearchHelp or GetCountHelp, which
 * add paging or count parameters, execute, and map or count the rows. Failures surface as
 * ProjectException, where a SqlException's number is raised by 100000.
 */
namespace com.solletra.project.module.dataaccess
{
    using com.solletra.project.module.bases;
    using com.solletra.project.module.utility;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    /// <summary>
    /// Reuses DBBase's Insert and Update and overrides its NewEntityFromReader for this record
    /// type.
    /// </summary>
    public class DBProjectApplyTeckDetails8 : DBBase
    {
        /// <summary>
        /// Built eagerly during type initialisation; because the constructor is protected, this
        /// field holds the instance every caller receives.
        /// </summary>
        private static DBProjectApplyTeckDetails8 instance = new DBProjectApplyTeckDetails8();
        
        /// <summary> 
        /// 获取 ProjectApplyTeckDetails8 的实例
        /// </summary>
        protected DBProjectApplyTeckDetails8()
        {
        }

        /// <summary>
        /// 创建 DBProjectApplyTeckDetails8 的实例
        /// </summary>
        public static DBProjectApplyTeckDetails8 GetInstance()
        {
            return instance;
        }

        #region NewEntityFromReader
        /// <summary>
        /// 从 SqlDataReaderDecorator 对象生成一个 ProjectApplyTeckDetails8Info 对象
        /// </summary>
        /// <param name="dataReader"> SqlDataReaderDecorator 对象</param>
        /// <returns> ProjectApplyTeckDetails8Info 对象 </returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Expects the procedures to return columns in this order: detail ID, project ID, start
            // time, end time, result text, sum, and the ProCZ string; any change to a procedure's
            // column order must be mirrored here.
            ProjectApplyTeckDetails8Info info = new ProjectApplyTeckDetails8Info();
            // The detail ID in column 0 is read unconditionally, so the procedures must never
            // return NULL there.
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            // Both time columns are read as DateTime and left unset on NULL, so a record with no
            // end date keeps the property's default.
            if (!dataReader.IsDBNull(2)) info.ProStartTime = dataReader.GetDateTime(2);
            if (!dataReader.IsDBNull(3)) info.ProEndTime = dataReader.GetDateTime(3);
            if (!dataReader.IsDBNull(4)) info.ProResult = dataReader.GetString(4);
            // ProSum is read with GetDouble, so the column must arrive as a double-precision
            // value.
            if (!dataReader.IsDBNull(5)) info.ProSum = dataReader.GetDouble(5);
            if (!dataReader.IsDBNull(6)) info.ProCZ = dataReader.GetString(6);
            return info;
        }
        #endregion

        #region 增、改、删
        /// <summary>
        /// 增加一个 ProjectApplyTeckDetails8 的实体到数据库
        /// </summary>
        /// <param name="info"> 要增加的 ProjectApplyTeckDetails8Info 对象 </param>
        /// <returns> 返回执行的结果</returns>
        public int Insert(ProjectApplyTeckDetails8Info info)
        {
            // Returns whatever DBBase.Insert returns for this entity.
            return base.Insert(info);
        }

        /// <summary>
        /// 修改一个 ProjectApplyTeckDetails8 的实体
        /// </summary>
        /// <param name="info"> 要修改的 ProjectApplyTeckDetails8Info 对象</param>
        public void Update(ProjectApplyTeckDetails8Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除指定的 ProjectApplyTeckDetails8 的实体
        /// </summary>
        /// <param name="detailsid">要删除ProjectApplyTeckDetails8的ID</param>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // The parameter is typed Int with size 4, matching a 32-bit integer ID.
            SqlParameter paramdetailsid = new SqlParameter("@detailsid", System.Data.SqlDbType.Int,4);
            paramdetailsid.Value = detailsid;
            lstParams.Add(paramdetailsid);
            
            try
            {
                string SPName = "projectapplyteckdetails8_delete";
                // Nothing is returned and the call's result is not checked, so a missing ID gives
                // the caller no signal.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException sqlexc)
            {
                // The debug dialog is shown before the exception leaves the method; GetByID and
                // the search helpers skip this step.
                ApplicationLog.ShowDebugDialog(sqlexc);
                // For instance a SQL Server error 2627 surfaces as code 102627, and the
                // SqlException rides along as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlexc), 100000 + sqlexc.Number, sqlexc);
            }
            catch (Exception exc)
            {
                ApplicationLog.ShowDebugDialog(exc);
                // Non-SQL failures pass only their stack trace text to ProjectException, with no
                // code.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
        }
        #endregion

        #region 获取、查询
        /// <summary>
        /// 获取指定的 ProjectApplyTeckDetails8 的实体
        /// </summary>
        /// <param name="detailsid">DetailsID</param>
        /// <returns>返回相应的 ProjectApplyTeckDetails8Info 对象</returns>
        public ProjectApplyTeckDetails8Info GetByID(int detailsid)
        {
            // Returned as null when projectapplyteckdetails8_getbyid yields no row.
            ProjectApplyTeckDetails8Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramdetailsid = new SqlParameter("@detailsid", System.Data.SqlDbType.Int,4);
            paramdetailsid.Value = detailsid;
            lstParams.Add(paramdetailsid);

            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader("projectapplyteckdetails8_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(sdr);
                // If more than one row comes back, only the first is mapped.
                if (dataReader.Read()) info = (ProjectApplyTeckDetails8Info)NewEntityFromReader(dataReader);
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
                // Closing in finally frees the reader on both success and failure; the null test
                // covers the case where execution threw before the decorator was assigned.
                if (dataReader != null) dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 模糊查询 of ProjectApplyTeckDetails8
        /// </summary>
        /// <param name="info"> ProjectApplyTeckDetails8FuzzyInfo 对象</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">需要排序的列名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的 ProjectApplyTeckDetails8Info 列表</returns>
        public List<ProjectApplyTeckDetails8Info> FuzzySearch(ProjectApplyTeckDetails8FuzzyInfo info, int pageIndex, int pageSize,
                string orderBy, bool isDesc, string userRole)
        {
            // GetSPName combines the prefix from info with "fuzzysearch"; GetFuzzyCount resolves
            // the same name, so both share one procedure.
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            // This list is handed on and then extended by SearchHelp, so it belongs to this call
            // alone.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询 of ProjectApplyTeckDetails8
        /// </summary>
        /// <param name="info"> ProjectApplyTeckDetails8Info 对象</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">需要排序的列名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的 ProjectApplyTeckDetails8Info 列表</returns>
        public List<ProjectApplyTeckDetails8Info> Search(ProjectApplyTeckDetails8Info info, int pageIndex, int pageSize,
                string orderBy, bool isDesc, string userRole)
        {
            // Exact-match search resolves the "search" procedure through the same prefix rule and
            // is paired with GetCount.
            string sPPrefix = info.GetSPPrefix();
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
        /// <returns>返回ProjectApplyTeckDetails8Info列表</returns>
        public List<ProjectApplyTeckDetails8Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex,
                int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyTeckDetails8Info> list = new List<ProjectApplyTeckDetails8Info>();
            
            // Paging values are passed through unchecked; a zero or negative page index or size
            // goes to the procedure as is.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);
            SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);
            // When Validation.ValidateNull flags orderBy, the call carries no @orderby parameter
            // at all rather than one holding NULL.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramorderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                paramorderBy.Value = orderBy;
                lstParams.Add(paramorderBy);
            }
            // The sort direction is always sent, since a bool always has a value.
            SqlParameter paramisDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            paramisDesc.Value = isDesc;
            lstParams.Add(paramisDesc);

            // Same rule as @orderby: there is no @userrole parameter unless ValidateNull passes
            // the role string, which may hold up to 4000 characters.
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
                    // Mapping goes through the overridden NewEntityFromReader, so every row needs
                    // a non-null detail ID in column 0.
                    Entity entity = this.NewEntityFromReader(dataReader);
                    list.Add((ProjectApplyTeckDetails8Info)entity);
                }
            }
            catch (SqlException sqlexc)
            {
                // SQL errors raised while reading rows, not only during execution, are wrapped
                // here with the offset number.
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
            // An empty list, never null, is returned when nothing matches.
            return list;
        }

        /// <summary>
        /// 获取 ProjectApplyTeckDetails8 模糊查询的结果数
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails8FuzzyInfo 对象</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的结果数</returns>
        public int GetFuzzyCount(ProjectApplyTeckDetails8FuzzyInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // The count comes from the fuzzy search procedure run with @docount set instead of
            // paging parameters.
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取 ProjectApplyTeckDetails8 查询的结果数
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails8Info 对象</param>
        /// <param name="userRole">用户角色条件</param>
        /// <returns>返回查询的结果数</returns>
        public int GetCount(ProjectApplyTeckDetails8Info info,string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // Counts through the same "search" procedure that Search uses, with the filter
            // parameters built the same way.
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
            int count = 0;

            // @docount is sent as true on every count call; unlike SearchHelp, no page, size, sort
            // or direction parameter is added.
            SqlParameter paramdocount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            paramdocount.Value = true;
            lstParams.Add(paramdocount);

            // The role string is passed only when Validation.ValidateNull does not flag it.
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

                // The loop runs to the end of the results, and each non-null value in the first
                // column replaces count, so with rows 3 and 8 the method returns 8.
                while (dataReader.Read())
                {
                    // A NULL in the first column leaves count at its previous value, which is 0 if
                    // no earlier row had a number.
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
            // Returns 0 when no row or only NULL values came back.
            return count;
        }
        #endregion
    }
}

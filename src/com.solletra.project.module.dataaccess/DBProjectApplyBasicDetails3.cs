/*
 * Stores and fetches ProjectApplyBasicDetails3Info records through stored procedures, turning each
 * result row into one entity with NewEntityFromReader. The shared instance from GetInstance
 * handles all calls. Insert and Update forward to the base class, while Delete and GetByID call
 * fixed procedures keyed by @detailsid. Search and FuzzySearch derive the procedure name from the
 * criteria entity's prefix, and SearchHelp adds paging, order, direction and role parameters
 * before reading every row. GetCount and GetFuzzyCount reach the same two procedures through
 * GetCountHelp, which sends @docount in place of paging. Failures surface as ProjectException,
 * with SQL errors carrying 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 项目申报基本情况3(单位编辑)
    /// </summary>
    public class DBProjectApplyBasicDetails3 : DBBase
    {
        /// <summary>
        /// Protected so instances come only from the static field below or from subclasses.
        /// </summary>
        protected DBProjectApplyBasicDetails3()
        { }
        /// <summary>
        /// Built once during type initialisation and handed to every GetInstance caller.
        /// </summary>
        static DBProjectApplyBasicDetails3 instance = new DBProjectApplyBasicDetails3();
        public static DBProjectApplyBasicDetails3 GetInstance()
        {
            return DBProjectApplyBasicDetails3.instance;
        }

        /// <summary>
        /// Maps the current row by ordinal: columns 0 to 8 must arrive in this order, with column 1
        /// as an int and columns 2 to 8 as strings; NULL columns leave the property at its initial
        /// value.
        /// </summary>
        protected override com.solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            com.solletra.project.module.bases.ProjectApplyBasicDetails3Info info = new com.solletra.project.module.bases.ProjectApplyBasicDetails3Info();

            // Column 0, the details ID, has no NULL guard, so every row must supply it.
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.ProXm = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.ProAge = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.ProSF = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.ProZwZc = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.ProFg = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7))
                info.ProSunit = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.ProSign = dataReader.GetString(8);
            // Columns after 8 are never read, so any extra output columns are ignored.
            return info;
        }

        #region DB Operation

        /// <summary>
        ///  添加项目申报基本情况
        /// </summary>
        public int Insert(com.solletra.project.module.bases.ProjectApplyBasicDetails3Info info)
        {
            // Forwards to the base class's Insert and returns its int result unchanged.
            return base.Insert(info);
        }
        /// <summary>
        /// 修改项目申报基本情况
        /// </summary>
        public void Update(com.solletra.project.module.bases.ProjectApplyBasicDetails3Info info)
        {
            // Forwards to the base class's Update and returns nothing.
            base.Update(info);
        }

        /// <summary>
        /// 根据ID删除项目申报基本情况
        /// </summary>
        /// <param name="detailsid">要删除的记录ID</param>
        public void Delete(int detailsid)
        {
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            // The key is sent as a 4-byte SQL int named @detailsid, the only parameter the delete
            // call receives.
            SqlParameter parameter = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            parameter.Value = detailsid;

            sqlParams.Add(parameter);
            try
            {
                string strSql = "projectapplybasicdetails3_delete";
                // Receives the List directly, whereas the read paths pass an array built by
                // ToArray.
                DBHelper.ExecuteNonQuery(strSql, sqlParams);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only Delete calls ShowDebugDialog before wrapping; the read methods wrap without
                // it.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
                // The error code is 100000 plus ex.Number, so server error 2627 gives 102627, and
                // the SqlException stays attached as the inner exception.
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures are wrapped using just the stack trace text.
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }

        }

        /// <summary>
        /// 根据ID取项目申报基本情况
        /// </summary>
        /// <param name="detailsid">记录ID</param>
        /// <returns>ProjectApplyBasicDetails3Info</returns>
        public com.solletra.project.module.bases.ProjectApplyBasicDetails3Info GetByID(int detailsid)
        {
            // Returned as null when no matching row exists.
            com.solletra.project.module.bases.ProjectApplyBasicDetails3Info info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter parameter = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            parameter.Value = detailsid;
            sqlParams.Add(parameter);
            try
            {
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader("projectapplybasicdetails3_getbyid", sqlParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Reads at most one row; any extra rows are left unread when the reader is closed.
                if (dataReader.Read())
                {
                    info = (com.solletra.project.module.bases.ProjectApplyBasicDetails3Info)(NewEntityFromReader(dataReader));
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Still null when ExecuteReader itself failed, so there is nothing to close then.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }

        #endregion
        #region Search


        /// <summary>
        /// 按照模糊查询条件SearchInfo和指定的条数返回查询结果
        /// </summary>
        /// <param name="info">查询条件实体</param>
        /// <param name="pageIndex">从1开始，0则查询全部</param>
        /// <param name="pageSize">每页数量，0则查询全部</param>
        /// <param name="orderBy">按指定字段排序</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>List ProjectApplyBasicDetails3Info</returns>
        public List<com.solletra.project.module.bases.ProjectApplyBasicDetails3Info> FuzzySearch(com.solletra.project.module.bases.ProjectApplyBasicDetails3FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Joins the criteria prefix with fuzzysearch through GetSPName, the same name
            // GetFuzzyCount uses.
            string prefix = info.GetSPPrefix();
            string strSql = GetSPName(prefix, "fuzzysearch");
            // A fresh parameter list is built per call, since SearchHelp appends to it.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(strSql, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 按照查询条件SearchInfo和指定的条数返回查询结果
        /// </summary>
        /// <param name="info">查询条件实体</param>
        /// <param name="pageIndex">从1开始，0则查询全部</param>
        /// <param name="pageSize">每页数量，0则查询全部</param>
        /// <param name="orderBy">按指定字段排序</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>List ProjectApplyBasicDetails3Info</returns>
        public List<com.solletra.project.module.bases.ProjectApplyBasicDetails3Info> Search(com.solletra.project.module.bases.ProjectApplyBasicDetails3Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            // Uses the plain search procedure, which GetCount shares.
            string strSql = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(strSql, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 按照指定的条数返回查询结果
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="pageIndex">从1开始，0则查询全部</param>
        /// <param name="pageSize">每页数量，0则查询全部</param>
        /// <param name="orderBy">按指定字段排序</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>List ProjectApplyBasicDetails3Info</returns>
        public List<com.solletra.project.module.bases.ProjectApplyBasicDetails3Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // An empty list, not null, is returned when nothing matches.
            List<com.solletra.project.module.bases.ProjectApplyBasicDetails3Info> LstInfo = new List<com.solletra.project.module.bases.ProjectApplyBasicDetails3Info>();

            // Paging values go in unconditionally, 0 included, and are appended to the caller's
            // own list, so that list must not be reused for another call.
            SqlParameter pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            pageindex.Value = pageIndex;
            lstParams.Add(pageindex);

            SqlParameter pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            pagesize.Value = pageSize;
            lstParams.Add(pagesize);

            // Without an orderBy that passes ValidateNull, no @orderby parameter is sent at all.
            if (!com.solletra.project.module.utility.Validation.ValidateNull(orderBy))
            {
                SqlParameter paraOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paraOrderBy.Value = orderBy;
                lstParams.Add(paraOrderBy);
            }

            // Direction is always sent as a bit, whatever orderBy holds.
            SqlParameter paraIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paraIsDesc.Value = isDesc;
            lstParams.Add(paraIsDesc);

            // The role parameter is likewise dropped when ValidateNull flags it.
            if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }

            // From here on the command sees this array copy, not the list.
            SqlParameter[] spParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // One entity per row, appended in the order the procedure returns them.
                while (dataReader.Read())
                {
                    com.solletra.project.module.bases.ProjectApplyBasicDetails3Info LocInfo = (com.solletra.project.module.bases.ProjectApplyBasicDetails3Info)(NewEntityFromReader(dataReader));
                    LstInfo.Add(LocInfo);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The finally block closes the reader on success and on any exception, including
                // one thrown mid-mapping, after which the partial list is not returned.
                if (dataReader != null)
                    dataReader.Close();
            }
            return LstInfo;
        }

        /// <summary>
        /// 按照模糊查询条件返回查询结果
        /// </summary>
        /// <param name="info">查询条件实体</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>返回查询结果集总条数</returns>
        public int GetFuzzyCount(com.solletra.project.module.bases.ProjectApplyBasicDetails3FuzzyInfo info, string userRole)
        {
            // Counts against the fuzzysearch procedure, the same one FuzzySearch pages through.
            string prefix = info.GetSPPrefix();
            string strSql = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(strSql, lstParams, userRole);
        }
        /// <summary>
        /// 按照查询条件返回查询结果
        /// </summary>
        /// <param name="info">查询条件实体</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>返回查询结果集总条数</returns>
        public int GetCount(com.solletra.project.module.bases.ProjectApplyBasicDetails3Info info, string userRole)
        {
            // Counts against the search procedure used by Search.
            string prefix = info.GetSPPrefix();
            string strSql = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(strSql, lstParams, userRole);
        }

        /// <summary>
        /// 按照指定的条数返回查询结果总数
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>返回查询结果集总条数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // This default is returned when no row, or only NULLs, come back.
            int intTotalCount = 0;

            //---获取带查询字段的总的符合条件的结果条数为：intTotalCount
            SqlParameter docount = new SqlParameter("@docount", SqlDbType.Bit);
            // Always true; together with the absent paging, order and direction parameters, it is
            // what distinguishes this call from SearchHelp's.
            docount.Value = true;
            lstParams.Add(docount);

            if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }

            SqlParameter[] spParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // All rows are consumed and each non-NULL first column overwrites the total, so
                // rows holding 5 then 8 give 8.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        intTotalCount = dataReader.GetInt32(0);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return intTotalCount;
        }
        #endregion

    }
}

/*
 * Provides one shared DBTableP object that stores and fetches thirteen-column TablePInfo rows
 * through stored procedures. Insert and Update go to DBBase. Delete, GetByID, the searches and the
 * counts build SqlParameter lists here and run them through DBHelper. Reads map rows through
 * NewEntityFromReader by fixed ordinal. Each count method reuses its search procedure with an
 * @docount flag instead of paging parameters. Database errors come back as ProjectException, with
 * SQL error numbers raised by 100000.
 */
namespace com.solletra.project.module.dataaccess
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using com.solletra.project.module.bases;
    using System.Data.SqlClient;
    using com.solletra.project.module.utility;
    using System.Data;

    /// <summary>
    /// 类名：DBTableP
    /// 功能描述：TableP类。
    /// </summary>
    public class DBTableP : DBBase
    {
        /// <summary>
        /// The single instance is built at type initialization and reached only through
        /// GetInstance. No per-call state is kept in fields.
        /// </summary>
        private static DBTableP instance = new DBTableP();

        /// <summary>
        /// Protected so outside code cannot create a second instance, while subclasses still can.
        /// </summary>
        protected DBTableP()
        {
        }


        /// <summary>
        /// 获取服务机构与上传文件关联表数据层访问实体。
        /// </summary>
        /// <returns>DBTableP</returns>
        public static DBTableP GetInstance()
        {
            return DBTableP.instance;
        }

        /// <summary>
        /// 根据SqlDataReader对象，得到对应数据实体。
        /// </summary>
        /// <param name="dataReader">SqlDataReader对象。</param>
        /// <returns>服务机构与上传文件关联表数据实体</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Reads ordinals 0 to 12 in a fixed order. tablep_getbyid and the search procedures
            // must return columns in exactly this sequence and with these types.
            TablePInfo info = new TablePInfo();
            // The key column is read without an IsDBNull check, so a row with a null PID cannot be
            // mapped.
            info.PID = dataReader.GetInt32(0);
            // Nullable columns are skipped when DB null, leaving the TablePInfo property at its
            // initial value.
            if (!dataReader.IsDBNull(1))
                info.Puserid = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.Pname = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.Pitem = dataReader.GetString(3);
            // Ptime is the only date column; every other column after Puserid is read as a string.
            if (!dataReader.IsDBNull(4))
                info.Ptime = dataReader.GetDateTime(4);
            if (!dataReader.IsDBNull(5))
                info.Ppath = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.Pstate = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7))
                info.Ppici = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.P1 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9))
                info.P2 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))
                info.P3 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))
                info.P4 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))
                info.P5 = dataReader.GetString(12);
            return info;
        }

        /// <summary>
        /// 新增数据。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <returns>int</returns>
        public int Insert(TablePInfo info)
        {
            // DBBase builds and runs the insert; its int result is passed back as is.
            return base.Insert(info);
        }

        /// <summary>
        /// 修改数据。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        public void Update(TablePInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除数据。
        /// </summary>
        /// <param name="pid">pid。</param>
        public void Delete(int pid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // @pid is the only input for both tablep_delete and tablep_getbyid, sent as a 4-byte
            // SQL int.
            SqlParameter param = new SqlParameter("@pid", SqlDbType.Int, 4);
            param.Value = pid;
            lstParams.Add(param);

            try
            {
                string SPName = "tablep_delete";
                // Nothing is read back, so deleting a pid that does not exist is handled by
                // whatever the procedure does.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // The exception is shown through ShowDebugDialog first. The code 100000 +
                // ex.Number turns SQL error 2627 into 100027... rather, into 102627.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures lose the numeric code and keep only the stack trace text. An
                // exception rethrown from the catch above is not caught again here.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 根据pid得到数据。
        /// </summary>
        /// <param name="pid">pid。</param>
        /// <returns></returns>
        public TablePInfo GetByID(int pid)
        {
            TablePInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@pid", SqlDbType.Int, 4);
            param.Value = pid;
            lstParams.Add(param);

            try
            {
                string SPName = "tablep_getbyid";
                SqlDataReader odr = DBHelper.ExecuteReader(SPName, lstParams.ToArray());

                dataReader = new SqlDataReaderDecorator(odr);
                // Maps at most one row, so a pid that matches nothing yields null rather than an
                // exception.
                if (dataReader.Read())
                    info = (TablePInfo)this.NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // Errors are wrapped without the debug dialog that Delete shows.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {

                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Runs on success and on failure, so the reader is closed even if
                // NewEntityFromReader throws mid-row.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 模糊查询得到列表。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="pageIndex">当前页。</param>
        /// <param name="pageSize">一页面显示数量。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="isDesc">是否降序。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>TablePInfo集合</returns>
        public List<TablePInfo> FuzzySearch(TablePFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            // The fuzzysearch suffix matches GetFuzzyCount, so a page and its total come from the
            // same procedure.
            string SPName = GetSPName(SPPrefix, "fuzzysearch");

            // The criteria list returned here is extended in place by SearchHelp.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据条件查询得到列表。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="pageIndex">当前页。</param>
        /// <param name="pageSize">一页面显示数量。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="isDesc">是否降序。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns></returns>
        public List<TablePInfo> Search(TablePInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            // Uses the search suffix, paired with GetCount, for exact-criteria queries.
            string SPName = GetSPName(SPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询返回列表。
        /// </summary>
        /// <param name="SPName">存储过程名称。</param>
        /// <param name="lstParams">输入参数集合。</param>
        /// <param name="pageIndex">请求页数。</param>
        /// <param name="pageSize">每页记录数。</param>
        /// <param name="orderBy">字段排序。</param>
        /// <param name="isDesc">升序或降序。</param>
        /// <param name="userRole">角色名称。</param>
        /// <returns>TablePInfo集合</returns>
        public List<TablePInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Stays empty rather than null when no rows come back.
            List<TablePInfo> lstTablePInfo = new List<TablePInfo>();

            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            // The paging values are passed through unchecked; how they select rows is decided by
            // the procedure.
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // The sort field is sent only when Validation.ValidateNull(orderBy) returns false, and
            // then limited to 100 characters.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // Sent on every call, even when no sort field is given.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            // The role string is optional and declared 4000 characters wide.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            // Built after all additions, so it includes every optional parameter that passed its
            // check.
            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader odr = DBHelper.ExecuteReader(SPName, paramList);

                dataReader = new SqlDataReaderDecorator(odr);

                // Rows are added in the order the procedure returns them. The cast relies on this
                // class's NewEntityFromReader always creating a TablePInfo.
                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);
                    lstTablePInfo.Add((TablePInfo)entity);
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

            return lstTablePInfo;
        }

        /// <summary>
        /// 得到模糊查询返回的列表行数。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>int</returns>
        public int GetFuzzyCount(TablePFuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // No paging or sort parameters reach the count call, only the criteria, @docount and
            // the optional role.
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 得到查询返回的列表行数。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>int</returns>
        public int GetCount(TablePInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 得到查询返回的列表行数。
        /// </summary>
        /// <param name="SPName">存储过程名称。</param>
        /// <param name="lstParams">输入参数集合。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>int</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Returned unchanged as 0 if no row or no non-null value comes back.
            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            // The flag is fixed to true and added to the caller's criteria list.
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader odr = DBHelper.ExecuteReader(SPName, paramList);

                dataReader = new SqlDataReaderDecorator(odr);

                while (dataReader.Read())
                {
                    // Keeps overwriting on each row, so with rows 40 then 3 the result is 3, and
                    // with NULL then 40 it is 40.
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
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

            return count;
        }
    }
}

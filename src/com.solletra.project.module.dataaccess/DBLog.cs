/*
 * Provides data access for log records through one shared instance from GetInstance.
 * NewEntityFromReader maps each result row to a LogInfo by column position, so every procedure
 * read here must return its columns in that order. Search and FuzzySearch build a stored procedure
 * name from the criteria's prefix and pass the criteria's parameters to SearchHelp, which adds
 * paging, sort and role parameters and collects the rows. GetCount and GetFuzzyCount call those
 * same procedures through GetCountHelp, with a count flag in place of paging. Delete, GetByID and
 * both helpers rethrow any failure they catch as a ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Data.SqlClient;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
    public class DBLog : DBBase
    {
        /// <summary>
        /// Created once during type initialization. The protected constructor stops code outside
        /// subclasses from making more, so every caller of GetInstance gets this object.
        /// </summary>
        private static DBLog instance = new DBLog();
        protected DBLog() { }

        public static DBLog GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps the reader's current row by ordinal. Column 0 is LogID and is read with no null
        /// check, so it must be non-NULL. Columns 1 to 6 fill UserName, IP, Type, LoginTime, Table
        /// and LogDeatail in that order. A NULL in any of these leaves the property as the new
        /// LogInfo initialised it.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            LogInfo info = new LogInfo();
            info.LogID = dataReader.GetInt32(0);

            if (!dataReader.IsDBNull(1)) info.UserName = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2)) info.IP = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.Type = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.LoginTime = dataReader.GetDateTime(4);
            if (!dataReader.IsDBNull(5)) info.Table = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.LogDeatail = dataReader.GetString(6);

            return info;
        }

        #region 增,改,删

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int Insert(LogInfo info)
        {
            // Passes the entity unchanged to the base class Insert and returns its int result.
            return base.Insert(info);
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info"></param>
        public void Update(LogInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="logid"></param>
        public void Delete(int logid)
        {
            // The ID goes to log_delete as a single 4-byte int parameter named @logid.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramlogid =new SqlParameter("@logid",SqlDbType.Int,4);
            paramlogid.Value = logid;
            lstParams.Add(paramlogid);

            try
            {
                string spName = "log_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            { 
                // The SQL error number is offset by 100000, so SQL error 547 surfaces as code
                // 100547, and the SqlException is kept as the inner exception. Unlike GetByID, no
                // debug dialog is shown before rethrowing.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // Non-SQL failures are wrapped with only their stack trace text, without an error
                // code or inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        #endregion


        #region 查询

        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="logid"></param>
        /// <returns></returns>
        public LogInfo GetByID(int logid)
        {
            // Stays null unless the procedure returns a row, so an unknown ID yields null rather
            // than an exception.
            LogInfo info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramlogid =new SqlParameter("@logid",SqlDbType.Int,4);
            paramlogid.Value = logid;
            lstParams.Add(paramlogid);

            try
            {
                SqlDataReader sqldataReader = DBHelper.ExecuteReader("log_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(sqldataReader);

                // Only the first row is mapped, and any further rows are ignored.
                if (dataReader.Read()) info = (LogInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // Shows the debug dialog before wrapping; the non-SQL branch below does the same.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // If ExecuteReader throws, dataReader is still null and there is nothing to close.
                // Otherwise the reader is closed whether mapping succeeded or failed.
                if (dataReader != null) dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<LogInfo> FuzzySearch(LogFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The fuzzy and exact searches differ only in criteria type and procedure suffix, and
            // both go through SearchHelp, so paging and sorting work the same way for each.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<LogInfo> Search(LogInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据存储过程名、参数及查询参数查询
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<LogInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Starts empty, so a query that matches nothing returns an empty list, never null.
            List<LogInfo> lstInfos = new List<LogInfo>();

            #region 构造查询语句

            // Parameters are appended to the caller's own list, not a copy. Passing the same list
            // to a second call would send @pageindex and the rest twice. pageIndex and pageSize
            // are not range-checked here.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is sent only when Validation.ValidateNull returns false for orderBy;
            // otherwise the procedure receives no @orderby at all. Its declared size is 100.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // @desc is always sent, even when @orderby was left out.
            SqlParameter paramIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // @userrole follows the same rule as @orderby, with a declared size of 4000.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }
            #endregion
            SqlParameter[] parameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader sqldataReader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(sqldataReader);

                // Each row goes through NewEntityFromReader; the cast to LogInfo holds because
                // that override always builds a LogInfo.
                while (dataReader.Read())
                {
                     Entity entity = NewEntityFromReader(dataReader);
                     lstInfos.Add((LogInfo)entity);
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
                if (dataReader != null) dataReader.Close();
            }

            return lstInfos;
        }


        /// <summary>
        /// 模糊查询计数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public int GetFuzzyCount(LogFuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        ///  查询计数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public int GetCount(LogInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int itemCount = 0;

            #region 构造查询语句

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            #endregion
            SqlParameter[] parameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader sqldataReader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(sqldataReader);

                // The count comes from column 0. If several rows come back, the last non-NULL
                // value wins, and with no rows or only NULLs the result stays 0. For example, one
                // row holding 42 returns 42.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) itemCount = dataReader.GetInt32(0);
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
                if (dataReader != null) dataReader.Close();
            }

            return itemCount;
        }
        #endregion
    }
}

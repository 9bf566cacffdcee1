/*
 * Provides data access for ProjectExecutionInfo records through one shared instance, with inserts
 * and updates passed to DBBase and deletes, loads by ID, searches and counts run as named
 * procedures. NewEntityFromReader maps 35 columns by position, so every procedure that returns
 * project rows must keep the same column order. Search and FuzzySearch build a procedure name from
 * the info object's prefix and send its parameters through SearchHelp, which adds paging, sorting
 * and role values and maps each row. GetCount and GetFuzzyCount reuse those procedures through
 * GetCountHelp with @docount set, reading a single number back. Database errors reach callers as
 * ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Singleton data-access class whose column mapping and procedure names must match the
    /// database's project execution procedures.
    /// </summary>
    public class DBProjectExecution : DBBase
    {
        #region 构造方法
        /// <summary>
        /// Protected so that code outside the class hierarchy reaches the object only through
        /// GetInstance.
        /// </summary>
        protected DBProjectExecution() { }
        #endregion
        #region 显示方法
        /// <summary>
        /// 取实例
        /// </summary>
        public static DBProjectExecution GetInstance()
        {
            // The static initializer has run before this method can execute, so the returned
            // instance is never null and is shared by every caller.
            return instance;
        }
        #endregion
        #region 重载抽象方法
        /// <summary>
        /// 用数据阅读器生产实体
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns 0, 1, 2, 6, 7, 8 and 9 (ProjectID, UserID, Name, StartTime, EndTime,
            // Department, UnitName) are read without an IsDBNull check, so the procedures are
            // expected never to return NULL in them.
            ProjectExecutionInfo info = new ProjectExecutionInfo();

            //主键
            info.ProjectID = dataReader.GetInt32(0);

            //非主键属性
            info.UserID = dataReader.GetInt32(1);
            info.Name = dataReader.GetString(2);

            // Level, Status and Type are optional; a NULL leaves the property at the value a new
            // ProjectExecutionInfo gives it.
            if (!dataReader.IsDBNull(3)) info.Level = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.Status = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.Type = dataReader.GetString(5);

            // StartTime and EndTime must come back as date/time columns, since GetDateTime is used
            // with no null guard.
            info.StartTime = dataReader.GetDateTime(6);
            info.EndTime = dataReader.GetDateTime(7);
            info.Department = dataReader.GetString(8);
            info.UnitName = dataReader.GetString(9);

            // Columns 10 to 34 are all optional and mapped in fixed order; inserting a column
            // anywhere in a procedure's select list shifts every later property.
            if (!dataReader.IsDBNull(10)) info.UnitType = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.Address = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.ZipCode = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) info.Master = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) info.MasterTel = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) info.MasterEmail = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) info.Contact = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17)) info.ContactTel = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18)) info.ContactEmail = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19)) info.CoopUnit1 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20)) info.CoopUnit2 = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21)) info.CityLevelCode = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22)) info.ChuShiCode = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23)) info.ChargeCode = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24)) info.ChargeCode1 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) info.Year = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26)) info.IsStatus = dataReader.GetString(26);
            // SubmitTime and SaveTime are the only optional date columns; all other optional
            // columns are read as strings.
            if (!dataReader.IsDBNull(27)) info.SubmitTime = dataReader.GetDateTime(27);
            if (!dataReader.IsDBNull(28)) info.SaveTime = dataReader.GetDateTime(28);
            if (!dataReader.IsDBNull(29)) info.RecomName = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30)) info.RecomCode = dataReader.GetString(30);
            if (!dataReader.IsDBNull(31)) info.UnitCode = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32)) info.ChsName = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33)) info.ChsCode = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34)) info.ProjectNum = dataReader.GetString(34);
            return info;
        }
        #endregion
        #region 插入
        /// <summary>
        /// 增加ProjectExecutionInfo
        /// </summary>
        /// <returns>影响数据库行数</returns>
        public int Insert(ProjectExecutionInfo info)
        {
            // Adds nothing but the typed signature; the statement and its parameters come from
            // DBBase and the info object.
            return base.Insert(info);
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新ProjectExecutionInfo
        /// </summary>
        public void Update(ProjectExecutionInfo info)
        {
            // Returns nothing, so callers cannot see here how many rows were changed.
            base.Update(info);
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除ProjectExecution
        /// </summary>
        public void Delete(int projectid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // Size 4 is the byte width of a SQL int.
            SqlParameter param = new SqlParameter("@projectid", SqlDbType.Int, 4);
            param.Value = projectid;
            lstParams.Add(param);

            try
            {
                string spName = "projectexecution_delete";
                // The parameter list itself is passed here, while the read methods pass an array
                // from ToArray.
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // The SQL error number is offset by 100000, so error 2627 reaches the caller as
                // code 100627, with the original exception kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                // Non-SQL failures are wrapped with only the stack trace text and no code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        #endregion
        #region 模糊查询与多条件组合查询
        /// <summary>
        /// 按ID查询,多个查询条件之间为and的关系
        /// </summary>
        public ProjectExecutionInfo GetByID(int projectid)
        {
            // Stays null when no row matches the ID, so callers must test for null.
            ProjectExecutionInfo info = null;
            SqlDataReaderDecorator dataReader =null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@projectid", SqlDbType.Int, 4);
            param.Value = projectid;
            lstParams.Add(param);
            try
            {
                SqlDataReader reader=DBHelper.ExecuteReader("projectexecution_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any extra rows are ignored.
                if (dataReader.Read())
                    info = (ProjectExecutionInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // In this class only GetByID shows the debug dialog before rethrowing; Delete and
                // the search methods rethrow without it.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Runs after success and after either catch, so the reader is closed even when the
                // mapping throws.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }
        /// <summary>
        /// 按参数模糊查询,多个查询条件之间为And的关系
        /// </summary>
        public List<ProjectExecutionInfo> FuzzySearch(ProjectExecutionFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // GetSPName combines the info object's prefix with "fuzzysearch"; Search uses
            // "search", and the count methods reuse the same names.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // Search differs from this method only in the info type and the name suffix; paging,
            // sorting and mapping are shared in SearchHelp.
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 按参数精确查询,多个查询条件之间为And的关系
        /// </summary>
        public List<ProjectExecutionInfo> Search(ProjectExecutionInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Appends to the list it receives, so the caller's list is changed by the call and should
        /// not be passed to a second search.
        /// </summary>
        public List<ProjectExecutionInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectExecutionInfo> lstInfo = new List<ProjectExecutionInfo>();
            // @pageindex and @pagesize are always added and are not range-checked here, so zero or
            // negative values reach the procedure unchanged.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is sent only when Validation.ValidateNull returns false for orderBy, and
            // its declared size caps it at 100 characters.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderby.Value = orderBy;
                lstParams.Add(paramOrderby);
            }

            // @desc is always sent, whether or not an @orderby was added.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            // @userrole is optional in the same way as @orderby and is capped at 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            // The array is taken after all optional parameters are added, so it holds the info's
            // filters followed by the paging and sorting values.
            SqlParameter[] parameters = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row is mapped in result order; an empty result gives an empty list, never
                // null.
                while (dataReader.Read())
                {
                    ProjectExecutionInfo info = (ProjectExecutionInfo)NewEntityFromReader(dataReader);
                    lstInfo.Add(info);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closing here covers both the normal path and any exception from reading or
                // mapping.
                if (dataReader != null) dataReader.Close();
            }
            return lstInfo;
        }
        #endregion
        #region 带条件的查询的记录数
        /// <summary>
        /// 按参数模糊查询,多个查询条件之间为And的关系,返回查询数量
        /// </summary>
        public int GetFuzzyCount(ProjectExecutionFuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Shares the procedure with FuzzySearch, so the total matches the rows that
            // FuzzySearch pages through for the same filters.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        /// <summary>
        /// 按参数精确查询,多个查询条件之间为And的关系,返回查询数量
        /// </summary>
        public int GetCount(ProjectExecutionInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            // As in Search, the info object supplies its own filter parameters through
            // GetSqlParameters(false).
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int result = 0;
            // Setting @docount to true is what makes the shared search procedure return a count
            // instead of rows.
            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] parameters = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    // The loop keeps the first column of the last row whose value is not NULL;
                    // rows 3 then 8 give 8, and an empty result or only NULLs leave 0.
                    if (!dataReader.IsDBNull(0)) result = dataReader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }
            // Returns 0 both for a real count of zero and when the procedure produced no usable
            // value.
            return result;
        }
        #endregion
        #region 静态变量
        /// <summary>
        /// Created once when the class is initialised; the class carries no per-call state, so one
        /// instance serves every caller.
        /// </summary>
        private static DBProjectExecution instance = new DBProjectExecution();
        #endregion
    }
}

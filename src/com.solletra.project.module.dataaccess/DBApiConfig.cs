/*
 * Reads and writes API configuration rows through stored procedures, and all callers share one
 * instance of the class. Each operation builds a SqlParameter list, runs a named procedure through
 * DBHelper, and maps each returned row to an ApiConfigInfo with NewEntityFromReader. Search and
 * FuzzySearch take their filter parameters and procedure prefix from the criteria object.
 * SearchHelp then adds paging, sort and role parameters to that list. GetCount and GetFuzzyCount
 * call the same procedure names, with counting turned on by GetCountHelp. Database errors are
 * rethrown as ProjectException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBApiConfig : DBBase
    {
        /// <summary>
        /// Protected so outside callers go through GetInstance, while subclasses can still
        /// construct one.
        /// </summary>
        protected DBApiConfig()
        {

        }

        /// <summary>
        /// Returns the single instance built when the type is initialized, so every caller shares
        /// the same object.
        /// </summary>
        public static DBApiConfig GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps the current row by column position, so the positions must match the select list of
        /// every procedure read here. Column 0 is read with no NULL check, so it must always be
        /// present. Columns 1 to 6 keep their default values when NULL.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {

            ApiConfigInfo info = new ApiConfigInfo();
            info.ApiID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ApiIp = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2)) info.ApiUserName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ApiPassword = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.ApiCode = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ApiDatabase = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ApiIsable = dataReader.GetInt32(6);

            return info;

        }

        public int Insert(ApiConfigInfo info)
        {
            return base.Insert(info);
        }

        public void Update(ApiConfigInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes one row through apiconfig_delete. Here both catch blocks call
        /// ApplicationLog.ShowDebugDialog before rethrowing.
        /// </summary>
        public void Delete(int apiid)
        {

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param;

            param = new SqlParameter("@apiid", SqlDbType.Int, 4);
            param.Value = apiid;

            lstParams.Add(param);

            try
            {

                string spName = "apiconfig_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {

                ApplicationLog.ShowDebugDialog(ex);
                // SQL error numbers are offset by 100000, so error number 50000 becomes code
                // 150000. The SqlException is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures carry only the stack-trace text, with no numeric code and no
                // inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns null when apiconfig_getbyid yields no row. If several rows come back, only the
        /// first is mapped.
        /// </summary>
        public ApiConfigInfo GetByID(int apiid)
        {

            ApiConfigInfo info = null;

            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@apiid", SqlDbType.Int, 4);
            param.Value = apiid;
            lstParams.Add(param);

            try
            {

                SqlDataReader reader = DBHelper.ExecuteReader("apiconfig_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);

                if (dataReader.Read())
                    info = (ApiConfigInfo)NewEntityFromReader(dataReader);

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
                // The reader is still null when ExecuteReader threw, and this guard skips Close in
                // that case. Otherwise the reader is closed on both success and failure.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;

        }

        public List<ApiConfigInfo> FuzzySearch(ApiConfigFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            string spPrefix = info.GetSPPrefix();

            // The procedure name comes from GetSPName with the criteria's prefix and the suffix
            // "search". FuzzySearch and GetFuzzyCount use "fuzzysearch" instead.
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters();

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

        }

        public List<ApiConfigInfo> Search(ApiConfigInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            string spPrefix = info.GetSPPrefix();

            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters();

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

        }

        #region

        public List<ApiConfigInfo> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            List<ApiConfigInfo> lstResult = new List<ApiConfigInfo>();

            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            SqlParameter paramOrderBy;
            if (!Validation.ValidateNull(orderBy))
            {
                paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            SqlParameter paramDesc;
            paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            SqlParameter paramUserRole;
            if (!Validation.ValidateNull(userRole))
            {
                paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstResult.Add((ApiConfigInfo)info);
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

            return lstResult;

        }

        /// <summary>
        /// Uses the same procedure name as FuzzySearch, and GetCountHelp switches it to counting,
        /// so a page and its total use the same criteria parameters.
        /// </summary>
        public int GetFuzzyCount(ApiConfigFuzzyInfo info, string userRole)
        {

            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters();
            return GetCountHelp(spName, lstParams, userRole);

        }

        public int GetCount(ApiConfigInfo info, string userRole)
        {

            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters();
            return GetCountHelp(spName, lstParams, userRole);

        }

        #endregion

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {

            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            SqlParameter paramUserRole;
            if (!Validation.ValidateNull(userRole))
            {
                paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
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

        /// <summary>
        /// Created once during type initialization; GetInstance hands out this reference.
        /// </summary>
        private static DBApiConfig instance = new DBApiConfig();
    }
}

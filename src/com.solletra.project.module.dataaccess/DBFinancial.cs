/*
 * Maps financial review records to FinancialInfo entities through stored procedures, in the same
 * pattern as the other data access classes. Each read builds SqlParameter lists, runs a named
 * procedure through DBHelper, reads rows through SqlDataReaderDecorator and NewEntityFromReader,
 * and closes the reader in finally. Paged searches and their counts build the procedure name from
 * the entity's prefix and the same entity parameters, so a total matches the rows a search would
 * page through. SQL errors are rethrown as ProjectException with their error number offset by
 * 100000; other errors are wrapped with only the stack trace.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBFinancial : DBBase
    {
        /// <summary>
        /// Constructor
        /// </summary>		
        protected DBFinancial()
        {
        }

        /// <summary>
        /// 取得类实例
        /// </summary>
        /// <returns>DBFinancial实例</returns>
        public static DBFinancial GetInstance()
        {
            // The same shared object is returned each time, so it holds no per-request state.
            return instance;
        }

        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            FinancialInfo info = new FinancialInfo();
            // Only column 0, the id, is read without a NULL check; the procedures must always
            // supply it, while the other 17 columns are optional.
            info.FinancialID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.ProjectName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.UnitName = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.ApplyNum = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.Conclusion = dataReader.GetString(5);
            // FoundTime is read as a string, so the procedures must return it as a character
            // column or GetString fails.
            if (!dataReader.IsDBNull(6)) info.FoundTime = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.Asset = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.Authenticity = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.Business = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.Match = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.Feasibility = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.Suggest = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) info.Signature = dataReader.GetString(13);
            // Columns 14 and 16 must be date/time columns because they are read with GetDateTime.
            if (!dataReader.IsDBNull(14)) info.SignatureTime = dataReader.GetDateTime(14);
            if (!dataReader.IsDBNull(15)) info.CheckName = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) info.CheckTime = dataReader.GetDateTime(16);
            if (!dataReader.IsDBNull(17)) info.CheckSuggestion = dataReader.GetString(17);

            return info;
        }

        #region Add & Update & Delete

        /// <summary>
        /// Add a record
        /// </summary>
        /// <param name="info">财务信息类FinancialInfo</param>
        public Int32 Insert(FinancialInfo info)
        {
            // Passes the typed entity on to the base implementation and returns its result
            // unchanged.
            return base.Insert(info);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="info">财务信息类FinancialInfo</param>
        public void Update(FinancialInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Delete a record
        /// </summary>
        /// <param name="financialid">表单内容id</param>
        public void Delete(Int32 financialid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // The id is sent as a 4-byte Int parameter, matching the Int32 argument.
            SqlParameter param = new SqlParameter("@financialid", SqlDbType.Int, 4);
            param.Value = financialid;
            lstParams.Add(param);

            try
            {
                String SPName = "financial_delete";

                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // Unlike the other methods in this class, Delete shows the debug dialog for both
                // SQL and other failures before rethrowing.
                ApplicationLog.ShowDebugDialog(ex);
                // A SqlException with Number 547 becomes ProjectException code 100547, keeping
                // database error codes above 100000.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        #endregion

        #region Get...ById

        /// <summary>
        /// 根据ID获取财务信息类
        /// </summary>
        /// <param name="financialid">表单内容id</param>
        /// <returns>财务信息类</returns>
        public FinancialInfo GetByID(Int32 financialid)
        {
            FinancialInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@financialid", SqlDbType.Int, 4);
            param.Value = financialid;
            lstParams.Add(param);

            try
            {
                String SPName = "financial_getbyid";

                SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);

                // Only the first row is used; if none comes back, the method returns null and
                // callers must check for it.
                if (dataReader.Read())
                {
                    info = (FinancialInfo)this.NewEntityFromReader(dataReader);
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
                // dataReader stays null if ExecuteReader or the decorator constructor throws, so
                // the check keeps a NullReferenceException from replacing the original error.
                if (null != dataReader) dataReader.Close();
            }

            return info;
        }

        #endregion

        #region 模糊查询

        /// <summary>
        /// Fuzzy search uses FinancialFuzzyInfo's parameters and the fuzzysearch procedure; the
        /// paging, sorting and reading are left to SearchHelp.
        /// </summary>
        public List<FinancialInfo> FuzzySearch(FinancialFuzzyInfo info, int pageIndex, Int32 pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
          

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }

        #endregion

        #region 高级查询 & 带预览查询

        /// <summary>
        /// Advanced search uses the full FinancialInfo as its filter and the search procedure, then
        /// shares SearchHelp with the fuzzy search.
        /// </summary>
        public List<FinancialInfo> Search(FinancialInfo info, int pageIndex, Int32 pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Extends the caller's parameter list in place with paging, sort and role values, so that
        /// list should not be passed in again for another query.
        /// </summary>
        public List<FinancialInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, Int32 pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<FinancialInfo> retList = new List<FinancialInfo>();

            SqlParameter param1 = new SqlParameter("@pageindex", SqlDbType.Int);
            param1.Value = pageIndex;
            lstParams.Add(param1);

            SqlParameter param2 = new SqlParameter("@pagesize", SqlDbType.Int);
            param2.Value = pageSize;
            lstParams.Add(param2);

            // @orderby is only added when Validation.ValidateNull says orderBy has a value;
            // otherwise the parameter is omitted rather than sent as NULL.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param3 = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param3.Value = orderBy;
                lstParams.Add(param3);
            }

            // @desc is always sent, even when no sort column is given.
            SqlParameter param4 = new SqlParameter("@desc", SqlDbType.Bit);
            param4.Value = isDesc;
            lstParams.Add(param4);

            // @userrole is added under the same rule as @orderby, with room for up to 4000
            // characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param5.Value = userRole;
                lstParams.Add(param5);
            }

            SqlParameter[] paramarry = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramarry);
                dataReader = new SqlDataReaderDecorator(reader);

                // Each row becomes one entity in result order; an empty result gives an empty
                // list, not null.
                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);

                    retList.Add((FinancialInfo)entity);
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
                if (null != dataReader) dataReader.Close();
            }

            return retList;
        }

        #endregion

        #region 查询总数

        public int GetFuzzyCount(FinancialFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(FinancialInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int num = 0;
            SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param5.Value = userRole;
                lstParams.Add(param5);
            }

            SqlParameter[] paramarry = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramarry);
                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    // The last non-NULL value in column 0 across all rows is kept; with no rows or
                    // only NULLs the count stays 0.
                    if (!dataReader.IsDBNull(0)) num = dataReader.GetInt32(0);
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
                if (null != dataReader) dataReader.Close();
            }

            return num;
        }
        #endregion

        /// <summary>
        /// Created by the static initializer on first use of the class, so GetInstance never
        /// returns null.
        /// </summary>
        private static DBFinancial instance = new DBFinancial();
    }
}

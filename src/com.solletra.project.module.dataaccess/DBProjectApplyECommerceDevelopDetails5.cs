/*
 * Reads and writes ProjectApplyECommerceDevelopDetails5Info records through stored procedures,
 * using one shared instance of this class. Rows are mapped by column position into an id, a
 * ProjectID and ten DevelReport text fields. GetByID and Delete use fixed procedure names keyed by
 * @detailsid. The search and count methods derive a procedure name from the info object's prefix.
 * They then go through SearchHelp or GetCountHelp, which add paging, ordering, role or count
 * parameters to the info's own parameters. Delete, GetByID and both helpers rethrow failures as
 * ProjectException, with SQL errors coded as 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Data.SqlClient;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// All reads rely on NewEntityFromReader, so every procedure here must return the same column
    /// layout.
    /// </summary>
    public class DBProjectApplyECommerceDevelopDetails5 : DBBase
    {
        /// <summary>
        /// The only instance, built at type initialisation and handed out by GetInstance. The
        /// constructor is protected, so callers outside this class and its subclasses cannot create
        /// another.
        /// </summary>
        private static DBProjectApplyECommerceDevelopDetails5 instance = new DBProjectApplyECommerceDevelopDetails5();

        protected DBProjectApplyECommerceDevelopDetails5()
        {
        }

        public static DBProjectApplyECommerceDevelopDetails5 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Column 0 is read without a NULL check, so a NULL id throws. Columns 1 to 11 are skipped
        /// when NULL, which leaves those properties at their defaults.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyECommerceDevelopDetails5Info info = new ProjectApplyECommerceDevelopDetails5Info();
            // The id goes into DetailsID. Delete and GetByID expect this same value as @detailsid.
            info.DetailsID = dataReader.GetInt32(0);

            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.DevelReport1 = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.DevelReport2 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.DevelReport3 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.DevelReport4 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.DevelReport5 = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.DevelReport6 = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.DevelReport7 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.DevelReport8 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.DevelReport9 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.DevelReport10 = dataReader.GetString(11);

            return info;
        }

        /// <summary>
        /// 增加一个新信息
        /// </summary>
        /// <param name="info"></param>
        public int Insert(ProjectApplyECommerceDevelopDetails5Info info)
        {
            // Relies entirely on DBBase.Insert and returns its int result.
            return base.Insert(info);
        }

        public void Update(ProjectApplyECommerceDevelopDetails5Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes one record by DetailsID. The debug dialog is shown before the exception is
        /// rethrown, so the caller still sees a failure.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter spParam = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            spParam.Value = detailsid;
            lstParams.Add(spParam);

            try
            {

                string SPName = "projectapplyecommercedevelopdetails5_delete";
                // Runs the delete as a non-query. No row count is read back, so deleting an id
                // that does not exist gives no error here.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException sqlException)
            {
                ApplicationLog.ShowDebugDialog(sqlException);
                // An SQL error numbered 547 would surface as code 100547. Other errors are wrapped
                // with no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Returns the first matching row, or null when the procedure returns nothing.
        /// </summary>
        public ProjectApplyECommerceDevelopDetails5Info GetByID(int detailsid)
        {
            ProjectApplyECommerceDevelopDetails5Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter spParam = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            spParam.Value = detailsid;
            lstParams.Add(spParam);

            try
            {
                string SPName = "projectapplyecommercedevelopdetails5_getbyid";
                SqlDataReader Reader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(Reader);
                // Only one Read is done, so any extra rows are ignored.
                if (dataReader.Read()) info = (ProjectApplyECommerceDevelopDetails5Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlException)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // Runs on success and on failure. It is skipped only if the reader was never
                // created.
                if (dataReader != null) dataReader.Close();
            }

            return info;

        }

        /// <summary>
        /// Fuzzy searches and GetFuzzyCount share the "fuzzysearch" procedure for this prefix, so
        /// pages and totals use the same filter.
        /// </summary>
        public List<ProjectApplyECommerceDevelopDetails5Info> FuzzySearch(ProjectApplyECommerceDevelopDetails5FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Exact searches share the "search" procedure with GetCount.
        /// </summary>
        public List<ProjectApplyECommerceDevelopDetails5Info> Search(ProjectApplyECommerceDevelopDetails5Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Mutates lstParams by appending to it. The list built by the caller from GetSqlParameters
        /// should not be reused for a second call.
        /// </summary>
        public List<ProjectApplyECommerceDevelopDetails5Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {            
            List<ProjectApplyECommerceDevelopDetails5Info> lstProjectApplyECommerceDevelopDetails5s = new List<ProjectApplyECommerceDevelopDetails5Info>();

            SqlParameter pIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            pIndex.Value = pageIndex;
            lstParams.Add(pIndex);

            // @pageindex and @pagesize are always sent. How they select rows is decided by the
            // procedure.
            SqlParameter pSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            pSize.Value = pageSize;
            lstParams.Add(pSize);

            // Ordering is sent only when ValidateNull returns false for orderBy, and it is limited
            // to a VarChar of 100.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter pOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                pOrderBy.Value = orderBy;
                lstParams.Add(pOrderBy);
            }

            // The direction flag goes in even when no @orderby is sent.
            SqlParameter pDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            pDesc.Value = isDesc;
            lstParams.Add(pDesc);

            // The role string can be up to 4000 characters. It is left out entirely when
            // ValidateNull returns true.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            SqlParameter[] sPParams = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                System.Data.SqlClient.SqlDataReader Reader = DBHelper.ExecuteReader(SPName, sPParams);
                dataReader = new SqlDataReaderDecorator(Reader);
                // Builds one entity per row. No rows gives an empty list.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstProjectApplyECommerceDevelopDetails5s.Add((ProjectApplyECommerceDevelopDetails5Info)info);
                }
            }
            catch (SqlException sqlException)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return lstProjectApplyECommerceDevelopDetails5s;
        }

        /// <summary>
        /// Returns a total for the fuzzy filter, not a page size.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyECommerceDevelopDetails5FuzzyInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyECommerceDevelopDetails5Info info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter pDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            pDoCount.Value = true;
            // Setting @docount to true makes the procedure return a count instead of rows.
            lstParams.Add(pDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            SqlParameter[] sPParams = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader Reader = DBHelper.ExecuteReader(SPName, sPParams);
                dataReader = new SqlDataReaderDecorator(Reader);
                while (dataReader.Read())
                {
                    // The loop keeps overwriting count, so if several rows come back the last
                    // non-NULL value is returned. No rows leaves count at 0.
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlException)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return count;
        }
    }
}

/*
 * Reads and writes ProjectApplyECommerceDetails4Info records through stored procedures, using one
 * shared instance of this class. GetByID and Delete call fixed procedure names with a single id
 * parameter. Search, FuzzySearch, GetCount and GetFuzzyCount build a procedure name from the info
 * object's prefix, take the parameters the info object supplies, and pass them to a helper.
 * SearchHelp adds paging, ordering and role parameters and turns each row into an entity with
 * NewEntityFromReader. GetCountHelp calls the same procedure with @docount set, so a count and a
 * page of results come from the same filter.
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
    /// Each read turns a row into an entity by column position, so the procedures must return
    /// columns in the order NewEntityFromReader expects.
    /// </summary>
    public class DBProjectApplyECommerceDetails4 : DBBase
    {
        /// <summary>
        /// Created once when the type is initialised. Because the constructor is protected, callers
        /// reach it through GetInstance.
        /// </summary>
        private static DBProjectApplyECommerceDetails4 instance = new DBProjectApplyECommerceDetails4();
        protected DBProjectApplyECommerceDetails4()
        {
        }

        public static DBProjectApplyECommerceDetails4 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps a row by position: column 0 is the id and columns 1 to 9 are the remaining fields.
        /// A NULL column leaves that property at its default value.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyECommerceDetails4Info info = new ProjectApplyECommerceDetails4Info();
            // Column 0 has no IsDBNull check, so a NULL id makes GetInt32 throw. The search and
            // GetByID callers rethrow that as a ProjectException.
            info.ProjectApplyECommerceDetails4ID = dataReader.GetInt32(0);

            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.GuDongName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.TouZiZhe = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.FaRenID = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.Edu = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.IsShangShi = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.IsJingWai = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.FuFen = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.TouZiFanShi = dataReader.GetString(9);

            return info;
        }

        /// <summary>
        /// 增加一个新信息
        /// </summary>
        /// <param name="info"></param>
        public int Insert(ProjectApplyECommerceDetails4Info info)
        {
            // Passes the work to DBBase.Insert and returns whatever int it yields.
            return base.Insert(info);
        }

        public void Update(ProjectApplyECommerceDetails4Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes by id through a stored procedure. Before rethrowing, it shows a debug dialog,
        /// which GetByID and the search helpers do not do.
        /// </summary>
        public void Delete(int projectapplyecommercedetails4id)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // The parameter name must match the procedure's parameter. The size 4 is the byte
            // width of an Int.
            SqlParameter spParam = new SqlParameter("@projectapplyecommercedetails4id", System.Data.SqlDbType.Int, 4);
            spParam.Value = projectapplyecommercedetails4id;
            lstParams.Add(spParam);

            try
            {

                string SPName = "projectapplyecommercedetails4_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException sqlException)
            {
                ApplicationLog.ShowDebugDialog(sqlException);
                // The server error number is offset by 100000, so a SqlException with Number 2627
                // becomes code 102627. Callers can use this to tell SQL errors apart from other
                // failures.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Non-SQL failures are wrapped with only the stack trace text and get no numeric
                // code.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Returns null when the procedure returns no rows. If several rows come back, only the
        /// first is used.
        /// </summary>
        public ProjectApplyECommerceDetails4Info GetByID(int projectapplyecommercedetails4id)
        {
            ProjectApplyECommerceDetails4Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter spParam = new SqlParameter("@projectapplyecommercedetails4id", System.Data.SqlDbType.Int, 4);
            spParam.Value = projectapplyecommercedetails4id;
            lstParams.Add(spParam);

            try
            {
                string SPName = "projectapplyecommercedetails4_getbyid";
                SqlDataReader Reader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(Reader);
                // A single Read takes only the first row.
                if (dataReader.Read()) info = (ProjectApplyECommerceDetails4Info)NewEntityFromReader(dataReader);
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
                // Closes the reader whether reading succeeded or threw. If ExecuteReader itself
                // threw, dataReader is still null and there is nothing to close.
                if (dataReader != null) dataReader.Close();
            }

            return info;

        }

        /// <summary>
        /// Looks up the procedure built from the fuzzy info's prefix plus "fuzzysearch".
        /// GetFuzzyCount uses the same procedure, so the page and the count agree.
        /// </summary>
        public List<ProjectApplyECommerceDetails4Info> FuzzySearch(ProjectApplyECommerceDetails4FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            // The list returned here is extended in place by SearchHelp.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyECommerceDetails4Info> Search(ProjectApplyECommerceDetails4Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyECommerceDetails4Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {            
            List<ProjectApplyECommerceDetails4Info> lstProjectApplyECommerceDetails4s = new List<ProjectApplyECommerceDetails4Info>();

            SqlParameter pIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            pIndex.Value = pageIndex;
            lstParams.Add(pIndex);

            SqlParameter pSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            pSize.Value = pageSize;
            lstParams.Add(pSize);

            // @orderby is added only when Validation.ValidateNull returns false. Otherwise the
            // procedure falls back to its own default ordering.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter pOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                pOrderBy.Value = orderBy;
                lstParams.Add(pOrderBy);
            }

            // @desc is always sent, even when no @orderby is given.
            SqlParameter pDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            pDesc.Value = isDesc;
            lstParams.Add(pDesc);

            // @userrole is sent only when ValidateNull rejects it as null, so an unset role sends
            // no role parameter at all.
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
                // Every row returned becomes one entity. An empty result gives an empty list,
                // never null.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstProjectApplyECommerceDetails4s.Add((ProjectApplyECommerceDetails4Info)info);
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

            return lstProjectApplyECommerceDetails4s;
        }

        /// <summary>
        /// Counts with the fuzzy search procedure instead of a separate count procedure.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyECommerceDetails4FuzzyInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyECommerceDetails4Info info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(sPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            // This flag switches the shared search procedure from returning rows to returning a
            // count.
            SqlParameter pDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            pDoCount.Value = true;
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
                    // Each row overwrites count, so the last non-NULL value in column 0 wins. With
                    // no rows, or only NULLs, the method returns 0.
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

/*
 * Maps 49-column detail records between SQL Server stored procedures and
 * ProjectApplyTeckDetails10Info objects through one shared instance. GetByID and Delete call fixed
 * procedure names keyed by the details id. Search and FuzzySearch ask the criteria object for its
 * procedure prefix and parameters, and SearchHelp then adds paging, ordering and role parameters
 * and maps each row by position with NewEntityFromReader. GetCount and GetFuzzyCount send the same
 * criteria to the same procedures with @docount set and read back a number. Exceptions raised
 * inside the database calls are rethrown as ProjectException, and SQL errors carry 100000 plus
 * their error number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyTeckDetails10 : DBBase
    {
        protected DBProjectApplyTeckDetails10() { }

        /// <summary>
        /// One instance is built when the type is initialized and shared by all callers; the class
        /// has no instance fields, so sharing it carries no per-call state.
        /// </summary>
        private static DBProjectApplyTeckDetails10 instance = new DBProjectApplyTeckDetails10();

        public static DBProjectApplyTeckDetails10 GetInstance()
        {
            return DBProjectApplyTeckDetails10.instance;
        }

        /// <summary>
        /// Column positions are fixed: 0 is the details id, 1 the project id, then five groups of
        /// nine columns each, then two trailing text columns, 49 in all. A procedure that returns
        /// its columns in another order would fill the wrong properties or fail in a typed getter.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyTeckDetails10Info info = new ProjectApplyTeckDetails10Info();

            // Read without a null check. Every other column is assigned only when it is not NULL,
            // and otherwise the property keeps its initial value.
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            // Group 1 occupies columns 2 to 10. Group n starts at 2 + 9 × (n − 1), so group 3
            // starts at 20 and ends at 28.
            if (!dataReader.IsDBNull(2)) info.ProYD1 = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ProBH1 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.ProJH1 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ProMC1 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ProRY1 = dataReader.GetString(6);
            // The sixth column of each group is read as a date rather than a string, at positions
            // 7, 16, 25, 34 and 43. Changing one of these column types on the database side must
            // be matched here.
            if (!dataReader.IsDBNull(7)) info.ProSJ1 = dataReader.GetDateTime(7);
            if (!dataReader.IsDBNull(8)) info.ProCJ1 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.ProNR1 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.ProQK1 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.ProYD2 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.ProBH2 = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) info.ProJH2 = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) info.ProMC2 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) info.ProRY2 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) info.ProSJ2 = dataReader.GetDateTime(16);
            if (!dataReader.IsDBNull(17)) info.ProCJ2 = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18)) info.ProNR2 = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19)) info.ProQK2 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20)) info.ProYD3 = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21)) info.ProBH3 = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22)) info.ProJH3 = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23)) info.ProMC3 = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24)) info.ProRY3 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) info.ProSJ3 = dataReader.GetDateTime(25);
            if (!dataReader.IsDBNull(26)) info.ProCJ3 = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27)) info.ProNR3 = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28)) info.ProQK3 = dataReader.GetString(28);
            if (!dataReader.IsDBNull(29)) info.ProYD4 = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30)) info.ProBH4 = dataReader.GetString(30);
            if (!dataReader.IsDBNull(31)) info.ProJH4 = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32)) info.ProMC4 = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33)) info.ProRY4 = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34)) info.ProSJ4 = dataReader.GetDateTime(34);
            if (!dataReader.IsDBNull(35)) info.ProCJ4 = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36)) info.ProNR4 = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37)) info.ProQK4 = dataReader.GetString(37);
            if (!dataReader.IsDBNull(38)) info.ProYD5 = dataReader.GetString(38);
            if (!dataReader.IsDBNull(39)) info.ProBH5 = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40)) info.ProJH5 = dataReader.GetString(40);
            if (!dataReader.IsDBNull(41)) info.ProMC5 = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42)) info.ProRY5 = dataReader.GetString(42);
            if (!dataReader.IsDBNull(43)) info.ProSJ5 = dataReader.GetDateTime(43);
            if (!dataReader.IsDBNull(44)) info.ProCJ5 = dataReader.GetString(44);
            if (!dataReader.IsDBNull(45)) info.ProNR5 = dataReader.GetString(45);
            if (!dataReader.IsDBNull(46)) info.ProQK5 = dataReader.GetString(46);
            // Columns 47 and 48 follow the five groups and do not belong to any numbered set.
            if (!dataReader.IsDBNull(47)) info.ProZH = dataReader.GetString(47);
            if (!dataReader.IsDBNull(48)) info.ProHJ = dataReader.GetString(48);
            return info;
        }

        /// <summary>
        /// Saving is left to DBBase; this overload only restricts the argument type.
        /// </summary>
        public int Insert(ProjectApplyTeckDetails10Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyTeckDetails10Info info)
        {
            base.Update(info);
        }

        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            paramid.Value = detailsid;
            lstParams.Add(paramid);

            try
            {
                string SPName = "projectapplyteckdetails10_delete";

                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // Both catch blocks show the debug dialog first; the read methods below rethrow
                // without it.
                ApplicationLog.ShowDebugDialog(ex);
                // SQL error numbers are offset into the 100000 range, so 2627 becomes 102627, and
                // the original exception is passed along.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// A null result means the procedure returned no rows; any rows after the first are
        /// ignored.
        /// </summary>
        public ProjectApplyTeckDetails10Info GetByID(int detailsid)
        {
            ProjectApplyTeckDetails10Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            paramid.Value = detailsid;
            lstParams.Add(paramid);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("projectapplyteckdetails10_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read()) info = (ProjectApplyTeckDetails10Info)NewEntityFromReader(dataReader);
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
                // The reader is closed whether mapping succeeded or threw; it is still null if
                // ExecuteReader itself failed.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// Differs from Search only in the criteria type and the fuzzysearch name suffix; both hand
        /// off to SearchHelp.
        /// </summary>
        public List<ProjectApplyTeckDetails10Info> FuzzySearch(ProjectApplyTeckDetails10FuzzyInfo info
            , int pageIndex
            , int pageSize
            , string orderBy
            , bool isDesc
            , string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// The procedure name comes from GetSPName using the criteria's own prefix, so the criteria
        /// object decides which procedure runs.
        /// </summary>
        public List<ProjectApplyTeckDetails10Info> Search(ProjectApplyTeckDetails10Info info
            , int pageIndex
            , int pageSize
            , string orderBy
            , bool isDesc
            , string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Public, and it adds parameters to the list it is given, so reusing one list across calls
        /// would duplicate them. An empty result gives an empty list.
        /// </summary>
        public List<ProjectApplyTeckDetails10Info> SearchHelp(string SPName
            , List<SqlParameter> lstParams
            , int pageIndex
            , int pageSize
            , string orderBy
            , bool isDesc
            , string userRole)
        {
            List<ProjectApplyTeckDetails10Info> lstInfo = new List<ProjectApplyTeckDetails10Info>();

            //add paging sqlParameter
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            // Paging values go through as given; no range check is made here.
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // Without a usable orderBy, the procedure receives no @orderby parameter at all.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // Sent on every call, whether or not an ordering was given.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            //add role
            if (!Validation.ValidateNull(userRole))
            {
                // Sent only when userRole passes the same check as orderBy.
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            // Built after all the additions, because the array is a copy of the list at this
            // moment.
            SqlParameter[] param = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);

                dataReader = new SqlDataReaderDecorator(reader);
                // All rows are read and mapped before the reader is closed, so the whole page is
                // held in the returned list.
                while (dataReader.Read())
                {
                    ProjectApplyTeckDetails10Info oInfo = (ProjectApplyTeckDetails10Info)NewEntityFromReader(dataReader);
                    lstInfo.Add(oInfo);
                }
            }
            catch (SqlException ex)
            {
                // Wraps the error the same way Delete does, but without the debug dialog.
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
            return lstInfo;
        }

        public int GetFuzzyCount(ProjectApplyTeckDetails10FuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }
        /// <summary>
        /// Counterpart of GetFuzzyCount that uses the search procedure and the exact-criteria
        /// object.
        /// </summary>
        public int GetCount(ProjectApplyTeckDetails10Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            // Always true here; this flag is what tells the same procedure apart as a count call
            // rather than a page request.
            SqlParameter paramCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramCount.Value = true;
            lstParams.Add(paramCount);

            //add role
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] param = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    // Later rows overwrite earlier ones, so rows returning 12 and then 3 give 3.
                    // No rows, or only NULL values, leave the count at 0.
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
                if (dataReader != null) dataReader.Close();
            }
            return count;
        }
    }
}

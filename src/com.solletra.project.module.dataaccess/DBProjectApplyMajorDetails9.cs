/*
 * Stores one details record type that has a numeric field and a long run of text fields, calling
 * stored procedures through DBHelper from one shared instance. GetByID, the search methods and the
 * count methods build SqlParameter lists, run a procedure, and map each row into
 * ProjectApplyMajorDetails9Info with NewEntityFromReader. Exact and fuzzy modes choose their
 * procedure through GetSPName with "search" or "fuzzysearch", and counting reuses that procedure
 * with @docount set. Insert and Update defer to DBBase. Failures are rethrown as ProjectException,
 * and SQL ones carry code 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Only reachable through GetInstance, since the constructor is protected.
    /// </summary>
    public class DBProjectApplyMajorDetails9 : DBBase
    {
        protected DBProjectApplyMajorDetails9() { }

        /// <summary>
        /// Every call hands back the same object, created once by the static field at the bottom of
        /// the class.
        /// </summary>
        public static DBProjectApplyMajorDetails9 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Reads 28 columns by position: column 0 is the id and must not be NULL, column 1 is the
        /// project id as an int, column 2 is ProCount as a double, and columns 3 through 27 are
        /// strings. A NULL column leaves its property unset.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails9Info info = new ProjectApplyMajorDetails9Info();

            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.ProCount = dataReader.GetDouble(2);
            // From here on, ordinal n fills ProCount(n+1), so ordinal 10 fills ProCount11 and
            // ordinal 27 fills ProCount28; no ProCount1 to ProCount3 is filled here. Adding or
            // removing a column in the procedure shifts every later mapping.
            if (!dataReader.IsDBNull(3))
                info.ProCount4 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.ProCount5 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.ProCount6 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.ProCount7 = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7))
                info.ProCount8 = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.ProCount9 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9))
                info.ProCount10 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))
                info.ProCount11 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))
                info.ProCount12 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))
                info.ProCount13 = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13))
                info.ProCount14 = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14))
                info.ProCount15 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15))
                info.ProCount16 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16))
                info.ProCount17 = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17))
                info.ProCount18 = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18))
                info.ProCount19 = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19))
                info.ProCount20 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20))
                info.ProCount21 = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21))
                info.ProCount22 = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))
                info.ProCount23 = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23))
                info.ProCount24 = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24))
                info.ProCount25 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25))
                info.ProCount26 = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26))
                info.ProCount27 = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27))
                info.ProCount28 = dataReader.GetString(27);
            return info;
        }
        public int Insert(ProjectApplyMajorDetails9Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyMajorDetails9Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes by id with the delete procedure. Errors are shown through
        /// ApplicationLog.ShowDebugDialog and then wrapped, a step the read methods leave out.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter pDetailsID = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            pDetailsID.Value = detailsid;
            lstParams.Add(pDetailsID);

            try
            {
                string deleteSPName = "projectapplymajordetails9_delete";
                DBHelper.ExecuteNonQuery(deleteSPName, lstParams);
            }
            catch (SqlException se)
            {
                ApplicationLog.ShowDebugDialog(se);
                // SQL errors keep their server number offset by 100000, so 2627 becomes 102627,
                // and the SqlException stays attached as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Other errors are wrapped with the stack trace text alone and carry no offset
                // code.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Gives null when no row matches; extra rows are ignored because Read is called only once.
        /// </summary>
        public ProjectApplyMajorDetails9Info GetByID(int detailsid)
        {
            ProjectApplyMajorDetails9Info info = null;
            SqlDataReaderDecorator reader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter pDetailsID = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            pDetailsID.Value = detailsid;
            lstParams.Add(pDetailsID);

            try
            {
                SqlDataReader sqlReader = DBHelper.ExecuteReader("projectapplymajordetails9_getbyid", lstParams.ToArray());
                reader = new SqlDataReaderDecorator(sqlReader);

                if (reader.Read())
                    info = (ProjectApplyMajorDetails9Info)NewEntityFromReader(reader);
            }
            catch (SqlException se)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The reader stays null if the procedure call itself failed, so Close runs only
                // when a reader was opened.
                if (reader != null)
                    reader.Close();
            }
            return info;
        }

        /// <summary>
        /// Both search entry points combine the argument's procedure prefix with a mode suffix and
        /// then share SearchHelp for paging and mapping.
        /// </summary>
        public List<ProjectApplyMajorDetails9Info> FuzzySearch(ProjectApplyMajorDetails9FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(searchSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyMajorDetails9Info> Search(ProjectApplyMajorDetails9Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(searchSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyMajorDetails9Info> SearchHelp(String SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyMajorDetails9Info> lstInfos = new List<ProjectApplyMajorDetails9Info>();
            SqlParameter pRowIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            pRowIndex.Value = pageIndex;
            lstParams.Add(pRowIndex);

            SqlParameter pPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            pPageSize.Value = pageSize;
            lstParams.Add(pPageSize);

            // When Validation.ValidateNull returns true, the parameter is left out and the
            // procedure's own default applies.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter pOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                pOrderBy.Value = orderBy;
                lstParams.Add(pOrderBy);
            }

            SqlParameter pDesc = new SqlParameter("@desc", SqlDbType.Bit);
            pDesc.Value = isDesc;
            lstParams.Add(pDesc);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                pRole.Value = userRole;
                lstParams.Add(pRole);
            }

            SqlParameter[] listParams = lstParams.ToArray<SqlParameter>();
            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader sqlReader = DBHelper.ExecuteReader(SPName, listParams);
                reader = new SqlDataReaderDecorator(sqlReader);
                // Rows are mapped in the order the procedure returns them, and zero rows yield an
                // empty list.
                while (reader.Read())
                {
                    Entity entity = NewEntityFromReader(reader);
                    lstInfos.Add((ProjectApplyMajorDetails9Info)entity);
                }
            }
            catch (SqlException se)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return lstInfos;
        }

        /// <summary>
        /// Counts rows for a fuzzy search with the same procedure and filter parameters that
        /// FuzzySearch uses.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyMajorDetails9FuzzyInfo info, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(searchSPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyMajorDetails9Info info, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(searchSPName, lstParams, userRole);
        }

        private int GetCountHelp(String SPName, List<SqlParameter> lstParams, string userRole)
        {
            int totalCount = 0;
            SqlParameter pDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            pDoCount.Value = true;
            lstParams.Add(pDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                pRole.Value = userRole;
                lstParams.Add(pRole);
            }

            SqlParameter[] listParams = lstParams.ToArray<SqlParameter>();
            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader sqlReader = DBHelper.ExecuteReader(SPName, listParams);
                reader = new SqlDataReaderDecorator(sqlReader);
                // The loop keeps the last non-null value in column 0; with no rows or only NULLs
                // the count stays at 0.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        totalCount = reader.GetInt32(0);
                }
            }
            catch (SqlException se)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return totalCount;
        }

        /// <summary>
        /// Created when the class is initialized, so GetInstance never returns null.
        /// </summary>
        private static DBProjectApplyMajorDetails9 instance = new DBProjectApplyMajorDetails9();
    }
}

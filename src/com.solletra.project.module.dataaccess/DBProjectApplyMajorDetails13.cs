/*
 * Reads and writes one details record type through stored procedures, using a single shared
 * instance of a DBBase subclass. Lookups by id, searches and counts each build a SqlParameter
 * list, run a named procedure through DBHelper, and turn result rows into
 * ProjectApplyMajorDetails13Info objects with NewEntityFromReader. Search and count pairs share
 * one procedure name per mode ("search" or "fuzzysearch"), and the count path adds @docount
 * instead of paging parameters. Insert and Update pass straight to the base class. Database
 * failures leave as ProjectException, and SQL errors carry 100000 plus the server error number.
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
    /// Callers reach the class through GetInstance, because the protected constructor lets only
    /// this type and its subclasses create one.
    /// </summary>
    public class DBProjectApplyMajorDetails13 : DBBase
    {
        protected DBProjectApplyMajorDetails13() { }

        public static DBProjectApplyMajorDetails13 GetInstance()
        {
            // Returns the object made once by the static field initializer at the end of the
            // class, so all callers share it; the class keeps no per-call state in fields.
            return instance;
        }

        /// <summary>
        /// Maps the current row by column position, so the procedure's columns must come in the
        /// order id, project id, file name, file path. Column 0 is read without a null check and
        /// must hold a value; for the other columns a NULL leaves the property at its default.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails13Info info = new ProjectApplyMajorDetails13Info();

            info.DetailID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.FileName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.FilePath = dataReader.GetString(3);
            return info;
        }
        public int Insert(ProjectApplyMajorDetails13Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyMajorDetails13Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Removes one record by id through the delete procedure. Unlike the read methods, both
        /// catch blocks call ApplicationLog.ShowDebugDialog before wrapping the error.
        /// </summary>
        public void Delete(int detailid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter pDetailID = new SqlParameter("@detailid", SqlDbType.Int, 4);
            pDetailID.Value = detailid;
            lstParams.Add(pDetailID);

            try
            {
                string deleteSPName = "projectapplymajordetails13_delete";
                DBHelper.ExecuteNonQuery(deleteSPName, lstParams);
            }
            catch (SqlException se)
            {
                ApplicationLog.ShowDebugDialog(se);
                // Adds 100000 to the server error number, so SQL error 547 surfaces as code
                // 100547, and keeps the SqlException as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Errors that are not SqlException are wrapped with only the stack trace text and
                // no offset code.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no row; when it yields several, only the first is
        /// mapped because Read is called once.
        /// </summary>
        public ProjectApplyMajorDetails13Info GetByID(int detailid)
        {
            ProjectApplyMajorDetails13Info info = null;
            SqlDataReaderDecorator reader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter pDetailID = new SqlParameter("@detailid", SqlDbType.Int, 4);
            pDetailID.Value = detailid;
            lstParams.Add(pDetailID);

            try
            {
                SqlDataReader sqlReader = DBHelper.ExecuteReader("projectapplymajordetails13_getbyid", lstParams.ToArray());
                reader = new SqlDataReaderDecorator(sqlReader);

                if (reader.Read())
                    info = (ProjectApplyMajorDetails13Info)NewEntityFromReader(reader);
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
                // The reader is closed on success and on failure alike; it stays null if
                // ExecuteReader itself threw, which is why it is checked first.
                if (reader != null)
                    reader.Close();
            }
            return info;
        }

        /// <summary>
        /// Fuzzy and exact search differ only in the argument type and in the "fuzzysearch" or
        /// "search" suffix passed to GetSPName along with the argument's prefix.
        /// </summary>
        public List<ProjectApplyMajorDetails13Info> FuzzySearch(ProjectApplyMajorDetails13FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(searchSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyMajorDetails13Info> Search(ProjectApplyMajorDetails13Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(searchSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, order and role parameters to the list the caller passed in, so that list
        /// changes during the call and should not be reused for a second query. How rows are
        /// ordered and what the page index means are decided by the procedure.
        /// </summary>
        public List<ProjectApplyMajorDetails13Info> SearchHelp(String SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyMajorDetails13Info> lstInfos = new List<ProjectApplyMajorDetails13Info>();
            SqlParameter pRowIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            pRowIndex.Value = pageIndex;
            lstParams.Add(pRowIndex);

            SqlParameter pPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            pPageSize.Value = pageSize;
            lstParams.Add(pPageSize);

            // @orderby and @userrole are sent only when Validation.ValidateNull returns false, so
            // the procedure must supply defaults for them; @desc is always sent.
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
                // Each returned row becomes one entity, so an empty result gives an empty list
                // rather than null.
                while (reader.Read())
                {
                    Entity entity = NewEntityFromReader(reader);
                    lstInfos.Add((ProjectApplyMajorDetails13Info)entity);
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

        public int GetFuzzyCount(ProjectApplyMajorDetails13FuzzyInfo info, string userRole)
        {
            String prefix = info.GetSPPrefix();
            String searchSPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(searchSPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyMajorDetails13Info info, string userRole)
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
                // Each row overwrites the total, so the last non-null value wins; no rows, or only
                // NULLs, leave the count at 0.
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
        /// Created when the class is initialized, before GetInstance can hand it out.
        /// </summary>
        private static DBProjectApplyMajorDetails13 instance = new DBProjectApplyMajorDetails13();
    }
}

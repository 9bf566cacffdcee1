/*
 * Reads and writes one kind of detail record through SQL Server stored procedures, using one
 * shared accessor object built on DBBase. Result rows come back through SqlDataReaderDecorator,
 * and NewEntityFromReader turns each into a ProjectApplyBasicDetails13Info for both GetByID and
 * SearchHelp. Search and FuzzySearch resolve a procedure name from the criteria object's prefix
 * and pass its parameters to SearchHelp, which adds paging and sorting. GetCount and GetFuzzyCount
 * resolve the same names and let GetCountHelp add a count flag instead. Database errors are
 * rethrown as ProjectException, and SQL errors carry 100000 plus the server's error number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// The static field creates the single instance once for the type. The protected constructor
    /// stops outside code from making more instances, though subclasses can still call it.
    /// </summary>
    public class DBProjectApplyBasicDetails13 : DBBase
    {
        private static DBProjectApplyBasicDetails13 instance = new DBProjectApplyBasicDetails13();

        protected DBProjectApplyBasicDetails13() { }

        /// <summary>
        /// Returns the same object on every call. It holds no per-call state, because each query
        /// method builds its parameters in local variables.
        /// </summary>
        public static DBProjectApplyBasicDetails13 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps the current reader row by column position, so the procedures' select lists must
        /// feed DetailID, ProID, FileName and FilePath in that order. Column 0 is read without a
        /// null check. Columns 1 to 3 are skipped when NULL, which leaves those properties at
        /// whatever default ProjectApplyBasicDetails13Info gives them.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyBasicDetails13Info info = new ProjectApplyBasicDetails13Info();
            info.DetailID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.FileName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.FilePath = dataReader.GetString(3);
            return info;
        }

        /// <summary>
        /// Forwards to DBBase.Insert and passes its integer result back unchanged.
        /// </summary>
        public int Insert(ProjectApplyBasicDetails13Info info)
        {
            return base.Insert(info);
        }
        
        public void Update(ProjectApplyBasicDetails13Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Removes one row by ID through a fixed procedure name rather than GetSPName. Nothing is
        /// returned, so a missing ID goes unreported here unless the procedure raises an error.
        /// </summary>
        public void Delete(int detailid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter detailidParam = new SqlParameter("@detailid", SqlDbType.Int, 4);
            detailidParam.Value = detailid;
            lstParams.Add(detailidParam);

            try
            {

                string SPName = "projectapplybasicdetails13_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParams);

            }
            catch (SqlException sex)
            {
                // Only Delete shows the debug dialog before wrapping; the read methods wrap
                // without it.
                ApplicationLog.ShowDebugDialog(sex);
                // SQL errors keep their server number offset by 100000, so error 547 becomes
                // 100547, and the original exception stays as the inner one. A throw from this
                // clause is not caught by the general catch below, because sibling catch clauses
                // don't handle each other's throws.
                throw new ProjectException(StackTraceUtil.getStackTrace(sex), 100000 + sex.Number, sex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any other failure becomes a ProjectException that carries only the stack trace
                // text and no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }

            return;
        }

        /// <summary>
        /// Returns the first row from the get-by-ID procedure as an entity, or null when the
        /// procedure returns no rows. Any further rows are ignored.
        /// </summary>
        public ProjectApplyBasicDetails13Info GetByID(int detailid)
        {
            ProjectApplyBasicDetails13Info info = null;
            SqlDataReaderDecorator SDR = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter detailidParam = new SqlParameter("@detailid", SqlDbType.Int, 4);
            detailidParam.Value = detailid;
            lstParams.Add(detailidParam);
            

            try
            {
                SqlDataReader DR = DBHelper.ExecuteReader("projectapplybasicdetails13_getbyid", lstParams.ToArray());
                SDR = new SqlDataReaderDecorator(DR);
                if (SDR.Read())
                    info = (ProjectApplyBasicDetails13Info)NewEntityFromReader(SDR);
            }
            catch (SqlException sex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sex), 100000 + sex.Number, sex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // If ExecuteReader threw, SDR is still null and there is nothing to close.
                // Otherwise the reader is closed whether or not the mapping succeeded.
                if (SDR != null)
                    SDR.Close();
            }
            return info;
        }
        
        /// <summary>
        /// Follows the same flow as Search, but takes the fuzzy criteria type and uses the
        /// "fuzzysearch" suffix. The criteria object supplies both the procedure prefix and the
        /// filter parameters.
        /// </summary>
        public List<ProjectApplyBasicDetails13Info> FuzzySearch(ProjectApplyBasicDetails13FuzzyInfo info, int pageIndex, int pageSize, 
													string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyBasicDetails13Info> Search(ProjectApplyBasicDetails13Info info, int pageIndex, int pageSize,
													string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sort and role parameters to lstParams, runs SPName and maps every
        /// returned row. The list passed in is changed in place, so reusing one list for a second
        /// call would send duplicate parameter names. pageIndex and pageSize go through unchecked.
        /// </summary>
        public List<ProjectApplyBasicDetails13Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, 
															int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyBasicDetails13Info> lstResults = new List<ProjectApplyBasicDetails13Info>();

            SqlParameter pageindexParam = new SqlParameter("@pageindex", SqlDbType.Int);
            pageindexParam.Value = pageIndex;
            lstParams.Add(pageindexParam);
            SqlParameter pagesizeParam = new SqlParameter("@pagesize", SqlDbType.Int);
            pagesizeParam.Value = pageSize;
            lstParams.Add(pagesizeParam);

            // @orderby is added only when Validation.ValidateNull returns false; otherwise it is
            // left out entirely rather than sent as null. @desc below is always sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter orderbyParam = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                orderbyParam.Value = orderBy;
                lstParams.Add(orderbyParam);
            }

            SqlParameter descParam = new SqlParameter("@desc", SqlDbType.Bit);
            descParam.Value = isDesc;
            lstParams.Add(descParam);
            
            // The role filter follows the same rule: when ValidateNull returns true for userRole,
            // no @userrole parameter is sent.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userroleParam = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                userroleParam.Value = userRole;
                lstParams.Add(userroleParam);
            }

            SqlParameter[] parameters = lstParams.ToArray();

            SqlDataReaderDecorator SDR = null;

            try
            {
                SqlDataReader DR = DBHelper.ExecuteReader(SPName, parameters);
                SDR = new SqlDataReaderDecorator(DR);

                while (SDR.Read())
                {
                    Entity entity = NewEntityFromReader(SDR);
                    // The cast holds because NewEntityFromReader above always builds a
                    // ProjectApplyBasicDetails13Info.
                    lstResults.Add((ProjectApplyBasicDetails13Info)entity);
                }
            }
            catch (SqlException sex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sex), 100000 + sex.Number, sex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (SDR != null)
                    SDR.Close();
            }

            return lstResults;

        }

        /// <summary>
        /// Count counterpart of FuzzySearch. It uses the same procedure name and filters but no
        /// paging or sorting, so the procedure is asked for a total instead of a page.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyBasicDetails13FuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyBasicDetails13Info info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int totalRows = 0;

            SqlParameter docountParam = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            docountParam.Value = true;
            lstParams.Add(docountParam);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userroleParam = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                userroleParam.Value = userRole;
                lstParams.Add(userroleParam);
            }

            SqlParameter[] parameters = lstParams.ToArray();

            SqlDataReaderDecorator SDR = null;

            try
            {
                SqlDataReader DR = DBHelper.ExecuteReader(SPName, parameters);
                SDR = new SqlDataReaderDecorator(DR);

                while (SDR.Read())
                {
                    if (!SDR.IsDBNull(0))
                        totalRows = SDR.GetInt32(0);
                }
            }
            catch (SqlException sex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sex), 100000 + sex.Number, sex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (SDR != null)
                    SDR.Close();
            }

            return totalRows;
        }

    }
}

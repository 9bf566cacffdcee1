/*
 * Maps ProjectApplyMajorDetails12Info records to and from stored procedures through a single
 * shared instance. Row mapping is done by position in NewEntityFromReader, which GetByID and
 * SearchHelp rely on, while GetCountHelp reads its one count column directly. Search, FuzzySearch,
 * GetCount and GetFuzzyCount derive the procedure name from the info object's prefix plus a
 * suffix, then extend that object's parameter list with paging, ordering, role or count
 * parameters. Readers are closed in finally blocks, and SQL and other failures are rethrown as
 * ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyMajorDetails12 : DBBase
    {
        /// <summary>
        /// The protected constructor leaves GetInstance as the way to obtain this class from
        /// outside it and its subclasses.
        /// </summary>
        protected DBProjectApplyMajorDetails12() { }

        /// <summary>
        /// Built once during type initialization and shared by all callers; every method works only
        /// with locals, so the instance holds no per-request data.
        /// </summary>
        private static DBProjectApplyMajorDetails12 instance = new DBProjectApplyMajorDetails12();

        public static DBProjectApplyMajorDetails12 GetInstance()
        {
            return instance;
        }



        /// <summary>
        /// Columns are taken by position: 0 detailsid, 1 projectid, 2 proattachname, 3 pronum as an
        /// int, 4 filepath, 5 filetype. Procedures feeding this method must keep that order. Only
        /// column 0 lacks a NULL check; a NULL in any other column leaves that property as the new
        /// entity had it.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails12Info entity = new ProjectApplyMajorDetails12Info();

            // detailsid
            entity.DetailsID = dataReader.GetInt32(0);
            // projectid
            if (!dataReader.IsDBNull(1)) entity.ProjectID = dataReader.GetInt32(1);
            // proattachname
            if (!dataReader.IsDBNull(2)) entity.ProAttachName = dataReader.GetString(2);
            // pronum
            if (!dataReader.IsDBNull(3)) entity.ProNum = dataReader.GetInt32(3);
            // filepath
            if (!dataReader.IsDBNull(4)) entity.FilePath = dataReader.GetString(4);
            // filetype
            if (!dataReader.IsDBNull(5)) entity.FileType = dataReader.GetString(5);
            // The caller receives the base Entity type and casts it to
            // ProjectApplyMajorDetails12Info.
            return entity;
        }



        /// <summary>
        /// Insert and Update only narrow the DBBase methods to this entity type; Insert's int
        /// result is returned as is.
        /// </summary>
        public int Insert(ProjectApplyMajorDetails12Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyMajorDetails12Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Removes the record with this id by calling projectapplymajordetails12_delete; nothing is
        /// returned, so the caller gets no row count.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstCmdParams = new List<SqlParameter>();

            // detailsid
            SqlParameter pDetailsID = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            pDetailsID.Value = detailsid;
            lstCmdParams.Add(pDetailsID);

            try
            {
                string spName = "projectapplymajordetails12_delete";
                // The parameter list goes to ExecuteNonQuery as a List, whereas GetByID and the
                // search helpers convert theirs to arrays.
                DBHelper.ExecuteNonQuery(spName, lstCmdParams);
            }
            catch (SqlException exc)
            {
                // Only Delete shows a debug dialog through ApplicationLog before rethrowing; the
                // read methods go straight to the rethrow.
                ApplicationLog.ShowDebugDialog(exc);
                // The wrapped code is 100000 plus the SQL error number, so for example 2627
                // becomes 100627, and the SqlException stays attached as the inner exception. This
                // more specific catch must precede the Exception catch below.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000 + exc.Number, exc);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // The wrapper carries only the stack trace text here, without a code or inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Gives the record for detailsid, or null when the procedure yields no row; further rows
        /// after the first are ignored.
        /// </summary>
        public ProjectApplyMajorDetails12Info GetByID(int detailsid)
        {
            ProjectApplyMajorDetails12Info entity = null;
            SqlDataReaderDecorator dataReader = null;


            List<SqlParameter> lstCmdParams = new List<SqlParameter>();

            // detailsid
            SqlParameter pDetailsID = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            pDetailsID.Value = detailsid;
            lstCmdParams.Add(pDetailsID);

            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("projectapplymajordetails12_getbyid",lstCmdParams.ToArray()));
                // With an empty result Read() returns false and entity remains null.
                if (dataReader.Read()) entity = (ProjectApplyMajorDetails12Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000 + exc.Number, exc);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The finally block closes the reader on both success and error, and the null
                // check covers ExecuteReader throwing before the assignment.
                if (dataReader != null) dataReader.Close();
            }
            return entity;
        }
        public List<ProjectApplyMajorDetails12Info> FuzzySearch(ProjectApplyMajorDetails12FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // The "fuzzysearch" and "search" suffixes are the only difference between these two
            // methods apart from the info type; the prefix comes from the info object.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            // This list from GetSqlParameters(false) is the same object SearchHelp appends paging
            // and sort parameters to.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProjectApplyMajorDetails12Info> Search(ProjectApplyMajorDetails12Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }


        /// <summary>
        /// Adds paging, optional ordering, direction and optional role parameters, runs SPName, and
        /// maps each row into the returned list, which is empty rather than null when no rows
        /// match. Because lstParams is mutated, reusing one list for a second call would repeat
        /// these parameters.
        /// </summary>
        public List<ProjectApplyMajorDetails12Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyMajorDetails12Info> lstEnities = new List<ProjectApplyMajorDetails12Info>();

            //@PageIndex int
            SqlParameter pPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            // pageIndex and pageSize are sent unchecked; any bounds are up to the procedure.
            pPageIndex.Value = pageIndex;
            lstParams.Add(pPageIndex);


            //@PageSize int
            SqlParameter pPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            pPageSize.Value = pageSize;
            lstParams.Add(pPageSize);

            // When Validation.ValidateNull(orderBy) is true, no @orderby parameter is sent at all.
            if (!Validation.ValidateNull(orderBy))
            {
                // @OrderBy varchar(100)
                SqlParameter pOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                pOrderBy.Value = orderBy;
                lstParams.Add(pOrderBy);
            }

            // @Desc bit
            SqlParameter pDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            // @desc goes out on every call, whether or not an order column was given.
            pDesc.Value = isDesc;
            lstParams.Add(pDesc);

            // @userrole varchar(4000)
            if (!Validation.ValidateNull(userRole))
            {
                // The role string is sent as varchar up to 4000 characters, and only when
                // ValidateNull says it is not null.
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            // The array snapshot is taken last, so it holds every parameter added above.
            SqlParameter[] arrCmdParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, arrCmdParams));

                while (dataReader.Read())
                {
                    // Rows are mapped by NewEntityFromReader's column positions, so the search
                    // procedure's column order must match.
                    Entity entity = NewEntityFromReader(dataReader);
                    lstEnities.Add((ProjectApplyMajorDetails12Info)entity);
                }
            }
            catch (SqlException exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000 + exc.Number, exc);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return lstEnities;
        }



        public int GetFuzzyCount(ProjectApplyMajorDetails12FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyMajorDetails12Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            // @DoCount bit
            SqlParameter pDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            pDoCount.Value = true;
            lstParams.Add(pDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                // @userrole varchar(4000)
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            SqlParameter[] arrCmdParams = lstParams.ToArray();


            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, arrCmdParams));

                while (dataReader.Read())
                {
                    // All rows are read and the last non-NULL column 0 value is kept; no rows or
                    // only NULLs leave count at 0.
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000 + exc.Number, exc);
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

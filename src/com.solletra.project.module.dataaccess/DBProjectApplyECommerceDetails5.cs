/*
 * Maps ProjectApplyECommerceDetails5Info records to and from stored procedures through one shared
 * instance. NewEntityFromReader turns the current reader row into an entity by column position,
 * and GetByID and SearchHelp both use it; GetCountHelp reads the reader directly. Search and
 * FuzzySearch, like GetCount and GetFuzzyCount, build the procedure name from the info object's
 * prefix and add paging, sorting, role or count parameters to the list that object supplies. Each
 * reading method closes its reader in a finally block, and every database failure leaves as a
 * ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Callers reach this class through GetInstance, because the constructor is protected and
    /// cannot be called from outside the class or its subclasses.
    /// </summary>
    public class DBProjectApplyECommerceDetails5 : DBBase
    {
        protected DBProjectApplyECommerceDetails5() { }

        /// <summary>
        /// Created once when the type is initialized, so every GetInstance call returns this same
        /// object; the class keeps no per-call state, since parameters and readers are locals.
        /// </summary>
        private static DBProjectApplyECommerceDetails5 instance = new DBProjectApplyECommerceDetails5();

        public static DBProjectApplyECommerceDetails5 GetInstance()
        {
            return instance;
        }



        /// <summary>
        /// Reads the current row by ordinal: 0 detailsid, 1 projectid, 2 attachname, 3 uploadpath,
        /// 4 uploadtype, 5 createtime, so any procedure feeding it must return columns in this
        /// order. Column 0 is read with no null check, unlike the others, which are skipped when
        /// NULL and so keep whatever value the new entity starts with.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyECommerceDetails5Info entity = new ProjectApplyECommerceDetails5Info();

            // detailsid
            entity.DetailsID = dataReader.GetInt32(0);
            // projectid
            if (!dataReader.IsDBNull(1)) entity.ProjectID = dataReader.GetInt32(1);
            // attachname
            if (!dataReader.IsDBNull(2)) entity.AttachName = dataReader.GetString(2);
            // uploadpath
            if (!dataReader.IsDBNull(3)) entity.UploadPath = dataReader.GetString(3);
            // uploadtype
            if (!dataReader.IsDBNull(4)) entity.UploadType = dataReader.GetString(4);
            // createtime
            if (!dataReader.IsDBNull(5)) entity.CreateTime = dataReader.GetDateTime(5);
            // Returned as the base Entity type, so callers cast it back to
            // ProjectApplyECommerceDetails5Info.
            return entity;
        }



        /// <summary>
        /// Typed wrappers over the DBBase Insert and Update; the int from Insert is passed back
        /// unchanged.
        /// </summary>
        public int Insert(ProjectApplyECommerceDetails5Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyECommerceDetails5Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes one record by id through the projectapplyecommercedetails5_delete procedure and
        /// returns nothing to the caller.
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
                string spName = "projectapplyecommercedetails5_delete";
                // Delete passes the List itself to ExecuteNonQuery, while the reading methods pass
                // an array.
                DBHelper.ExecuteNonQuery(spName, lstCmdParams);
            }
            catch (SqlException exc)
            {
                // Unlike the read methods, Delete shows a debug dialog through ApplicationLog
                // before wrapping the error.
                ApplicationLog.ShowDebugDialog(exc);
                // The server error number is offset by 100000, so error 547 becomes code 100547,
                // and the original exception is kept as the inner exception. C# requires this
                // catch to come before the general Exception catch.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000 + exc.Number, exc);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Other failures are rewrapped with only the stack trace text, with no error code
                // or inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Returns the record with the given id, or null when the procedure returns no row; if
        /// several rows come back, only the first is mapped.
        /// </summary>
        public ProjectApplyECommerceDetails5Info GetByID(int detailsid)
        {
            ProjectApplyECommerceDetails5Info entity = null;
            SqlDataReaderDecorator dataReader = null;


            List<SqlParameter> lstCmdParams = new List<SqlParameter>();

            // detailsid
            SqlParameter pDetailsID = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            pDetailsID.Value = detailsid;
            lstCmdParams.Add(pDetailsID);

            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("projectapplyecommercedetails5_getbyid",lstCmdParams.ToArray()));
                // Read() is false on an empty result, so entity keeps its initial null.
                if (dataReader.Read()) entity = (ProjectApplyECommerceDetails5Info)NewEntityFromReader(dataReader);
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
                // Closing in finally releases the reader whether mapping succeeded or threw; the
                // null check covers a failure inside ExecuteReader, before dataReader was
                // assigned.
                if (dataReader != null) dataReader.Close();
            }
            return entity;
        }
        public List<ProjectApplyECommerceDetails5Info> FuzzySearch(ProjectApplyECommerceDetails5FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // The two search methods differ only in the info type and in the "fuzzysearch" or
            // "search" suffix passed to GetSPName with the info's own prefix.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            // GetSqlParameters(false) supplies the filter parameters, and SearchHelp then appends
            // to this same list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProjectApplyECommerceDetails5Info> Search(ProjectApplyECommerceDetails5Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }


        public List<ProjectApplyECommerceDetails5Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyECommerceDetails5Info> lstEnities = new List<ProjectApplyECommerceDetails5Info>();

            //@PageIndex int
            SqlParameter pPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            // Page index and page size go to the procedure exactly as given; no range check
            // happens here.
            pPageIndex.Value = pageIndex;
            lstParams.Add(pPageIndex);


            //@PageSize int
            SqlParameter pPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            pPageSize.Value = pageSize;
            lstParams.Add(pPageSize);

            // @orderby is added only when Validation.ValidateNull(orderBy) is false; otherwise it
            // is left out of the call entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                // @OrderBy varchar(100)
                SqlParameter pOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                pOrderBy.Value = orderBy;
                lstParams.Add(pOrderBy);
            }

            // @Desc bit
            SqlParameter pDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            // @desc is always sent, even when @orderby is not.
            pDesc.Value = isDesc;
            lstParams.Add(pDesc);

            // @userrole varchar(4000)
            if (!Validation.ValidateNull(userRole))
            {
                // @userrole is optional like @orderby and is typed for up to 4000 characters.
                SqlParameter pUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            // The array is taken after all parameters are added, so later changes to lstParams do
            // not reach this call.
            SqlParameter[] arrCmdParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, arrCmdParams));

                while (dataReader.Read())
                {
                    // Each row goes through NewEntityFromReader, so the procedure's columns must
                    // follow its ordinal layout.
                    Entity entity = NewEntityFromReader(dataReader);
                    lstEnities.Add((ProjectApplyECommerceDetails5Info)entity);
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



        public int GetFuzzyCount(ProjectApplyECommerceDetails5FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyECommerceDetails5Info info, string userRole)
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
                    // Every row is read and the last non-NULL value in column 0 wins; with no
                    // rows, or only NULLs, the result stays 0.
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

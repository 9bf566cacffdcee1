/*
 * Reads and writes ProjectApplyTeckDetails9Info rows through stored procedures, using one shared
 * instance handed out by GetInstance. Delete and GetByID call fixed procedure names keyed on
 * @detailsid. Search, FuzzySearch and their count methods build a procedure name from the entity's
 * prefix, take the entity's own filter parameters, and pass them to SearchHelp or GetCountHelp,
 * which append paging or counting parameters and run the call. Every row read goes through
 * NewEntityFromReader, which maps columns by position. Database errors leave each method as
 * ProjectException, and readers are closed in finally blocks.
 */
#region


using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

#endregion

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// This class is Data Access of ProjectApplyTeckDetails9
    /// </summary>
    public class DBProjectApplyTeckDetails9 : DBBase
    {
        /// <summary>
        /// Built once when the type is initialized and returned by every GetInstance call. This
        /// class adds no instance fields of its own, so callers sharing the instance share no
        /// per-call data through it.
        /// </summary>
        private static DBProjectApplyTeckDetails9 instance = new DBProjectApplyTeckDetails9();

        #region Construct
        /// <summary>
        /// Constructor
        /// </summary>
        protected DBProjectApplyTeckDetails9()
        {
        }
        #endregion

        /// <summary>
        /// Get a instance of DBProjectApplyTeckDetails9
        /// </summary>
        /// <returns></returns>
        public static DBProjectApplyTeckDetails9 GetInstance()
        {
            // The protected constructor keeps outside code from making other instances, but
            // subclasses can still make their own.
            return instance;
        }

        #region NewEntityFromReader
        /// <summary>
        /// Use SqlDataReader to get data, and save them to a new enitty.
        /// </summary>
        /// <param name="dataReader">Data will be read</param>
        /// <returns>ProjectApplyTeckDetails9Info(Entity)</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are mapped by ordinal, not by name. The procedures' result sets must
            // therefore list DetailsID first and then the 27 value columns in exactly this order.
            // A reordered or shorter select shifts or breaks every later field.
            com.solletra.project.module.bases.ProjectApplyTeckDetails9Info info = new com.solletra.project.module.bases.ProjectApplyTeckDetails9Info();
            // The key is read without a null check, so column 0 must never be NULL in any result
            // set passed here.
            info.DetailsID = dataReader.GetInt32(0);
                        // Each later column is copied only when it is not NULL. A NULL leaves the
                        // property at whatever value the new entity starts with.
                        if (!dataReader.IsDBNull(1))                info.ProjectID = dataReader.GetInt32(1);
            // ProCount is the only value read as a double, ProjectID is an int, and columns 3
            // through 27 are read as strings. The procedure's column types must suit these
            // getters.
            if (!dataReader.IsDBNull(2))                info.ProCount = dataReader.GetDouble(2);
            if (!dataReader.IsDBNull(3))                info.ProCount4 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))                info.ProCount5 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))                info.ProCount6 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))                info.ProCount7 = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7))                info.ProCount8 = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))                info.ProCount9 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9))                info.ProCount10 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))                info.ProCount11 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))                info.ProCount12 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))                info.ProCount13 = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13))                info.ProCount14 = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14))                info.ProCount15 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15))                info.ProCount16 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16))                info.ProCount17 = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17))                info.ProCount18 = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18))                info.ProCount19 = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19))                info.ProCount20 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20))                info.ProCount21 = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21))                info.ProCount22 = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))                info.ProCount23 = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23))                info.ProCount24 = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24))                info.ProCount25 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25))                info.ProCount26 = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26))                info.ProCount27 = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27))                info.ProCount28 = dataReader.GetString(27);
                        // Returned as the base Entity type, so callers cast it back to
                        // ProjectApplyTeckDetails9Info, as GetByID and SearchHelp do.
                        return info;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert a entity
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails9Info</param>
        public int Insert(ProjectApplyTeckDetails9Info info)
        {
            // Passes straight to DBBase, which decides how the entity is written and what the
            // returned int holds.
            return base.Insert(info);
        }
        #endregion

        #region Update
        /// <summary>
        /// Update a entity
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails9Info</param>
        public void Update(ProjectApplyTeckDetails9Info info)
        {
            base.Update(info);
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete a entity
        /// </summary>
        /// <param name="detailsid">Int</param>
        public void Delete(int detailsid)
        {
            // Delete builds its single parameter by hand and uses a fixed procedure name rather
            // than GetSPName, so it does not depend on an entity prefix.
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            param.Value = detailsid;
            sqlParams.Add(param);
            try
            {
                string spName = "projectapplyteckdetails9_delete";
                DBHelper.ExecuteNonQuery(spName, sqlParams);
            }
            catch (SqlException ex)
            {
                // Unlike GetByID and the search helpers, Delete shows the debug dialog before
                // rethrowing, in both catch branches.
                ApplicationLog.ShowDebugDialog(ex);
                // SQL errors are rethrown with 100000 added to SqlException.Number, and the
                // original is kept as the inner exception. For example, an error number of 1234
                // becomes code 101234.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Other failures keep only the stack-trace text, with no error code or inner
                // exception. C# requires this more general catch to come after the SqlException
                // one.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        #endregion

        #region GetById
        /// <summary>
        /// Get by id
        /// </summary>
        /// <param name="detailsid">int</param>
        /// <returns>ProjectApplyTeckDetails9Info</returns>
        public ProjectApplyTeckDetails9Info GetByID(int detailsid)
        {
            // Stays null when the procedure returns no row, so callers must check for null.
            ProjectApplyTeckDetails9Info info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            param.Value = detailsid;
            sqlParams.Add(param);

            try
            {
                string spName = "projectapplyteckdetails9_getbyid";
                SqlDataReader iDR = DBHelper.ExecuteReader(spName, sqlParams.ToArray());
                dataReader = new SqlDataReaderDecorator(iDR);
                // Only the first row is read, and any further rows the procedure returns are
                // ignored.
                if (dataReader.Read())
                    info = (ProjectApplyTeckDetails9Info)NewEntityFromReader(dataReader);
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
                // The reader is still null if ExecuteReader threw, hence the check. Otherwise
                // closing here releases it on both success and failure.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }
        #endregion

        #region FuzzySearch
        /// <summary>
        /// Fuzzy Search
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails9FuzzyInfo</param>
        /// <param name="pageIndex">Int</param>
        /// <param name="pageSize">Int</param>
        /// <param name="orderBy">Property name you want to sort by</param>
        /// <param name="isDesc">If true, that will be descending order, else ascending order</param>
        /// <param name="userRole"></param>
        /// <returns>List<ProjectApplyTeckDetails9Info></returns>
        public List<ProjectApplyTeckDetails9Info> FuzzySearch(ProjectApplyTeckDetails9FuzzyInfo info, int pageIndex,
           int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The fuzzy entity's prefix plus the suffix fuzzysearch chooses the procedure.
            // GetFuzzyCount builds the same name, so the page and its total come from one
            // procedure told apart by @docount.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region Search
        /// <summary>
        /// Search
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails9Info</param>
        /// <param name="pageIndex">Int</param>
        /// <param name="pageSize">Int</param>
        /// <param name="orderBy">Property name you want to sort by</param>
        /// <param name="isDesc">If true, that will be descending order, else ascending order</param>
        /// <param name="userRole"></param>
        ///<returns>List<ProjectApplyTeckDetails9Info></returns>   
        public List<ProjectApplyTeckDetails9Info> Search(ProjectApplyTeckDetails9Info info, int pageIndex,
                int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Exact search uses the suffix search with the plain entity. To keep a page and its
            // total consistent, GetCount must be given an entity with the same filter values.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region SearchHelp
        /// <summary>
        /// SearchHelp
        /// </summary>
        /// <param name="SPName">String</param>
        /// <param name="lstParams">List<SqlParameter>></param>
        /// <param name="pageIndex">Int</param>
        /// <param name="pageSize">Int</param>
        /// <param name="orderBy">Property name you want to sort by</param>
        /// <param name="isDesc">If true, that will be descending order, else ascending order</param>
        /// <param name="userRole"></param>
        /// <returns>List<ProjectApplyTeckDetails9Info></returns>
        public List<ProjectApplyTeckDetails9Info> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // SearchHelp appends to the list it is given, so the caller's list grows. Passing the
            // same list in twice would send @pageindex and the other parameters twice.
            List<ProjectApplyTeckDetails9Info> lst = new List<ProjectApplyTeckDetails9Info>();

            // pageIndex and pageSize are passed on unchanged, with no range check here. Which rows
            // they select is decided by the procedure.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is added only when Validation.ValidateNull returns false for it; otherwise
            // the procedure receives no @orderby parameter at all.
            if (!Validation.ValidateNull(orderBy))
            {
                // Declared as VarChar of size 100, so a longer sort name is cut to 100 characters
                // when sent.
                SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // @desc is always sent, even when no @orderby was added.
            SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // The role text is added under the same rule as @orderby and may be up to 4000
            // characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader iDR = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(iDR);
                // Each row becomes a new entity. An empty result gives an empty list, never null.
                while (dataReader.Read())
                {
                    com.solletra.project.module.bases.Entity entity = NewEntityFromReader(dataReader);
                    lst.Add((ProjectApplyTeckDetails9Info)entity);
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
            return lst;
        }
        #endregion

        #region GetFuzzyCount
        /// <summary>
        /// Get the count of FuzzySearch
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails9FuzzyInfo</param>
        /// <param name="userRole"></param>
        /// <returns>Int</returns>
        public int GetFuzzyCount(ProjectApplyTeckDetails9FuzzyInfo info, string userRole)
        {
            // Same procedure name as FuzzySearch, but GetCountHelp adds @docount in place of the
            // paging parameters.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }
        #endregion

        #region GetCount
        /// <summary>
        /// Get count of search
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails9Info</param>
        /// <param name="userRole"></param>
        /// <returns>Int</returns>
        public int GetCount(ProjectApplyTeckDetails9Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }
        #endregion

        #region GetCountHelp
        /// <summary>
        /// GetCountHelp
        /// </summary>
        /// <param name="SPName">String</param>
        /// <param name="lstParams">List<SqlParameter></param>
        /// <param name="userRole"></param>
        /// <returns>Int</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Count stays 0 if the procedure returns no rows, or only NULL in column 0.
            int count = 0;
            // Setting @docount to true asks the same search procedure for a count. No @pageindex,
            // @pagesize, @orderby or @desc is sent on this path.
            SqlParameter paramDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader iDR = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(iDR);
                // Every row is read, and each non-null first column overwrites count, so with
                // several rows the last one wins. Column 0 must be an int for GetInt32.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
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
        #endregion
    }
}

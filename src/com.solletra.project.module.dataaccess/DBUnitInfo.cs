/*
 * Loads, saves, deletes and searches UnitInfoInfo records through stored procedures, using a
 * single instance from GetInstance. NewEntityFromReader turns a reader row into an entity by
 * column position, and GetByID and SearchHelp both depend on it. The public search and count
 * methods only pick a procedure name from the entity's prefix and a suffix, then pass the entity's
 * filter parameters to SearchHelp or GetCountHelp. Those two helpers add paging, sorting, counting
 * and role parameters to that list before executing. SQL failures surface as ProjectException
 * carrying an offset error code.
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
    /// This class is Data Access of UnitInfo
    /// </summary>
    public class DBUnitInfo : DBBase
    {
        /// <summary>
        /// Created once at type initialization; GetInstance always hands back this same object.
        /// Apart from this static field, the class declares no state of its own.
        /// </summary>
        private static DBUnitInfo instance = new DBUnitInfo();

        #region Construct
        /// <summary>
        /// Constructor
        /// </summary>
        protected DBUnitInfo()
        {
        }
        #endregion

        /// <summary>
        /// Get a instance of DBUnitInfo
        /// </summary>
        /// <returns></returns>
        public static DBUnitInfo GetInstance()
        {
            // The constructor is protected, so code outside the class or its subclasses can reach
            // DBUnitInfo only through this method.
            return instance;
        }

        #region NewEntityFromReader
        /// <summary>
        /// Use SqlDataReader to get data, and save them to a new enitty.
        /// </summary>
        /// <param name="dataReader">Data will be read</param>
        /// <returns>UnitInfoInfo(Entity)</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Result sets fed to this method must present UnitInfoID at position 0 followed by 42
            // value columns in exactly this order. Adding or moving a column in a procedure's
            // select shifts every field after it.
            com.solletra.project.module.bases.UnitInfoInfo info = new com.solletra.project.module.bases.UnitInfoInfo();
            // No IsDBNull check guards the id, so a NULL in column 0 would make this read fail
            // rather than leave the property unset.
            info.UnitInfoID = dataReader.GetInt32(0);
                        // Every remaining property is assigned only when its column is not NULL.
                        // Otherwise it keeps the default the new UnitInfoInfo was given.
                        if (!dataReader.IsDBNull(1))                info.UnitName = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2))                info.UnitCode = dataReader.GetString(2);
            // UnitRecomUnitID and RecommUnitID are read as ints from two separate columns, 3 and
            // 4.
            if (!dataReader.IsDBNull(3))                info.UnitRecomUnitID = dataReader.GetInt32(3);
            if (!dataReader.IsDBNull(4))                info.RecommUnitID = dataReader.GetInt32(4);
            // IsRecomm is read as a string even though its name suggests a flag, so the column
            // must be a text type for GetString.
            if (!dataReader.IsDBNull(5))                info.IsRecomm = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))                info.UnitAttri = dataReader.GetString(6);
            // UnitRegcapital is read as a double. The other double fields are the six columns from
            // 27 to 32.
            if (!dataReader.IsDBNull(7))                info.UnitRegcapital = dataReader.GetDouble(7);
            // Column 8 is the only date in the row and must be a date or time type for
            // GetDateTime.
            if (!dataReader.IsDBNull(8))                info.UnitRegDate = dataReader.GetDateTime(8);
            if (!dataReader.IsDBNull(9))                info.UnitAddress = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))                info.UnitZipCode = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))                info.UnitIndustry = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))                info.UnitType = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13))                info.UnitUrl = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14))                info.UnitPhone = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15))                info.UnitFax = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16))                info.UnitEmail = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17))                info.UnitHeader = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18))                info.UnitHeaderTitle = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19))                info.UnitHeaderPhone = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20))                info.UnitHeaderSex = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21))                info.UnitHeaderDuty = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))                info.UnitFinancer = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23))                info.UnitFinancerTitle = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24))                info.UnitFinancerPhone = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25))                info.UnitFinancerSex = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26))                info.UnitFinancerDuty = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27))                info.UnitProperty = dataReader.GetDouble(27);
            if (!dataReader.IsDBNull(28))                info.UnitSell = dataReader.GetDouble(28);
            if (!dataReader.IsDBNull(29))                info.UnitTax = dataReader.GetDouble(29);
            if (!dataReader.IsDBNull(30))                info.UnitFund = dataReader.GetDouble(30);
            if (!dataReader.IsDBNull(31))                info.UnitFundP = dataReader.GetDouble(31);
            if (!dataReader.IsDBNull(32))                info.UnitOut = dataReader.GetDouble(32);
            // Columns 33 to 36 are read as ints; all other non-double columns after 8 are strings.
            if (!dataReader.IsDBNull(33))                info.UnitWorkers = dataReader.GetInt32(33);
            if (!dataReader.IsDBNull(34))                info.UnitSenior = dataReader.GetInt32(34);
            if (!dataReader.IsDBNull(35))                info.UnitTechnicians = dataReader.GetInt32(35);
            if (!dataReader.IsDBNull(36))                info.UnitMiddle = dataReader.GetInt32(36);
            if (!dataReader.IsDBNull(37))                info.UnitBank = dataReader.GetString(37);
            if (!dataReader.IsDBNull(38))                info.UnitBankAccount = dataReader.GetString(38);
            if (!dataReader.IsDBNull(39))                info.UnitBankName = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40))                info.UnitBankRank = dataReader.GetString(40);
            if (!dataReader.IsDBNull(41))                info.UnitState = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42))                info.UnitIsSure = dataReader.GetString(42);
                        // The result is typed as Entity, and GetByID and SearchHelp cast it to
                        // UnitInfoInfo.
                        return info;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert a entity
        /// </summary>
        /// <param name="info">UnitInfoInfo</param>
        public int Insert(UnitInfoInfo info)
        {
            // DBBase carries out the insert; the int it returns is handed back unchanged.
            return base.Insert(info);
        }
        #endregion

        #region Update
        /// <summary>
        /// Update a entity
        /// </summary>
        /// <param name="info">UnitInfoInfo</param>
        public void Update(UnitInfoInfo info)
        {
            // DBBase carries out the update; nothing else happens here.
            base.Update(info);
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete a entity
        /// </summary>
        /// <param name="unitinfoid">Int</param>
        public void Delete(int unitinfoid)
        {
            // The key is sent as @unitinfoid. The name must match the delete procedure's
            // parameter, since parameters are bound by name.
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@unitinfoid", System.Data.SqlDbType.Int, 4);
            param.Value = unitinfoid;
            sqlParams.Add(param);
            try
            {
                // A fixed name, not one built through GetSPName, so deleting needs no entity or
                // prefix.
                string spName = "unitinfo_delete";
                DBHelper.ExecuteNonQuery(spName, sqlParams);
            }
            catch (SqlException ex)
            {
                // The debug dialog runs before the exception is wrapped, only in Delete, and in
                // both branches.
                ApplicationLog.ShowDebugDialog(ex);
                // The wrapped code is SqlException.Number plus 100000. For example, number 4321
                // becomes 104321, and the original exception is kept as the inner one.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures lose the original exception object and keep only its stack
                // trace as text.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        #endregion

        #region GetById
        /// <summary>
        /// Get by id
        /// </summary>
        /// <param name="unitinfoid">int</param>
        /// <returns>UnitInfoInfo</returns>
        public UnitInfoInfo GetByID(int unitinfoid)
        {
            // Returned as null when no row matches the id.
            UnitInfoInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@unitinfoid", System.Data.SqlDbType.Int, 4);
            param.Value = unitinfoid;
            sqlParams.Add(param);

            try
            {
                string spName = "unitinfo_getbyid";
                // Unlike Delete, which passes the list itself, this passes the parameters as an
                // array.
                SqlDataReader iDR = DBHelper.ExecuteReader(spName, sqlParams.ToArray());
                dataReader = new SqlDataReaderDecorator(iDR);
                // At most one row is turned into an entity; any others are left unread.
                if (dataReader.Read())
                    info = (UnitInfoInfo)NewEntityFromReader(dataReader);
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
                // Closing in finally releases the reader whether mapping succeeded or threw. The
                // null check covers a failure inside ExecuteReader.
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
        /// <param name="info">UnitInfoFuzzyInfo</param>
        /// <param name="pageIndex">Int</param>
        /// <param name="pageSize">Int</param>
        /// <param name="orderBy">Property name you want to sort by</param>
        /// <param name="isDesc">If true, that will be descending order, else ascending order</param>
        /// <param name="userRole"></param>
        /// <returns>List<UnitInfoInfo></returns>
        public List<UnitInfoInfo> FuzzySearch(UnitInfoFuzzyInfo info, int pageIndex,
           int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The fuzzy entity supplies the prefix, and the shared suffix fuzzysearch ties this
            // list to GetFuzzyCount.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");

            // The false argument is passed through unchanged to the entity's own parameter
            // builder, the same as in the other three callers.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region Search
        /// <summary>
        /// Search
        /// </summary>
        /// <param name="info">UnitInfoInfo</param>
        /// <param name="pageIndex">Int</param>
        /// <param name="pageSize">Int</param>
        /// <param name="orderBy">Property name you want to sort by</param>
        /// <param name="isDesc">If true, that will be descending order, else ascending order</param>
        /// <param name="userRole"></param>
        ///<returns>List<UnitInfoInfo></returns>   
        public List<UnitInfoInfo> Search(UnitInfoInfo info, int pageIndex,
                int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Search and GetCount both use the suffix search. Given the same entity, they run the
            // same procedure, told apart only by @docount.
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
        /// <returns>List<UnitInfoInfo></returns>
        public List<UnitInfoInfo> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Starts empty and is returned even when no rows match, so callers never receive null.
            List<UnitInfoInfo> lst = new List<UnitInfoInfo>();

            SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // When Validation.ValidateNull returns true for orderBy, no @orderby parameter is sent
            // at all.
            if (!Validation.ValidateNull(orderBy))
            {
                // The VarChar size of 100 limits what is sent, so longer property names are cut to
                // 100 characters.
                SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // The role is included only when it passes the same Validation.ValidateNull check used
            // for orderBy.
            if (!Validation.ValidateNull(userRole))
            {
                // A VarChar of 4000 caps the role text sent to the procedure at 4000 characters.
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            // Taken after every parameter has been appended, so the array holds the caller's
            // filters plus the paging, sorting and role values.
            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader iDR = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(iDR);
                // Each row is mapped by NewEntityFromReader and added in the order the procedure
                // returns it.
                while (dataReader.Read())
                {
                    com.solletra.project.module.bases.Entity entity = NewEntityFromReader(dataReader);
                    lst.Add((UnitInfoInfo)entity);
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
        /// <param name="info">UnitInfoFuzzyInfo</param>
        /// <param name="userRole"></param>
        /// <returns>Int</returns>
        public int GetFuzzyCount(UnitInfoFuzzyInfo info, string userRole)
        {
            // Builds the same procedure name as FuzzySearch, so the total describes the same
            // filter the pages do.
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
        /// <param name="info">UnitInfoInfo</param>
        /// <param name="userRole"></param>
        /// <returns>Int</returns>
        public int GetCount(UnitInfoInfo info, string userRole)
        {
            // The count for exact search runs the search procedure with @docount set instead of
            // paging values.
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
            // Zero is also the result when the procedure returns no row or a NULL count.
            int count = 0;
            // @docount is always true on this path. No paging, sorting or @desc parameters are
            // sent with it.
            SqlParameter paramDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            // The role is added under the same rule as in SearchHelp, so counts and pages see the
            // same role filter.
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
                // The loop reads to the end of the result, and a later row's value replaces an
                // earlier one.
                while (dataReader.Read())
                {
                    // Only column 0 is read, and it must hold an int for GetInt32.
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
            // Returns the last non-null value read, or 0 if there was none.
            return count;
        }
        #endregion
    }
}

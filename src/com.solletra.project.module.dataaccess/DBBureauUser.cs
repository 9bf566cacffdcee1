using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Singleton data access for bureau user rows. Callers get it through GetInstance, because the
    /// constructor is protected.
    /// </summary>
    public class DBBureauUser : DBBase
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        protected DBBureauUser()
        {
        }
        #endregion

        #region Static Method
        /// <summary>
        /// Get instance of DB object.
        /// </summary>
        /// <returns>Instance of DB object.</returns>
        public static DBBureauUser GetInstance()
        {
            return instance;
        }
        #endregion

        #region Override Method
        /// <summary>
        /// Translate data from data reader to entity object.
        /// </summary>
        /// <remarks>
        /// For future maintain purpose - if a field is added or removed or changed order, Only need to revise this function.
        /// For example, if a field is removed, reader.GetX(i+n), where n is the field position.
        /// </remarks>
        /// <param name="dataReader">Database data reader.</param>
        /// <returns>Entity object.</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Ordinals 0 to 6 are BureauUserID, UserID, UnitCode, UnitName, Phone, Mobile and Fax.
            // Any further columns are ignored. Reordering the procedure's columns requires
            // changing these indexes.
            BureauUserInfo info = new BureauUserInfo();

            // Column 0 is read without a null check, so it must never be NULL. A NULL in columns 1
            // to 6 leaves that property at its default.
            info.BureauUserID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.UserID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.UnitCode = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.UnitName = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.Phone = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.Mobile = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.Fax = dataReader.GetString(6);
            return info;
        }
        #endregion

        #region Insert, Update, Delete, GetByID
        /// <summary>
        /// Insert entity.
        /// </summary>
        /// <param name="info">Entity to be inserted.</param>
        /// <returns>Inserted entity ID.</returns>
        public new int Insert(BureauUserInfo info)
        {
            // Public typed wrapper over the protected base Insert. It returns the id the insert
            // procedure yields, or 0 for a null scalar.
            return base.Insert(info);
        }

        /// <summary>
        /// Update entity.
        /// </summary>
        /// <param name="info">Entity to be updated.</param>
        public new void Update(BureauUserInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Delete entity.
        /// </summary>
        /// <param name="bureauuserid">BureauUserID</param>
        public void Delete(int bureauuserid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter p_bureauuserid = new SqlParameter("@bureauuserid", SqlDbType.Int, 4);
			p_bureauuserid.Value = bureauuserid;
			lstParams.Add(p_bureauuserid);
            try
            {
				// This name is a literal, not built by GetSPName, so it does not follow
				// GetSPPrefix.
				string spName = "bureauuser_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException sqlex)
            {
                // SQL errors carry code 100000 plus the server error number, so error number 2627
                // gives 100627. Other exceptions are wrapped without a code.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex),100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

		/// <summary>
        /// Get an entity.
        /// </summary>
		/// <param name="bureauuserid">BureauUserID.</param>
        /// <returns>An entity.</returns>
        public BureauUserInfo GetByID(int bureauuserid)
        {
            BureauUserInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter p_bureauuserid = new SqlParameter("@bureauuserid", SqlDbType.Int, 4);
			p_bureauuserid.Value = bureauuserid;
			lstParams.Add(p_bureauuserid);

            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("bureauuser_getbyid", lstParams.ToArray()));
                // Only the first row is mapped. When the procedure returns no row, the method
                // returns null.
                if (dataReader.Read()) info = (BureauUserInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlex)
            {
                // Here a debug dialog is shown before wrapping, which Delete and the search
                // methods of this class do not do.
                ApplicationLog.ShowDebugDialog(sqlex);
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return info;
        }
        #endregion

        #region Fuzzy Search, Exact Search
        /// <summary>
        /// Fuzzy search a list of BureauUserInfo entities.
        /// </summary>
        /// <param name="info">Fuzzy search condition entity.</param>
        /// <param name="pageIndex">First record index is 0.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="orderBy">Query result order by column, no need to add "order by", default order by PK column.</param>
        /// <param name="isDesc">Descending or not, default ascending.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>List of entities.</returns>
        public List<BureauUserInfo> FuzzySearch(BureauUserFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string spName = GetSPName(sPPrefix, "fuzzysearch");

            // The condition parameters come from the fuzzy entity. SearchHelp then appends the
            // paging, sort and role parameters to this same list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Exact search a list of BureauUserInfo entities.
        /// </summary>
        /// <param name="info">Search condition entity.</param>
        /// <param name="pageIndex">First record index is 0.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="orderBy">Query result order by column, no need to add "order by", default order by PK column.</param>
        /// <param name="isDesc">Descending or not, default ascending.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>List of entities.</returns>
        public List<BureauUserInfo> Search(BureauUserInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // This overload adds userRole. The inherited Search(Entity, ...) without it stays
            // public and never sends @userrole.
            string sPPrefix = info.GetSPPrefix();
            string spName = GetSPName(sPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);            
        }

        /// <summary>
        /// Search a list of BureauUserInfo entities.
        /// </summary>
        /// <param name="SPName">Stored Procedure Name.</param>
        /// <param name="lstParams">SqlParameter list.</param>
        /// <param name="pageIndex">First record index is 0.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="orderBy">Query result order by column, no need to add "order by", default order by PK column.</param>
        /// <param name="isDesc">Descending or not, default ascending.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>List of entities.</returns>
        public List<BureauUserInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // lstParams is changed in place because every call appends its own parameters. A list
            // reused across calls would carry repeated parameter names, so pass a fresh one each
            // time.
            List<BureauUserInfo> lstInfo = new List<BureauUserInfo>();

            SqlParameter p_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            p_pageindex.Value = pageIndex;
            lstParams.Add(p_pageindex);
            SqlParameter p_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            p_pagesize.Value = pageSize;
            lstParams.Add(p_pagesize);

            // @orderby is omitted when orderBy is empty. @desc is always sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter p_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                p_orderby.Value = orderBy;
                lstParams.Add(p_orderby);
            }

            SqlParameter p_desc = new SqlParameter("@desc", SqlDbType.Bit);
            p_desc.Value = isDesc;
            lstParams.Add(p_desc);

            // @userrole is sent only when userRole is non-empty, so the procedure must accept it
            // being absent. SqlParameter cuts values longer than 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter p_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p_userrole.Value = userRole;
                lstParams.Add(p_userrole);
            }

            SqlParameter[] paramArray = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, paramArray));
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    // The cast holds because NewEntityFromReader in this class always builds a
                    // BureauUserInfo.
                    lstInfo.Add((BureauUserInfo)info);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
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
        #endregion

        #region Get Count
        /// <summary>
        /// Get record count by Fuzzy Search condition.
        /// </summary>
        /// <param name="info">Search Condition.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>Record count.</returns>
        public int GetFuzzyCount(BureauUserFuzzyInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            // Uses the fuzzysearch procedure like FuzzySearch does, so the count covers the same
            // condition as the pages.
            string spName = GetSPName(sPPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// Get record count by Exact Search condition.
        /// </summary>
        /// <param name="info">Search Condition.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>Record count.</returns>
        public int GetCount(BureauUserInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string spName = GetSPName(sPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// Get record count by Search condition.
        /// </summary>
        /// <param name="SPName">Stored Procedure Name.</param>
        /// <param name="lstParams">SqlParameter list.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>Record count.</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Count mode calls the same procedure as the matching search, with @docount set and no
            // paging or sort parameters. Like SearchHelp, it appends to the caller's list.
            int recordCount = 0;

            SqlParameter p_docount = new SqlParameter("@docount", SqlDbType.Bit);
            p_docount.Value = true;
            lstParams.Add(p_docount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter p_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p_userrole.Value = userRole;
                lstParams.Add(p_userrole);
            }

            SqlParameter[] paramArray = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, paramArray));
                while (dataReader.Read())
                {
                    // Keeps the last non-null first-column value of the rows read. No rows, or a
                    // NULL count, returns 0.
                    if (!dataReader.IsDBNull(0)) recordCount = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return recordCount;
        }
        #endregion

        #region Class Variables
        /// <summary>
        /// Created during type initialization, so GetInstance never returns null. Its position at
        /// the end of the class does not delay it.
        /// </summary>
        private static DBBureauUser instance = new DBBureauUser();
        #endregion
    }
}

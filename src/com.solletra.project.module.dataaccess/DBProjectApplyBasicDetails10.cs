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
    /// Data access for projectapplybasicdetails10, kept as a single instance. The static field at
    /// the end of the class is initialised before GetInstance can run, regardless of where it sits
    /// in the source.
    /// </summary>
    public class DBProjectApplyBasicDetails10 : DBBase
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        protected DBProjectApplyBasicDetails10()
        {
        }
        #endregion

        #region Static Method
        /// <summary>
        /// Get instance of DB object.
        /// </summary>
        /// <returns>Instance of DB object.</returns>
        public static DBProjectApplyBasicDetails10 GetInstance()
        {
            // This always returns the same object. The class declares no instance fields, and
            // every method builds its own parameter list and reader.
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
            // 49 columns are read by position: 0 DetailsID, 1 ProjectID, then five groups of nine
            // (YD, BH, JH, MC, RY, SJ, CJ, NR, QK), then ProZH at 47 and ProHJ at 48. Group n
            // starts at 2 + 9·(n − 1), so group 3 starts at 20 and its SJ sits at 25.
            ProjectApplyBasicDetails10Info info = new ProjectApplyBasicDetails10Info();

            // Column 0 has no NULL check; a NULL key raises an exception that the calling methods
            // wrap in ProjectException.
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.ProYD1 = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ProBH1 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.ProJH1 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ProMC1 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ProRY1 = dataReader.GetString(6);
            // Each group's SJ column is read with GetDateTime and the others with GetString. A
            // type change in the procedure's select list makes these reads throw.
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
            if (!dataReader.IsDBNull(47)) info.ProZH = dataReader.GetString(47);
            if (!dataReader.IsDBNull(48)) info.ProHJ = dataReader.GetString(48);
            return info;
        }
        #endregion

        #region Insert, Update, Delete, GetByID
        /// <summary>
        /// Insert entity.
        /// </summary>
        /// <param name="info">Entity to be inserted.</param>
        /// <returns>Inserted entity ID.</returns>
        public new int Insert(ProjectApplyBasicDetails10Info info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// Update entity.
        /// </summary>
        /// <param name="info">Entity to be updated.</param>
        public new void Update(ProjectApplyBasicDetails10Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Delete entity.
        /// </summary>
        /// <param name="detailsid">DetailsID</param>
        public void Delete(int detailsid)
        {
            // The parameter name must match the one declared by projectapplybasicdetails10_delete.
            List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter p_detailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			p_detailsid.Value = detailsid;
			lstParams.Add(p_detailsid);
            try
            {
				string spName = "projectapplybasicdetails10_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException sqlex)
            {
                // Only Delete shows the debug dialog before rethrowing; GetByID, the searches and
                // the counts do not.
                ApplicationLog.ShowDebugDialog(sqlex);
                // 100000 is added to the server error number, so error 547 becomes code 100547,
                // and the SqlException is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures carry only the stack-trace text, without a code or inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

		/// <summary>
        /// Get an entity.
        /// </summary>
		/// <param name="detailsid">DetailsID.</param>
        /// <returns>An entity.</returns>
        public ProjectApplyBasicDetails10Info GetByID(int detailsid)
        {
            // This is returned as null when the procedure yields no row.
            ProjectApplyBasicDetails10Info info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter p_detailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			p_detailsid.Value = detailsid;
			lstParams.Add(p_detailsid);

            try
            {
                // If ExecuteReader throws, dataReader stays null and the finally block skips
                // Close.
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("projectapplybasicdetails10_getbyid", lstParams.ToArray()));
                // Only the first row is used; extra rows are ignored.
                if (dataReader.Read()) info = (ProjectApplyBasicDetails10Info)NewEntityFromReader(dataReader);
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

            return info;
        }
        #endregion

        #region Fuzzy Search, Exact Search
        /// <summary>
        /// Fuzzy search a list of ProjectApplyBasicDetails10Info entities.
        /// </summary>
        /// <param name="info">Fuzzy search condition entity.</param>
        /// <param name="pageIndex">First record index is 0.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="orderBy">Query result order by column, no need to add "order by", default order by PK column.</param>
        /// <param name="isDesc">Descending or not, default ascending.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>List of entities.</returns>
        public List<ProjectApplyBasicDetails10Info> FuzzySearch(ProjectApplyBasicDetails10FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            // The same fuzzysearch procedure also serves GetFuzzyCount, which sends @docount
            // instead of the paging and order parameters.
            string spName = GetSPName(sPPrefix, "fuzzysearch");

            // SearchHelp adds to this list, so every call needs a fresh list; reusing one would
            // send duplicate parameters.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Exact search a list of ProjectApplyBasicDetails10Info entities.
        /// </summary>
        /// <param name="info">Search condition entity.</param>
        /// <param name="pageIndex">First record index is 0.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="orderBy">Query result order by column, no need to add "order by", default order by PK column.</param>
        /// <param name="isDesc">Descending or not, default ascending.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>List of entities.</returns>
        public List<ProjectApplyBasicDetails10Info> Search(ProjectApplyBasicDetails10Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
            string spName = GetSPName(sPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);            
        }

        /// <summary>
        /// Search a list of ProjectApplyBasicDetails10Info entities.
        /// </summary>
        /// <param name="SPName">Stored Procedure Name.</param>
        /// <param name="lstParams">SqlParameter list.</param>
        /// <param name="pageIndex">First record index is 0.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="orderBy">Query result order by column, no need to add "order by", default order by PK column.</param>
        /// <param name="isDesc">Descending or not, default ascending.</param>
        /// <param name="userRole">User Role List</param>
        /// <returns>List of entities.</returns>
        public List<ProjectApplyBasicDetails10Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyBasicDetails10Info> lstInfo = new List<ProjectApplyBasicDetails10Info>();

            // No range check is made here; zero or negative page values go to the procedure
            // unchanged.
            SqlParameter p_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            p_pageindex.Value = pageIndex;
            lstParams.Add(p_pageindex);
            SqlParameter p_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            p_pagesize.Value = pageSize;
            lstParams.Add(p_pagesize);

            // An empty orderBy omits @orderby instead of sending NULL.
            if (!Validation.ValidateNull(orderBy))
            {
                // SqlParameter truncates strings beyond the 100-character size.
                SqlParameter p_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                p_orderby.Value = orderBy;
                lstParams.Add(p_orderby);
            }

            SqlParameter p_desc = new SqlParameter("@desc", SqlDbType.Bit);
            p_desc.Value = isDesc;
            lstParams.Add(p_desc);

            if (!Validation.ValidateNull(userRole))
            {
                // Roles beyond 4000 characters are truncated the same way.
                SqlParameter p_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p_userrole.Value = userRole;
                lstParams.Add(p_userrole);
            }

            SqlParameter[] paramArray = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, paramArray));
                // Every returned row is mapped; no rows gives an empty list, not null.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstInfo.Add((ProjectApplyBasicDetails10Info)info);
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
        public int GetFuzzyCount(ProjectApplyBasicDetails10FuzzyInfo info, string userRole)
        {
            string sPPrefix = info.GetSPPrefix();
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
        public int GetCount(ProjectApplyBasicDetails10Info info, string userRole)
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
            // This is left at 0 when no row is returned or the value is NULL.
            int recordCount = 0;

            SqlParameter p_docount = new SqlParameter("@docount", SqlDbType.Bit);
            p_docount.Value = true;
            // Only @docount and the optional @userrole are appended; no paging, order or @desc
            // parameters are sent on this path.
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
                    // With several rows, the last non-NULL value is kept.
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
        /// Created eagerly at type initialisation, so construction happens once per application
        /// domain.
        /// </summary>
        private static DBProjectApplyBasicDetails10 instance = new DBProjectApplyBasicDetails10();
        #endregion
    }
}

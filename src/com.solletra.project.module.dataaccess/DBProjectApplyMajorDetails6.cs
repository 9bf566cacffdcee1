/*
 * Reads and writes detail rows for project applications through stored procedures, using a single
 * shared instance of the class. Every query result is turned into a ProjectApplyMajorDetails6Info
 * by NewEntityFromReader, which maps 77 columns by position. Delete and GetByID call fixed
 * procedure names. Searches and counts build the procedure name from a prefix supplied by the
 * search object, so a listing and its count run the same procedure, and the count adds an @docount
 * flag. Database errors come back as ProjectException, and SQL errors carry a code of 100000 plus
 * the server error number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Data access for one kind of detail row. Insert and Update go to DBBase, and this class uses
    /// the base helpers GetSPName and NewEntityFromReader.
    /// </summary>
    public class DBProjectApplyMajorDetails6 : DBBase
    {

        /// <summary>
        /// The constructor is protected, so outside code can't create objects with new. They get
        /// the shared instance from GetInstance instead.
        /// </summary>
        protected DBProjectApplyMajorDetails6()
        {

        }
        /// <summary>
        /// Created once when the type is first used and shared by every caller. The class keeps no
        /// per-call data in fields, so callers share only this object.
        /// </summary>
        private static DBProjectApplyMajorDetails6 instance = new DBProjectApplyMajorDetails6();
        /// <summary>
        /// Returns the same object on every call.
        /// </summary>
        public static DBProjectApplyMajorDetails6 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Reads the current row by column position, so the order of the stored procedure's select
        /// list must match these indexes exactly. Column 0 is read without a null check, so it must
        /// never be NULL. Every other column is skipped when NULL, which leaves that property at
        /// the default the info object gives it. The numbered markers divide the columns into
        /// groups of either number then text, or number, number then text.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails6Info info = new ProjectApplyMajorDetails6Info();

            info.DetailsID = dataReader.GetInt32(0);
            // From here on each read is guarded by IsDBNull. A NULL column therefore leaves the
            // property untouched instead of failing the read.
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);

            if (!dataReader.IsDBNull(2)) info.ProNfund = dataReader.GetDouble(2);


            //------------------------------1
            if (!dataReader.IsDBNull(3)) info.ProFundNum = dataReader.GetDouble(3);

            // Text columns are read with GetString. Numeric columns in this method are read with
            // GetDouble, so the column types in the result set must agree with these calls.
            if (!dataReader.IsDBNull(4)) info.ProzUse = dataReader.GetString(4);


            //------------------------------2
            if (!dataReader.IsDBNull(5)) info.ProKfundNum = dataReader.GetDouble(5);

            if (!dataReader.IsDBNull(6)) info.ProkUse = dataReader.GetString(6);


            //------------------------------3

            if (!dataReader.IsDBNull(7)) info.ProRFund = dataReader.GetDouble(7);

            //------------------------------4

            if (!dataReader.IsDBNull(8)) info.Pro1 = dataReader.GetDouble(8);

            if (!dataReader.IsDBNull(9)) info.Pro2 = dataReader.GetString(9);


            //------------------------------5

            if (!dataReader.IsDBNull(10)) info.Pro3 = dataReader.GetDouble(10);

            if (!dataReader.IsDBNull(11)) info.Pro4 = dataReader.GetString(11);


            //------------------------------6

            if (!dataReader.IsDBNull(12)) info.Pro5 = dataReader.GetDouble(12);

            if (!dataReader.IsDBNull(13)) info.Pro6 = dataReader.GetDouble(13);

            if (!dataReader.IsDBNull(14)) info.Pro7 = dataReader.GetString(14);


            //------------------------------7
            if (!dataReader.IsDBNull(15)) info.Pro8 = dataReader.GetDouble(15);

            if (!dataReader.IsDBNull(16)) info.Pro9 = dataReader.GetString(16);

            //------------------------------8

            if (!dataReader.IsDBNull(17)) info.Pro10 = dataReader.GetDouble(17);

            if (!dataReader.IsDBNull(18)) info.Pro11 = dataReader.GetDouble(18);

            if (!dataReader.IsDBNull(19)) info.Pro12 = dataReader.GetString(19);


            //------------------------------9
            if (!dataReader.IsDBNull(20)) info.Pro13 = dataReader.GetDouble(20);

            if (!dataReader.IsDBNull(21)) info.Pro14 = dataReader.GetString(21);

            //------------------------------10

            if (!dataReader.IsDBNull(22)) info.Pro15 = dataReader.GetDouble(22);

            if (!dataReader.IsDBNull(23)) info.Pro16 = dataReader.GetDouble(23);

            if (!dataReader.IsDBNull(24)) info.Pro17 = dataReader.GetString(24);


            //------------------------------11
            if (!dataReader.IsDBNull(25)) info.Pro18 = dataReader.GetDouble(25);

            if (!dataReader.IsDBNull(26)) info.Pro19 = dataReader.GetString(26);

            //------------------------------12

            if (!dataReader.IsDBNull(27)) info.Pro20 = dataReader.GetDouble(27);

            if (!dataReader.IsDBNull(28)) info.Pro21 = dataReader.GetDouble(28);

            if (!dataReader.IsDBNull(29)) info.Pro22 = dataReader.GetString(29);


            //------------------------------13
            if (!dataReader.IsDBNull(30)) info.Pro23 = dataReader.GetDouble(30);

            if (!dataReader.IsDBNull(31)) info.Pro24 = dataReader.GetString(31);


            //------------------------------14

            if (!dataReader.IsDBNull(32)) info.Pro25 = dataReader.GetDouble(32);

            if (!dataReader.IsDBNull(33)) info.Pro26 = dataReader.GetDouble(33);

            if (!dataReader.IsDBNull(34)) info.Pro27 = dataReader.GetString(34);


            //------------------------------15
            if (!dataReader.IsDBNull(35)) info.Pro28 = dataReader.GetDouble(35);

            if (!dataReader.IsDBNull(36)) info.Pro29 = dataReader.GetString(36);

            //------------------------------16

            if (!dataReader.IsDBNull(37)) info.Pro30 = dataReader.GetDouble(37);

            if (!dataReader.IsDBNull(38)) info.Pro31 = dataReader.GetDouble(38);

            if (!dataReader.IsDBNull(39)) info.Pro32 = dataReader.GetString(39);





            //------------------------------17
            if (!dataReader.IsDBNull(40)) info.Pro33 = dataReader.GetDouble(40);

            if (!dataReader.IsDBNull(41)) info.Pro34 = dataReader.GetString(41);


            //------------------------------18

            if (!dataReader.IsDBNull(42)) info.Pro35 = dataReader.GetDouble(42);

            if (!dataReader.IsDBNull(43)) info.Pro36 = dataReader.GetDouble(43);

            if (!dataReader.IsDBNull(44)) info.Pro37 = dataReader.GetString(44);


            //------------------------------19
            if (!dataReader.IsDBNull(45)) info.Pro38 = dataReader.GetDouble(45);

            if (!dataReader.IsDBNull(46)) info.Pro39 = dataReader.GetString(46);

            //------------------------------20

            if (!dataReader.IsDBNull(47)) info.Pro40 = dataReader.GetDouble(47);

            if (!dataReader.IsDBNull(48)) info.Pro41 = dataReader.GetDouble(48);

            if (!dataReader.IsDBNull(49)) info.Pro42 = dataReader.GetString(49);


            //------------------------------21
            if (!dataReader.IsDBNull(50)) info.Pro43 = dataReader.GetDouble(50);

            if (!dataReader.IsDBNull(51)) info.Pro44 = dataReader.GetString(51);


            //------------------------------22
            if (!dataReader.IsDBNull(52)) info.Pro45 = dataReader.GetDouble(52);

            if (!dataReader.IsDBNull(53)) info.Pro46 = dataReader.GetDouble(53);

            if (!dataReader.IsDBNull(54)) info.Pro47 = dataReader.GetString(54);


            //------------------------------23
            if (!dataReader.IsDBNull(55)) info.Pro48 = dataReader.GetDouble(55);

            if (!dataReader.IsDBNull(56)) info.Pro49 = dataReader.GetString(56);

            //------------------------------24

            if (!dataReader.IsDBNull(57)) info.Pro50 = dataReader.GetDouble(57);

            if (!dataReader.IsDBNull(58)) info.Pro51 = dataReader.GetDouble(58);

            if (!dataReader.IsDBNull(59)) info.Pro52 = dataReader.GetString(59);


            //------------------------------25
            if (!dataReader.IsDBNull(60)) info.Pro53 = dataReader.GetDouble(60);

            if (!dataReader.IsDBNull(61)) info.Pro54 = dataReader.GetString(61);

            //------------------------------26
            if (!dataReader.IsDBNull(62)) info.Pro55 = dataReader.GetDouble(62);

            if (!dataReader.IsDBNull(63)) info.Pro56 = dataReader.GetDouble(63);

            if (!dataReader.IsDBNull(64)) info.Pro57 = dataReader.GetString(64);


            //------------------------------27
            if (!dataReader.IsDBNull(65)) info.Pro58 = dataReader.GetDouble(65);

            if (!dataReader.IsDBNull(66)) info.Pro59 = dataReader.GetString(66);

            //------------------------------28

            if (!dataReader.IsDBNull(67)) info.Pro60 = dataReader.GetDouble(67);

            if (!dataReader.IsDBNull(68)) info.Pro61 = dataReader.GetDouble(68);

            if (!dataReader.IsDBNull(69)) info.Pro62 = dataReader.GetString(69);


            //------------------------------29
            if (!dataReader.IsDBNull(70)) info.Pro63 = dataReader.GetDouble(70);

            if (!dataReader.IsDBNull(71)) info.Pro64 = dataReader.GetString(71);


            //------------------------------30
            if (!dataReader.IsDBNull(72)) info.Pro65 = dataReader.GetDouble(72);

            if (!dataReader.IsDBNull(73)) info.Pro66 = dataReader.GetDouble(73);

            if (!dataReader.IsDBNull(74)) info.Pro67 = dataReader.GetString(74);

            //------------------------------31

            if (!dataReader.IsDBNull(75)) info.Pro68 = dataReader.GetDouble(75);

            if (!dataReader.IsDBNull(76)) info.Pro69 = dataReader.GetString(76);

            
            // The object is returned as the base Entity type, so callers such as GetByID and
            // SearchHelp cast it back.
            return info;
        }

        /// <summary>
        /// Passes straight to the base class and returns whatever integer the base Insert gives
        /// back.
        /// </summary>
        public int Insert(ProjectApplyMajorDetails6Info info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// Passes straight to the base class. Nothing is returned, and any failure comes from the
        /// base.
        /// </summary>
        public void Update(ProjectApplyMajorDetails6Info info)
        {
            base.Update(info);
        }
        /// <summary>
        /// Deletes one row by its id through the projectapplymajordetails6_delete procedure. It
        /// reports errors in a debug dialog before rethrowing them as ProjectException.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // The size 4 is the byte width of a SQL int.
            SqlParameter parameter0 = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            parameter0.Value = detailsid;
            lstParams.Add(parameter0);

            try
            {
                string sqlText = "projectapplymajordetails6_delete";
                // Unlike the readers below, this passes the parameter list itself rather than an
                // array.
                DBHelper.ExecuteNonQuery(sqlText, lstParams);
            }
            catch (SqlException ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // SQL errors keep their number in the code. For example, server error 547 becomes
                // code 100547, and the original exception is attached as the inner one.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Other failures carry only the stack trace text, with no code and no inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// Fetches one row by id. It returns null when the procedure yields no row, and if several
        /// rows come back only the first is mapped.
        /// </summary>
        public ProjectApplyMajorDetails6Info GetByID(int detailsid)
        {
            ProjectApplyMajorDetails6Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter parameter0 = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            parameter0.Value = detailsid;
            lstParams.Add(parameter0);


            SqlDataReader sqlDataReader;
            try
            {
                sqlDataReader = DBHelper.ExecuteReader("projectapplymajordetails6_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(sqlDataReader);

                // Read is called once, so the single-row result is taken from the first row only.
                if (dataReader.Read())
                    info = (ProjectApplyMajorDetails6Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // The search and count methods below wrap errors the same way as here, but without
                // the debug dialog that Delete shows.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The reader is closed whether mapping succeeded or threw. If ExecuteReader itself
                // fails, dataReader is still null and nothing is closed.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// The procedure name comes from the fuzzy search object's prefix joined with "fuzzysearch"
        /// by GetSPName. The filter parameters come from that same object.
        /// </summary>
        public List<ProjectApplyMajorDetails6Info> FuzzySearch(ProjectApplyMajorDetails6FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            // The list returned here is handed to SearchHelp, which adds paging parameters to it.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Same as FuzzySearch but with an exact-match info object and the "search" procedure
        /// suffix.
        /// </summary>
        public List<ProjectApplyMajorDetails6Info> Search(ProjectApplyMajorDetails6Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Adds paging, sorting and role parameters to the caller's list, runs the named procedure,
        /// and maps every row returned. Because the list passed in is changed, each call needs a
        /// fresh list, or the parameters would be added twice.
        /// </summary>
        public List<ProjectApplyMajorDetails6Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyMajorDetails6Info> lstRet = new List<ProjectApplyMajorDetails6Info>();

            #region 创建查询参数
            // pageIndex and pageSize are sent unchanged. How page numbering starts is up to the
            // procedure.
            SqlParameter parameterPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            parameterPageIndex.Value = pageIndex;
            lstParams.Add(parameterPageIndex);

            SqlParameter parameterPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            parameterPageSize.Value = pageSize;
            lstParams.Add(parameterPageSize);
            // @orderby is sent only when Validation.ValidateNull rejects orderBy as null.
            // Otherwise the parameter is left out and the procedure's own default applies.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter parameterOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                parameterOrderBy.Value = orderBy;
                lstParams.Add(parameterOrderBy);
            }

            // @desc is always sent, even when no order column is given.
            SqlParameter parameterDesc = new SqlParameter("@desc", SqlDbType.Bit);
            parameterDesc.Value = isDesc;
            lstParams.Add(parameterDesc);

            // @userrole follows the same rule as @orderby: it is added only when a value is
            // present.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter parameterUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar,4000);
                parameterUserRole.Value = userRole;
                lstParams.Add(parameterUserRole);
            }

            #endregion
            // The array is taken after all parameters are added, so it holds the complete set.
            SqlParameter[] arraySqlParam = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, arraySqlParam);
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                // Every row is mapped and added in the order the procedure returns them.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstRet.Add((ProjectApplyMajorDetails6Info)info);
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
            // Returns an empty list when no rows match, never null.
            return lstRet;
        }


        /// <summary>
        /// Counts rows for a fuzzy search using the same fuzzysearch procedure as FuzzySearch. That
        /// procedure must therefore handle both listing and counting.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyMajorDetails6FuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }
        /// <summary>
        /// Counts rows for an exact search through the "search" procedure that Search also calls.
        /// </summary>
        public int GetCount(ProjectApplyMajorDetails6Info info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter parameterDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            parameterDoCount.Value = true;
            lstParams.Add(parameterDoCount);

            // The role filter is applied the same way as in SearchHelp, so a count matches what
            // the listing with the same role returns.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter parameterUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar,4000);
                parameterUserRole.Value = userRole;
                lstParams.Add(parameterUserRole);
            }

            SqlParameter[] arraySqlParam = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, arraySqlParam);
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                // Every row is read, and the last non-NULL value in column 0 wins. For example, a
                // single row holding 37 gives 37.
                while (dataReader.Read())
                {
                    // A NULL in column 0 leaves the count as it was, so an empty or all-NULL
                    // result returns 0.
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
                if (dataReader != null)
                    dataReader.Close();
            }
            // Returns 0 when the procedure returns no rows.
            return count;
        }
        
    }
}

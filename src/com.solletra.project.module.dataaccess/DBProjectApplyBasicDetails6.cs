/*
 * Stores and fetches one kind of project record through SQL Server stored procedures, exposed as
 * one shared instance. Its rows carry 77 columns, and most of them alternate between double and
 * string values. Each read path builds a SqlParameter list and runs a procedure through DBHelper.
 * NewEntityFromReader then converts each row, using a fixed ordinal layout that every procedure's
 * result set must match. A search and its count run the same procedure, and the count adds
 * @docount so it returns a total rather than rows. Delete, lookup, search and count failures are
 * rethrown as ProjectException.
 */
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyBasicDetails6 : DBBase
    {
        protected DBProjectApplyBasicDetails6()
        {
        }

        /// <summary>
        /// Built once at type initialization and returned by every GetInstance call. The protected
        /// constructor stops outside code from creating further instances.
        /// </summary>
        private static DBProjectApplyBasicDetails6 instance = new DBProjectApplyBasicDetails6();

        public static DBProjectApplyBasicDetails6 GetInstance()
        {
            return DBProjectApplyBasicDetails6.instance;
        }

        /// <summary>
        /// Builds a ProjectApplyBasicDetails6Info from the current row purely by ordinal, columns 0
        /// through 76. Column 0 is read with no NULL check, so it must always hold an int. For
        /// every other column, a NULL skips the assignment and the property keeps its initial
        /// value. The getter used at each ordinal must agree with that column's type in the result
        /// set. Reordering, inserting or retyping a column in any feeding procedure therefore means
        /// editing this method to match, line for line.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyBasicDetails6Info projectapplybasicdetails6Info = new ProjectApplyBasicDetails6Info();

            projectapplybasicdetails6Info.DetailsID = dataReader.GetInt32(0); 
            // Columns 1 to 7 feed the named properties, with types int, double, double, string,
            // double, string, double in that order.
            if (!dataReader.IsDBNull(1)) projectapplybasicdetails6Info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) projectapplybasicdetails6Info.ProNfund = dataReader.GetDouble(2);
            // Starting at column 3, the getters repeat in runs of five: double, string, double,
            // string, double. Columns 3–7, 8–12, 13–17 and so on all follow it, which helps spot a
            // mistyped line when editing.
            if (!dataReader.IsDBNull(3)) projectapplybasicdetails6Info.ProFundNum = dataReader.GetDouble(3);
            if (!dataReader.IsDBNull(4)) projectapplybasicdetails6Info.ProzUse = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) projectapplybasicdetails6Info.ProKfundNum = dataReader.GetDouble(5);
            if (!dataReader.IsDBNull(6)) projectapplybasicdetails6Info.ProkUse = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) projectapplybasicdetails6Info.ProRFund = dataReader.GetDouble(7);
            // From column 8 on, column i feeds property Pro(i−7). Column 8 is Pro1, column 40 is
            // Pro33 and column 76 is Pro69. Keep this offset when adding or moving a line.
            if (!dataReader.IsDBNull(8)) projectapplybasicdetails6Info.Pro1 = dataReader.GetDouble(8);
            if (!dataReader.IsDBNull(9)) projectapplybasicdetails6Info.Pro2 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) projectapplybasicdetails6Info.Pro3 = dataReader.GetDouble(10);
            if (!dataReader.IsDBNull(11)) projectapplybasicdetails6Info.Pro4 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) projectapplybasicdetails6Info.Pro5 = dataReader.GetDouble(12);
            // Column 13 opens the second run of five under the pattern above. Pro6 is a double,
            // Pro7 a string, and Pro8 a double again.
            if (!dataReader.IsDBNull(13)) projectapplybasicdetails6Info.Pro6 = dataReader.GetDouble(13);
            if (!dataReader.IsDBNull(14)) projectapplybasicdetails6Info.Pro7 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) projectapplybasicdetails6Info.Pro8 = dataReader.GetDouble(15);
            if (!dataReader.IsDBNull(16)) projectapplybasicdetails6Info.Pro9 = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17)) projectapplybasicdetails6Info.Pro10 = dataReader.GetDouble(17);
            if (!dataReader.IsDBNull(18)) projectapplybasicdetails6Info.Pro11 = dataReader.GetDouble(18);
            if (!dataReader.IsDBNull(19)) projectapplybasicdetails6Info.Pro12 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20)) projectapplybasicdetails6Info.Pro13 = dataReader.GetDouble(20);
            if (!dataReader.IsDBNull(21)) projectapplybasicdetails6Info.Pro14 = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22)) projectapplybasicdetails6Info.Pro15 = dataReader.GetDouble(22);
            if (!dataReader.IsDBNull(23)) projectapplybasicdetails6Info.Pro16 = dataReader.GetDouble(23);
            if (!dataReader.IsDBNull(24)) projectapplybasicdetails6Info.Pro17 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) projectapplybasicdetails6Info.Pro18 = dataReader.GetDouble(25);
            if (!dataReader.IsDBNull(26)) projectapplybasicdetails6Info.Pro19 = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27)) projectapplybasicdetails6Info.Pro20 = dataReader.GetDouble(27);
            if (!dataReader.IsDBNull(28)) projectapplybasicdetails6Info.Pro21 = dataReader.GetDouble(28);
            if (!dataReader.IsDBNull(29)) projectapplybasicdetails6Info.Pro22 = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30)) projectapplybasicdetails6Info.Pro23 = dataReader.GetDouble(30);
            if (!dataReader.IsDBNull(31)) projectapplybasicdetails6Info.Pro24 = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32)) projectapplybasicdetails6Info.Pro25 = dataReader.GetDouble(32);
            if (!dataReader.IsDBNull(33)) projectapplybasicdetails6Info.Pro26 = dataReader.GetDouble(33);
            if (!dataReader.IsDBNull(34)) projectapplybasicdetails6Info.Pro27 = dataReader.GetString(34);
            if (!dataReader.IsDBNull(35)) projectapplybasicdetails6Info.Pro28 = dataReader.GetDouble(35);
            if (!dataReader.IsDBNull(36)) projectapplybasicdetails6Info.Pro29 = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37)) projectapplybasicdetails6Info.Pro30 = dataReader.GetDouble(37);
            if (!dataReader.IsDBNull(38)) projectapplybasicdetails6Info.Pro31 = dataReader.GetDouble(38);
            if (!dataReader.IsDBNull(39)) projectapplybasicdetails6Info.Pro32 = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40)) projectapplybasicdetails6Info.Pro33 = dataReader.GetDouble(40);
            if (!dataReader.IsDBNull(41)) projectapplybasicdetails6Info.Pro34 = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42)) projectapplybasicdetails6Info.Pro35 = dataReader.GetDouble(42);
            if (!dataReader.IsDBNull(43)) projectapplybasicdetails6Info.Pro36 = dataReader.GetDouble(43);
            if (!dataReader.IsDBNull(44)) projectapplybasicdetails6Info.Pro37 = dataReader.GetString(44);
            if (!dataReader.IsDBNull(45)) projectapplybasicdetails6Info.Pro38 = dataReader.GetDouble(45);
            if (!dataReader.IsDBNull(46)) projectapplybasicdetails6Info.Pro39 = dataReader.GetString(46);
            if (!dataReader.IsDBNull(47)) projectapplybasicdetails6Info.Pro40 = dataReader.GetDouble(47);
            if (!dataReader.IsDBNull(48)) projectapplybasicdetails6Info.Pro41 = dataReader.GetDouble(48);
            if (!dataReader.IsDBNull(49)) projectapplybasicdetails6Info.Pro42 = dataReader.GetString(49);
            if (!dataReader.IsDBNull(50)) projectapplybasicdetails6Info.Pro43 = dataReader.GetDouble(50);
            if (!dataReader.IsDBNull(51)) projectapplybasicdetails6Info.Pro44 = dataReader.GetString(51);
            if (!dataReader.IsDBNull(52)) projectapplybasicdetails6Info.Pro45 = dataReader.GetDouble(52);
            if (!dataReader.IsDBNull(53)) projectapplybasicdetails6Info.Pro46 = dataReader.GetDouble(53);
            if (!dataReader.IsDBNull(54)) projectapplybasicdetails6Info.Pro47 = dataReader.GetString(54);
            if (!dataReader.IsDBNull(55)) projectapplybasicdetails6Info.Pro48 = dataReader.GetDouble(55);
            if (!dataReader.IsDBNull(56)) projectapplybasicdetails6Info.Pro49 = dataReader.GetString(56);
            if (!dataReader.IsDBNull(57)) projectapplybasicdetails6Info.Pro50 = dataReader.GetDouble(57);
            if (!dataReader.IsDBNull(58)) projectapplybasicdetails6Info.Pro51 = dataReader.GetDouble(58);
            if (!dataReader.IsDBNull(59)) projectapplybasicdetails6Info.Pro52 = dataReader.GetString(59);
            if (!dataReader.IsDBNull(60)) projectapplybasicdetails6Info.Pro53 = dataReader.GetDouble(60);
            if (!dataReader.IsDBNull(61)) projectapplybasicdetails6Info.Pro54 = dataReader.GetString(61);
            if (!dataReader.IsDBNull(62)) projectapplybasicdetails6Info.Pro55 = dataReader.GetDouble(62);
            if (!dataReader.IsDBNull(63)) projectapplybasicdetails6Info.Pro56 = dataReader.GetDouble(63);
            if (!dataReader.IsDBNull(64)) projectapplybasicdetails6Info.Pro57 = dataReader.GetString(64);
            if (!dataReader.IsDBNull(65)) projectapplybasicdetails6Info.Pro58 = dataReader.GetDouble(65);
            if (!dataReader.IsDBNull(66)) projectapplybasicdetails6Info.Pro59 = dataReader.GetString(66);
            if (!dataReader.IsDBNull(67)) projectapplybasicdetails6Info.Pro60 = dataReader.GetDouble(67);
            if (!dataReader.IsDBNull(68)) projectapplybasicdetails6Info.Pro61 = dataReader.GetDouble(68);
            if (!dataReader.IsDBNull(69)) projectapplybasicdetails6Info.Pro62 = dataReader.GetString(69);
            if (!dataReader.IsDBNull(70)) projectapplybasicdetails6Info.Pro63 = dataReader.GetDouble(70);
            if (!dataReader.IsDBNull(71)) projectapplybasicdetails6Info.Pro64 = dataReader.GetString(71);
            if (!dataReader.IsDBNull(72)) projectapplybasicdetails6Info.Pro65 = dataReader.GetDouble(72);
            // Column 73 opens the last run, which stops after four columns at column 76 (Pro69, a
            // string). The result set must therefore reach at least column 76.
            if (!dataReader.IsDBNull(73)) projectapplybasicdetails6Info.Pro66 = dataReader.GetDouble(73);
            if (!dataReader.IsDBNull(74)) projectapplybasicdetails6Info.Pro67 = dataReader.GetString(74);
            if (!dataReader.IsDBNull(75)) projectapplybasicdetails6Info.Pro68 = dataReader.GetDouble(75);
            if (!dataReader.IsDBNull(76)) projectapplybasicdetails6Info.Pro69 = dataReader.GetString(76);
            // Returned as Entity to fit the override's signature. Callers in this class cast it
            // back to ProjectApplyBasicDetails6Info.
            return projectapplybasicdetails6Info;
        }

        /// <summary>
        /// Insert and Update pass straight to DBBase. The int from Insert is exactly what
        /// base.Insert returns.
        /// </summary>
        public int Insert(ProjectApplyBasicDetails6Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyBasicDetails6Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes by key through a fixed procedure name and returns nothing, so it does not tell a
        /// removed row from a missing one. Both catch blocks show a debug dialog through
        /// ApplicationLog before rethrowing, which the read paths do not.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter param;

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            paramList.Add(param);

            try
            {
                String spName = "projectapplybasicdetails6_delete";
                DBHelper.ExecuteNonQuery(spName, paramList);
            }
            catch (SqlException sqlex)
            {
                ApplicationLog.ShowDebugDialog(sqlex);
                // The wrapped code is 100000 plus the SQL error number, so a SqlException with
                // Number 51000 is rethrown with code 151000. The original exception is kept as the
                // inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Looks up a single record by key. It returns the mapped first row, or null when the
        /// procedure yields no row. Any extra rows are not read.
        /// </summary>
        public ProjectApplyBasicDetails6Info GetByID(int detailsid)
        {
            ProjectApplyBasicDetails6Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter param;

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            paramList.Add(param);

            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader("projectapplybasicdetails6_getbyid", paramList.ToArray());
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                if (dataReader.Read())
                    info = (ProjectApplyBasicDetails6Info)NewEntityFromReader(dataReader);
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
                // Runs whether or not the call or the mapping threw, so the reader is always
                // closed once it exists. It is still null if ExecuteReader failed.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// The filter object chooses the procedure prefix, and GetSPName joins it with
        /// "fuzzysearch" or, in Search, "search". The filter's own parameters come from
        /// GetSqlParameters(false), and SearchHelp adds paging and runs the query.
        /// </summary>
        public List<ProjectApplyBasicDetails6Info> FuzzySearch(ProjectApplyBasicDetails6FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(spName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyBasicDetails6Info> Search(ProjectApplyBasicDetails6Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(spName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Adds paging, ordering and role parameters to the list it is given, so the caller's list
        /// grows. Each public caller builds a fresh list per call, so names are never repeated. Any
        /// exception from the call or the row mapping is rethrown as ProjectException.
        /// </summary>
        public List<ProjectApplyBasicDetails6Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyBasicDetails6Info> list = new List<ProjectApplyBasicDetails6Info>();
            SqlParameter param;

            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            // @orderby is sent only when Validation.ValidateNull returns false. Otherwise the
            // parameter is omitted and the procedure uses its declared default, if it has one.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            // @desc is sent even when no @orderby was added, so the procedure always receives a
            // direction flag.
            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            // The role string is optional. When ValidateNull returns true it is left out, and the
            // procedure gets no @userrole at all.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] paramList = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramList);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row is mapped and appended in the order the procedure returns them. No rows
                // gives an empty list, not null.
                while (dataReader.Read())
                {
                    ProjectApplyBasicDetails6Info entity = (ProjectApplyBasicDetails6Info)NewEntityFromReader(dataReader);
                    list.Add(entity);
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
                if (dataReader != null)
                    dataReader.Close();
            }
            return list;
        }

        /// <summary>
        /// GetFuzzyCount and GetCount call the same procedure as FuzzySearch and Search, built from
        /// the same filter parameters. This keeps the filter matching between a page and its total.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyBasicDetails6FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(spName, paramList, userRole);
        }

        public int GetCount(ProjectApplyBasicDetails6Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(spName, paramList, userRole);
        }

        /// <summary>
        /// Asks the search procedure for a count instead of rows. It scans every returned row and
        /// keeps the last non-null int found in column 0. With no rows, or only NULLs, the result
        /// stays 0. For example, rows 7 then 9 give 9.
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int iCount = 0;
            SqlParameter param;
            // @docount = true is the only thing that makes the shared search procedure behave as a
            // count. No paging or ordering parameters are sent on this path.
            param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;            
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] paramList = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null; 
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramList);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        iCount = dataReader.GetInt32(0);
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
                if (dataReader != null)
                    dataReader.Close();
            }
            return iCount;
        }
    }
}

/*
 * Runs paged report queries against SQL Server stored procedures and returns either a page of rows
 * as a DataSet or a total row count. Each public method builds a fresh list of SqlParameter
 * objects from its arguments, passes the list to DBHelper.ExecuteDataSet, and returns the result.
 * The methods come in pairs that share one stored procedure: the page method sends filters, paging
 * and ordering, and the count method sends @docount set to true and reads the first cell of the
 * first returned table. Every method converts failures into ProjectException in the same way, so
 * callers only ever see that exception type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state and may be made in any
    /// order. Each pair of page and count methods is tied only by using the same stored procedure
    /// name string.
    /// </summary>
    public class DBReport
    {
        /// <summary>
        /// 获取项目推荐情况汇总表
        /// </summary>
        public static DataSet GetprjectbyRecommunitReport(int UnitInfoID, string UnitName, int pagesize, int pageindex, string orderby, bool isDesc, int Progress, int paper, int formview)
        {
            // The list is built new on each call and handed to DBHelper. Adding or renaming a
            // parameter here has to match the stored procedure's parameter names, because values
            // are passed by name such as @UnitName.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            SqlParameter sParm = new SqlParameter("@UnitName", SqlDbType.NVarChar, 200);
            sParm.Value = UnitName;
            CmdParmsList.Add(sParm);

            // The size argument 8 has no effect on an Int parameter, since Int is a fixed-length
            // type. The same holds for every Int parameter given a size in this class.
            SqlParameter sParmUnitInfoID = new SqlParameter("@UnitInfoID", SqlDbType.Int, 8);
            sParmUnitInfoID.Value = UnitInfoID;
            CmdParmsList.Add(sParmUnitInfoID);

            SqlParameter sParmPageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            sParmPageindex.Value = pageindex;
            CmdParmsList.Add(sParmPageindex);

            SqlParameter sParmPagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            sParmPagesize.Value = pagesize;
            CmdParmsList.Add(sParmPagesize);

            // @orderby is added only when Validation.ValidateNull(orderby) returns false.
            // Otherwise no @orderby parameter is sent, and ordering is left to the procedure.
            if (!Validation.ValidateNull(orderby))
            {
                // On input, SqlClient cuts a string longer than the declared Size, so an orderby
                // value over 100 characters reaches the procedure truncated.
                SqlParameter sParmorderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                sParmorderby.Value = orderby;
                CmdParmsList.Add(sParmorderby);
            }
            // @desc is always sent, even when @orderby was left out above.
            SqlParameter sParmdesc = new SqlParameter("@desc", SqlDbType.Bit);
            sParmdesc.Value = isDesc;
            CmdParmsList.Add(sParmdesc);


            // Progress, paper and formview are sent as plain ints with no range checks here, so
            // any value the caller passes, including 0 or a negative, goes to the procedure
            // unchanged.
            SqlParameter sParmprogress = new SqlParameter("@Progress", SqlDbType.Int, 8);
            sParmprogress.Value = Progress;
            CmdParmsList.Add(sParmprogress);


            SqlParameter sParmpaper = new SqlParameter("@paper", SqlDbType.Int, 8);
            sParmpaper.Value = paper;
            CmdParmsList.Add(sParmpaper);

            SqlParameter sParmformview = new SqlParameter("@formview", SqlDbType.Int, 8);
            sParmformview.Value = formview;
            CmdParmsList.Add(sParmformview);

            try
            {
                string sqlStoreProc = "getprjectbyRecommunitReport";
                // The DataSet is returned exactly as DBHelper produced it, with no check on table
                // or row counts. The caller has to handle an empty result.
                return DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
            }
            catch (SqlException ex)
            {
                // A SqlException is rewrapped with code 100000 plus the SQL Server error number,
                // with the original exception kept as inner. For example, server error 2627
                // becomes code 102627.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // Any other exception, including one from DBHelper that is not a SqlException, is
                // wrapped with only its stack-trace text and no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
            }
        }
        /// <summary>
        /// 获取项目推荐情况汇总表的总行数
        /// </summary>
        public static int GetCountprjectbyRecommunitReport(int UnitInfoID, string UnitName)
        {
            // count starts at 0, and the else branch below sets it to 0 again, so an empty result
            // gives 0 rather than an error.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            int count = 0;


            // Sets @docount to true so this call asks the shared procedure for a count instead of
            // a page. No paging, ordering, Progress, paper or formview parameters are sent on this
            // path.
            SqlParameter sParmdocount = new SqlParameter("@docount", SqlDbType.Bit);
            sParmdocount.Value = true;
            CmdParmsList.Add(sParmdocount);

            // Only the two unit filters are passed here. Any filtering the page method applies
            // through Progress, paper or formview is not applied to this count.
            SqlParameter sParm = new SqlParameter("@UnitName", SqlDbType.NVarChar, 200);
            sParm.Value = UnitName;
            CmdParmsList.Add(sParm);

            SqlParameter sParmUnitInfoID = new SqlParameter("@UnitInfoID", SqlDbType.Int, 8);
            sParmUnitInfoID.Value = UnitInfoID;
            CmdParmsList.Add(sParmUnitInfoID);

            try
            {
                string sqlStoreProc = "getprjectbyRecommunitReport";
                // Calls the same procedure name as GetprjectbyRecommunitReport, so renaming the
                // procedure means updating both methods.
                DataSet ds = DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
                // Reads ds.Tables[0], so the procedure has to return at least one result set. A
                // returned table with zero rows gives a count of 0.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The first column of the first row is turned into text and then parsed. A
                    // cell holding 57 becomes "57" and then 57. A DBNull cell becomes an empty
                    // string, which Convert.ToInt32 rejects with a FormatException that the
                    // general catch below wraps.
                    count = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    count = 0;
                }
            }
            catch (SqlException ex)
            {
                // SqlException handling is the same as in the page method: code 100000 plus the
                // server error number, with the original kept as inner.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
            }
            // Reached only when the try block completes, because both catch blocks rethrow.
            return count;
        }

          /// <summary>
        /// 根据推荐机构年度指标及实际推荐数明细报表
        /// </summary>
        public static DataSet GetprjectbyRecommunitList(int RecommID, string plantype, int pagesize, int pageindex, string orderby, bool isDesc,int Progress,int paper,int formview,string sqlstrcondition)
         {
            // Unlike the report pair, this query filters by RecommID and plantype rather than by
            // unit, and it takes an extra condition string.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            SqlParameter sParm = new SqlParameter("@RecommID", SqlDbType.Int, 8);
            sParm.Value = RecommID;
            CmdParmsList.Add(sParm);

            SqlParameter sParmplantype = new SqlParameter("@plantype", SqlDbType.NVarChar, 100);
            sParmplantype.Value = plantype;
            CmdParmsList.Add(sParmplantype);

            SqlParameter sParmprogress = new SqlParameter("@Progress", SqlDbType.Int, 8);
            sParmprogress.Value = Progress;
            CmdParmsList.Add(sParmprogress);

            SqlParameter spaper = new SqlParameter("@paper", SqlDbType.Int, 8);
            spaper.Value = paper;
            CmdParmsList.Add(spaper);

            SqlParameter sformview = new SqlParameter("@formview", SqlDbType.Int, 8);
            sformview.Value = formview;
            CmdParmsList.Add(sformview);

            // sqlstrcondition is sent as an NVarChar value of up to 2000 characters. This method
            // does not inspect or change it, and a longer value is truncated to that size.
            SqlParameter ssqlstr = new SqlParameter("@sqlstrcondition", SqlDbType.NVarChar, 2000);
            ssqlstr.Value = sqlstrcondition;
            CmdParmsList.Add(ssqlstr);

            SqlParameter sParmPageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            sParmPageindex.Value = pageindex;
            CmdParmsList.Add(sParmPageindex);

            SqlParameter sParmPagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            sParmPagesize.Value = pagesize;
            CmdParmsList.Add(sParmPagesize);

            // Same rule as in the report method: @orderby is sent only when ValidateNull returns
            // false, while @desc below is always sent.
            if (!Validation.ValidateNull(orderby))
            {
                SqlParameter sParmorderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                sParmorderby.Value = orderby;
                CmdParmsList.Add(sParmorderby);
            }
            SqlParameter sParmdesc = new SqlParameter("@desc", SqlDbType.Bit);
            sParmdesc.Value = isDesc;
            CmdParmsList.Add(sParmdesc);

            try
            {
                string sqlStoreProc = "getprjectbyRecommunitList";
                // Returns the procedure's DataSet directly, with no row or table checks.
                return DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
            }
            catch (SqlException ex)
            {
                // SQL errors are mapped to code 100000 plus the server error number, as in the
                // other methods.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
         }

          /// <summary>
        /// 根据推荐机构年度指标及实际推荐数明细报表的总行数
        /// </summary>
        public static int GetCountprjectbyRecommunitList(int RecommID, string plantype,int Progress, int paper, int formview, string sqlstrcondition)
        {
            // Unlike GetCountprjectbyRecommunitReport, this count passes every filter the page
            // method uses. Only paging and ordering are left out, so the count matches the
            // filtered list the page method pages through.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            int count = 0;


            // @docount is set to true to request the total from getprjectbyRecommunitList instead
            // of a page.
            SqlParameter sParmdocount = new SqlParameter("@docount", SqlDbType.Bit);
            sParmdocount.Value = true;
            CmdParmsList.Add(sParmdocount);

            SqlParameter sParmRecommID = new SqlParameter("@RecommID", SqlDbType.Int, 8);
            sParmRecommID.Value = RecommID;
            CmdParmsList.Add(sParmRecommID);

            SqlParameter sParmplantype = new SqlParameter("@plantype", SqlDbType.NVarChar, 100);
            sParmplantype.Value = plantype;
            CmdParmsList.Add(sParmplantype);

            SqlParameter sParmprogress = new SqlParameter("@Progress", SqlDbType.Int, 8);
            sParmprogress.Value = Progress;
            CmdParmsList.Add(sParmprogress);

            SqlParameter spaper = new SqlParameter("@paper", SqlDbType.Int, 8);
            spaper.Value = paper;
            CmdParmsList.Add(spaper);

            SqlParameter sformview = new SqlParameter("@formview", SqlDbType.Int, 8);
            sformview.Value = formview;
            CmdParmsList.Add(sformview);

            // The condition string has to be the same one passed to GetprjectbyRecommunitList, or
            // the count and the pages will describe different row sets.
            SqlParameter ssqlstr = new SqlParameter("@sqlstrcondition", SqlDbType.NVarChar, 2000);
            ssqlstr.Value = sqlstrcondition;
            CmdParmsList.Add(ssqlstr);
            try
            {
                string sqlStoreProc = "getprjectbyRecommunitList";
                // The first cell of the first table is parsed as the count. An empty table gives
                // 0, and a null cell raises a FormatException that the catch below wraps.
                DataSet ds = DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    count = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    count = 0;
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
            }
            // Returned only on success. Every failure leaves through a ProjectException.
            return count;
        }

        /// <summary>
        /// 查询金券入围情况统计表
        /// </summary>
        public static DataSet GetRecommJoinReport(int UnitInfoID, string UnitName, int pagesize, int pageindex, string orderby, bool isDesc, int Progress, int paper, int formview)
        {
            // Takes the same parameters as GetprjectbyRecommunitReport but calls
            // getRecommJoinReport, so both report methods share parameter names and types.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            SqlParameter sParm = new SqlParameter("@UnitName", SqlDbType.NVarChar, 200);
            sParm.Value = UnitName;
            CmdParmsList.Add(sParm);

            SqlParameter sParmUnitInfoID = new SqlParameter("@UnitInfoID", SqlDbType.Int, 8);
            sParmUnitInfoID.Value = UnitInfoID;
            CmdParmsList.Add(sParmUnitInfoID);

            SqlParameter sParmPageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            sParmPageindex.Value = pageindex;
            CmdParmsList.Add(sParmPageindex);

            SqlParameter sParmPagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            sParmPagesize.Value = pagesize;
            CmdParmsList.Add(sParmPagesize);

            // @orderby is conditional on ValidateNull(orderby) returning false. @desc is always
            // sent.
            if (!Validation.ValidateNull(orderby))
            {
                SqlParameter sParmorderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                sParmorderby.Value = orderby;
                CmdParmsList.Add(sParmorderby);
            }
            SqlParameter sParmdesc = new SqlParameter("@desc", SqlDbType.Bit);
            sParmdesc.Value = isDesc;
            CmdParmsList.Add(sParmdesc);


            SqlParameter sParmprogress = new SqlParameter("@Progress", SqlDbType.Int, 8);
            sParmprogress.Value = Progress;
            CmdParmsList.Add(sParmprogress);


            SqlParameter sParmpaper = new SqlParameter("@paper", SqlDbType.Int, 8);
            sParmpaper.Value = paper;
            CmdParmsList.Add(sParmpaper);

            SqlParameter sParmformview = new SqlParameter("@formview", SqlDbType.Int, 8);
            sParmformview.Value = formview;
            CmdParmsList.Add(sParmformview);

            try
            {
                string sqlStoreProc = "getRecommJoinReport";
                // The result goes back unchanged. Paging and ordering are done by the stored
                // procedure, not here.
                return DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
            }
            catch (SqlException ex)
            {
                // Wraps with code 100000 plus the SQL error number, for example 102627 for server
                // error 2627.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
            }
        }

        /// <summary>
        /// 查询金券入围情况统计表总行数
        /// </summary>
        public static int GetCountRecommJoinReport(int UnitInfoID, string UnitName)
        {
            // Sends @docount true with just the two unit filters to getRecommJoinReport. As with
            // the other report count, Progress, paper and formview are not sent.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            int count = 0;


            SqlParameter sParmdocount = new SqlParameter("@docount", SqlDbType.Bit);
            sParmdocount.Value = true;
            CmdParmsList.Add(sParmdocount);

            SqlParameter sParm = new SqlParameter("@UnitName", SqlDbType.NVarChar, 200);
            sParm.Value = UnitName;
            CmdParmsList.Add(sParm);

            SqlParameter sParmUnitInfoID = new SqlParameter("@UnitInfoID", SqlDbType.Int, 8);
            sParmUnitInfoID.Value = UnitInfoID;
            CmdParmsList.Add(sParmUnitInfoID);

            try
            {
                string sqlStoreProc = "getRecommJoinReport";
                DataSet ds = DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
                // When the first table has no rows, count stays 0. Otherwise its first cell is
                // parsed as shown below.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Works through ToString and then Convert.ToInt32, so a numeric cell such as
                    // 12 gives 12, while a null cell makes the parse fail and is wrapped as
                    // ProjectException.
                    count = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    count = 0;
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
            }
            return count;
        }


         /// <summary>
        /// 查询金券入围情况统计表PJE时间封装
        /// </summary>
        public static DataSet GetRecommJoinPjeList(int type, string unitname, int pagesize, int pageindex, string orderby, bool isDesc, int Progress, int paper, int formview, string sqlstrcondition)
        {
            // Here the first filter is an int @type, and the unit name is passed as a string
            // instead of a unit id.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            SqlParameter sParm = new SqlParameter("@type", SqlDbType.Int, 8);
            sParm.Value = type;
            CmdParmsList.Add(sParm);

            // The lowercase argument unitname is bound to @UnitName, the same parameter name the
            // report methods use.
            SqlParameter sParmunitname = new SqlParameter("@UnitName", SqlDbType.NVarChar, 200);
            sParmunitname.Value = unitname;
            CmdParmsList.Add(sParmunitname);

            SqlParameter sParmprogress = new SqlParameter("@Progress", SqlDbType.Int, 8);
            sParmprogress.Value = Progress;
            CmdParmsList.Add(sParmprogress);

            SqlParameter spaper = new SqlParameter("@paper", SqlDbType.Int, 8);
            spaper.Value = paper;
            CmdParmsList.Add(spaper);

            SqlParameter sformview = new SqlParameter("@formview", SqlDbType.Int, 8);
            sformview.Value = formview;
            CmdParmsList.Add(sformview);

            // As in the recommend list, the condition string is passed as a value of up to 2000
            // characters, and the matching count method has to receive the same string.
            SqlParameter ssqlstr = new SqlParameter("@sqlstrcondition", SqlDbType.NVarChar, 2000);
            ssqlstr.Value = sqlstrcondition;
            CmdParmsList.Add(ssqlstr);

            SqlParameter sParmPageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            sParmPageindex.Value = pageindex;
            CmdParmsList.Add(sParmPageindex);

            SqlParameter sParmPagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            sParmPagesize.Value = pagesize;
            CmdParmsList.Add(sParmPagesize);

            // @orderby is added only when ValidateNull(orderby) returns false.
            if (!Validation.ValidateNull(orderby))
            {
                SqlParameter sParmorderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                sParmorderby.Value = orderby;
                CmdParmsList.Add(sParmorderby);
            }
            SqlParameter sParmdesc = new SqlParameter("@desc", SqlDbType.Bit);
            sParmdesc.Value = isDesc;
            CmdParmsList.Add(sParmdesc);

            try
            {
                string sqlStoreProc = "getRecommJoinPjeList";
                // Returns the DataSet from getRecommJoinPjeList without inspecting it.
                return DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 查询金券入围情况统计表总行数
        /// </summary>
        public static int GetCountRecommJoinPjeList(int type, string unitname, int Progress, int paper, int formview, string sqlstrcondition)
        {
            // Pairs with GetRecommJoinPjeList. It passes all of that method's filters with
            // @docount true and leaves out paging and ordering.
            List<SqlParameter> CmdParmsList = new List<SqlParameter>();
            int count = 0;


            SqlParameter sParmdocount = new SqlParameter("@docount", SqlDbType.Bit);
            sParmdocount.Value = true;
            CmdParmsList.Add(sParmdocount);

            SqlParameter sParm = new SqlParameter("@type", SqlDbType.Int, 8);
            sParm.Value = type;
            CmdParmsList.Add(sParm);

            SqlParameter sParmunitname = new SqlParameter("@UnitName", SqlDbType.NVarChar, 200);
            sParmunitname.Value = unitname;
            CmdParmsList.Add(sParmunitname);

            SqlParameter sParmprogress = new SqlParameter("@Progress", SqlDbType.Int, 8);
            sParmprogress.Value = Progress;
            CmdParmsList.Add(sParmprogress);

            SqlParameter spaper = new SqlParameter("@paper", SqlDbType.Int, 8);
            spaper.Value = paper;
            CmdParmsList.Add(spaper);

            SqlParameter sformview = new SqlParameter("@formview", SqlDbType.Int, 8);
            sformview.Value = formview;
            CmdParmsList.Add(sformview);

            // sqlstrcondition is sent the same way as in the page method, so both calls filter the
            // same rows.
            SqlParameter ssqlstr = new SqlParameter("@sqlstrcondition", SqlDbType.NVarChar, 2000);
            ssqlstr.Value = sqlstrcondition;
            CmdParmsList.Add(ssqlstr);
            try
            {
                string sqlStoreProc = "getRecommJoinPjeList";
                // Calls getRecommJoinPjeList, the same procedure as the page method, and needs at
                // least one returned table.
                DataSet ds = DBHelper.ExecuteDataSet(sqlStoreProc, CmdParmsList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The count is the first cell of the first row. An empty table gives 0, and a
                    // null cell causes a FormatException that is wrapped below.
                    count = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    count = 0;
                }
            }
            catch (SqlException ex)
            {
                // Maps SQL errors to code 100000 plus the server error number, matching every
                // other method here.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
            }
            // Returned only when no exception was raised.
            return count;
        }
       
    }
}

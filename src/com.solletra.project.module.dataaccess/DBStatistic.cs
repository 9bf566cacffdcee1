/*
 * Reads and writes StatisticInfo rows through stored procedures, using one DBStatistic object
 * shared by all callers. Every read wraps the DBHelper reader in a SqlDataReaderDecorator and maps
 * rows with NewEntityFromReader, so the procedures must return their columns in that method's
 * order. Search and count methods get a procedure name from the criteria object's prefix plus a
 * suffix, take that object's own parameter list, and hand both to a helper that appends paging,
 * count and role parameters. Errors leave as ProjectException, and a SqlException's number is
 * added to 100000 to form the code.
 */
using System;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

/// <summary>
/// Table Statistic DB Access
/// </summary>

namespace com.solletra.project.module.dataaccess
{
    public class DBStatistic : DBBase
    {
        #region instance
        /// <summary>
        /// Keeps construction inside the class and its subclasses; other code uses GetInstance.
        /// </summary>
        protected DBStatistic()
        {
        }

        /// <summary>
        /// Initialized with the type and never replaced here, so all callers share this one object.
        /// </summary>
        private static DBStatistic instance = new DBStatistic();

        public static DBStatistic GetInstance()
        {
            return instance;
        }
        #endregion
        #region entity

        /// <summary>
        /// Maps by ordinal. Column 0 is the ID and has no null check; columns 1 and 2 are the two
        /// counters. A null counter keeps the value a fresh StatisticInfo starts with, so callers
        /// cannot tell a null from an unset one.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader) 
        {
            StatisticInfo info = new StatisticInfo();
            info.StatisticID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1)) info.TotalNum = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) info.OnlineNum = dataReader.GetInt32(2);
            return info;
        }
        
        #endregion
        #region C

        /// <summary>
        /// Delegates to DBBase.Insert and returns its int result as is.
        /// </summary>
        public int Insert(StatisticInfo info)
        {
            return base.Insert(info);
        }
        #endregion
        #region U

        public void Update(StatisticInfo info)
        {
            base.Update(info);
        }
        #endregion
        #region D

        /// <summary>
        /// Runs statistic_delete for one ID. This is the only method here whose catch blocks show
        /// ApplicationLog.ShowDebugDialog before rethrowing.
        /// </summary>
        public void Delete(System.Int32 statisticid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = null;

            // Sent as Int with size 4, the width of a SQL int.
            param = new SqlParameter("@statisticid", SqlDbType.Int, 4);
            param.Value = statisticid;
            lstParams.Add(param);

            try
            {
                string SPName = "statistic_delete";
                // Takes the list directly; the reading methods convert theirs to an array first.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // The code carries the SQL error number: error 2627 gives 102627. The SqlException
                // is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // Non-SQL failures carry only the stack trace text and not the exception itself.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
        }

        #endregion
        #region R

        /// <summary>
        /// Null means no row matched; extra rows beyond the first are ignored.
        /// </summary>
        public StatisticInfo GetByID(System.Int32 statisticid)
        {
            StatisticInfo info = null;
            // Kept outside the try so the finally block can see it; if ExecuteReader throws, it is
            // still null and the guard skips Close.
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = null;

            param = new SqlParameter("@statisticid", SqlDbType.Int, 4);
            param.Value = statisticid;
            lstParams.Add(param);

            try
            {
                string SPName = "statistic_getbyid";
                SqlDataReader reader =
                    DBHelper.ExecuteReader(SPName, lstParams.ToArray());

                dataReader = new SqlDataReaderDecorator(reader);

                if (dataReader.Read())
                {
                    info = (StatisticInfo)NewEntityFromReader(dataReader);
                }
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                // Closes the reader whether the read succeeded or threw.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// GetSPName joins the criteria prefix with "fuzzysearch"; Search builds the same way with
        /// "search" and the exact-match criteria type.
        /// </summary>
        public List<StatisticInfo> FuzzySearch(StatisticFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");

            // The helper appends to this list rather than copying it.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<StatisticInfo> Search(StatisticInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<StatisticInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<StatisticInfo> lstInfo = new List<StatisticInfo>();

            SqlParameter param = null;

            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            // When Validation.ValidateNull flags the ordering text, the parameter is left out, and
            // the procedure uses its own default.
            if (!Validation.ValidateNull(orderBy))
            {
                // 100 is the size limit on the ordering text sent.
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            // The role text is left out on the same test; when sent it is limited to 4000
            // characters.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] paras = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paras);

                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstInfo.Add((StatisticInfo)info);
                }
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return lstInfo;
        }

        /// <summary>
        /// Shares its procedure name with FuzzySearch, so the count and the pages come from the
        /// same query for the same criteria and role.
        /// </summary>
        public int GetFuzzyCount(StatisticFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(StatisticInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter param = null;

            // Must be added after the criteria list, in the same position the paging block takes
            // in SearchHelp.
            param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] paras = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paras);

                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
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

/*
 * Provides stored-procedure access for a second project application detail record, shared through
 * one instance built on DBBase. Row-returning calls all convert rows with NewEntityFromReader,
 * which reads 27 columns by position, so the getbyid procedure and the search procedures must
 * agree on column order and types. Insert and Update defer to the base class. Delete and GetByID
 * use fixed procedure names, while the search and count methods derive a name from the criteria
 * object's prefix through GetSPName. Search and count then share the same procedure name, and only
 * the added @docount flag tells them apart. All database and other errors surface as
 * ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// The protected constructor leaves GetInstance as the only way outside code reaches this
    /// class.
    /// </summary>
    public class DBProjectApplyECommerceDevelopDetails1 : DBBase
    {
        #region 构造方法

        protected DBProjectApplyECommerceDevelopDetails1()
        {
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Every caller receives the same object, created once when the type is initialised.
        /// </summary>
        public static DBProjectApplyECommerceDevelopDetails1 GetInstance()
        {
            return DBProjectApplyECommerceDevelopDetails1.instance;
        }

        /// <summary>
        /// Columns are read by ordinal. Columns 0 and 1 are read with no null check, so a NULL key
        /// or project id there throws instead of leaving a default. The remaining columns are
        /// copied only when not NULL: 2 to 11 and 24 to 26 as strings, 12 to 21 as Double, and 22
        /// and 23 as Int32. A column reordered or retyped in the procedure shifts or breaks this
        /// mapping.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyECommerceDevelopDetails1Info info = new ProjectApplyECommerceDevelopDetails1Info();
            info.DetailsID = dataReader.GetInt32(0);
            info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.DevelTypeTxt = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.DevelTypeCode = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.DevelStartEndY = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.DevelInvestment = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.DevelSelffinancing = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.DevelCredit = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.DevelSubsidies = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.DevelWhether = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.DevelWhetherUnit = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.DevelWhetherUnitName = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.DevelSales = dataReader.GetDouble(12);
            if (!dataReader.IsDBNull(13)) info.DevelSales2 = dataReader.GetDouble(13);
            if (!dataReader.IsDBNull(14)) info.DevelBusiness = dataReader.GetDouble(14);
            if (!dataReader.IsDBNull(15)) info.DevelBusiness2 = dataReader.GetDouble(15);
            if (!dataReader.IsDBNull(16)) info.DevelProfit = dataReader.GetDouble(16);
            if (!dataReader.IsDBNull(17)) info.DevelProfit2 = dataReader.GetDouble(17);
            if (!dataReader.IsDBNull(18)) info.DevelTax = dataReader.GetDouble(18);
            if (!dataReader.IsDBNull(19)) info.DevelTax2 = dataReader.GetDouble(19);
            if (!dataReader.IsDBNull(20)) info.DevelTurnover = dataReader.GetDouble(20);
            if (!dataReader.IsDBNull(21)) info.DevelTurnover2 = dataReader.GetDouble(21);
            if (!dataReader.IsDBNull(22)) info.DevelUserCount = dataReader.GetInt32(22);
            if (!dataReader.IsDBNull(23)) info.DevelUserCount2 = dataReader.GetInt32(23);
            if (!dataReader.IsDBNull(24)) info.DevelUnitLink = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) info.DevelUnitICP = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26)) info.DevelUnitModel = dataReader.GetString(26);
            return info;
        }

        #region 增删改基本方法

        /// <summary>
        /// The new row's int result is whatever DBBase.Insert returns.
        /// </summary>
        public int Insert(ProjectApplyECommerceDevelopDetails1Info info)
        {
			return base.Insert(info);
        }

        public void Update(ProjectApplyECommerceDevelopDetails1Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Removes one row by key through a fixed procedure. Both failure paths show a debug dialog
        /// before rethrowing, which the read methods here do not do.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            lstParams.Add(param);
            try
            {
                string SPName = "projectapplyecommercedevelopdetails1_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException e1)
            {
                ApplicationLog.ShowDebugDialog(e1);
                // The error code is 100000 plus the SQL error number, so error 50000 becomes
                // 150000, and the original exception is kept as the inner one. This catch has to
                // precede catch (Exception), since C# rejects the reverse order.
                throw new ProjectException(StackTraceUtil.getStackTrace(e1), 100000 + e1.Number, e1);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Non-SQL failures keep only the stack trace text, with no code and no inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }
        #endregion

        /// <summary>
        /// Reads at most one row. It returns null when nothing matches and ignores any extra rows.
        /// </summary>
        public ProjectApplyECommerceDevelopDetails1Info GetByID(int detailsid)
        {
            ProjectApplyECommerceDevelopDetails1Info info = null;
            SqlDataReaderDecorator reader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            lstParams.Add(param);
            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader("projectapplyecommercedevelopdetails1_getbyid", lstParams.ToArray());
                reader = new SqlDataReaderDecorator(dataReader);
                if (reader.Read())
                {
                    info = (ProjectApplyECommerceDevelopDetails1Info)NewEntityFromReader(reader);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The null check covers ExecuteReader throwing before reader is assigned. The
                // reader is closed whether or not reading succeeded.
                if (reader != null) reader.Close();
            }
            return info;
        }

        #region 查询

        /// <summary>
        /// Fuzzy criteria get the fuzzysearch suffix and exact criteria the search suffix. Both
        /// then run through SearchHelp with identical paging handling.
        /// </summary>
        public List<ProjectApplyECommerceDevelopDetails1Info> FuzzySearch(ProjectApplyECommerceDevelopDetails1FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyECommerceDevelopDetails1Info> Search(ProjectApplyECommerceDevelopDetails1Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProjectApplyECommerceDevelopDetails1Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyECommerceDevelopDetails1Info> result = new List<ProjectApplyECommerceDevelopDetails1Info>();
            SqlParameter param;
            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);
            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            // When ValidateNull returns true for orderBy, no @orderby parameter is sent at all,
            // instead of an empty one.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            // @userrole is optional in the same way, with a 4000-character limit.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] aryParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, aryParams);
                reader = new SqlDataReaderDecorator(dataReader);
                // Builds one entity per row. An empty result set yields an empty list rather than
                // null.
                while (reader.Read())
                {
                    Entity info1 = NewEntityFromReader(reader);
                    result.Add((ProjectApplyECommerceDevelopDetails1Info)info1);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return result;
        }

        public int GetFuzzyCount(ProjectApplyECommerceDevelopDetails1FuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyECommerceDevelopDetails1Info info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }
            SqlParameter[] aryParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, aryParams);
                reader = new SqlDataReaderDecorator(dataReader);
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0)) count = reader.GetInt32(0);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return count;
        }
        #endregion


        #endregion

        #region 内部数据

        /// <summary>
        /// Built once at type initialisation. GetInstance hands out this same object to all
        /// callers.
        /// </summary>
        static DBProjectApplyECommerceDevelopDetails1 instance = new DBProjectApplyECommerceDevelopDetails1();

        #endregion
    }
}

/*
 * Provides data access for technical center plan records through one shared instance from
 * GetInstance. NewEntityFromReader turns each row into a TblTechCenterPlanInfo by column position,
 * and both GetByID and SearchHelp depend on that mapping. Search builds a procedure name from the
 * criteria's prefix plus the suffix search, and SearchHelp adds paging, sort and role parameters
 * before reading the rows. GetCount calls the same procedure through GetCountHelp with a count
 * flag. Only exact search is offered here, with no fuzzy variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Data.SqlClient;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
    public class DBTblTechCenterPlan : DBBase
    {
        /// <summary>
        /// Built once during type initialization; the protected constructor keeps outside code from
        /// creating more, so GetInstance always returns this object.
        /// </summary>
        private static DBTblTechCenterPlan instance = new DBTblTechCenterPlan();
        protected DBTblTechCenterPlan() { }

        public static DBTblTechCenterPlan GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Column 0 is PlanID and is read without a null check, so it must be non-NULL. Columns 1
        /// to 3 fill ProID, BeginAndEnd and Content. Any of them that is NULL keeps the value the
        /// new info object started with.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            TblTechCenterPlanInfo info = new TblTechCenterPlanInfo();
            info.PlanID = dataReader.GetInt32(0);

            if (!dataReader.IsDBNull(1)) info.ProID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.BeginAndEnd = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.Content = dataReader.GetString(3);

            return info;
        }

        #region 增,改,删

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int Insert(TblTechCenterPlanInfo info)
        {
            // Hands the entity to the base class Insert and returns its int result unchanged.
            return base.Insert(info);
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info"></param>
        public void Update(TblTechCenterPlanInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="planid"></param>
        public void Delete(int planid)
        {
            // @planid is sent to tbltechcenterplan_delete as a 4-byte int.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramplanid =new SqlParameter("@planid",SqlDbType.Int,4);
            paramplanid.Value = planid;
            lstParams.Add(paramplanid);

            try
            {
                string spName = "tbltechcenterplan_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // Shows the debug dialog first, then rethrows with code 100000 plus the SQL error
                // number (for example, 2627 becomes 102627). The SqlException is kept as the inner
                // exception.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // Other failures also show the dialog but carry only their stack trace text, with
                // no code.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        #endregion


        #region 查询

        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="planid"></param>
        /// <returns></returns>
        public TblTechCenterPlanInfo GetByID(int planid)
        {
            // Remains null when no row matches, so callers must check for null instead of catching
            // an exception.
            TblTechCenterPlanInfo info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramplanid =new SqlParameter("@planid",SqlDbType.Int,4);
            paramplanid.Value = planid;
            lstParams.Add(paramplanid);

            try
            {
                SqlDataReader sqldataReader = DBHelper.ExecuteReader("tbltechcenterplan_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(sqldataReader);

                // Maps only the first row; any extra rows are not read.
                if (dataReader.Read()) info = (TblTechCenterPlanInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // Unlike Delete, this method shows no debug dialog before wrapping.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closes the reader on both success and failure. If ExecuteReader itself threw,
                // dataReader is still null and nothing is closed.
                if (dataReader != null) dataReader.Close();
            }

            return info;
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<TblTechCenterPlanInfo> Search(TblTechCenterPlanInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The criteria object supplies both the procedure prefix and its own filter
            // parameters. SearchHelp then extends that parameter list in place.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据存储过程名、参数及查询参数查询
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<TblTechCenterPlanInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Starts empty, so no matching rows gives an empty list, never null.
            List<TblTechCenterPlanInfo> lstInfos = new List<TblTechCenterPlanInfo>();

            #region 构造查询语句

            // Paging values go to the procedure exactly as given, with no range check, and are
            // appended to the caller's list. Reusing that list in another call would repeat these
            // parameters.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is included only when Validation.ValidateNull returns false for orderBy.
            // Its declared VarChar size is 100.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // @desc is sent on every call, whether or not an order column was given.
            SqlParameter paramIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // Added under the same condition as @orderby, with a declared size of 4000.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }
            #endregion
            SqlParameter[] parameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader sqldataReader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(sqldataReader);

                // Every returned row is mapped and cast; the cast holds because
                // NewEntityFromReader here always builds a TblTechCenterPlanInfo.
                while (dataReader.Read())
                {
                     Entity entity = NewEntityFromReader(dataReader);
                     lstInfos.Add((TblTechCenterPlanInfo)entity);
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
                if (dataReader != null) dataReader.Close();
            }

            return lstInfos;
        }

        /// <summary>
        ///  查询计数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public int GetCount(TblTechCenterPlanInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int itemCount = 0;

            #region 构造查询语句

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            #endregion
            SqlParameter[] parameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader sqldataReader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(sqldataReader);

                // Reads the count from column 0. With several rows the last non-NULL value is
                // kept, and with none the result is 0. A single row holding 7 returns 7.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) itemCount = dataReader.GetInt32(0);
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
                if (dataReader != null) dataReader.Close();
            }

            return itemCount;
        }
        #endregion
    }
}

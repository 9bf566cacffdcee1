/*
 * Reads and writes approval records through stored procedures and turns each result row into an
 * ApprovalsProductInfo. Callers get the one shared instance from GetInstance. Search and
 * FuzzySearch build a procedure name from the entity's prefix and send filter parameters to
 * SearchHelp, which adds paging, ordering and role parameters and maps every row with
 * NewEntityFromReader. GetCount and GetFuzzyCount call the same procedure names through
 * GetCountHelp with @docount set instead. Every database error is rethrown as a ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Callers reach the single shared object through GetInstance; the constructor is protected, so
    /// only subclasses can create other instances.
    /// </summary>
    public class DBApprovalsProduct : DBBase
    {
        #region 构造函数 实例方法
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DBApprovalsProduct()
        {
        }
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static DBApprovalsProduct GetInstance()
        {
            // The static field initializer assigns instance before this first static access, so
            // this never returns null.
            return instance;
        }
        /// <summary>
        /// Columns are mapped by position, not by name, so every procedure whose rows reach here
        /// must return ordinals 0 to 6 in this order. Column 0 is read without an IsDBNull check,
        /// so it needs a value. A database null in any other column leaves that property as
        /// ApprovalsProductInfo sets it.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ApprovalsProductInfo info = new ApprovalsProductInfo();
            info.ApprovalsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.UnitApprvState = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.RecomApprvState = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.DirectorApprvState = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.ApprovaFlowID = dataReader.GetInt32(5);
            if (!dataReader.IsDBNull(6))
                info.Item = dataReader.GetInt32(6);
            return info;
        }

        #endregion

        #region Public 方法
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="info"></param>
        public int Insert(ApprovalsProductInfo info)
        {
            // Insert and Update do their work in DBBase; these methods only limit the argument
            // type to ApprovalsProductInfo.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="info"></param>
        public void Update(ApprovalsProductInfo info)
        {
            base.Update(info);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="approvalsid"></param>
        public  void Delete(int approvalsid)
        {
            // A single Int parameter identifies the row, and the approvalsproduct_delete procedure
            // does the work without returning rows.
            List<SqlParameter> sqlParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@approvalsid", System.Data.SqlDbType.Int, 4);
            param.Value = approvalsid;
            sqlParams.Add(param);

            try
            {

                String spName = "approvalsproduct_delete";
                DBHelper.ExecuteNonQuery(spName, sqlParams);
            }
            catch (SqlException ex)
            {
                // Deletion shows the debug dialog before it rethrows, which GetByID and the search
                // helpers do not do.
                ApplicationLog.ShowDebugDialog(ex);

                // A SQL Server error keeps its server number, offset by 100000, and the original
                // exception as inner. Server error 547, for example, reaches callers as code
                // 100547.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);

                // Any other failure is wrapped with only its stack trace text, with no error code
                // and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        public ApprovalsProductInfo GetByID(int approvalsid)
        {
            // Stays null when the procedure returns no row, so callers must handle a missing
            // record.
            ApprovalsProductInfo returnValue = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> sqlParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@approvalsid", System.Data.SqlDbType.Int, 4);
            param.Value = approvalsid;
            sqlParams.Add(param);

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("approvalsproduct_getbyid", sqlParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows are ignored.
                if (dataReader.Read())
                    returnValue = (ApprovalsProductInfo)NewEntityFromReader(dataReader);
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
                // dataReader is still null when ExecuteReader throws, so in that case there is
                // nothing to close.
                if (dataReader != null)
                    dataReader.Close();
            }
            return returnValue;
        }
        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <returns></returns>
        public List<ApprovalsProductInfo> FuzzySearch(ApprovalsProductFuzzyInfo info, int pageIndex, int pageSize,
            String orderBy, bool isDesc, String userRole)
        {
            // GetFuzzyCount builds this same procedure name from the prefix and the fuzzysearch
            // suffix, so listing and counting share one procedure.
            String returnType = info.GetSPPrefix();
            string spName = GetSPName(returnType, "fuzzysearch");

            List<SqlParameter> sqlParams = info.GetSqlParameters(false);
            return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public List<ApprovalsProductInfo> Search(ApprovalsProductInfo info, int pageIndex, int pageSize,
            String orderBy, bool isDesc, String userRole)
        {
            String returnType = info.GetSPPrefix();
            string spName = GetSPName(returnType, "search");

            List<SqlParameter> sqlParams = info.GetSqlParameters(false);
            return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 查询帮助
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="pageIndex">页号（为0时返回全部的数据)</param>
        /// <param name="pageSize">每页记录数（某些情况下，此参数将被忽略）</param>
        /// <param name="orderBy">排序字段名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户权限</param>
        /// <returns></returns>
        public List<ApprovalsProductInfo> SearchHelp(String SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, String orderBy, bool isDesc, String userRole)
        {
            List<ApprovalsProductInfo> list = new List<ApprovalsProductInfo>();

            // These parameters are appended to the caller's list. Passing the same list twice
            // would therefore send duplicate paging parameters.
            SqlParameter param = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);
            param = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            // When Validation.ValidateNull(orderBy) returns true, @orderby is left out rather than
            // sent as null, and the procedure receives no ordering column.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }
            param = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);
            // @userrole is added under the same rule, so an empty role sends no role parameter at
            // all.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }
            SqlParameter[] parems = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parems);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes one entity in the order the procedure returns it, so the list
                // keeps the procedure's ordering and paging.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    list.Add((ApprovalsProductInfo)entity);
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
            return list;
        }

        /// <summary>
        /// 模糊查询记录数
        /// </summary>
        /// <returns></returns>
        public int GetFuzzyCount(ApprovalsProductFuzzyInfo info, String userRole)
        {

            String returnType = info.GetSPPrefix();

            string spName = GetSPName(returnType, "fuzzysearch");

            List<SqlParameter> sqlParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, sqlParams, userRole);

        }

        /// <summary>
        /// 查询记录数
        /// </summary>
        /// <returns></returns>
        public int GetCount(ApprovalsProductInfo info, String userRole)
        {
            String returnType = info.GetSPPrefix();

            string spName = GetSPName(returnType, "search");
            List<SqlParameter> sqlParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, sqlParams, userRole);
        }

        /// <summary>
        /// 查询记录数帮助函数
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        private int GetCountHelp(String SPName, List<SqlParameter> lstParams, String userRole)
        {
            // Stays 0 when the procedure returns no rows or only null counts.
            int returnValue = 0;

            // Setting @docount to true tells the count call apart from a listing call to the same
            // procedure. No paging or ordering parameters are sent here.
            SqlParameter param = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }
            SqlParameter[] parems = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parems);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every row is read and the last non-null value in column 0 wins. If the rows held
                // 12 and then 15, the result would be 15.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        returnValue = dataReader.GetInt32(0);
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
            return returnValue;
        }


        #endregion

        #region 获取实例

        /// <summary>
        /// This is created once when the class is initialized and returned to every caller of
        /// GetInstance.
        /// </summary>
        private static DBApprovalsProduct instance = new DBApprovalsProduct();
        #endregion


    }
}

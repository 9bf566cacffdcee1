/*
 * Provides data access for ProductApplyDetails10Info records through a single shared instance: it
 * inserts and updates through DBBase, and deletes, loads by ID, searches and counts through named
 * procedures. Every read builds entities with NewEntityFromReader, so each procedure that returns
 * rows must produce columns in the order it expects. Search and FuzzySearch build a procedure name
 * from the info object's prefix, take the info's own parameters, and hand them to SearchHelp,
 * which adds paging, sorting and role parameters. GetCount and GetFuzzyCount call the same
 * procedures through GetCountHelp with @docount set instead of paging. SQL errors are rethrown as
 * ProjectException with the SQL error number offset by 100000.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Singleton data-access class for one entity type; the mapping in NewEntityFromReader and the
    /// procedure names used below must stay in step with the database side.
    /// </summary>
    public class DBProductApplyDetails10 : DBBase
    {
        #region 构造方法
        /// <summary>
        /// Protected so that callers outside the class hierarchy obtain the object through
        /// GetInstance instead of constructing new ones.
        /// </summary>
        protected DBProductApplyDetails10() { }
        #endregion
        #region 显示方法
        /// <summary>
        /// 取实例
        /// </summary>
        public static DBProductApplyDetails10 GetInstance()
        {
            // The field is set by its static initializer before any static member runs, so this
            // never returns null and every caller shares one object.
            return instance;
        }
        #endregion
        #region 重载抽象方法
        /// <summary>
        /// 用数据阅读器生产实体
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by position: 0 is the key, and 1 to 6 are ProjectID, Number,
            // ContractTime, Fund, FaPiao and YearDu, so a procedure that reorders its select list
            // would fill the wrong properties.
            ProductApplyDetails10Info info = new ProductApplyDetails10Info();

            //主键
            info.ProductDetailID = dataReader.GetInt32(0);

            //非主键属性
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            // Columns 1 to 6 may be NULL; a NULL column leaves the property at whatever value a
            // new ProductApplyDetails10Info gives it.
            if (!dataReader.IsDBNull(2)) info.Number = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ContractTime = dataReader.GetString(3);
            // Fund is read with GetDouble, so the column must come back as a SQL float for this
            // call to match.
            if (!dataReader.IsDBNull(4)) info.Fund = dataReader.GetDouble(4);
            if (!dataReader.IsDBNull(5)) info.FaPiao = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.YearDu = dataReader.GetString(6);
            return info;
        }
        #endregion
        #region 插入
        /// <summary>
        /// 增加ProductApplyDetails10Info
        /// </summary>
        /// <returns>影响数据库行数</returns>
        public int Insert(ProductApplyDetails10Info info)
        {
            // Adds nothing beyond the typed signature; the statement and its parameters are
            // produced by DBBase from the info object.
            return base.Insert(info);
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新ProductApplyDetails10Info
        /// </summary>
        public void Update(ProductApplyDetails10Info info)
        {
            base.Update(info);
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除ProductApplyDetails10
        /// </summary>
        public void Delete(int productdetailid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // Size 4 is the byte width of a SQL int, matching the Int type.
            SqlParameter param = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            param.Value = productdetailid;
            lstParams.Add(param);

            try
            {
                string spName = "productapplydetails10_delete";
                // Unlike the read methods, the delete shows a debug dialog before rethrowing, so
                // errors here surface twice.
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // The SQL error number is shifted into its own range so callers can tell database
                // errors apart; for example, error 547 becomes code 100547.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures carry only the stack trace text, with no error code and no
                // inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        #endregion
        #region 模糊查询与多条件组合查询
        /// <summary>
        /// 按ID查询,多个查询条件之间为and的关系
        /// </summary>
        public ProductApplyDetails10Info GetByID(int productdetailid)
        {
            // Stays null when the procedure returns no row, so callers must check for null rather
            // than expect an exception.
            ProductApplyDetails10Info info = null;
            SqlDataReaderDecorator dataReader =null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            param.Value = productdetailid;
            lstParams.Add(param);
            try
            {
                SqlDataReader reader=DBHelper.ExecuteReader("productapplydetails10_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows from the procedure are ignored.
                if (dataReader.Read())
                    info = (ProductApplyDetails10Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The finally block closes the reader after success and after either catch, so the
                // connection-bound reader is not left open.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }
        /// <summary>
        /// 按参数模糊查询,多个查询条件之间为And的关系
        /// </summary>
        public List<ProductApplyDetails10Info> FuzzySearch(ProductApplyDetails10FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // The procedure name is formed by GetSPName from the info object's prefix plus the
            // "fuzzysearch" suffix; Search uses "search" instead.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // FuzzySearch and Search differ only in the info type and the suffix; both share the
            // paging and mapping in SearchHelp.
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 按参数精确查询,多个查询条件之间为And的关系
        /// </summary>
        public List<ProductApplyDetails10Info> Search(ProductApplyDetails10Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Appends its parameters to the list it is given, so the caller's list grows and should
        /// not be reused for another call.
        /// </summary>
        public List<ProductApplyDetails10Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProductApplyDetails10Info> lstInfo = new List<ProductApplyDetails10Info>();
            // @pageindex and @pagesize are always sent, with no check on their values here, so a
            // zero or negative page goes straight to the procedure.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is added only when Validation.ValidateNull returns false for orderBy;
            // otherwise the parameter is left out entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderby.Value = orderBy;
                lstParams.Add(paramOrderby);
            }

            // @desc is always sent, even when no @orderby was added.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            // @userrole follows the same rule as @orderby, and values are capped at 4000
            // characters by the declared size.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] parameters = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes one entity in result order; no rows yields an empty list, not
                // null.
                while (dataReader.Read())
                {
                    ProductApplyDetails10Info info = (ProductApplyDetails10Info)NewEntityFromReader(dataReader);
                    lstInfo.Add(info);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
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
        #region 带条件的查询的记录数
        /// <summary>
        /// 按参数模糊查询,多个查询条件之间为And的关系,返回查询数量
        /// </summary>
        public int GetFuzzyCount(ProductApplyDetails10FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Uses the same procedure as FuzzySearch, so the count and the page list are filtered
            // by the same parameters.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        /// <summary>
        /// 按参数精确查询,多个查询条件之间为And的关系,返回查询数量
        /// </summary>
        public int GetCount(ProductApplyDetails10Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int result = 0;
            // @docount set to true is what distinguishes a count call from a search call to the
            // same procedure.
            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] parameters = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    // The loop keeps the first column of the last row whose value is not NULL;
                    // rows 5 then 12 give 12, and no rows or only NULLs give 0.
                    if (!dataReader.IsDBNull(0)) result = dataReader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (ex.Number + 100000), ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }
            return result;
        }
        #endregion
        #region 静态变量
        /// <summary>
        /// Created once when the class is initialised; the class holds no other state, so sharing
        /// it carries no per-caller data.
        /// </summary>
        private static DBProductApplyDetails10 instance = new DBProductApplyDetails10();
        #endregion
    }
}

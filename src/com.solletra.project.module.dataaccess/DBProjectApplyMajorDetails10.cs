/*
 * Provides data access for one table of approval-item detail records, mapping each result row to a
 * ProjectApplyMajorDetails10Info entity. All work goes through one shared instance obtained from
 * GetInstance. Delete and GetByID call fixed stored procedures with a single @detailsid parameter,
 * while Insert and Update hand off to DBBase. Search and FuzzySearch build a procedure name from
 * the query entity's prefix, then SearchHelp appends paging, sorting and role parameters and maps
 * every returned row. GetCount and GetFuzzyCount call the same procedures with @docount set and
 * read a single integer back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Data-layer provider for the approval-item detail records; it holds no per-call state beyond
    /// the parameter lists built inside each method.
    /// </summary>
    public class DBProjectApplyMajorDetails10 : DBBase
    {
        /// <summary>
        /// Protected so that code outside the class hierarchy cannot create further instances and
        /// must use GetInstance.
        /// </summary>
        protected DBProjectApplyMajorDetails10()
        {
        }

        /// <summary>
        /// 获得DBProjectApplyMajorDetails10的实例。代表着批复项目明细表专业与数量对应数据层提供者的单一实例。
        /// </summary>
        /// <returns>返回DBProjectApplyMajorDetails10的单一实例</returns>
        public static DBProjectApplyMajorDetails10 GetInstance()
        {
            // Returns the same object on every call; it is created when the type is initialised,
            // through the static field at the end of the class.
            return instance;
        }

        /// <summary>
        /// 返回一个包含数据的ProjectApplyMajorDetails10Info实例
        /// </summary>
        /// <param name="dataReader">SQL执行结果</param>
        /// <returns>ProjectApplyMajorDetails10Info实例</returns>
        protected override com.solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {

            // Columns are read purely by position, so the stored procedures' SELECT lists must
            // return the 49 columns in exactly this order. Any NULL column leaves the matching
            // property at its default value.
            com.solletra.project.module.bases.ProjectApplyMajorDetails10Info item = new com.solletra.project.module.bases.ProjectApplyMajorDetails10Info();
            // Column 0 is read without a null check, so a row with NULL in that column makes
            // GetInt32 throw. The callers below wrap that failure in a ProjectException.
            item.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) item.ProjectID = dataReader.GetInt32(1);
            // Columns 2 to 46 form five groups of nine, one group per suffix 1 to 5. Group n
            // starts at column 2 + 9 × (n − 1), so group 1 covers columns 2 to 10.
            if (!dataReader.IsDBNull(2)) item.ProYD1 = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) item.ProBH1 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) item.ProJH1 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) item.ProMC1 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) item.ProRY1 = dataReader.GetString(6);
            // In each group, the sixth column (start + 5) is the only one read as a DateTime. Here
            // that is 2 + 5 = 7; for group 2 it is 11 + 5 = 16.
            if (!dataReader.IsDBNull(7)) item.ProSJ1 = dataReader.GetDateTime(7);
            if (!dataReader.IsDBNull(8)) item.ProCJ1 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) item.ProNR1 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) item.ProQK1 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) item.ProYD2 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) item.ProBH2 = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) item.ProJH2 = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) item.ProMC2 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) item.ProRY2 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) item.ProSJ2 = dataReader.GetDateTime(16);
            if (!dataReader.IsDBNull(17)) item.ProCJ2 = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18)) item.ProNR2 = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19)) item.ProQK2 = dataReader.GetString(19);
            // Group 3 starts at 2 + 9 × 2 = 20, which puts its DateTime column at 25 and its last
            // column at 28.
            if (!dataReader.IsDBNull(20)) item.ProYD3 = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21)) item.ProBH3 = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22)) item.ProJH3 = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23)) item.ProMC3 = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24)) item.ProRY3 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) item.ProSJ3 = dataReader.GetDateTime(25);
            if (!dataReader.IsDBNull(26)) item.ProCJ3 = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27)) item.ProNR3 = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28)) item.ProQK3 = dataReader.GetString(28);
            if (!dataReader.IsDBNull(29)) item.ProYD4 = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30)) item.ProBH4 = dataReader.GetString(30);
            if (!dataReader.IsDBNull(31)) item.ProJH4 = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32)) item.ProMC4 = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33)) item.ProRY4 = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34)) item.ProSJ4 = dataReader.GetDateTime(34);
            if (!dataReader.IsDBNull(35)) item.ProCJ4 = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36)) item.ProNR4 = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37)) item.ProQK4 = dataReader.GetString(37);
            if (!dataReader.IsDBNull(38)) item.ProYD5 = dataReader.GetString(38);
            if (!dataReader.IsDBNull(39)) item.ProBH5 = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40)) item.ProJH5 = dataReader.GetString(40);
            if (!dataReader.IsDBNull(41)) item.ProMC5 = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42)) item.ProRY5 = dataReader.GetString(42);
            if (!dataReader.IsDBNull(43)) item.ProSJ5 = dataReader.GetDateTime(43);
            if (!dataReader.IsDBNull(44)) item.ProCJ5 = dataReader.GetString(44);
            if (!dataReader.IsDBNull(45)) item.ProNR5 = dataReader.GetString(45);
            if (!dataReader.IsDBNull(46)) item.ProQK5 = dataReader.GetString(46);
            // The last two columns, 47 and 48, follow the five groups and are read as strings.
            if (!dataReader.IsDBNull(47)) item.ProZH = dataReader.GetString(47);
            if (!dataReader.IsDBNull(48)) item.ProHJ = dataReader.GetString(48);
            return item;
        }

        /// <summary>
        /// 添加批复项目明细表专业与数量对应记录。
        /// </summary>
        /// <param name="info">com.solletra.project.module.bases.ProjectApplyMajorDetails10Info批复项目明细表专业与数量对应信息实体</param>
        public int Insert(com.solletra.project.module.bases.ProjectApplyMajorDetails10Info info)
        {
            // Passes the entity to DBBase.Insert and returns whatever integer it produces.
            return base.Insert(info);
        }

        /// <summary>
        /// 更新批复项目明细表专业与数量对应记录。
        /// </summary>
        /// <param name="info">com.solletra.project.module.bases.ProjectApplyMajorDetails10Info批复项目明细表专业与数量对应信息实体</param>
        public void Update(com.solletra.project.module.bases.ProjectApplyMajorDetails10Info info)
        {
            // Passes the entity straight to DBBase.Update; no parameters are built here.
            base.Update(info);
        }

        /// <summary>
        /// 删除批复项目明细表专业与数量对应记录。
        /// </summary>
        /// <param name="detailsid">批复项目明细表专业与数量对应标识</param>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // The key is passed as a 4-byte SQL int parameter named @detailsid, the name the
            // delete procedure receives.
            SqlParameter sqlParamdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            sqlParamdetailsid.Value = detailsid;
            lstParams.Add(sqlParamdetailsid);


            try
            {
                string SPName = "projectapplymajordetails10_delete";

                // The procedure name is fixed rather than built with GetSPName, so it does not
                // depend on any entity prefix. No result or row count is returned to the caller.
                DBHelper.ExecuteNonQuery(SPName, lstParams);

            }
            catch (SqlException exp)
            {
                // Only Delete shows the debug dialog before rethrowing; GetByID and the search and
                // count helpers wrap the exception without it.
                ApplicationLog.ShowDebugDialog(exp);
                // SQL errors are rethrown with the SQL Server error number shifted by 100000, for
                // example error 547 becomes 100547. The original exception is kept as the inner
                // exception.
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp), exp.Number + 100000, exp);
            }
            catch (Exception exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // Non-SQL failures are wrapped with only the stack-trace text, so no numeric code
                // is attached.
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp));
            }
        }

        /// <summary>
        /// 根据批复项目明细表专业与数量对应标识获取批复项目明细表专业与数量对应信息。
        /// </summary>
        /// <param name="detailsid">批复项目明细表专业与数量对应标识</param>
        /// <returns>返回批复项目明细表专业与数量对应信息实体</returns>
        public com.solletra.project.module.bases.ProjectApplyMajorDetails10Info GetByID(int detailsid)
        {
            // Stays null when the procedure returns no row, so callers must handle a null result
            // for an unknown id.
            com.solletra.project.module.bases.ProjectApplyMajorDetails10Info item = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter sqlParamdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            sqlParamdetailsid.Value = detailsid;
            lstParams.Add(sqlParamdetailsid);


            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("projectapplymajordetails10_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows from the procedure are ignored.
                if (dataReader.Read())
                    item = (com.solletra.project.module.bases.ProjectApplyMajorDetails10Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException exp)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp), exp.Number + 100000, exp);
            }
            catch (Exception exp)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                // The reader is closed on every path, including after an exception. The null check
                // covers a failure inside ExecuteReader, before the decorator exists.
                if (dataReader != null)
                    dataReader.Close();
            }
            return item;
        }

        /// <summary>
        /// 根据批复项目明细表专业与数量对应查询条件模糊查询批复项目明细表专业与数量对应信息。
        /// </summary>
        /// <param name="info">批复项目明细表专业与数量对应模糊查询条件实体</param>
        /// <param name="pageIndex">页码，从零开始</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否按降序排序</param>
        /// <param name="userRole">ACL权限验证</param>
        /// <returns>返回批复项目明细表专业与数量对应信息实体集合</returns>
        public List<com.solletra.project.module.bases.ProjectApplyMajorDetails10Info> FuzzySearch(com.solletra.project.module.bases.ProjectApplyMajorDetails10FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The procedure name combines the fuzzy entity's prefix with the "fuzzysearch" suffix
            // through GetSPName. GetFuzzyCount builds the same name, so the list and its count use
            // one procedure.
            string spPreFix = info.GetSPPrefix();
            string SPName = GetSPName(spPreFix, "fuzzysearch");
            // The entity supplies its own filter parameters; the paging and sorting parameters are
            // appended later by SearchHelp.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // The parameter list built here is handed over and extended by SearchHelp.
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据批复项目明细表专业与数量对应查询条件查询批复项目明细表专业与数量对应信息。
        /// </summary>
        /// <param name="info">批复项目明细表专业与数量对应查询条件实体</param>
        /// <param name="pageIndex">页码， 从零开始</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否按降序排序</param>
        /// <param name="userRole">ACL权限验证</param>
        /// <returns>返回批复项目明细表专业与数量对应信息实体集合</returns>
        public List<com.solletra.project.module.bases.ProjectApplyMajorDetails10Info> Search(com.solletra.project.module.bases.ProjectApplyMajorDetails10Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Same flow as FuzzySearch, but it uses the exact-match entity and the "search"
            // suffix, matching the name GetCount builds.
            string spPreFix = info.GetSPPrefix();
            string SPName = GetSPName(spPreFix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Runs a paged query. It appends the paging, sort and role parameters to lstParams,
        /// executes SPName as a reader and maps every row. The caller's list is extended in place,
        /// so passing the same list to a second call would send duplicate parameters.
        /// </summary>
        public List<com.solletra.project.module.bases.ProjectApplyMajorDetails10Info> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole )
        {
            List<com.solletra.project.module.bases.ProjectApplyMajorDetails10Info> lstEntitys = new List<com.solletra.project.module.bases.ProjectApplyMajorDetails10Info>();

            // Page index and size are always sent, without any range check here. Per the doc
            // comments on Search and FuzzySearch, pageIndex counts from zero.
            SqlParameter sqlParamPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            sqlParamPageIndex.Value = pageIndex;
            lstParams.Add(sqlParamPageIndex);

            SqlParameter sqlParamPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            sqlParamPageSize.Value = pageSize;
            lstParams.Add(sqlParamPageSize);


            // @orderby is added only when Validation.ValidateNull(orderBy) is false; otherwise the
            // parameter is left out of the call entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter sqlParamOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                sqlParamOrderBy.Value = orderBy;
                lstParams.Add(sqlParamOrderBy);
            }
            // @desc is always sent, unlike @orderby, so the procedure receives a direction even
            // when no sort column is given.
            SqlParameter sqlParamDesc = new SqlParameter("@desc", SqlDbType.Bit);
            sqlParamDesc.Value = isDesc;
            lstParams.Add(sqlParamDesc);

            // @userrole follows the same rule as @orderby and is sent only when
            // ValidateNull(userRole) is false. It is declared as VarChar with a size of 4000.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter sqlParamUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                sqlParamUserRole.Value = userRole;
                lstParams.Add(sqlParamUserRole);
            }


            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);

                dataReader = new SqlDataReaderDecorator(reader);
                // Every returned row becomes one entity. An empty result yields an empty list,
                // never null.
                while (dataReader.Read())
                {
                    com.solletra.project.module.bases.Entity entity = NewEntityFromReader(dataReader);
                    // The cast is valid because NewEntityFromReader in this class always creates a
                    // ProjectApplyMajorDetails10Info.
                    lstEntitys.Add((com.solletra.project.module.bases.ProjectApplyMajorDetails10Info)entity);
                }

            }
            catch (SqlException exp)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp), exp.Number + 100000, exp);
            }
            catch (Exception exp)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return lstEntitys;
        }

        /// <summary>
        /// 获取批复项目明细表专业与数量对应记录总数。
        /// </summary>
        /// <param name="info">批复项目明细表专业与数量对应模糊查询条件实体</param>
        /// <returns>批复项目明细表专业与数量对应记录总数</returns>
        public int GetFuzzyCount(com.solletra.project.module.bases.ProjectApplyMajorDetails10FuzzyInfo info, string userRole)
        {
            // Uses the same "fuzzysearch" procedure as FuzzySearch; GetCountHelp switches it into
            // counting mode.
            string spPreFix = info.GetSPPrefix();
            string SPName = GetSPName(spPreFix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取批复项目明细表专业与数量对应记录总数。
        /// </summary>
        /// <param name="info">批复项目明细表专业与数量对应查询条件实体</param>
        /// <returns>批复项目明细表专业与数量对应记录总数</returns>
        public int GetCount(com.solletra.project.module.bases.ProjectApplyMajorDetails10Info info, string userRole)
        {
            // Uses the same "search" procedure as Search, so the count matches the filters of the
            // listing.
            string spPreFix = info.GetSPPrefix();
            string SPName = GetSPName(spPreFix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int totalCount = 0;

            //增加查询记录数参数
            SqlParameter sqlParamCount = new SqlParameter("@docount", SqlDbType.Bit);
            sqlParamCount.Value = true;
            lstParams.Add(sqlParamCount);

            // The role is added under the same ValidateNull rule as in SearchHelp, so a count and
            // a listing with the same inputs send the same role parameter.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter sqlParamUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                sqlParamUserRole.Value = userRole;
                lstParams.Add(sqlParamUserRole);
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);

                dataReader = new SqlDataReaderDecorator(reader);
                // Column 0 of each row overwrites totalCount, so the value from the last row with
                // a non-NULL count wins. With no rows, or only NULLs, the result stays 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        totalCount = dataReader.GetInt32(0);
                }

            }
            catch (SqlException exp)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp), exp.Number + 100000, exp);
            }
            catch (Exception exp)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return totalCount;
        }

        /// <summary>
        /// Created once, when the type is first initialised; GetInstance hands out this object.
        /// </summary>
        private static DBProjectApplyMajorDetails10 instance = new DBProjectApplyMajorDetails10();
    }
}

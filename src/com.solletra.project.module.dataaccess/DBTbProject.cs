/*
 * Maps rows of the project application summary table to TbProjectInfo entities and runs that
 * table's stored procedures through one shared DBTbProject instance. Insert and Update delegate to
 * DBBase, and Delete and GetByID call fixed procedures keyed by @tbprojectid. The search and count
 * methods pick a procedure through GetSPName from the info object's prefix. SearchHelp or
 * GetCountHelp then adds paging, ordering, role or count parameters and reads the results, and
 * database failures are rethrown as ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility ;
namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// TbProject数据访问操作类
    /// TbProject:项目申报汇总表
    /// </summary>
    public class DBTbProject : DBBase
    {
        /// <summary>
        /// Initialized once on first use of the type. The protected constructor keeps outside
        /// callers on GetInstance, so everyone shares this instance, which holds no per-call state.
        /// </summary>
        private static DBTbProject instance = new DBTbProject();
        /// <summary>
        /// DBTbProject构造函数
        /// </summary>
        protected DBTbProject()
        {

        }
        /// <summary>
        /// 获取DBTbProject的单例模式对象
        /// </summary>
        /// <returns>DBTbProject的实例对象</returns>
        public static DBTbProject GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// 根据数据源信息构造TbProject类
        /// </summary>
        /// <param name="dataReader">数据源Reader</param>
        /// <returns>TbProject实体类</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
               // Reads 16 columns by ordinal (0 to 15), so the getbyid and search procedures must
               // return them in exactly this order.
               TbProjectInfo result = new TbProjectInfo();
                // The TbProjectID key in column 0 is read without a null check and must never be
                // null in any returned row.
                result.TbProjectID = dataReader.GetInt32(0);
            // Columns 0 and 1 are the only integers. Every other column, including NewFund,
            // ApplyFund and HelpFund in columns 7 to 9, is read as a string, so fund values arrive
            // as text.
            if (!dataReader.IsDBNull(1))
                {
                result.ProjectID = dataReader.GetInt32(1);
            }
            // A null column is skipped and leaves the property at the value a new TbProjectInfo
            // starts with.
            if (!dataReader.IsDBNull(2))
            {
                result.ProjectName = dataReader.GetString(2);
            }
            if (!dataReader.IsDBNull(3))
            {
                result.TeckAear = dataReader.GetString(3);
            }
            if (!dataReader.IsDBNull(4))
            {
                result.OriginUnit = dataReader.GetString(4);
            }
            if (!dataReader.IsDBNull(5))
            {
                result.Unit = dataReader.GetString(5);
            }
            if (!dataReader.IsDBNull(6))
            {
                result.AddUnit = dataReader.GetString(6);
            }
            if (!dataReader.IsDBNull(7))
            {
                result.NewFund = dataReader.GetString(7);
            }
            if (!dataReader.IsDBNull(8))
            {
                result.ApplyFund = dataReader.GetString(8);
            }
            if (!dataReader.IsDBNull(9))
            {
                result.HelpFund = dataReader.GetString(9);
            }
            if (!dataReader.IsDBNull(10))
            {
                result.Opinion = dataReader.GetString(10);
            }
            if (!dataReader.IsDBNull(11))
            {
                result.BeiYong1 = dataReader.GetString(11);
            }
            if (!dataReader.IsDBNull(12))
            {
                result.BeiYong2 = dataReader.GetString(12);
            }
            if (!dataReader.IsDBNull(13))
            {
                result.BeiYong3 = dataReader.GetString(13);
            }
            if (!dataReader.IsDBNull(14))
            {
                result.BeiYong4 = dataReader.GetString(14);
            }
            if (!dataReader.IsDBNull(15))
            {
                result.BeiYong5 = dataReader.GetString(15);
            }
            // Returned as Entity; GetByID and SearchHelp cast it back to TbProjectInfo.
            return result;
        }

        /// <summary>
        /// 创建一个
        /// </summary>
        /// <param name="info">TbProject的实体对象</param>
        /// <returns>返回主键编号</returns>
        public int Insert(TbProjectInfo info)
        {
            // Returns whatever key DBBase.Insert yields for the new row.
            return base.Insert(info);
        }

        /// <summary>
        /// 修改一个
        /// </summary>
        /// <param name="info">TbProject的实体对象</param>
        public void Update(TbProjectInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 根据主键删除一个
        /// </summary>
        /// <param name="tbprojectid">主键</param>
        public void Delete(int tbprojectid)
        {
            // Sends one 4-byte integer @tbprojectid parameter, whose name must match the one
            // tbproject_delete declares.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramTBProjectID = new SqlParameter("@tbprojectid", System.Data.SqlDbType.Int, 4);
            paramTBProjectID.Value = tbprojectid;
            lstParams.Add(paramTBProjectID);
            try
            {
                string spName = "tbproject_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // Only Delete reports the exception through the debug dialog before rethrowing;
                // GetByID and the search helpers do not.
                ApplicationLog.ShowDebugDialog(ex);
                // For a SQL error numbered 2627 the ProjectException code is 102627, and the
                // original exception is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures lose the error code and inner exception, and only the stack
                // trace text remains.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 查询一个
        /// </summary>
        /// <param name="tbprojectid">主键</param>
        /// <returns>TbProject实体类</returns>
        public TbProjectInfo GetByID(int tbprojectid)
        {
            // Returned as null when tbproject_getbyid yields no row.
            TbProjectInfo result = null;
            SqlDataReaderDecorator sqlReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramTBProjectID = new SqlParameter("@tbprojectid", System.Data.SqlDbType.Int, 4);
            paramTBProjectID.Value = tbprojectid;
            lstParams.Add(paramTBProjectID);
            try
            {
            string spName = "tbproject_getbyid";
                SqlDataReader reader = DBHelper.ExecuteReader(spName, lstParams.ToArray());
                sqlReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped, and any extra rows are ignored.
                if (sqlReader.Read())
                {
                    result = (TbProjectInfo)NewEntityFromReader(sqlReader);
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
                // Closing in finally releases the reader even if mapping throws. The null check
                // covers a failure inside ExecuteReader, before the reader exists.
                if (sqlReader != null)
                {
                    sqlReader.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 搜索类
        /// 分页
        /// </summary>
        /// <param name="info">条件查询实体类</param>
        /// <param name="pageIndex">页数0为不分页查询，1为第一页</param>
        /// <param name="pageSize">每页记录数，0为不分页查询，-1为取所有内容</param>
        /// <param name="orderBy">排序字段，为空时不传入</param>
        /// <param name="isDesc">true为desc,false为asc</param>
        /// <returns>TbProject列表，如果无任何记录则为空列表</returns>
        public List<TbProjectInfo> FuzzySearch(TbProjectFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Fuzzy search uses the fuzzysearch procedure for the info's prefix, and GetFuzzyCount
            // uses that same procedure in count mode.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 搜索类
        /// 分页
        /// </summary>
        /// <param name="info">条件查询实体类</param>
        /// <param name="pageIndex">页数0为不分页查询，1为第一页</param>
        /// <param name="pageSize">每页记录数，0为不分页查询，-1为取所有内容</param>
        /// <param name="orderBy">排序字段，为空时不传入</param>
        /// <param name="isDesc">true为desc,false为asc</param>
        /// <returns>TbProject列表，如果无任何记录则为空列表</returns>
        public List<TbProjectInfo> Search(TbProjectInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Exact-match variant using the search procedure. Like FuzzySearch, it builds a fresh
            // parameter list from the info object on each call.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 搜索类帮助
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">存储过程参数列表</param>
        /// <param name="pageIndex">页数0为不分页查询，1为第一页</param>
        /// <param name="pageSize">每页记录数，0为不分页查询，-1为取所有内容</param>
        /// <param name="isDesc">true为desc,false为asc</param>
        /// <returns>TbProject列表，如果无任何记录则为空列表</returns>
        public List<TbProjectInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // lstParams is extended in place with the paging and sorting parameters, so a list
            // must not be reused for a second call.
            List<TbProjectInfo> result = new List<TbProjectInfo>();
                SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
                paramPageIndex.Value = pageIndex;
                lstParams.Add(paramPageIndex);
                SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
                paramPageSize.Value = pageSize;
                lstParams.Add(paramPageSize);
                // Without a usable orderBy the @orderby parameter is omitted entirely, so the
                // procedure must supply its own default for it.
                if (!Validation.ValidateNull(orderBy))
                {
                    SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                    paramOrderBy.Value = orderBy;
                    lstParams.Add(paramOrderBy);
                }
                // @desc is sent on every call, whether or not @orderby is.
                SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
                paramIsDesc.Value = isDesc;
                lstParams.Add(paramIsDesc);
            // @userrole is added only when userRole passes the same ValidateNull check. Otherwise
            // the procedure runs without it.
            if(!Validation.ValidateNull(userRole))
                {
                    SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                    paramUserRole.Value = userRole;
                    lstParams.Add(paramUserRole);
                }
            SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator sqlReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                sqlReader = new SqlDataReaderDecorator(reader);
                // Rows are collected in procedure order, and when none match an empty list is
                // returned.
                while (sqlReader.Read())
                {
                    Entity entity = NewEntityFromReader(sqlReader);
                    result.Add((TbProjectInfo)entity);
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
                    if (sqlReader != null)
                    {
                        sqlReader.Close();
                    }
                }
            return result;
        }

        /// <summary>
        /// 搜索类
        /// 获得记录数
        /// </summary>
        /// <param name="info">条件查询实体类</param>
        /// <returns>记录数</returns>
        public int GetFuzzyCount(TbProjectFuzzyInfo info, string userRole)
        {
            // Counting shares the fuzzysearch procedure and the same GetSqlParameters call, so the
            // count's filters match those of FuzzySearch.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        /// <summary>
        /// 搜索类
        /// 获得记录数
        /// </summary>
        /// <param name="info">条件查询实体类</param>
        /// <returns>记录数</returns>
        public int GetCount(TbProjectInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        /// <summary>
        /// 搜索类帮助
        /// 获得记录数
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">存储过程参数列表</param>
        /// <returns>记录数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
                int nRowCount = 0;
                // Setting @docount to true switches the search procedure to returning a count.
                // Paging and ordering parameters are not added here.
                SqlParameter param = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
                param.Value = true;
                lstParams.Add(param);
                if(!Validation.ValidateNull(userRole))
                {
                    SqlParameter paramIsDesc = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                    paramIsDesc.Value = userRole;
                    lstParams.Add(paramIsDesc);
                }
                SqlParameter[] sqlParams = lstParams.ToArray();
                SqlDataReaderDecorator sqlReader = null;
                try
                {
                    SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                    sqlReader = new SqlDataReaderDecorator(reader);
                    // Reads all rows and keeps the first column of the last row whose value is
                    // non-null. With no rows or only nulls the result remains 0.
                    while (sqlReader.Read())
                    {
                        if (!sqlReader.IsDBNull(0))
                        {
                            nRowCount = sqlReader.GetInt32(0);
                        }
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
                    if (sqlReader != null)
                    {
                        sqlReader.Close();
                    }
                }
                return nRowCount;
        }
    }
}

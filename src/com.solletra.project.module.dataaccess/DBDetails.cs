/*
 * Maps rows of the project application detail table to DetailsInfo entities and runs that table's
 * stored procedures through one shared DBDetails instance. Insert and Update hand the entity to
 * DBBase, while Delete and GetByID call fixed procedures with one integer key. Search and
 * FuzzySearch get a procedure name from GetSPName using the entity's prefix and a suffix, then
 * collect the entity's parameters. They pass these to SearchHelp, which appends paging, ordering
 * and role parameters and maps every returned row through NewEntityFromReader. GetCount and
 * GetFuzzyCount send the same procedures with @docount set and read back one integer, and database
 * failures come back as ProjectException.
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
    /// Details数据访问操作类
    /// Details:项目申报详情表
    /// </summary>
    public class DBDetails : DBBase
    {
        /// <summary>
        /// Created once when the type is first used. Because the constructor is protected, callers
        /// outside the class hierarchy reach the object only through GetInstance, so all callers
        /// share this instance, which keeps no per-call state.
        /// </summary>
        private static DBDetails instance = new DBDetails();
        /// <summary>
        /// DBDetails构造函数
        /// </summary>
        protected DBDetails()
        {

        }
        /// <summary>
        /// 获取DBDetails的单例模式对象
        /// </summary>
        /// <returns>DBDetails的实例对象</returns>
        public static DBDetails GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// 根据数据源信息构造Details类
        /// </summary>
        /// <param name="dataReader">数据源Reader</param>
        /// <returns>Details实体类</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
               // Maps one row by column position, not by name, so the procedure's select list must
               // keep exactly this order of 34 columns (0 to 33). Adding or moving a column in a
               // procedure shifts every later field.
               DetailsInfo result = new DetailsInfo();
                // The key in column 0 is read without a null check, so every row the procedures
                // return must carry a non-null DetailsId.
                result.DetailsId = dataReader.GetInt32(0);
            // Each remaining column is copied only when it is not DBNull. A null column leaves the
            // property at whatever value a new DetailsInfo starts with.
            if (!dataReader.IsDBNull(1))
                {
                result.ProjectID = dataReader.GetInt32(1);
            }
            if (!dataReader.IsDBNull(2))
            {
                result.Title = dataReader.GetString(2);
            }
            if (!dataReader.IsDBNull(3))
            {
                result.Feture = dataReader.GetString(3);
            }
            if (!dataReader.IsDBNull(4))
            {
                result.Address = dataReader.GetString(4);
            }
            if (!dataReader.IsDBNull(5))
            {
                result.Zip = dataReader.GetString(5);
            }
            if (!dataReader.IsDBNull(6))
            {
                // Income, Profit, Come, Semior, Doctor, Funds1 and Funds2 (columns 6, 7, 8, 10,
                // 11, 16 and 22) are read with GetDouble, so the procedures must return those
                // columns with a type GetDouble can read.
                result.Income = dataReader.GetDouble(6);
            }
            if (!dataReader.IsDBNull(7))
            {
                result.Profit = dataReader.GetDouble(7);
            }
            if (!dataReader.IsDBNull(8))
            {
                result.Come = dataReader.GetDouble(8);
            }
            if (!dataReader.IsDBNull(9))
            {
                // Reseachers in column 9 is read as an integer, like ProjectID in column 1. All
                // columns not listed as integers or doubles are read as strings.
                result.Reseachers = dataReader.GetInt32(9);
            }
            if (!dataReader.IsDBNull(10))
            {
                result.Semior = dataReader.GetDouble(10);
            }
            if (!dataReader.IsDBNull(11))
            {
                result.Doctor = dataReader.GetDouble(11);
            }
            if (!dataReader.IsDBNull(12))
            {
                result.TechName1 = dataReader.GetString(12);
            }
            if (!dataReader.IsDBNull(13))
            {
                result.Zone1 = dataReader.GetString(13);
            }
            if (!dataReader.IsDBNull(14))
            {
                result.Zone11 = dataReader.GetString(14);
            }
            if (!dataReader.IsDBNull(15))
            {
                result.Years1 = dataReader.GetString(15);
            }
            if (!dataReader.IsDBNull(16))
            {
                result.Funds1 = dataReader.GetDouble(16);
            }
            if (!dataReader.IsDBNull(17))
            {
                result.Introduct = dataReader.GetString(17);
            }
            if (!dataReader.IsDBNull(18))
            {
                result.TechName2 = dataReader.GetString(18);
            }
            if (!dataReader.IsDBNull(19))
            {
                result.Zone2 = dataReader.GetString(19);
            }
            if (!dataReader.IsDBNull(20))
            {
                result.Zone22 = dataReader.GetString(20);
            }
            if (!dataReader.IsDBNull(21))
            {
                result.Years2 = dataReader.GetString(21);
            }
            if (!dataReader.IsDBNull(22))
            {
                result.Funds2 = dataReader.GetDouble(22);
            }
            if (!dataReader.IsDBNull(23))
            {
                result.Way = dataReader.GetString(23);
            }
            if (!dataReader.IsDBNull(24))
            {
                result.Contents = dataReader.GetString(24);
            }
            if (!dataReader.IsDBNull(25))
            {
                result.Indexs = dataReader.GetString(25);
            }
            if (!dataReader.IsDBNull(26))
            {
                result.Basic = dataReader.GetString(26);
            }
            if (!dataReader.IsDBNull(27))
            {
                result.Socienty = dataReader.GetString(27);
            }
            if (!dataReader.IsDBNull(28))
            {
                result.Desc1 = dataReader.GetString(28);
            }
            if (!dataReader.IsDBNull(29))
            {
                result.Beiz1 = dataReader.GetString(29);
            }
            if (!dataReader.IsDBNull(30))
            {
                result.Beiz2 = dataReader.GetString(30);
            }
            if (!dataReader.IsDBNull(31))
            {
                result.Beiz3 = dataReader.GetString(31);
            }
            if (!dataReader.IsDBNull(32))
            {
                result.Beiz4 = dataReader.GetString(32);
            }
            if (!dataReader.IsDBNull(33))
            {
                result.Beiz5 = dataReader.GetString(33);
            }
            // Returned as the base Entity type, which GetByID and SearchHelp cast back to
            // DetailsInfo.
            return result;
        }

        /// <summary>
        /// 创建一个
        /// </summary>
        /// <param name="info">Details的实体对象</param>
        /// <returns>返回主键编号</returns>
        public int Insert(DetailsInfo info)
        {
            // Delegates to DBBase.Insert and returns the primary key value that call produces.
            return base.Insert(info);
        }

        /// <summary>
        /// 修改一个
        /// </summary>
        /// <param name="info">Details的实体对象</param>
        public void Update(DetailsInfo info)
        {
            // Delegates the whole update to DBBase.Update. This typed overload only restricts
            // callers to passing a DetailsInfo.
            base.Update(info);
        }

        /// <summary>
        /// 根据主键删除一个
        /// </summary>
        /// <param name="detailsid">主键</param>
        public void Delete(int detailsid)
        {
            // The key travels as a single 4-byte integer parameter named @detailsid, which must
            // match the parameter name declared by details_delete.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramDetailsId = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            paramDetailsId.Value = detailsid;
            lstParams.Add(paramDetailsId);
            try
            {
                string spName = "details_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // Unlike the read methods, Delete shows the debug dialog before wrapping the
                // error, so a failed delete is reported there as well as to the caller.
                ApplicationLog.ShowDebugDialog(ex);
                // SQL errors are rethrown with code 100000 plus the server error number, so server
                // error 547 becomes 100547. The original exception is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any other failure is wrapped with only the stack trace text, without an error
                // code or inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 查询一个
        /// </summary>
        /// <param name="detailsid">主键</param>
        /// <returns>Details实体类</returns>
        public DetailsInfo GetByID(int detailsid)
        {
            // Stays null when the procedure returns no row, so callers must check for null instead
            // of expecting an exception for a missing key.
            DetailsInfo result = null;
            SqlDataReaderDecorator sqlReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramDetailsId = new SqlParameter("@detailsid", System.Data.SqlDbType.Int, 4);
            paramDetailsId.Value = detailsid;
            lstParams.Add(paramDetailsId);
            try
            {
            string spName = "details_getbyid";
                SqlDataReader reader = DBHelper.ExecuteReader(spName, lstParams.ToArray());
                sqlReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows from details_getbyid are ignored.
                if (sqlReader.Read())
                {
                    result = (DetailsInfo)NewEntityFromReader(sqlReader);
                }
            }
            catch (SqlException ex)
            {
                // Uses the same error code mapping as Delete (100000 plus the SQL error number)
                // but shows no debug dialog.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The reader is closed in finally so it is released even when mapping a row
                // throws. It is still null here if ExecuteReader itself failed, hence the check.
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
        /// <returns>Details列表，如果无任何记录则为空列表</returns>
        public List<DetailsInfo> FuzzySearch(DetailsFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The parameter list comes from the fuzzy info object, and SearchHelp extends it in
            // place before calling the procedure.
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
        /// <returns>Details列表，如果无任何记录则为空列表</returns>
        public List<DetailsInfo> Search(DetailsInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Follows the same flow as FuzzySearch but with the exact-match DetailsInfo and the
            // search suffix.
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
        /// <returns>Details列表，如果无任何记录则为空列表</returns>
        public List<DetailsInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The caller's lstParams list is modified in place, so each call needs a freshly built
            // list, as Search and FuzzySearch provide.
            List<DetailsInfo> result = new List<DetailsInfo>();
                SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
                // pageIndex and pageSize are passed through unchecked, so any meaning of values
                // such as 0 or -1 is decided inside the procedure.
                paramPageIndex.Value = pageIndex;
                lstParams.Add(paramPageIndex);
                SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
                paramPageSize.Value = pageSize;
                lstParams.Add(paramPageSize);
                // @orderby is added only when Validation.ValidateNull returns false for orderBy,
                // so the procedure must declare a default for @orderby.
                if (!Validation.ValidateNull(orderBy))
                {
                    SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                    paramOrderBy.Value = orderBy;
                    lstParams.Add(paramOrderBy);
                }
                // @desc is always sent, even when no @orderby parameter was added.
                SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
                paramIsDesc.Value = isDesc;
                lstParams.Add(paramIsDesc);
            // @userrole follows the same rule as @orderby and is omitted when ValidateNull returns
            // true for userRole.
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
                // Every returned row becomes one entity, and rows keep the order in which the
                // procedure returns them.
                while (sqlReader.Read())
                {
                    Entity entity = NewEntityFromReader(sqlReader);
                    result.Add((DetailsInfo)entity);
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
            // With no matching rows the loop never runs, and an empty list, not null, is returned.
            return result;
        }

        /// <summary>
        /// 搜索类
        /// 获得记录数
        /// </summary>
        /// <param name="info">条件查询实体类</param>
        /// <returns>记录数</returns>
        public int GetFuzzyCount(DetailsFuzzyInfo info, string userRole)
        {
            // Counting reuses the fuzzysearch procedure with the same filter parameters, and
            // GetCountHelp switches that procedure to count mode.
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
        public int GetCount(DetailsInfo info, string userRole)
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
                // Stays 0 when the procedure returns no row or returns only null first columns.
                int nRowCount = 0;
                // Setting @docount to true asks the shared search procedure for a count instead of
                // rows. No paging, ordering or direction parameters are sent in this mode.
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
                    // Every row is read, and each non-null first column overwrites nRowCount, so
                    // the last such value wins. For example, rows holding 5 and then 7 return 7.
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

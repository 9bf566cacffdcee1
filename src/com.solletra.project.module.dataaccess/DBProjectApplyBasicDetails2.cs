/*
 * Maps rows of the projectapplybasicdetails2 table, 44 columns of strings, integers and dates, to
 * ProjectApplyBasicDetails2Info objects and back through stored procedures run via DBHelper. One
 * shared instance serves all calls. Insert and Update defer to DBBase. Delete and GetByID send a
 * single @detailsid parameter to fixed procedure names. Search and FuzzySearch get their procedure
 * name and filter parameters from the info object and pass them to SearchHelp, which adds paging,
 * ordering and role parameters before mapping each row. GetCount and GetFuzzyCount reuse those
 * procedure names through GetCountHelp, which adds @docount so a count comes back instead of rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 数据库表 projectapplybasicdetails2 的数据库访问。
    /// </summary>
    public class DBProjectApplyBasicDetails2 : DBBase
    {
        /// <summary>
        /// Created once with the type; the protected constructor leaves GetInstance as the way for
        /// other code to reach this instance.
        /// </summary>
        private static DBProjectApplyBasicDetails2 instance = new DBProjectApplyBasicDetails2();
        protected DBProjectApplyBasicDetails2() { }
        public static DBProjectApplyBasicDetails2 GetInstance() { return instance; }


        /// <summary>
        /// The mapping is positional: the getbyid and search procedures must return columns 0 to 43
        /// in exactly this order, and each getter must match its column's type. Integers sit in
        /// columns 1 and 7 to 13, dates in 17, 30, 34, 42 and 43, and strings everywhere else. A
        /// NULL in any column after the key leaves the property at its initial value.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyBasicDetails2Info info = new ProjectApplyBasicDetails2Info();

            // Column 0 is read with no null check, so each row must carry a non-null integer key
            // there.
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            // Columns 2 to 6 are character data read with GetString.
            if (!dataReader.IsDBNull(2)) info.ProState = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ProStep = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.ProTlavel = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ProTsource = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ProArea = dataReader.GetString(6);
            // Columns 7 through 13 are read with GetInt32, so the procedures must return integer
            // values there. A NULL keeps the property's initial value rather than becoming 0
            // through this code.
            if (!dataReader.IsDBNull(7)) info.ProApplyNum = dataReader.GetInt32(7);
            if (!dataReader.IsDBNull(8)) info.ProGrantNum = dataReader.GetInt32(8);
            if (!dataReader.IsDBNull(9)) info.ProFapplyNum = dataReader.GetInt32(9);
            if (!dataReader.IsDBNull(10)) info.ProFgrantNum = dataReader.GetInt32(10);
            if (!dataReader.IsDBNull(11)) info.ProNapplyNum = dataReader.GetInt32(11);
            if (!dataReader.IsDBNull(12)) info.ProNgrantNum = dataReader.GetInt32(12);
            if (!dataReader.IsDBNull(13)) info.ProSoftNum = dataReader.GetInt32(13);
            // Columns 14 to 16 return to strings.
            if (!dataReader.IsDBNull(14)) info.ProQuestion = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) info.ProName1 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) info.ProSex = dataReader.GetString(16);
            // Column 17 is the first date column, read with GetDateTime.
            if (!dataReader.IsDBNull(17)) info.ProBirth = dataReader.GetDateTime(17);
            if (!dataReader.IsDBNull(18)) info.ProBest = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19)) info.ProXw = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20)) info.ProZw = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21)) info.ProZc = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22)) info.ProEmiall = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23)) info.ProPhone = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24)) info.ProCer1 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) info.ProID1 = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26)) info.ProZy = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27)) info.ProName2 = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28)) info.ProCer2 = dataReader.GetString(28);
            if (!dataReader.IsDBNull(29)) info.ProID2 = dataReader.GetString(29);
            // Columns 30 and 34 are also dates, matching column 17; the string columns around them
            // use GetString.
            if (!dataReader.IsDBNull(30)) info.ProBirth2 = dataReader.GetDateTime(30);
            if (!dataReader.IsDBNull(31)) info.ProName3 = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32)) info.ProCer3 = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33)) info.ProID3 = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34)) info.ProBirth3 = dataReader.GetDateTime(34);
            if (!dataReader.IsDBNull(35)) info.ProjectLink = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36)) info.ProjectTitle = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37)) info.ProjectTel = dataReader.GetString(37);
            if (!dataReader.IsDBNull(38)) info.ProjectPhone = dataReader.GetString(38);
            if (!dataReader.IsDBNull(39)) info.ProMain = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40)) info.ProFinished = dataReader.GetString(40);
            if (!dataReader.IsDBNull(41)) info.ProFw = dataReader.GetString(41);
            // The last two columns, 42 and 43, are both dates.
            if (!dataReader.IsDBNull(42)) info.ProStart = dataReader.GetDateTime(42);
            if (!dataReader.IsDBNull(43)) info.ProEnd = dataReader.GetDateTime(43);
            return info;
        }

        /// <summary>
        /// 添加一条记录。
        /// 如果该表定义有自动增加列，则返回值为添加记录的自动增加列值，否则为影响记录的行数。
        /// SPName is projectapplybasicdetails2_insert 
        /// </summary>
        public int Insert(ProjectApplyBasicDetails2Info info)
        {
            // All procedure and parameter handling for the insert happens in the DBBase
            // implementation.
            return base.Insert(info);
        }
        /// <summary>
        /// 根据 SPName 和 ParamList 修改一条记录。
        /// SPName is projectapplybasicdetails2_update 
        /// </summary>
        public void Update(ProjectApplyBasicDetails2Info info)
        {
            // Likewise handled entirely by DBBase.
            base.Update(info);
        }

        /// <summary>
        /// 根据detailsid删除一条记录。
        /// </summary>
        public void Delete(int detailsid)
        {
            // Only @detailsid is sent, and the procedure's result is not read. Nothing here checks
            // whether a matching row existed.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // CommandType.StoreProcedure 的情况下，只需要提供参数名
            SqlParameter paramdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            paramdetailsid.Value = detailsid;
            lstParams.Add(paramdetailsid);
            try
            {
                // CommandType.StoreProcedure 的情况下，直接提供存储过程名作为sql语句
                string spName = "projectapplybasicdetails2_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // Delete shows the debug dialog before rethrowing; the read methods below rethrow
                // without it.
                ApplicationLog.ShowDebugDialog(ex);
                // The ProjectException code is 100000 plus the SQL Server error number. For
                // example, Number 2601 becomes 102601. The SqlException is kept as the inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Other exceptions are wrapped with only their stack trace text, with no code and
                // no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// 根据detailsid查询数据库中是否存在该条记录。
        /// </summary>
        public ProjectApplyBasicDetails2Info GetByID(int detailsid)
        {
            // retObj remains null when no row comes back, and callers use that null to detect a
            // missing key.
            ProjectApplyBasicDetails2Info retObj = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramdetailsid = new SqlParameter("@detailsid", SqlDbType.Int,4);
            paramdetailsid.Value = detailsid;
            lstParams.Add(paramdetailsid);
            
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("projectapplybasicdetails2_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; further rows are not read.
                if (dataReader.Read())
                    retObj = (ProjectApplyBasicDetails2Info)NewEntityFromReader(dataReader);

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
                // Closed in finally so the reader is released on both paths. dataReader is null if
                // ExecuteReader itself threw.
                if (dataReader != null) dataReader.Close();
            }
            return retObj;
        }

        #region 取系统支持的查询

        #region 取得多项查询的数据集合
        
        /// <summary>
        /// 根据传入的搜索条件检索数据，加上paging的功能。
        /// 用于模糊查询时返回数据。
        /// </summary>
        public List<ProjectApplyBasicDetails2Info> FuzzySearch(ProjectApplyBasicDetails2FuzzyInfo info,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // The procedure name is GetSPName applied to the info's prefix and "fuzzysearch"; the
            // filter parameters come from the same info.
            string SPName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        
        /// <summary>
        /// 根据传入的搜索条件，检索数据，加上paging的功能
        /// </summary>
        public List<ProjectApplyBasicDetails2Info> Search(ProjectApplyBasicDetails2Info info,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Same flow as FuzzySearch, with the "search" suffix and the exact-match info type.
            string SPName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 提供系统支持的查询帮助函数，接受自行构造的查询存储过程名和查询参数，加上paging的功能。
        /// </summary>
        public List<ProjectApplyBasicDetails2Info> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The extra parameters are added to the caller's lstParams, not to a copy. Reusing
            // that list for another call would therefore send duplicate parameters.
            List<ProjectApplyBasicDetails2Info> infoList = new List<ProjectApplyBasicDetails2Info>();
            // 附加paging的参数
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);
            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);
            // 附加排序参数
            if (!Validation.ValidateNull(orderBy))
            {
                // @orderby is included only when Validation.ValidateNull returns false for
                // orderBy, and is declared as VarChar(100).
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }
            // 附加排序标识
            SqlParameter paramIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            // @desc is sent on every call, whether or not @orderby was added.
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // 附加userrole
            if (!Validation.ValidateNull(userRole))
            {
                // @userrole is added under the same condition, tested on userRole, with a declared
                // size of 4000.
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }


            // The array is taken after every parameter has been appended, so it carries the
            // filter, paging, ordering and role values together.
            SqlParameter[] sqlParams = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Rows are mapped one by one in the order returned. No rows yields an empty list,
                // not null.
                while (dataReader.Read())
                {
                    ProjectApplyBasicDetails2Info entity = (ProjectApplyBasicDetails2Info)NewEntityFromReader(dataReader);

                    infoList.Add(entity);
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

            return infoList;
        }

        #endregion  //多项查询

        #region 获取多项查询的总行数

        /// <summary>
        /// 获取ProjectApplyBasicDetails2FuzzyInfo类型模糊查询的总行数。
        /// </summary>
        public int GetFuzzyCount(ProjectApplyBasicDetails2FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Resolves the same procedure name as FuzzySearch, so the count covers the same
            // filter; GetCountHelp marks the call as a count.
            string SPName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取ProjectApplyBasicDetails2Info类型多项查询的总行数。
        /// </summary>
        public int GetCount(ProjectApplyBasicDetails2Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Resolves the same procedure name as Search for counting.
            string SPName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取多项查询总行数的帮助函数。
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // 0 is returned when the procedure gives no row or only NULL in column 0. This method
            // also appends to the caller's list.
            int retVal = 0;
            // 附加决定返回查询数据还是总行数的参数
            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            // Setting @docount to true is what separates this call from a data search on the same
            // procedure. No paging or ordering parameters are added here.
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

             // 附加userrole
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // All rows are read, and the last non-null column 0 value is returned. For rows
                // holding 40 and then 41, the result is 41.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) retVal = dataReader.GetInt32(0);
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

            return retVal;
        }

        #endregion

        #endregion
    }
}

/*
 * Maps rows of the projectapplybasicdetails1 table to ProjectApplyBasicDetails1Info objects and
 * back through stored procedures called via DBHelper, all through one shared instance. Insert and
 * Update pass the entity to the DBBase base class. Delete and GetByID build a single
 * @detailsmainid parameter and call fixed procedure names. Search and FuzzySearch take their
 * procedure name and filter parameters from the info object; SearchHelp then appends paging,
 * ordering and role parameters and turns each returned row into an entity with
 * NewEntityFromReader. GetCount and GetFuzzyCount resolve the same procedure names but go through
 * GetCountHelp, which adds @docount so the call returns a count.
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
    /// 数据库表 projectapplybasicdetails1 的数据库访问。
    /// </summary>
    public class DBProjectApplyBasicDetails1 : DBBase
    {
        /// <summary>
        /// The instance is created once with the type, and the protected constructor stops code
        /// outside the class and its subclasses from making more, so callers share it through
        /// GetInstance.
        /// </summary>
        private static DBProjectApplyBasicDetails1 instance = new DBProjectApplyBasicDetails1();
        protected DBProjectApplyBasicDetails1() { }
        public static DBProjectApplyBasicDetails1 GetInstance() { return instance; }


        /// <summary>
        /// Columns are read by position, so the procedures feeding this method must return their
        /// columns in exactly this order. For example, column 2 always lands in ProUName1. A
        /// nullable column holding NULL is skipped, which leaves the property at the value a new
        /// ProjectApplyBasicDetails1Info gives it.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyBasicDetails1Info info = new ProjectApplyBasicDetails1Info();

            // The key in column 0 is read without a null check, so every row must carry a non-null
            // integer there.
            info.DetailsMainID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            // Columns 2 through 17 are all read with GetString, so each must hold character data
            // when it is not NULL.
            if (!dataReader.IsDBNull(2)) info.ProUName1 = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ProAddress1 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.ProUnitTyle1 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ProLink1 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ProTel1 = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.ProXs1 = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.ProUName2 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.ProAddress2 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.ProUnitTyle2 = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.ProLink2 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.ProTel2 = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) info.ProXs2 = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) info.ProUName3 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) info.ProXs3 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) info.ProUName4 = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17)) info.ProXs4 = dataReader.GetString(17);
            return info;
        }

        /// <summary>
        /// 添加一条记录。
        /// 如果该表定义有自动增加列，则返回值为添加记录的自动增加列值，否则为影响记录的行数。
        /// SPName is projectapplybasicdetails1_insert 
        /// </summary>
        public int Insert(ProjectApplyBasicDetails1Info info)
        {
            // Choosing the procedure and building its parameters from info are left entirely to
            // the DBBase implementation.
            return base.Insert(info);
        }
        /// <summary>
        /// 根据 SPName 和 ParamList 修改一条记录。
        /// SPName is projectapplybasicdetails1_update 
        /// </summary>
        public void Update(ProjectApplyBasicDetails1Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 根据detailsmainid删除一条记录。
        /// </summary>
        public void Delete(int detailsmainid)
        {
            // Only the key parameter is sent and no result is read, so nothing here checks whether
            // a row was actually removed.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // CommandType.StoreProcedure 的情况下，只需要提供参数名
            SqlParameter paramdetailsmainid = new SqlParameter("@detailsmainid", SqlDbType.Int, 4);
            paramdetailsmainid.Value = detailsmainid;
            lstParams.Add(paramdetailsmainid);
            try
            {
                // CommandType.StoreProcedure 的情况下，直接提供存储过程名作为sql语句
                string spName = "projectapplybasicdetails1_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // Delete shows the debug dialog before rethrowing; GetByID and the search helpers
                // below rethrow without it.
                ApplicationLog.ShowDebugDialog(ex);
                // The SQL Server error number is offset by 100000 to form the ProjectException
                // code. An SqlException with Number 547 is reported as 100547, and the original
                // exception is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Failures that are not SqlException are wrapped with only the stack trace text,
                // with no numeric code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// 根据detailsmainid查询数据库中是否存在该条记录。
        /// </summary>
        public ProjectApplyBasicDetails1Info GetByID(int detailsmainid)
        {
            // retObj stays null when the procedure returns no row, and that null is how a caller
            // learns the key was not found.
            ProjectApplyBasicDetails1Info retObj = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramdetailsmainid = new SqlParameter("@detailsmainid", SqlDbType.Int,4);
            paramdetailsmainid.Value = detailsmainid;
            lstParams.Add(paramdetailsmainid);
            
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("projectapplybasicdetails1_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows from the procedure are ignored.
                if (dataReader.Read())
                    retObj = (ProjectApplyBasicDetails1Info)NewEntityFromReader(dataReader);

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
                // The reader is closed on both success and failure. dataReader is still null if
                // ExecuteReader threw, hence the check.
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
        public List<ProjectApplyBasicDetails1Info> FuzzySearch(ProjectApplyBasicDetails1FuzzyInfo info,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // GetSPName combines the info's prefix with the "fuzzysearch" suffix. The filter
            // parameters come from the same info object.
            string SPName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        
        /// <summary>
        /// 根据传入的搜索条件，检索数据，加上paging的功能
        /// </summary>
        public List<ProjectApplyBasicDetails1Info> Search(ProjectApplyBasicDetails1Info info,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Same path as FuzzySearch, but with the "search" suffix and the exact-match info
            // type.
            string SPName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 提供系统支持的查询帮助函数，接受自行构造的查询存储过程名和查询参数，加上paging的功能。
        /// </summary>
        public List<ProjectApplyBasicDetails1Info> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Paging, ordering and role parameters are appended to the caller's own lstParams
            // list. Passing the same list to a second call would therefore send each of them
            // twice.
            List<ProjectApplyBasicDetails1Info> infoList = new List<ProjectApplyBasicDetails1Info>();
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
                // @orderby is added only when Validation.ValidateNull returns false for orderBy;
                // otherwise the parameter is left out entirely.
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }
            // 附加排序标识
            SqlParameter paramIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            // @desc is always sent, even when no @orderby was added.
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // 附加userrole
            if (!Validation.ValidateNull(userRole))
            {
                // @userrole follows the same rule as @orderby, added only when ValidateNull
                // returns false for userRole.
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
                // Each returned row becomes one entity, kept in the order the procedure returns
                // them. An empty result gives an empty list, never null.
                while (dataReader.Read())
                {
                    ProjectApplyBasicDetails1Info entity = (ProjectApplyBasicDetails1Info)NewEntityFromReader(dataReader);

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
        /// 获取ProjectApplyBasicDetails1FuzzyInfo类型模糊查询的总行数。
        /// </summary>
        public int GetFuzzyCount(ProjectApplyBasicDetails1FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Resolves the same procedure name as FuzzySearch; GetCountHelp then marks the call as
            // a count request.
            string SPName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取ProjectApplyBasicDetails1Info类型多项查询的总行数。
        /// </summary>
        public int GetCount(ProjectApplyBasicDetails1Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Resolves the same procedure name as Search, so the count is taken over the same
            // filter parameters.
            string SPName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 获取多项查询总行数的帮助函数。
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // retVal starts at 0, and 0 is returned when the procedure yields no rows or only NULL
            // in column 0. Like SearchHelp, this method appends to the caller's list.
            int retVal = 0;
            // 附加决定返回查询数据还是总行数的参数
            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            // @docount set to true is the only thing that distinguishes this call from a search on
            // the same procedure. No paging or ordering parameters are sent.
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
                while (dataReader.Read())
                {
                    // Every row is read, and the last non-null value in column 0 wins. For rows
                    // holding 12 and then NULL, the result is 12.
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

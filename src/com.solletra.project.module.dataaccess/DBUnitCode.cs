/*
    功能:提供对UnitCode(生产单位)数据表的访问
*/
namespace com.solletra.project.module.dataaccess
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data.SqlClient;
    using com.solletra.project.module.bases;
    using com.solletra.project.module.utility;

    /// <summary>
    /// Reads and writes unit code rows, each an id plus an optional name, through stored
    /// procedures, exposed as one shared instance. Rows are mapped by position, search and count
    /// procedure names come from the info object's prefix, and SQL errors are wrapped in
    /// ProjectException with an offset code.
    /// </summary>
    public class DBUnitCode : DBBase
    {
        /// <summary>
        /// Created once at type initialization. The protected constructor leaves GetInstance as the
        /// way in from outside the class hierarchy.
        /// </summary>
        private static DBUnitCode instance = new DBUnitCode();

        protected DBUnitCode() { }

        public static DBUnitCode GetInstance()
        {
            return instance;
        }
        #region 实体填充
        /// <summary>
        /// Every procedure whose rows pass through here must return the unit id in column 0 and the
        /// name in column 1.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            UnitCodeInfo info = new UnitCodeInfo();
             
			// The id is read with no null check. A NULL name leaves UnitName at its initial value.
			info.UnitID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1)) info.UnitName = dataReader.GetString(1);

            return info;
        }
        #endregion

        #region 插入操作
        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="info">生产单位信息</param>
        /// <returns>影响记录数</returns>
        public int Insert(UnitCodeInfo info)
        {
            // Delegates to DBBase.Insert and only restricts the argument to UnitCodeInfo.
            return base.Insert(info);
        }
        #endregion

        #region 修改操作
        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="info">生产单位信息</param>
        public void Update(UnitCodeInfo info)
        {
            // Delegates to DBBase.Update in the same way.
            base.Update(info);
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="unitid">单位Id</param>
        public void Delete(int unitid)
        {
            // @unitid is a 4-byte SQL int matching the argument of unitcode_delete.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramunitid = new SqlParameter("@unitid", System.Data.SqlDbType.Int, 4);
            paramunitid.Value = unitid;
            lstParams.Add(paramunitid);
            try
            {
                string spName = @"unitcode_delete";

                // Any result of the call is discarded, so only an exception signals failure.
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }

            catch (SqlException e)
            {
                // In this class Delete shows a debug dialog before wrapping the error, while
                // GetByID and the searches do not.
                ApplicationLog.ShowDebugDialog(e);
                // The code is 100000 plus the server error number, so error 547 becomes 100547,
                // and the SqlException stays as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }
        #endregion

        #region 按主键ID得到生产单位信息


        /// <summary>
        /// 按主键ID得到生产单位
        /// </summary>
        /// <param name="unitid">单位Id</param>
        /// <returns>得到的生产单位信息</returns>
        public UnitCodeInfo GetByID(int unitid)
        {
            // Returned as null when no row matches the id.
            UnitCodeInfo info = null;
            SqlDataReaderDecorator reader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramunitid = new SqlParameter("@unitid", System.Data.SqlDbType.Int, 4);
            paramunitid.Value = unitid;
            lstParams.Add(paramunitid);
            try
            {
                string spName = @"unitcode_getbyid";

                SqlDataReader dataReader = DBHelper.ExecuteReader(spName, lstParams.ToArray());
                reader = new SqlDataReaderDecorator(dataReader);

                // Only the first row is mapped.
                if (reader.Read())
                    info = (UnitCodeInfo)NewEntityFromReader(reader);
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
                // The reader is null here only if ExecuteReader threw; otherwise it is closed on
                // every path.
                if (reader != null)
                    reader.Close();
            }
            return info;
        }
        #endregion

        #region 模糊查询

#region PageSearch

        /// <summary>
        /// Builds the procedure name from the fuzzy info's prefix plus fuzzysearch, then lets
        /// SearchHelp add paging to the info's parameter list.
        /// </summary>
        public List<UnitCodeInfo> FuzzySearch(UnitCodeFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
#endregion

        #endregion

        #region 精确查询

#region PageSearch

        /// <summary>
        /// Same flow as FuzzySearch, but with the exact info and the search suffix.
        /// </summary>
        public List<UnitCodeInfo> Search(UnitCodeInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Adds paging, sort and role parameters to the passed-in list, which changes the caller's
        /// list, then maps every returned row. No rows gives an empty list.
        /// </summary>
        public List<UnitCodeInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<UnitCodeInfo> lstRet = new List<UnitCodeInfo>();

            SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is added only when Validation.ValidateNull returns false for orderBy, and
            // at most 100 characters are sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // @desc is always sent.
            SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // @userrole is optional in the same way, with room for up to 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, paramList);

                reader = new SqlDataReaderDecorator(dataReader);

                // Rows are added in the order the procedure returns them.
                while (reader.Read())
                {
                    UnitCodeInfo info = (UnitCodeInfo)NewEntityFromReader(reader);
                    lstRet.Add(info);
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
                if (reader != null)
                    reader.Close();
            }

            return lstRet;
        }
#endregion
        #endregion

        #region 查询总记录数
        /// <summary>
        /// Uses the same procedure and filters as FuzzySearch, so the count describes the same
        /// result set.
        /// </summary>
        public int GetFuzzyCount(UnitCodeFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// This is the exact-match counterpart, running the search procedure.
        /// </summary>
        public int GetCount(UnitCodeInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] paramList = lstParams.ToArray();


            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, paramList);
                reader = new SqlDataReaderDecorator(dataReader);

                // Each row overwrites count, so the last non-null value wins. With no rows, or
                // only NULLs, the result stays 0.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        count = reader.GetInt32(0);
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
                if (reader != null)
                    reader.Close();
            }

            return count;
        }
        #endregion
    }
}

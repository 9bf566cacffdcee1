/*
 * Reads and writes role-rights rows through a single shared DBBase subclass. Insert and Update
 * reuse the base behaviour, while Delete and GetByID call rolerights_delete and rolerights_getbyid
 * directly with the id. Search, FuzzySearch and both count methods derive the procedure name from
 * the entity prefix and then delegate to SearchHelp or GetCountHelp, which add paging, sort and
 * role parameters. Rows map to RoleRightsInfo by column position. A failed SQL call surfaces as
 * ProjectException whose code is 100000 plus the SQL error number.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 类名： DBRoleRights
    /// </summary>
    public class DBRoleRights: DBBase
    {
          /// <summary>
          /// GetInstance hands every caller the same object, created when the type is initialised.
          /// The class stores nothing beyond that static reference, so callers share no per-call
          /// data through it.
          /// </summary>
          protected DBRoleRights() { }
        //单态模式
        private static DBRoleRights instance = new DBRoleRights();
        //获取DBRoleRights 对象
        public static DBRoleRights GetInstance() {
            return instance;
        }

        /// <summary>
        /// Columns are read by position: 0 RoleRightsID, 1 ModuleID, 2 Rights, 3 RoleID. Column 0
        /// has no null check and must hold an int. Null values in the other three columns leave the
        /// matching property at its RoleRightsInfo default.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            RoleRightsInfo info = new RoleRightsInfo();
                info.RoleRightsID = dataReader.GetInt32(0);
                if(!dataReader.IsDBNull(1))
                    info.ModuleID = dataReader.GetInt32(1);
                if(!dataReader.IsDBNull(2))
                    info.Rights = dataReader.GetString(2);
                if(!dataReader.IsDBNull(3))
                    info.RoleID = dataReader.GetInt32(3);

            return info;
        }

        /// <summary>
        /// 执行tableName_insert
        /// </summary> 
        public int Insert(RoleRightsInfo info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// 执行tableName_update
        /// </summary> 
        public void Update(RoleRightsInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 执行rolerights_delete
        /// </summary> 
        public void Delete(int rolerightsid)
        {
                // The delete procedure name is fixed here instead of coming from GetSPName, and
                // the parameter list is passed as a List rather than an array.
                List<SqlParameter> paramsList = new List<SqlParameter>();
                SqlParameter param;
                param = new SqlParameter("@rolerightsid", SqlDbType.Int, 4);
                param.Value = rolerightsid;
                paramsList.Add(param);

            try
            {
                string deleteCommandName = "rolerights_delete";
                DBHelper.ExecuteNonQuery(deleteCommandName, paramsList);
            }
            catch (SqlException sqlE)
            {
                // Shows the debug dialog, then rethrows. A SQL error such as 2627 becomes code
                // 102627 with the SqlException kept as the inner exception, while any other
                // exception keeps only its stack-trace text.
                ApplicationLog.ShowDebugDialog(sqlE);
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// 执行rolerights_getbyid
        /// </summary> 
        public RoleRightsInfo GetByID(int rolerightsid)
        {
            RoleRightsInfo info = null;
            SqlDataReaderDecorator reader = null;
                List<SqlParameter> paramsList = new List<SqlParameter>();
                SqlParameter param;
                param = new SqlParameter("@rolerightsid", SqlDbType.Int, 4);
                param.Value = rolerightsid;
                paramsList.Add(param);

            try
            {
                SqlDataReader result = DBHelper.ExecuteReader("rolerights_getbyid", paramsList.ToArray());

                reader = new SqlDataReaderDecorator(result);

                // A missing row is not an error: the method returns null and only the first row is
                // mapped.
                if (reader.Read())
                    info = (RoleRightsInfo)NewEntityFromReader(reader);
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

            return info;
        }

        /// <summary>
        /// 执行RoleRights_fuzzySearch
        /// </summary> 
        public List<RoleRightsInfo> FuzzySearch(RoleRightsFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Builds prefix_fuzzysearch from the fuzzy entity and shares SearchHelp with Search,
            // so paging and role filtering behave identically.
            string spPrefix = info.GetSPPrefix();

            string fuzzySearchCommandName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return SearchHelp(fuzzySearchCommandName, paramsList, pageIndex, pageSize, orderBy, isDesc,  userRole);
        }

        /// <summary>
        /// 执行RoleRights_Search
        /// </summary> 
        public List<RoleRightsInfo> Search(RoleRightsInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();

            string searchCommandName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return SearchHelp(searchCommandName, paramsList, pageIndex,  pageSize,  orderBy,  isDesc,  userRole);
        }

        /// <summary>
        ///search RoleRight 
        /// </summary>
        public List<RoleRightsInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<RoleRightsInfo> infoList = new List<RoleRightsInfo>();

            SqlParameter paraPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paraPageIndex.Value = pageIndex;
            lstParams.Add(paraPageIndex);

            SqlParameter paraPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paraPageSize.Value = pageSize;
            lstParams.Add(paraPageSize);


            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paraOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paraOrderBy.Value = orderBy;
                lstParams.Add(paraOrderBy);
            }

            SqlParameter paraIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paraIsDesc.Value = isDesc;
            lstParams.Add(paraIsDesc);

            // Role filtering is optional here and in GetCountHelp alike, so a list page and its
            // total count see the same rows.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }

            SqlParameter[] sqlparams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader result = DBHelper.ExecuteReader(SPName, sqlparams);
                reader = new SqlDataReaderDecorator(result);

                // Rows keep the procedure's order; no rows means an empty list.
                while (reader.Read())
                {
                    Entity info = NewEntityFromReader(reader);
                    infoList.Add((RoleRightsInfo)info);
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
                // When ExecuteReader fails, reader is still null, and this check keeps Close from
                // throwing over the original error.
                if (reader != null)
                    reader.Close();
            }

            return infoList;
        }

        /// <summary>
        /// 执行RoleRights_fuzzySearch
        /// </summary> 
        public int GetFuzzyCount(RoleRightsFuzzyInfo info, string userRole)
        {

            string spPrefix = info.GetSPPrefix();

            string searchCommandName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return GetCountHelp(searchCommandName, paramsList, userRole);
        }

        /// <summary>
        /// 执行RoleRights_Search
        /// </summary> 
        public int GetCount(RoleRightsInfo info , string userRole)
        {
            string spPrefix = info.GetSPPrefix();


            string searchCommandName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return GetCountHelp(searchCommandName, paramsList, userRole);
        }

        /// <summary>
        ///get the count of the search result
        /// </summary>

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int resultCount = 0;

            SqlParameter paraDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paraDoCount.Value = true;
            lstParams.Add(paraDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }

            SqlParameter[] sqlparams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader result = DBHelper.ExecuteReader(SPName, sqlparams);
                reader = new SqlDataReaderDecorator(result);

                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        resultCount = reader.GetInt32(0);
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

            return resultCount;
        }
    }//end of DBRoleRights 
} //end of namespaceName

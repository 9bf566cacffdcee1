/*
 * Reads and writes load-configuration rows through one shared instance built on DBBase. Insert and
 * Update forward to the base methods, while Delete and GetByID call fixed procedure names with the
 * id. The search and count entry points build a procedure name from the entity prefix and then
 * share SearchHelp or GetCountHelp. Every row becomes a LoadConfigureInfo through
 * NewEntityFromReader, which reads five columns by position. SQL errors are rethrown as
 * ProjectException with code 100000 plus the SQL error number and the original exception attached,
 * while other errors keep only the stack-trace text.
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
    /// 类名： DBLoadConfigure
    /// </summary>
    public class DBLoadConfigure: DBBase
    {
         /// <summary>
         /// The protected constructor leaves GetInstance as the way in for code outside the class
         /// and its subclasses. The static field is created once when the type is initialised, and
         /// the class has no other fields, so every caller shares that one object.
         /// </summary>
         protected DBLoadConfigure() { }
        //单态模式
        private static DBLoadConfigure instance = new DBLoadConfigure();
        //获取DBLoadConfigure 对象
        public static DBLoadConfigure GetInstance() {
            return instance;
        }

        /// <summary>
        /// Column order is fixed: 0 LoadConfigureID, 1 ServerName, 2 MaxNUM, 3 Meno, 4 IP. Column 0
        /// is read without a null check, so every procedure feeding this must return an int there.
        /// A null in columns 1 to 4 leaves that property at whatever LoadConfigureInfo starts it
        /// with.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            LoadConfigureInfo info = new LoadConfigureInfo();
                info.LoadConfigureID = dataReader.GetInt32(0);
                if(!dataReader.IsDBNull(1))
                    info.ServerName = dataReader.GetString(1);
                if(!dataReader.IsDBNull(2))
                    info.MaxNUM = dataReader.GetInt32(2);
                if(!dataReader.IsDBNull(3))
                    info.Meno = dataReader.GetString(3);
                if(!dataReader.IsDBNull(4))
                    info.IP = dataReader.GetString(4);

            return info;
        }

        /// <summary>
        /// 执行tableName_insert
        /// </summary> 
        public int Insert(LoadConfigureInfo info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// 执行tableName_update
        /// </summary> 
        public void Update(LoadConfigureInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 执行loadconfigure_delete
        /// </summary> 
        public void Delete(int loadconfigureid)
        {
                // Delete uses the fixed name loadconfigure_delete rather than GetSPName, and hands
                // the list itself, not an array, to ExecuteNonQuery.
                List<SqlParameter> paramsList = new List<SqlParameter>();
                SqlParameter param;
                param = new SqlParameter("@loadconfigureid", SqlDbType.Int, 4);
                param.Value = loadconfigureid;
                paramsList.Add(param);

            try
            {
                string deleteCommandName = "loadconfigure_delete";
                DBHelper.ExecuteNonQuery(deleteCommandName, paramsList);
            }
            catch (SqlException sqlE)
            {
                // The debug dialog is shown before rethrowing. The SQL error number is offset by
                // 100000, so error 547 becomes code 100547, and sqlE is kept as the inner
                // exception.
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
        /// 执行loadconfigure_getbyid
        /// </summary> 
        public LoadConfigureInfo GetByID(int loadconfigureid)
        {
            LoadConfigureInfo info = null;
            SqlDataReaderDecorator reader = null;
                List<SqlParameter> paramsList = new List<SqlParameter>();
                SqlParameter param;
                param = new SqlParameter("@loadconfigureid", SqlDbType.Int, 4);
                param.Value = loadconfigureid;
                paramsList.Add(param);

            try
            {
                SqlDataReader result = DBHelper.ExecuteReader("loadconfigure_getbyid", paramsList.ToArray());

                reader = new SqlDataReaderDecorator(result);

                // Only the first row is used; when the procedure returns no row the method returns
                // null rather than throwing.
                if (reader.Read())
                    info = (LoadConfigureInfo)NewEntityFromReader(reader);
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
        /// 执行LoadConfigure_fuzzySearch
        /// </summary> 
        public List<LoadConfigureInfo> FuzzySearch(LoadConfigureFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Differs from Search only in the fuzzy entity type and the fuzzysearch suffix;
            // paging, sort and role handling all happen in SearchHelp.
            string spPrefix = info.GetSPPrefix();

            string fuzzySearchCommandName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return SearchHelp(fuzzySearchCommandName, paramsList, pageIndex, pageSize, orderBy, isDesc,  userRole);
        }

        /// <summary>
        /// 执行LoadConfigure_Search
        /// </summary> 
        public List<LoadConfigureInfo> Search(LoadConfigureInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();

            string searchCommandName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return SearchHelp(searchCommandName, paramsList, pageIndex,  pageSize,  orderBy,  isDesc,  userRole);
        }

        /// <summary>
        ///search LoadConfigure 
        /// </summary>
        public List<LoadConfigureInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<LoadConfigureInfo> infoList = new List<LoadConfigureInfo>();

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

            // @userrole is sent only when ValidateNull does not flag it. GetCountHelp applies the
            // same rule, so a page and its total are filtered the same way for the same role.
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

                // An empty result set yields an empty list, never null.
                while (reader.Read())
                {
                    Entity info = NewEntityFromReader(reader);
                    infoList.Add((LoadConfigureInfo)info);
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
                // reader stays null when ExecuteReader throws, and the guard keeps a second
                // exception from hiding the original one.
                if (reader != null)
                    reader.Close();
            }

            return infoList;
        }

        /// <summary>
        /// 执行LoadConfigure_fuzzySearch
        /// </summary> 
        public int GetFuzzyCount(LoadConfigureFuzzyInfo info, string userRole)
        {

            string spPrefix = info.GetSPPrefix();

            string searchCommandName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramsList = info.GetSqlParameters(false);

            return GetCountHelp(searchCommandName, paramsList, userRole);
        }

        /// <summary>
        /// 执行LoadConfigure_Search
        /// </summary> 
        public int GetCount(LoadConfigureInfo info , string userRole)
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
    }//end of DBLoadConfigure 
} //end of namespaceName

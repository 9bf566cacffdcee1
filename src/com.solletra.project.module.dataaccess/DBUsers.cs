/*
 * Stores and loads user accounts through stored procedures, handles login and logout, and serves
 * all callers from one shared instance. Query methods follow one pattern: build a SqlParameter
 * list, run a named procedure through DBHelper, and map each row to a UsersInfo with
 * NewEntityFromReader. Searches and counts take filter parameters from the criteria object, and
 * the project-unit variants add @unitinfoid. SearchHelp or GetCountHelp then add paging, sort,
 * role and count parameters. Login loads the user by name, applies a lockout after five failed
 * attempts, checks the password, and only then runs users_login.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
    public class DBUsers : DBBase
    {
        /// <summary>
        /// Protected so outside callers use GetInstance, while subclasses can still construct one.
        /// </summary>
        protected DBUsers()
        {

        }

        /// <summary>
        /// Returns the instance built during type initialization, shared by every caller.
        /// </summary>
        public static DBUsers GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Columns 0 to 2 (ID, name and password) are read with no NULL check, so every procedure
        /// mapped here must return them non-NULL. Columns 3 to 15 keep their default values when
        /// NULL. The column positions must match each procedure's select list.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {

            UsersInfo info = new UsersInfo();
            info.UserID = dataReader.GetInt32(0);
            info.UserName = dataReader.GetString(1);
            info.Password = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.Type = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.RoleID = dataReader.GetInt32(4);
            if (!dataReader.IsDBNull(5)) info.IsActive = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.IsApprove = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.LastLoginTime = dataReader.GetDateTime(7);
            if (!dataReader.IsDBNull(8)) info.LoginIP = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.CreateTime = dataReader.GetDateTime(9);
            if (!dataReader.IsDBNull(10)) info.LoginAttempt = dataReader.GetInt32(10);
            if (!dataReader.IsDBNull(11)) info.LoginAttempTime = dataReader.GetDateTime(11);
            if (!dataReader.IsDBNull(12)) info.Email = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) info.RealName = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) info.Skin = dataReader.GetInt32(14);
            if (!dataReader.IsDBNull(15)) info.ServerAddress = dataReader.GetString(15);

            return info;

        }

        public int Insert(UsersInfo info)
        {
            return base.Insert(info);
        }

        public void Update(UsersInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes through users_delete. A SQL failure becomes a ProjectException with code 100000
        /// plus the SQL error number, for example 100000 + 50000 = 150000.
        /// </summary>
        public void Delete(int userid)
        {

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param;

            param = new SqlParameter("@userid", SqlDbType.Int, 4);
            param.Value = userid;

            lstParams.Add(param);

            try
            {

                string spName = "users_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns null when users_getbyid yields no row. In this lookup both catch blocks call
        /// ApplicationLog.ShowDebugDialog before rethrowing.
        /// </summary>
        public UsersInfo GetByID(int userid)
        {

            UsersInfo info = null;

            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@userid", SqlDbType.Int, 4);
            param.Value = userid;
            lstParams.Add(param);

            try
            {

                SqlDataReader reader = DBHelper.ExecuteReader("users_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);

                if (dataReader.Read())
                    info = (UsersInfo)NewEntityFromReader(dataReader);

            }
            catch (SqlException ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }

            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;

        }

        public List<UsersInfo> FuzzySearch(UsersFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            // The procedure name comes from the criteria's prefix and the suffix "fuzzysearch",
            // the same name GetFuzzyCount uses.
            string spPrefix = info.GetSPPrefix();

            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters();

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

        }

        public List<UsersInfo> Search(UsersInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            string spPrefix = info.GetSPPrefix();

            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters();

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

        }
		
		/// <summary>
        /// 通过工程部单位和角色搜索用户
        /// </summary>
        /// <param name="unitInfoID">工程部单位</param>
        /// <returns></returns>
		public List<UsersInfo> SearchUserByProjectUnitInfoID(UsersInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole,
		    int unitInfoID)
        {
            // Uses the procedure suffix search_by_project_unit_info_id. @unitinfoid is added to
            // the criteria parameters before SearchHelp appends the paging, sort and role
            // parameters.
            string spPrefix = info.GetSPPrefix();

            string spName = GetSPName(spPrefix, "search_by_project_unit_info_id");
            
            List<SqlParameter> lstParams = info.GetSqlParameters();
			
			SqlParameter param;
			param = new SqlParameter("@unitinfoid", SqlDbType.Int);
			param.Value = unitInfoID;
            lstParams.Add(param);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
		
		/// <summary>
        /// 通过工程部单位和角色统计用户数
        /// </summary>
        /// <param name="unitInfoID">工程部单位</param>
        /// <returns></returns>
		public int GetCountByProjectUnitInfoID(UsersInfo info, string userRole,
		    int unitInfoID)
        {
            // Uses the same procedure name and @unitinfoid as SearchUserByProjectUnitInfoID, so a
            // page and its total are filtered alike.
            string spPrefix = info.GetSPPrefix();

            string spName = GetSPName(spPrefix, "search_by_project_unit_info_id");
            
            List<SqlParameter> lstParams = info.GetSqlParameters();
			
			SqlParameter param;
			param = new SqlParameter("@unitinfoid", SqlDbType.Int);
			param.Value = unitInfoID;
            lstParams.Add(param);

            return GetCountHelp(spName, lstParams, userRole);
        }

        #region

        public List<UsersInfo> SearchHelp(string SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            List<UsersInfo> lstResult = new List<UsersInfo>();

            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            SqlParameter paramOrderBy;
            if (!Validation.ValidateNull(orderBy))
            {
                paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            SqlParameter paramDesc;
            paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            SqlParameter paramUserRole;
            if (!Validation.ValidateNull(userRole))
            {
                paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstResult.Add((UsersInfo)info);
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

            return lstResult;

        }

        /// <summary>
        /// Uses the same fuzzysearch procedure as FuzzySearch, with counting requested inside
        /// GetCountHelp.
        /// </summary>
        public int GetFuzzyCount(UsersFuzzyInfo info, string userRole)
        {

            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters();
            return GetCountHelp(spName, lstParams, userRole);

        }

        public int GetCount(UsersInfo info, string userRole)
        {

            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters();
            return GetCountHelp(spName, lstParams, userRole);

        }

        #endregion

        #region
        /// <summary>
        /// Runs users_logout for the given name, sent as VarChar with size 20, the same declaration
        /// used by the name lookup and by Login.
        /// </summary>
        public void Logout(string userName)
        {

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param;

            param = new SqlParameter("@username", SqlDbType.VarChar, 20);
            param.Value = userName;

            lstParams.Add(param);

            try
            {

                string spName = "users_logout";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Overload that looks a user up by name through users_getbyusername and returns null when
        /// no row comes back. Login depends on that null to detect an unknown user.
        /// </summary>
        public UsersInfo GetByID(string userName)
        {

            UsersInfo info = null;

            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@username", SqlDbType.VarChar, 20);
            param.Value = userName;
            lstParams.Add(param);

            try
            {

                SqlDataReader reader = DBHelper.ExecuteReader("users_getbyusername", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);

                if (dataReader.Read())
                    info = (UsersInfo)NewEntityFromReader(dataReader);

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

            return info;

        }

        /// <summary>
        /// Steps run in this order: load the user by name, apply the lockout, compare the password,
        /// then record the login. A wrong password updates the attempt counter before the exception
        /// is thrown, so the failure is counted even though the caller only sees the error.
        /// </summary>
        public UsersInfo Login(string userName, string password, string ip)
        {

            UsersInfo userInfo = GetByID(userName);

            if (userInfo == null)
            {
                // Code 200001 is also used for a wrong password, so callers cannot tell the two
                // cases apart by code.
                throw new ProjectException("user's name dosn't exsit!", 200001);
            }
            // A counter of exactly 5 means locked, and Convert.ToInt32 turns a null counter into
            // 0. The lock holds while the gap to LoginAttempTime is 30 minutes or less. For
            // example, 20 minutes after the first failure the call throws 200008; at 31 minutes
            // the counter resets to 0 and the password check runs.
            if (System.Convert.ToInt32(userInfo.LoginAttempt) == 5)
            {

                System.DateTime dt = System.DateTime.Now;
                System.TimeSpan nowTick = new System.TimeSpan(dt.Ticks);
                // LoginAttempTime is written only on the first failure, so the 30 minutes run from
                // that failure, not the latest one. A null time converts to DateTime.MinValue,
                // which makes the gap far larger than 30 minutes.
                System.TimeSpan loginAttemTimeTick = new System.TimeSpan(System.Convert.ToDateTime(userInfo.LoginAttempTime).Ticks);
                // Duration makes the difference absolute, so a stored time later than now also
                // counts by its distance.
                System.TimeSpan diffTick = loginAttemTimeTick.Subtract(nowTick).Duration();
                if (diffTick.TotalMinutes > 30)
                {
                    // Update receives a fresh UsersInfo holding only the ID and the counter. The
                    // local counter is also set to 0, so a wrong password below is treated as a
                    // first failure.
                    UsersInfo info = new UsersInfo();
                    info.UserID = userInfo.UserID;
                    info.LoginAttempt = 0;
                    Update(info);
                    userInfo.LoginAttempt = 0;
                }
                else
                {
                    throw new ProjectException("Too Attemp Fails", 200008);
                }
            }

            // String inequality in C# is an ordinal comparison against the Password value as read
            // from the row.
            if (userInfo.Password != password)
            {
                // First failure: the counter goes from 0 to 1 and the time is stamped. Later
                // failures add one without touching the time. So the fifth wrong password stores
                // 5, and the next call meets the lockout above.
                if (System.Convert.ToInt32(userInfo.LoginAttempt) == 0)
                {
                    UsersInfo info = new UsersInfo();
                    info.UserID = userInfo.UserID;
                    info.LoginAttempTime = System.DateTime.Now;
                    info.LoginAttempt = 1;
                    Update(info);
                }
                else if (System.Convert.ToInt32(userInfo.LoginAttempt) != 5)
                {
                    UsersInfo info = new UsersInfo();
                    info.UserID = userInfo.UserID;
                    info.LoginAttempt = userInfo.LoginAttempt + 1;
                    Update(info);
                }
                throw new ProjectException("密码错误!", 200001);
            }

            // Reached only after the password matched. users_login receives the name and the
            // client IP, declared as VarChar 50.
            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param;

            param = new SqlParameter("@username", SqlDbType.VarChar, 20);
            param.Value = userName;

            lstParams.Add(param);

            param = new SqlParameter("@loginip", SqlDbType.VarChar, 50);
            param.Value = ip;

            lstParams.Add(param);

            try
            {
                string spName = "users_login";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            // Returns the object loaded before users_login ran, so changes that procedure makes to
            // the row do not appear in it.
            return userInfo;
        }

        #endregion

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {

            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            SqlParameter paramUserRole;
            if (!Validation.ValidateNull(userRole))
            {
                paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] Params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, Params);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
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

            return count;

        }

        /// <summary>
        /// Built once during type initialization; GetInstance returns this reference.
        /// </summary>
        private static DBUsers instance = new DBUsers();
    }
}

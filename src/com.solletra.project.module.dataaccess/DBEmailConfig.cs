/*
 * Maps email configuration rows to EmailConfigInfo entities through stored procedures, building on
 * DBBase. Every caller shares one object, reached through GetInstance. Insert and Update pass
 * straight to DBBase. Delete and GetByID call fixed procedures by id. Search and count calls take
 * the procedure name from the entity's prefix plus "search" or "fuzzysearch", add paging, ordering
 * and role parameters, and read rows back through NewEntityFromReader, which expects the columns
 * in a fixed order. Database errors come back as ProjectException, and SQL errors keep their
 * server number plus 100000.
 */
#region
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;
#endregion

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// Holds no per-instance data; its only field is the static instance, so all callers work
	/// through the same object.
	/// </summary>
	public class DBEmailConfig : DBBase
	{
		#region Constructor
		/// <summary>
		/// Protected so outside code must use GetInstance instead of creating new instances, while
		/// subclasses can still construct one.
		/// </summary>
		protected DBEmailConfig()
		{
		}
		#endregion

		#region override

		public static DBEmailConfig GetInstance()
		{
			// Returns the object created by the static initializer of instance; it is set once and
			// never replaced.
			return instance;
		}

		/// <summary>
        /// 从SqlDataReader类实例中创建一个组织层类EmailConfigInfo实例
		/// </summary>
		/// <param name="dataReader">SqlDataReader类实例,从中向组织层类实例填充数据</param>
		/// <returns>组织层类EmailConfigInfo实例</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
            // Columns are read by position: 0 is EmailID, and 1 to 4 fill EmailAccrount,
            // EmailPassword, EmailIp and EmailName, so every procedure feeding this method must
            // return them in that order.
            EmailConfigInfo item = new EmailConfigInfo();

            // The id has no null check, so a NULL in column 0 makes GetInt32 throw, and GetByID
            // and SearchHelp wrap that in ProjectException.
            item.EmailID = dataReader.GetInt32(0);

			// Text columns are assigned only when not NULL, so a NULL leaves the property at the
			// value EmailConfigInfo starts with.
			if (!dataReader.IsDBNull(1))
				item.EmailAccrount = dataReader.GetString(1);
			if (!dataReader.IsDBNull(2))
				item.EmailPassword = dataReader.GetString(2);

			if (!dataReader.IsDBNull(3))
				item.EmailIp = dataReader.GetString(3);

			if (!dataReader.IsDBNull(4))
				item.EmailName = dataReader.GetString(4);

			return item;
		}

		#endregion

		#region CURD Methods
        /// <summary>
        /// 插入
        /// </summary>
        public int Insert(EmailConfigInfo info)
        {
            // The cast to Entity selects the DBBase Insert overload instead of calling this method
            // again; its int result is returned unchanged.
            return this.Insert((Entity)info);
        }
        public void Update(EmailConfigInfo info)
        {
            // Same cast as in Insert, so the base Update(Entity) runs.
            this.Update((Entity)info);
        }
        public void Delete(int emailid)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();

            SqlParameter parameter;

            // The name and Int type must match the parameter declared by emailconfig_delete.
            parameter = new SqlParameter("@emailid", SqlDbType.Int, 4);
            parameter.Value = emailid;
            paramList.Add(parameter);

            try
            {
                string spName = "emailconfig_delete";
                DBHelper.ExecuteNonQuery(spName, paramList);
            }
            catch (SqlException ex)
            {
                // Only Delete shows the debug dialog before rethrowing; the read methods rethrow
                // directly.
                ApplicationLog.ShowDebugDialog(ex);
                // SQL errors keep the server error number offset by 100000, so Number 50000
                // becomes code 150000, and the SqlException is kept as the inner exception; other
                // exceptions carry only the stack trace text.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        public EmailConfigInfo GetByID(int emailid)
        {
            EmailConfigInfo result = null;

            SqlDataReaderDecorator dataAdapter = null;

            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter parameter;

            parameter = new SqlParameter("@emailid", SqlDbType.Int, 4);
            parameter.Value = emailid;
            paramList.Add(parameter);

            try
            {
                // Only the first row is used. An unknown id leaves result null, so callers must
                // handle a null return.
                SqlDataReader dataReader = DBHelper.ExecuteReader("emailconfig_getbyid", paramList.ToArray());
                dataAdapter = new SqlDataReaderDecorator(dataReader);
                if (dataAdapter.Read())
                    result = (EmailConfigInfo)this.NewEntityFromReader(dataAdapter);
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
                // dataAdapter is still null if ExecuteReader throws, and the check avoids a second
                // exception in that case; otherwise the reader is closed whether or not mapping
                // succeeded.
                if (dataAdapter != null)
                    dataAdapter.Close();
            }
            return result;
        }

        /// <summary>
        /// Differs from Search only in the filter type and the "fuzzysearch" suffix. false is
        /// passed so the id is not sent as a filter.
        /// </summary>
        public List<EmailConfigInfo> FuzzySearch(EmailConfigFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            //取得存储过程名称
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);//模糊搜索不包括ID
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<EmailConfigInfo> Search(EmailConfigInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {

            //取得存储过程名称
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<EmailConfigInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<EmailConfigInfo> results = new List<EmailConfigInfo>();

            SqlParameter parameter;

            //装载主要参数
            parameter = new SqlParameter("@pageindex", SqlDbType.Int);
            parameter.Value = pageIndex;
            lstParams.Add(parameter);
            parameter = new SqlParameter("@pagesize", SqlDbType.Int);
            parameter.Value = pageSize;
            lstParams.Add(parameter);
            //装载其他参数

            if (!Validation.ValidateNull(orderBy))
            {
                parameter = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                parameter.Value = orderBy;
                lstParams.Add(parameter);
            }

            // @desc is always sent, as 0 when false, unlike the optional @orderby and @userrole.
            parameter = new SqlParameter("@desc", SqlDbType.Bit);
            parameter.Value = isDesc;
            lstParams.Add(parameter);

            if (!Validation.ValidateNull(userRole))
            {
                parameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameter.Value = userRole;
                lstParams.Add(parameter);
            }

            //转化为参数数组
            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator dataAdapter = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, paramList);

                dataAdapter = new SqlDataReaderDecorator(dataReader);

                // Rows keep the order the procedure returns them in; with no rows the result is an
                // empty list, never null.
                while (dataAdapter.Read())
                {
                    Entity info = NewEntityFromReader(dataAdapter);
                    results.Add((EmailConfigInfo)info);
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
                if (dataAdapter != null)
                    dataAdapter.Close();
            }

            return results;
        }

        public int GetFuzzyCount(EmailConfigFuzzyInfo info, string userRole)
        {
            //取得存储过程名称
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);//模糊搜索不包括ID
            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(EmailConfigInfo info, string userRole)
        {
            //取得存储过程名称
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter parameter;

            //装载其他参数
            parameter = new SqlParameter("@docount", SqlDbType.Bit);
            parameter.Value = true;
            lstParams.Add(parameter);
            if (!Validation.ValidateNull(userRole))
            {
                parameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameter.Value = userRole;
                lstParams.Add(parameter);
            }

            //转化为参数数组
            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator dataAdapter = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, paramList);

                dataAdapter = new SqlDataReaderDecorator(dataReader);

                // The loop keeps the last non-NULL value of the first column; with no rows, or
                // only NULLs, the count stays 0.
                while (dataAdapter.Read())
                {
                    if (!dataAdapter.IsDBNull(0)) count = dataAdapter.GetInt32(0);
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
                if (dataAdapter != null)
                    dataAdapter.Close();
            }

            return count;
        }
        #endregion

        /// <summary>
        /// Created once, when the type is first used.
        /// </summary>
        private static DBEmailConfig instance = new DBEmailConfig();
	}
}

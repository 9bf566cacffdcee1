/*
 * Loads and stores ProjectUserInfo records through stored procedures: insert, update, delete,
 * lookup by key, paged plain and fuzzy searches, and matching counts. One shared instance is
 * handed out by GetInstance. Search and FuzzySearch get their criteria parameters from the
 * criteria object and pass them to SearchHelp, which appends paging, ordering and role parameters
 * and maps each row with NewEntityFromReader. The count methods send the same criteria through
 * GetCountHelp with a count flag. Failures are rethrown as ProjectException, and SQL errors carry
 * 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;
namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// 个人申请人信息实体类数据访问类
	/// </summary>
	public class DBProjectUser: DBBase
	{
	
		#region "构造及初始化"

		/// <summary>
		/// 静态实例
		/// </summary>
		private static DBProjectUser instance = new DBProjectUser();

	
		/// <summary>
		/// 构造函数
		/// </summary>
		protected DBProjectUser()
		{
		}

		/// <summary>
		/// 获取某实体类数据访问的类实例
		/// </summary>
		/// <returns>该实体类数据访问的类实例</returns>
		public static DBProjectUser GetInstance()
		{
			// The static field initializer creates the single object once. The protected
			// constructor keeps other code from making more, except subclasses.
			return instance;
		}
			
		#endregion
		
		#region "基础方法"
        /// <summary>
        /// Maps the current row by position, so the getbyid and search procedures must all return
        /// these sixteen columns in this order, starting with ProjectUserID at 0 and ending with
        /// Department at 15.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectUserInfo ProjectUser = new ProjectUserInfo();
            // The key column is read unguarded. A null there would come back as 0 from the
            // decorator.
            ProjectUser.ProjectUserID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) ProjectUser.UserID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) ProjectUser.Name = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) ProjectUser.Sex = dataReader.GetString(3);
            // Birthday is guarded like the other columns, so a null date leaves the property as a
            // fresh ProjectUserInfo sets it, instead of taking the decorator's DateTime.MinValue.
            if (!dataReader.IsDBNull(4)) ProjectUser.Birthday = dataReader.GetDateTime(4);
            if (!dataReader.IsDBNull(5)) ProjectUser.Eduction = dataReader.GetString(5);
            // Null UnitInfoID and RecommUnitInfoID columns are skipped rather than read as the
            // decorator's 0.
            if (!dataReader.IsDBNull(6)) ProjectUser.UnitInfoID = dataReader.GetInt32(6);
            if (!dataReader.IsDBNull(7)) ProjectUser.RecommUnitInfoID = dataReader.GetInt32(7);
            if (!dataReader.IsDBNull(8)) ProjectUser.ChusCode = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) ProjectUser.profession = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) ProjectUser.Phone = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) ProjectUser.Mobile = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) ProjectUser.Address = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) ProjectUser.ZipCode = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) ProjectUser.CreatedUserType = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) ProjectUser.Department = dataReader.GetString(15);
            return ProjectUser;
        }
        /// <summary>
        ///插入一个实体
        /// </summary>
        /// <param name="info">实体数据</param>
        public int Insert(ProjectUserInfo info)
        {
            // Delegates to DBBase.Insert and passes its return value back untouched.
            return base.Insert(info);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info">实体数据</param>
        public void Update(ProjectUserInfo info)
        {
            // Delegates to DBBase.Update with no extra handling here.
            base.Update(info);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="projectuserid">主键</param>
        public void Delete(int projectuserid)
        {
            // Removes one row by key through projectuser_delete. Unlike GetByID, this method shows
            // no debug dialog before wrapping errors.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@projectuserid",SqlDbType.Int,4);
            param.Value = projectuserid;
            lstParams.Add(param);
            try
            {
                string spName = "projectuser_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // The wrapped code is 100000 plus the SQL error number; for example, 547 becomes
                // 100547. The SqlException stays as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
            }
            catch (Exception ex)
            {
                // Non-SQL failures keep only their stack trace text. The SqlException catch must
                // stay first for this to compile.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns the first row's entity for the key, or null when projectuser_getbyid returns no
        /// rows.
        /// </summary>
        public ProjectUserInfo GetByID(int projectuserid)
        {
            ProjectUserInfo ProjectUser = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@projectuserid",SqlDbType.Int,4);
            param.Value = projectuserid;
            lstParams.Add(param);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("projectuser_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                    ProjectUser = (ProjectUserInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // In this class only GetByID passes the exception to
                // ApplicationLog.ShowDebugDialog before rethrowing.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The reader is closed on success and on failure after it was opened. It stays
                // null if ExecuteReader itself threw.
                if (dataReader != null)
                    dataReader.Close();
            }
            return ProjectUser;
        }


        /// <summary>
        /// 模糊搜索
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public List<ProjectUserInfo> FuzzySearch(ProjectUserFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
        {
            // Builds the procedure name from the criteria prefix and the fuzzysearch suffix, the
            // same arguments GetFuzzyCount uses.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public List<ProjectUserInfo> Search(ProjectUserInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
        {
            // Uses the search suffix, matching GetCount, so a page and its count see the same
            // criteria.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }
        /// <summary>
        /// 搜索帮助方法
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<ProjectUserInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The list passed in is modified by adding parameters to it, so each call needs a
            // freshly built list.
            List<ProjectUserInfo> data = new List<ProjectUserInfo>();
            SqlParameter param;
            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);
            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            // @orderby is sent only when Validation.ValidateNull returns false for it, and is
            // capped at 100 characters by its declared size.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }


            // The direction flag is always sent, even when no order column is given.
            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);
            // The role parameter is optional; when sent, its declared size of 4000 caps the text
            // transmitted.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Rows are mapped in the order the procedure returns them. With no rows, the
                // result is an empty list, not null.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    data.Add((ProjectUserInfo)entity);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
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
            return data;
        }

        /// <summary>
        /// 模糊搜索记录数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public int GetFuzzyCount(ProjectUserFuzzyInfo info, string userRole)
        {
            // Shares procedure name and criteria with FuzzySearch; only the parameters appended by
            // GetCountHelp differ.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 搜索记录数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public int GetCount(ProjectUserInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter param;
            param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // All rows are consumed and the last non-null value is kept. An empty result gives
                // 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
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
		#endregion
	}
}

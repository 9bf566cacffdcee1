/*
 * Gives the rest of the program one shared object for reading and writing AcceptUser rows through
 * stored procedures, turning each result row into an AcceptUserInfo by column position. Insert and
 * Update go through the base class, while Delete and GetByID call fixed procedure names with a
 * single integer key. Search, FuzzySearch, GetCount and GetFuzzyCount each build a procedure name
 * from the info object's prefix plus a suffix and pass its filter parameters to a shared helper.
 * The listing helper adds paging, sort and role parameters; the count helper instead sends the
 * same procedure a @docount flag, so one procedure serves both the page of rows and the total.
 * Every database failure leaves as a ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBAcceptUser : DBBase
    {
        #region "构造函数和单例的实现"
        /// <summary>
        /// 受保护的构造方法，防止主动生成数据库访问实例
        /// </summary>
        protected DBAcceptUser() { }
        /// <summary>
        /// Created once when the type is initialised; because the constructor is protected, code
        /// outside the class hierarchy cannot call new and reaches this object through GetInstance,
        /// so every such caller shares it.
        /// </summary>
        private static DBAcceptUser instance = new DBAcceptUser();
        /// <summary>
        /// 得到该类的唯一实例
        /// </summary>
        /// <returns>数据库访问实例</returns>
        public static DBAcceptUser GetInstance()
        {
            return instance;
        }
        #endregion

        /// <summary>
        /// Maps the current reader row by ordinal. Column 0, the key, is read with no NULL check,
        /// so a NULL there throws. Columns 1 to 6 are copied only when not NULL; otherwise the
        /// property keeps the default of a new AcceptUserInfo. The procedures must return their
        /// columns in exactly this order.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            AcceptUserInfo acceptuserInfo = new AcceptUserInfo();
                    				acceptuserInfo.AcceptUserID=dataReader.GetInt32(0);
				if (!dataReader.IsDBNull(1))
					acceptuserInfo.UserID=dataReader.GetInt32(1);
				if (!dataReader.IsDBNull(2))
					acceptuserInfo.AccpetCode=dataReader.GetString(2);
				if (!dataReader.IsDBNull(3))
					acceptuserInfo.AccpetCodeText=dataReader.GetString(3);				if (!dataReader.IsDBNull(4))
					acceptuserInfo.Phone=dataReader.GetString(4);				if (!dataReader.IsDBNull(5))
					acceptuserInfo.Mobile=dataReader.GetString(5);				if (!dataReader.IsDBNull(6))
					acceptuserInfo.Fax=dataReader.GetString(6);
			            return acceptuserInfo;
		}
	
				/// <summary>
		/// 插入一条AcceptUserInfo信息
		/// </summary>
        /// <param name="info">所需添加的AcceptUserInfo实例</param>
        /// <returns>该条AcceptUser信息的ID</returns>
		public int Insert(AcceptUserInfo info)
		{		
			// The base class does the insert and supplies the returned ID; this overload only
			// limits the argument to AcceptUserInfo.
			return base.Insert(info);
		}
		
				/// <summary>
        /// 修改一条AcceptUserInfo信息
        /// </summary>
        /// <param name="info">所需修改的AcceptUserInfo实例</param>
        public void Update(AcceptUserInfo info)
        {
			// Also handled entirely by the base class.
			base.Update(info);
        }
		
				/// <summary>
        /// 删除一条AcceptUserInfo信息
        /// </summary>
        /// <param name="acceptuserid">所需删除的AcceptUser的ID</param>
        public void Delete(int acceptuserid)
        {
            List<SqlParameter> parms = new List<SqlParameter>();

            // The key is sent as a 4-byte int under the name @acceptuserid, which the
            // acceptuser_delete procedure receives.
            SqlParameter selectParameter = new SqlParameter("@acceptuserid", SqlDbType.Int, 4);
			selectParameter.Value = acceptuserid;
			parms.Add(selectParameter);
            
            try
            {
				// Create the command and set its properties
				string commandText = "acceptuser_delete";
				// Runs the procedure without reading a result set; the parameter list is handed
				// over as a list, not converted to an array as the reader calls below do.
				DBHelper.ExecuteNonQuery(commandText, parms);
            }
            catch (SqlException se)
            {
                // Delete passes the exception to ApplicationLog.ShowDebugDialog before rethrowing,
                // which the read methods do not. A SqlException becomes a ProjectException whose
                // code is 100000 plus the server error number, so error 547 gives 100547, with the
                // original kept as the inner exception.
                ApplicationLog.ShowDebugDialog(se);
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped with only its stack trace text, no error code and
                // no inner exception.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }
		
				/// <summary>
        /// 根据acceptuserid返回一条AcceptUserInfo实例
        /// </summary>
        /// <param name="acceptuserid">所需查询的AcceptUser句柄</param>
		/// <returns>结果AcceptUserInfo实例</returns>
        public AcceptUserInfo GetByID(int acceptuserid)
        {
            // Stays null when the procedure returns no row, which is how a caller learns that the
            // key was not found.
            AcceptUserInfo acceptuserInfo = null;
			SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> parms = new List<SqlParameter>();

			SqlParameter selectParameter = new SqlParameter("@acceptuserid", SqlDbType.Int,4);
			selectParameter.Value = acceptuserid;
			parms.Add(selectParameter);
            
			// The finally block closes the reader whether the call succeeds or fails; dataReader
			// is still null if ExecuteReader itself throws, hence the null check there.
			try
			{
				// Create the command and set its properties
                SqlDataReader reader = DBHelper.ExecuteReader("acceptuser_getbyid", parms.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows are ignored.
                if(dataReader.Read())
                    acceptuserInfo = (AcceptUserInfo)NewEntityFromReader(dataReader);
			}
			catch(SqlException se)
			{
                // Same wrapping rule as in Delete: code 100000 plus the SQL error number.
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000+se.Number, se);
			}
			catch(Exception ex)
			{
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// Close the DataReader
				if(dataReader != null) dataReader.Close();
			}
			// Reached after the finally block has closed the reader; the entity's fields were
			// already copied out.
			return acceptuserInfo;
        }
		
		#region "搜索AcceptUser信息"

		/// <summary>
		/// 对AcceptUser相关信息的模糊查找. AcceptUserInfo的所有属性除了AcceptUserID. 各个属性之间的关系为逻辑或
		/// </summary>
		/// <param name="info">AcceptUserFuzzyInfo的实例</param>
		/// <param name="pageIndex">返回结果集中的页码</param>
		/// <param name="pageSize">返回结果集中的页面大小</param>
		/// <param name="orderBy">排序顺序的字段名</param>
		/// <param name="isDesc">排序顺序是否是降序</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
		/// <returns>搜索结果的AcceptUserInfo数组</returns>
		public List<AcceptUserInfo> FuzzySearch(AcceptUserFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// The suffix "fuzzysearch" selects the procedure; GetFuzzyCount builds the same name,
			// so the listing and its total come from one procedure.
			string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "fuzzysearch");
            // SearchHelp appends its own parameters to this same list before the call.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}                   

		/// <summary>
		/// 对AcceptUser相关信息的精确查找. AcceptUserInfo的所有属性除了AcceptUserID. 各个属性之间的关系为逻辑与.
		/// </summary>
		/// <param name="info">AcceptUserInfo的实例</param>
		/// <param name="pageIndex">返回结果集中的页码</param>
		/// <param name="pageSize">返回结果集中的页面大小</param>
		/// <param name="orderBy">排序顺序的字段名</param>
		/// <param name="isDesc">排序顺序是否是降序</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
		/// <returns>搜索结果的AcceptUserInfo数组</returns>
		public List<AcceptUserInfo> Search(AcceptUserInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string perfix = info.GetSPPrefix();
            // Like FuzzySearch but with the "search" suffix, which GetCount also uses.
            string SPName = GetSPName(perfix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}


        /// <summary>
        /// 服务于Search和FuzzySearch的辅助方法
        /// </summary>
		/// <param name="SPName">存储过程的名字</param>
        /// <param name="lstParams">用于存储过程参数</param>
        /// <param name="pageIndex">返回结果集中的页码</param>
        /// <param name="pageSize">返回结果集中的页面大小</param>
        /// <param name="orderBy">排序顺序的字段名</param>
        /// <param name="isDesc">排序顺序是否是降序</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
        /// <returns>搜索结果的AcceptUserInfo数组</returns>
		public List<AcceptUserInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Starts empty, so a query that matches nothing returns an empty list rather than
			// null.
			List<AcceptUserInfo> lstAcceptUsers = new List<AcceptUserInfo>();

			SqlParameter pageIndexParameter = new SqlParameter("@pageindex", SqlDbType.Int);
			pageIndexParameter.Value = pageIndex;
			// These Add calls change the caller's list itself, so a list passed in twice would
			// carry the paging parameters twice.
			lstParams.Add(pageIndexParameter);
			SqlParameter pageSizeParameter = new SqlParameter("@pagesize", SqlDbType.Int);
			pageSizeParameter.Value = pageSize;
			lstParams.Add(pageSizeParameter);
            // @orderby is added only when Validation.ValidateNull returns false for orderBy;
            // otherwise the parameter is left out of the call entirely.
            if (!Validation.ValidateNull(orderBy))
            {
			    SqlParameter orderByParameter = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
			    orderByParameter.Value = orderBy;
			    lstParams.Add(orderByParameter);
            }
            // @desc is always sent, true meaning descending, even when no @orderby was added.
            SqlParameter descParameter = new SqlParameter("@desc", SqlDbType.Bit);
            descParameter.Value = isDesc;
            lstParams.Add(descParameter);
            // @userrole follows the same rule as @orderby and holds up to 4000 characters of role
            // names.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                userRoleParameter.Value = userRole;
                lstParams.Add(userRoleParameter); 
            }
			// ToArray copies the finished list, so later changes to lstParams do not reach this
			// call.
			SqlParameter[] parms = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				// Create the command and set its properties
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, parms);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes one entity in reader order, so the list keeps the order the
                // procedure returned.
                while (dataReader.Read())
                {
                    AcceptUserInfo  info = (AcceptUserInfo)NewEntityFromReader(dataReader);
                    lstAcceptUsers.Add(info);
                }
				// Returning inside try still runs the finally block, so the reader is closed
				// before the caller receives the list.
				return lstAcceptUsers;
			}
			catch(SqlException se)
			{
				// SQL errors carry code 100000 plus the server error number; other errors carry
				// none.
				throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000+se.Number, se);
			}
			catch(Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// Close the DataReader
				if(dataReader != null) dataReader.Close();
			}
		}
        #endregion

        #region "获取AcceptUser相关信息的结果集中的结果数目"

        /// <summary>
        /// 得到模糊查找的AcceptUser相关信息的结果集的总的大小
        /// </summary>
        /// <param name="info">AcceptUserFuzzyInfo的实例</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
        /// <returns>模糊查找的结果集的总的大小</returns>
        public int GetFuzzyCount(AcceptUserFuzzyInfo info, string userRole)
        {
            string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 得到精确查找的AcceptUser相关信息的结果集的总的大小
        /// </summary>
        /// <param name="info">AcceptUserInfo的实例</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
        /// <returns>精确查找的结果集的总的大小</returns>
        public int GetCount(AcceptUserInfo info, string userRole)
        {
            string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 服务于GetFuzzyCount和GetCount的辅助方法
        /// </summary>
        /// <param name="SPName">存储过程的名字</param>
        /// <param name="lstParams">用于存储过程参数</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
        /// <returns>搜索结果的AcceptUser的信息数目</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no rows or only NULL counts.
            int count = 0;
            
            // Despite its name this variable holds @docount, set to true so the search procedure
            // returns a count; no paging or sort parameters are sent here.
            SqlParameter pageIndexParameter = new SqlParameter("@docount", SqlDbType.Bit);
            pageIndexParameter.Value = true;
            lstParams.Add(pageIndexParameter);
            // The same role filter as the listing is applied, so the total matches what the
            // listing would show for that role string.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                userRoleParameter.Value = userRole;
                lstParams.Add(userRoleParameter); 
            }
            SqlParameter[] parms = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                // Create the command and set its properties
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parms);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every row is read and each non-NULL Int32 in column 0 overwrites count, so the
                // last such value wins; a single row holding 42 returns 42.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
                return count;
            }
            catch (SqlException se)
            {
                // Same error wrapping as the listing helper.
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Close the DataReader
                if (dataReader != null) dataReader.Close();
            }
        }
        #endregion
    }
}

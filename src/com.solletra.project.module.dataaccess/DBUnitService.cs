/*
 * Exposes one shared data-access object for UnitService rows, each keyed by a string MainNo and
 * mapped into a UnitServiceInfo by column position. Insert and Update go through the base class,
 * while Delete and GetByID call unitservice_delete and unitservice_getbyid with the key as a
 * varchar parameter of size 50. Exact and fuzzy searches build a procedure name from the info
 * object's prefix plus "search" or "fuzzysearch"; a listing helper adds paging, sort and role
 * parameters, and a count helper calls the same procedure with @docount set. Database errors are
 * rethrown as ProjectException, with SQL errors carrying 100000 plus the server error number.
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
    public class DBUnitService : DBBase
    {
        #region "构造函数和单例的实现"
        /// <summary>
        /// 受保护的构造方法，防止主动生成数据库访问实例
        /// </summary>
        protected DBUnitService() { }
        /// <summary>
        /// Built once at type initialisation; the protected constructor leaves GetInstance as the
        /// route for code outside the hierarchy, so such callers all share this object.
        /// </summary>
        private static DBUnitService instance = new DBUnitService();
        /// <summary>
        /// 得到该类的唯一实例
        /// </summary>
        /// <returns>数据库访问实例</returns>
        public static DBUnitService GetInstance()
        {
            return instance;
        }
        #endregion

        /// <summary>
        /// Reads the row by ordinal: column 0 must be a non-NULL string because it is read
        /// unchecked, while columns 1 and 2 are copied only when not NULL and otherwise keep the
        /// new object's defaults.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            UnitServiceInfo unitserviceInfo = new UnitServiceInfo();
            unitserviceInfo.MainNo = dataReader.GetString(0);
            if (!dataReader.IsDBNull(1))
                unitserviceInfo.ParentNo = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2))
                unitserviceInfo.MainText = dataReader.GetString(2);				return unitserviceInfo;
		}
	
				/// <summary>
		/// 插入一条UnitServiceInfo信息
		/// </summary>
        /// <param name="info">所需添加的UnitServiceInfo实例</param>
        /// <returns>该条UnitService信息的ID</returns>
		public int Insert(UnitServiceInfo info)
		{		
			// Insert and the returned ID are handled by the base class; this overload only fixes
			// the argument type.
			return base.Insert(info);
		}
		
				/// <summary>
        /// 修改一条UnitServiceInfo信息
        /// </summary>
        /// <param name="info">所需修改的UnitServiceInfo实例</param>
        public void Update(UnitServiceInfo info)
        {
			// Update is likewise left wholly to the base class.
			base.Update(info);
        }
		
				/// <summary>
        /// 删除一条UnitServiceInfo信息
        /// </summary>
        /// <param name="mainno">所需删除的UnitService的ID</param>
        public void Delete(string mainno)
        {
            List<SqlParameter> parms = new List<SqlParameter>();

            // The string key goes as a varchar parameter of size 50 named @mainno.
            SqlParameter selectParameter = new SqlParameter("@mainno", SqlDbType.VarChar, 50);
			selectParameter.Value = mainno;
			parms.Add(selectParameter);
            
            try
            {
				// Create the command and set its properties
				string commandText = "unitservice_delete";
				// No result set is read; the list is passed directly rather than as an array.
				DBHelper.ExecuteNonQuery(commandText, parms);
            }
            catch (SqlException se)
            {
                // Shown through ApplicationLog.ShowDebugDialog before rethrowing; a SqlException
                // with number 2627 would become a ProjectException with code 102627 and the
                // original as inner exception.
                ApplicationLog.ShowDebugDialog(se);
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                // Non-SQL failures are wrapped with the stack trace text only.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }
		
				/// <summary>
        /// 根据mainno返回一条UnitServiceInfo实例
        /// </summary>
        /// <param name="mainno">所需查询的UnitService句柄</param>
		/// <returns>结果UnitServiceInfo实例</returns>
        public UnitServiceInfo GetByID(string mainno)
        {
            // Remains null if no row matches, which callers must check before use.
            UnitServiceInfo unitserviceInfo = null;
			SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> parms = new List<SqlParameter>();

			SqlParameter selectParameter = new SqlParameter("@mainno", SqlDbType.VarChar,50);
			selectParameter.Value = mainno;
			parms.Add(selectParameter);
            
			// The finally block closes the reader on every path; it is still null when
			// ExecuteReader throws, which the null check covers.
			try
			{
				// Create the command and set its properties
                SqlDataReader reader = DBHelper.ExecuteReader("unitservice_getbyid", parms.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first returned row is used.
                if(dataReader.Read())
                    unitserviceInfo = (UnitServiceInfo)NewEntityFromReader(dataReader);
			}
			catch(SqlException se)
			{
                // Error code is 100000 plus the SQL error number.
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
			// The reader has already been closed in finally by the time this value is returned.
			return unitserviceInfo;
        }
		
		#region "搜索UnitService信息"

		/// <summary>
		/// 对UnitService相关信息的模糊查找. UnitServiceInfo的所有属性除了MainNo. 各个属性之间的关系为逻辑或
		/// </summary>
		/// <param name="info">UnitServiceFuzzyInfo的实例</param>
		/// <param name="pageIndex">返回结果集中的页码</param>
		/// <param name="pageSize">返回结果集中的页面大小</param>
		/// <param name="orderBy">排序顺序的字段名</param>
		/// <param name="isDesc">排序顺序是否是降序</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
		/// <returns>搜索结果的UnitServiceInfo数组</returns>
		public List<UnitServiceInfo> FuzzySearch(UnitServiceFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// "fuzzysearch" is the suffix GetFuzzyCount also uses, so rows and total come from the
			// same procedure.
			string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "fuzzysearch");
            // This list is extended in place by SearchHelp.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}                   

		/// <summary>
		/// 对UnitService相关信息的精确查找. UnitServiceInfo的所有属性除了MainNo. 各个属性之间的关系为逻辑与.
		/// </summary>
		/// <param name="info">UnitServiceInfo的实例</param>
		/// <param name="pageIndex">返回结果集中的页码</param>
		/// <param name="pageSize">返回结果集中的页面大小</param>
		/// <param name="orderBy">排序顺序的字段名</param>
		/// <param name="isDesc">排序顺序是否是降序</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
		/// <returns>搜索结果的UnitServiceInfo数组</returns>
		public List<UnitServiceInfo> Search(UnitServiceInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string perfix = info.GetSPPrefix();
            // The exact search differs from the fuzzy one only in this suffix and in the info type
            // supplying the filters.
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
        /// <returns>搜索结果的UnitServiceInfo数组</returns>
		public List<UnitServiceInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// An empty result yields an empty list, not null.
			List<UnitServiceInfo> lstUnitServices = new List<UnitServiceInfo>();

			// Paging values are forwarded unchecked; their interpretation belongs to the
			// procedure.
			SqlParameter pageIndexParameter = new SqlParameter("@pageindex", SqlDbType.Int);
			pageIndexParameter.Value = pageIndex;
			// Adding to lstParams changes the caller's list, so reusing it would repeat these
			// parameters.
			lstParams.Add(pageIndexParameter);
			SqlParameter pageSizeParameter = new SqlParameter("@pagesize", SqlDbType.Int);
			pageSizeParameter.Value = pageSize;
			lstParams.Add(pageSizeParameter);
            // @orderby is omitted whenever Validation.ValidateNull returns true for orderBy.
            if (!Validation.ValidateNull(orderBy))
            {
			    SqlParameter orderByParameter = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
			    orderByParameter.Value = orderBy;
			    lstParams.Add(orderByParameter);
            }
            // @desc is sent on every call, regardless of whether @orderby was.
            SqlParameter descParameter = new SqlParameter("@desc", SqlDbType.Bit);
            descParameter.Value = isDesc;
            lstParams.Add(descParameter);
            // The role string, up to 4000 characters, is sent only when ValidateNull returns false
            // for it.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                userRoleParameter.Value = userRole;
                lstParams.Add(userRoleParameter); 
            }
			// The array is a copy of the list at this point.
			SqlParameter[] parms = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				// Create the command and set its properties
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, parms);
                dataReader = new SqlDataReaderDecorator(reader);
                // Rows are mapped one by one in the order the procedure returned them.
                while (dataReader.Read())
                {
                    UnitServiceInfo  info = (UnitServiceInfo)NewEntityFromReader(dataReader);
                    lstUnitServices.Add(info);
                }
				// The finally block runs before this return completes, closing the reader.
				return lstUnitServices;
			}
			catch(SqlException se)
			{
				// SQL failures keep the inner exception and a 100000-based code.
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

        #region "获取UnitService相关信息的结果集中的结果数目"

        /// <summary>
        /// 得到模糊查找的UnitService相关信息的结果集的总的大小
        /// </summary>
        /// <param name="info">UnitServiceFuzzyInfo的实例</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
        /// <returns>模糊查找的结果集的总的大小</returns>
        public int GetFuzzyCount(UnitServiceFuzzyInfo info, string userRole)
        {
            string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 得到精确查找的UnitService相关信息的结果集的总的大小
        /// </summary>
        /// <param name="info">UnitServiceInfo的实例</param>
        /// <param name="userRole">当前用户所拥有角色名的字符串</param>
        /// <returns>精确查找的结果集的总的大小</returns>
        public int GetCount(UnitServiceInfo info, string userRole)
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
        /// <returns>搜索结果的UnitService的信息数目</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Zero is returned when no rows, or only NULL values, come back.
            int count = 0;
            
            // Holds @docount, not a page index; true asks the shared search procedure for a count
            // instead of rows.
            SqlParameter pageIndexParameter = new SqlParameter("@docount", SqlDbType.Bit);
            pageIndexParameter.Value = true;
            lstParams.Add(pageIndexParameter);
            // Applying the same role filter keeps the count consistent with the listing.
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
                // The last non-NULL Int32 in column 0 across all rows is kept; rows of 5 then 9
                // give 9.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
                return count;
            }
            catch (SqlException se)
            {
                // Wrapped the same way as in SearchHelp.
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

/*
 * Maps database rows to UnitVerifyInfo objects through named stored procedures, using one shared
 * instance reached via GetInstance. NewEntityFromReader builds an entity from the reader's current
 * row by column position, and GetByID and SearchHelp both rely on it. Search and FuzzySearch pick
 * a procedure by the criteria object's prefix, and SearchHelp adds paging, sort and role
 * parameters before reading every row. The count methods call the same procedures with @docount
 * set and keep the first column as the total. Errors are rethrown as ProjectException, with server
 * error numbers offset by 100000.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBUnitVerify : DBBase
    {
        /// <summary>
        /// Built once at class initialization; GetInstance always hands back this object.
        /// </summary>
        private static DBUnitVerify instance = new DBUnitVerify();

        /// <summary>
        /// Protected so outside code cannot create a second instance with new; subclasses still
        /// can.
        /// </summary>
        protected DBUnitVerify()
        { }

        /// <summary>
        /// 取得实例
        /// </summary>
        /// <returns></returns>
        public static DBUnitVerify GetInstance()
        {            
            return DBUnitVerify.instance;
        }

        /// <summary>
        /// 从sqlreader构造实体
        /// </summary>
        /// <param name="dataReader">数据读取者</param>
        /// <returns></returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
		    // Column order is fixed: VerifyID, UnitInfoID, UnitVerify, UserName, UnitVerifyTime,
		    // VerifyState, six columns the procedure must return in this sequence.
		    UnitVerifyInfo info = new UnitVerifyInfo();
		    // The ID at column 0 has no null check and throws if NULL; each later column is
		    // skipped when NULL, leaving the property as a new UnitVerifyInfo sets it.
		    info.VerifyID = dataReader.GetInt32(0);
		    if (!dataReader.IsDBNull(1)) info.UnitInfoID = dataReader.GetInt32(1);
		    if (!dataReader.IsDBNull(2)) info.UnitVerify = dataReader.GetString(2);
		    if (!dataReader.IsDBNull(3)) info.UserName = dataReader.GetString(3);
		    // The verification time is read as a DateTime, and the column must hold a date type.
		    if (!dataReader.IsDBNull(4)) info.UnitVerifyTime = dataReader.GetDateTime(4);
		    if (!dataReader.IsDBNull(5)) info.VerifyState = dataReader.GetString(5);
            return info;
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="info">信息</param>
        /// <returns>自动编号</returns>
        public int Insert(UnitVerifyInfo info)
        {
            // Passes the value returned by DBBase.Insert straight back, the generated number
            // according to the summary.
            return base.Insert(info);
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="info">信息</param>
        public void Update(UnitVerifyInfo info)
        {	
		    // DBBase.Update does the work; this method only fixes the parameter type.
		    base.Update(info);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="verifyid">ID</param>
        public void Delete(int verifyid)
        {
            // Sends the key to unitverify_delete as a 4-byte int named @verifyid.
            List<SqlParameter> lstParams = new List<SqlParameter>();

		    SqlParameter paramverifyid = new SqlParameter("@verifyid", SqlDbType.Int, 4);
            paramverifyid.Value = verifyid;
            lstParams.Add(paramverifyid);
		
            try
            {
                string sqlText = "unitverify_delete";
                DBHelper.ExecuteNonQuery(sqlText, lstParams);
            }
            catch (SqlException SqlEx)
            {
                // The debug dialog helper is called first, then the error is rethrown; only Delete
                // does this.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(	SqlEx);
                // A server error 50000 becomes code 150000 here, and the original SqlException
                // rides along as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                // Must remain after the SqlException clause, since C# does not allow a general
                // catch ahead of a more specific one.
                ApplicationLog.ShowDebugDialog(ex);
                // Only the stack-trace text survives for non-SQL errors, with no code and no inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 根据ID读取记录
        /// </summary>
        /// <param name="verifyid">ID</param>
        /// <returns>实体</returns>
        public UnitVerifyInfo GetByID(int verifyid)
        {
            // Returned as null when no row matches the ID.
            UnitVerifyInfo info = null;
		    SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();

		    SqlParameter paramverifyid = new SqlParameter("@verifyid", SqlDbType.Int, 4);
            paramverifyid.Value = verifyid;
            lstParams.Add(paramverifyid);
		
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("unitverify_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Reads at most one row; extra rows from the procedure are ignored.
                if (dataReader.Read())
                {
                    info = (UnitVerifyInfo)NewEntityFromReader(dataReader);
                }
            }
            catch (SqlException SqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closes on every path; null when ExecuteReader itself failed.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }
		
        /// <summary>
        /// 模糊查询记录
        /// </summary>
        /// <param name="info">信息</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页数</param>
        /// <param name="orderBy">排序</param>
        /// <param name="isDesc">逆序</param>
        /// <param name="userRole">角色列表</param>
        /// <returns>列表</returns>
        public List<UnitVerifyInfo> FuzzySearch(UnitVerifyFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // GetSPName combines the prefix with "fuzzysearch", and the criteria object also
            // supplies the filter parameters.
            string prefix = info.GetSPPrefix();   
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
		    return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="info">信息</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页数</param>
        /// <param name="orderBy">排序</param>
        /// <param name="isDesc">逆序</param>
        /// <param name="userRole">角色列表</param>
        /// <returns>列表</returns>
        public List<UnitVerifyInfo> Search(UnitVerifyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Exact-match variant that takes the "search" suffix instead.
            string prefix = info.GetSPPrefix();   
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
		    return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="SPName">SP名称</param>
        /// <param name="lstParams">SP参数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页数</param>
        /// <param name="orderBy">排序</param>
        /// <param name="isDesc">逆序</param>
        /// <param name="userRole">角色列表</param>
        /// <returns>列表</returns>
        public List<UnitVerifyInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {            
		    // Parameters below are appended to the list the caller passed, so that list is changed
		    // by the call and should not be reused.
		    List<UnitVerifyInfo> list = new List<UnitVerifyInfo>();
		    
            // Page index and size go through unchecked, as given.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // No @orderby is sent when Validation.ValidateNull returns true for it; otherwise it
            // goes as varchar(100).
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }
            
            // The direction flag goes out on every call, whether or not a sort column was given.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);
            
            // @userrole follows the same optional rule, sized at 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramuserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramuserrole.Value = userRole;
                lstParams.Add(paramuserrole);
            }

            // Converted only after all additions so the array is complete.
            SqlParameter[] parameters = lstParams.ToArray();
            
		    SqlDataReaderDecorator dataReader = null;
            try
            {
			    SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
			    // One entity per row, in result order; zero rows gives an empty list.
			    while (dataReader.Read())
			    {
                    Entity entity = NewEntityFromReader(dataReader);
                    list.Add((UnitVerifyInfo)entity);
			    }
            }
            catch (SqlException SqlEx)
            {
                // Wraps server errors as Delete does, without the dialog.
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Reader is always closed once opened.
                if (dataReader != null)
                    dataReader.Close();
            }

            return list;
        }
        
        /// <summary>
        /// 模糊查询记录数量
        /// </summary>
        /// <param name="info">信息</param>
        /// <param name="userRole">角色列表</param>
        /// <returns>记录数量</returns>
        public int GetFuzzyCount(UnitVerifyFuzzyInfo info, string userRole)
        {
            // Shares the fuzzysearch procedure with FuzzySearch, so the total follows the same
            // filter; no paging or sort parameters are added.
            string prefix = info.GetSPPrefix();            
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        
        /// <summary>
        /// 查询记录数量
        /// </summary>
        /// <param name="info">信息</param>
        /// <param name="userRole">角色列表</param>
        /// <returns>记录数量</returns>
        public int GetCount(UnitVerifyInfo info, string userRole)
        {
            // Same as GetFuzzyCount but against the "search" procedure.
            string prefix = info.GetSPPrefix();            
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        
        /// <summary>
        /// 获取记录数量
        /// </summary>
        /// <param name="SPName">SP名称</param>
        /// <param name="lstParams">SP参数</param>
        /// <param name="userRole">角色列表</param>
        /// <returns>记录数量</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Returned as 0 when no row comes back or column 0 is NULL.
            int count = 0;
		    // Setting @docount to true turns the shared search procedure into a count call.
		    SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);
            
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramuserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramuserrole.Value = userRole;
                lstParams.Add(paramuserrole);
            }

            SqlParameter[] parameters = lstParams.ToArray();
            
		    SqlDataReaderDecorator dataReader = null;
            try
            {
			    SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
			    // Later rows overwrite earlier ones, so the last non-NULL first column becomes the
			    // result.
			    while (dataReader.Read())
			    {
    			    if (!dataReader.IsDBNull(0))
				        count = dataReader.GetInt32(0);
			    }
            }
            catch (SqlException SqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closed whether the read succeeded or threw.
                if (dataReader != null)
                    dataReader.Close();
            }
            return count;
        }
    }
}

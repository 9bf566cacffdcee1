/*
 * Maps database rows to ProjectApplyBasicDetails4Info objects through named stored procedures,
 * using one shared instance reached via GetInstance. NewEntityFromReader turns the reader's
 * current row into an entity by fixed column position, and GetByID and SearchHelp both build their
 * results through it. Search and FuzzySearch build a procedure name from the criteria object's
 * prefix, then SearchHelp appends paging, sort and role parameters and collects every row.
 * GetCount and GetFuzzyCount call those same procedures with @docount set, so a list and its count
 * share one filter. Database errors are wrapped in ProjectException before they leave the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyBasicDetails4 : DBBase
    {
        /// <summary>
        /// Created once when the class is first initialized; every GetInstance call returns this
        /// same object.
        /// </summary>
        private static DBProjectApplyBasicDetails4 instance = new DBProjectApplyBasicDetails4();

        /// <summary>
        /// Protected, so outside code cannot call new while a subclass still can; other callers go
        /// through GetInstance.
        /// </summary>
        protected DBProjectApplyBasicDetails4()
        { }

        /// <summary>
        /// 取得实例
        /// </summary>
        /// <returns></returns>
        public static DBProjectApplyBasicDetails4 GetInstance()
        {            
            return DBProjectApplyBasicDetails4.instance;
        }

        /// <summary>
        /// 从sqlreader构造实体
        /// </summary>
        /// <param name="dataReader">数据读取者</param>
        /// <returns></returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
		    // Reads by ordinal, so the procedure's select list must return DetailsID first, then
		    // ProjectID, ProFundTotal and ProFund1 to ProFund15 in that order, 18 columns in all.
		    ProjectApplyBasicDetails4Info info = new ProjectApplyBasicDetails4Info();
		    // Column 0 is read without a null check, so a NULL there throws instead of being
		    // skipped.
		    info.DetailsID = dataReader.GetInt32(0);
		    // From here on a NULL column is skipped, leaving that property at whatever value a new
		    // ProjectApplyBasicDetails4Info gives it.
		    if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
		    if (!dataReader.IsDBNull(2)) info.ProFundTotal = dataReader.GetDouble(2);
		    if (!dataReader.IsDBNull(3)) info.ProFund1 = dataReader.GetDouble(3);
		    if (!dataReader.IsDBNull(4)) info.ProFund2 = dataReader.GetDouble(4);
		    if (!dataReader.IsDBNull(5)) info.ProFund3 = dataReader.GetDouble(5);
		    if (!dataReader.IsDBNull(6)) info.ProFund4 = dataReader.GetDouble(6);
		    if (!dataReader.IsDBNull(7)) info.ProFund5 = dataReader.GetDouble(7);
		    if (!dataReader.IsDBNull(8)) info.ProFund6 = dataReader.GetDouble(8);
		    if (!dataReader.IsDBNull(9)) info.ProFund7 = dataReader.GetDouble(9);
		    if (!dataReader.IsDBNull(10)) info.ProFund8 = dataReader.GetDouble(10);
		    if (!dataReader.IsDBNull(11)) info.ProFund9 = dataReader.GetDouble(11);
		    if (!dataReader.IsDBNull(12)) info.ProFund10 = dataReader.GetDouble(12);
		    if (!dataReader.IsDBNull(13)) info.ProFund11 = dataReader.GetDouble(13);
		    if (!dataReader.IsDBNull(14)) info.ProFund12 = dataReader.GetDouble(14);
		    if (!dataReader.IsDBNull(15)) info.ProFund13 = dataReader.GetDouble(15);
		    if (!dataReader.IsDBNull(16)) info.ProFund14 = dataReader.GetDouble(16);
		    if (!dataReader.IsDBNull(17)) info.ProFund15 = dataReader.GetDouble(17);
            return info;
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="info">信息</param>
        /// <returns>自动编号</returns>
        public int Insert(ProjectApplyBasicDetails4Info info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="info">信息</param>
        public void Update(ProjectApplyBasicDetails4Info info)
        {	
		    // All the work happens in DBBase.Update; this overload only narrows the accepted type.
		    base.Update(info);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="detailsid">ID</param>
        public void Delete(int detailsid)
        {
            // The key goes to the projectapplybasicdetails4_delete procedure as a 4-byte int
            // parameter named @detailsid.
            List<SqlParameter> lstParams = new List<SqlParameter>();

		    SqlParameter paramdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            paramdetailsid.Value = detailsid;
            lstParams.Add(paramdetailsid);
		
            try
            {
                string sqlText = "projectapplybasicdetails4_delete";
                // The list is passed as is, whereas the read methods pass an array.
                DBHelper.ExecuteNonQuery(sqlText, lstParams);
            }
            catch (SqlException SqlEx)
            {
                // Here the debug dialog helper runs before each rethrow, which GetByID and the
                // search methods do not do.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(	SqlEx);
                // Server error numbers are offset by 100000 before reaching ProjectException, so a
                // server error 50000 arrives as 150000; the SqlException is kept as the inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                // This clause must stay after the SqlException one, because C# rejects a general
                // catch placed before a more specific one.
                ApplicationLog.ShowDebugDialog(ex);
                // Any other exception keeps only its stack-trace text, with no error code and no
                // inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 根据ID读取记录
        /// </summary>
        /// <param name="detailsid">ID</param>
        /// <returns>实体</returns>
        public ProjectApplyBasicDetails4Info GetByID(int detailsid)
        {
            // Stays null when the procedure returns no row, so callers get null for an unknown ID.
            ProjectApplyBasicDetails4Info info = null;
		    SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();

		    SqlParameter paramdetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            paramdetailsid.Value = detailsid;
            lstParams.Add(paramdetailsid);
		
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("projectapplybasicdetails4_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is read; any further rows are ignored.
                if (dataReader.Read())
                {
                    info = (ProjectApplyBasicDetails4Info)NewEntityFromReader(dataReader);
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
                // Runs on success and on error; the null check covers ExecuteReader throwing
                // before the decorator exists.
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
        public List<ProjectApplyBasicDetails4Info> FuzzySearch(ProjectApplyBasicDetails4FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The base GetSPName joins the criteria object's prefix with "fuzzysearch", and the
            // filter parameters come from the same object.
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
        public List<ProjectApplyBasicDetails4Info> Search(ProjectApplyBasicDetails4Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Same path as FuzzySearch, but with the exact criteria type and the "search" suffix.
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
        public List<ProjectApplyBasicDetails4Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {            
		    // The paging, sort, direction and role parameters below are added to the caller's list
		    // itself, so a fresh list should be passed; a reused one would send each name twice.
		    List<ProjectApplyBasicDetails4Info> list = new List<ProjectApplyBasicDetails4Info>();
		    
            // Both page values are sent exactly as given, with no range check here.
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is left out entirely when Validation.ValidateNull returns true for it;
            // otherwise it is sent as varchar of up to 100 characters.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }
            
            // Direction is always sent, even when no sort column is.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);
            
            // The role list is optional in the same way, with room for up to 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramuserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramuserrole.Value = userRole;
                lstParams.Add(paramuserrole);
            }

            // The array is taken after every addition, so it carries all the parameters added
            // above.
            SqlParameter[] parameters = lstParams.ToArray();
            
		    SqlDataReaderDecorator dataReader = null;
            try
            {
			    SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
			    // Each returned row becomes one entity, in the order the procedure returns them;
			    // no rows gives an empty list, not null.
			    while (dataReader.Read())
			    {
                    Entity entity = NewEntityFromReader(dataReader);
                    list.Add((ProjectApplyBasicDetails4Info)entity);
			    }
            }
            catch (SqlException SqlEx)
            {
                // Same error wrapping as Delete, but without the debug dialog.
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closed on every path, as in GetByID.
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
        public int GetFuzzyCount(ProjectApplyBasicDetails4FuzzyInfo info, string userRole)
        {
            // Uses the same fuzzysearch procedure as FuzzySearch, so the count follows the list's
            // filter; paging and sort are not sent.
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
        public int GetCount(ProjectApplyBasicDetails4Info info, string userRole)
        {
            // Counterpart of GetFuzzyCount for the exact "search" procedure.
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
            // Stays 0 if the procedure returns no rows or only NULL in column 0.
            int count = 0;
		    // @docount set to true is what sets a count call apart from a search call on the same
		    // procedure.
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
			    // Each row overwrites count, so with several rows the value from the last one
			    // wins.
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
                // Closed on success and on error, as in the other readers.
                if (dataReader != null)
                    dataReader.Close();
            }
            return count;
        }
    }
}

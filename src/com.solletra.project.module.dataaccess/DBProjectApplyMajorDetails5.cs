/*
 * Maps rows from the projectapplymajordetails5 stored procedures onto
 * ProjectApplyMajorDetails5Info objects, and offers insert, update, delete, lookup by id, paged
 * search and counting through one shared instance. Read paths run a procedure via
 * DBHelper.ExecuteReader, wrap the reader in SqlDataReaderDecorator and build entities with
 * NewEntityFromReader, which relies on the procedures' column order. The search methods and count
 * methods derive a procedure name and base parameters from the info object, then hand them to
 * SearchHelp or GetCountHelp, which append paging, sort, count and role parameters. Delete,
 * GetByID and both helpers rethrow failures as ProjectException, adding 100000 to SQL error
 * numbers.
 */
using System;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Data.SqlClient;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Data-access class for ProjectApplyMajorDetails5Info rows. It has no instance fields, so each
    /// call works only with its own parameters and reader.
    /// </summary>
    public class DBProjectApplyMajorDetails5 : DBBase
    {
        /// <summary>
        /// Protected so that the static instance field at the end of the class is the only object
        /// created.
        /// </summary>
        protected DBProjectApplyMajorDetails5()
		{
        }
        
        /// <summary>
        /// Returns that single instance on every call.
        /// </summary>
        public static DBProjectApplyMajorDetails5 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 通过读取器创建一个新的实体对象
        /// </summary>
        /// <param name="dataReader">实体数据表</param>
        /// <returns>实体对象</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by position, so the procedures' result must list these 11 columns
            // (0 to 10) in this order. Column 0 has no null check and must never be NULL. Any
            // other NULL column leaves its property at the value a new
            // ProjectApplyMajorDetails5Info starts with.
            ProjectApplyMajorDetails5Info info = new ProjectApplyMajorDetails5Info();
	
            info.DetailsID = dataReader.GetInt32(0);
            if(!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if(!dataReader.IsDBNull(2)) info.ProDegree = dataReader.GetString(2);
            // Columns 3 to 10 are read with GetDouble, so the procedures must return them as
            // values the reader accepts as double. Column 2 is the only string column.
            if(!dataReader.IsDBNull(3)) info.ProTip1 = dataReader.GetDouble(3);
            if(!dataReader.IsDBNull(4)) info.ProTip2 = dataReader.GetDouble(4);
            if(!dataReader.IsDBNull(5)) info.ProTip3 = dataReader.GetDouble(5);
            if(!dataReader.IsDBNull(6)) info.ProTip4 = dataReader.GetDouble(6);
            if(!dataReader.IsDBNull(7)) info.ProTip5 = dataReader.GetDouble(7);
            if(!dataReader.IsDBNull(8)) info.ProTip6 = dataReader.GetDouble(8);
            if(!dataReader.IsDBNull(9)) info.ProTip7 = dataReader.GetDouble(9);
            if(!dataReader.IsDBNull(10)) info.ProTip8 = dataReader.GetDouble(10);
            
            // The object is returned typed as Entity, and callers cast it back.
            return info;
        }

       /// <summary>
       /// 插入立项申请-主要经济技术指标(辅助表)
       /// </summary>
       /// <param name="info">立项申请-主要经济技术指标(辅助表)信息</param>
       /// <returns>[1解析成功]|[≤0解析失败]</returns>
		public int Insert (ProjectApplyMajorDetails5Info info)
        {
            // Passes the base class's insert result back unchanged.
            return base.Insert(info);
		}

		/// <summary>
        /// 修改立项申请-主要经济技术指标(辅助表)
        /// </summary>
        /// <param name="info">立项申请-主要经济技术指标(辅助表)信息</param>
        public void Update (ProjectApplyMajorDetails5Info info)
        {
            // Delegates to the base class's update and returns no row count.
            base.Update(info);
        }

		/// <summary>
        /// 删除立项申请-主要经济技术指标(辅助表)
        /// @isqlcreator
        /// </summary>
        /// <param name="detailsid">立项申请-主要经济技术指标(辅助表)编号</param>
        public void Delete (int detailsid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            SqlParameter param_detailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param_detailsid.Value = detailsid;
            parameters.Add(param_detailsid);

            try
            {
                string spName = "projectapplymajordetails5_delete";

                // The result of ExecuteNonQuery is discarded, so a missing id is not reported from
                // here.
                DBHelper.ExecuteNonQuery(
                    spName,
                    parameters);
            }
            catch (SqlException e)
            {
                // Shows the error through ApplicationLog.ShowDebugDialog before rethrowing. A
                // SqlException keeps its original as the inner exception, and its code becomes
                // 100000 + e.Number, so SQL error 2627 yields 102627.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                // Other exceptions are wrapped from their stack trace text without an inner
                // exception.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

		/// <summary>
        /// 通过立项申请-主要经济技术指标(辅助表)编号获取立项申请-主要经济技术指标(辅助表)信息
        /// @isqlcreator
        /// </summary>
        /// <param name="detailsid">立项申请-主要经济技术指标(辅助表)编号</param>
        /// <returns>[null未找到]|[立项申请-主要经济技术指标(辅助表)信息]</returns>
		public ProjectApplyMajorDetails5Info GetByID (int detailsid)
        {
            // Remains null when the procedure returns no row.
            ProjectApplyMajorDetails5Info info = null;
			// Declared before the try block so that finally can close it. It is still null if
			// ExecuteReader throws.
			SqlDataReaderDecorator sqldr = null;
			
			List<SqlParameter> parameters = new List<SqlParameter>();
			SqlParameter param_detailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			param_detailsid.Value = detailsid;
			parameters.Add(param_detailsid);
			
			try
			{
                string spName = "projectapplymajordetails5_getbyid";

				sqldr = new SqlDataReaderDecorator(DBHelper.ExecuteReader(spName,parameters.ToArray()));
				// Only the first row is mapped; later rows are ignored.
				if (sqldr.Read())
				{
                    info = (ProjectApplyMajorDetails5Info)NewEntityFromReader(sqldr);
				}
			}
			catch (SqlException e)
			{
				// Same mapping as Delete, but without ShowDebugDialog.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
			finally
			{
				// Releases the reader even if mapping the row throws.
				if (sqldr != null) sqldr.Close();
			}
			
            return info;
		}

        /// <summary>
        /// 根据模糊信息，组织条件查询立项申请-主要经济技术指标(辅助表)信息集，内容按修改时间DESC排序
        /// </summary>
        /// <param name="info">立项申请-主要经济技术指标(辅助表)模糊信息</param>
        /// <param name="pageIndex">页编号(0-index)，小于0则不分页</param>
        /// <param name="pageSize">每页大小，小于0则不分页</param>
        /// <returns>立项申请-主要经济技术指标(辅助表)信息集</returns>
		public List<ProjectApplyMajorDetails5Info> FuzzySearch(ProjectApplyMajorDetails5FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Uses the prefix plus "fuzzysearch", the same procedure GetFuzzyCount calls, so the
            // list and its count agree on the filter.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        } 

        /// <summary>
        /// 根据条件，组织条件查询立项申请-主要经济技术指标(辅助表)信息集，内容按修改时间DESC排序
        /// </summary>
        /// <param name="info">立项申请-主要经济技术指标(辅助表)信息</param>
        /// <param name="pageIndex">页编号(0-index)，小于0则不分页</param>
        /// <param name="pageSize">每页大小，小于0则不分页</param>
        /// <returns>立项申请-主要经济技术指标(辅助表)信息集</returns>
		public List<ProjectApplyMajorDetails5Info> Search(ProjectApplyMajorDetails5Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Resolves the "search" procedure for a plain info object; GetCount uses the same
            // name.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据存储过程与组合好的完整的条件参数，组织条件查询立项申请-主要经济技术指标(辅助表)信息集
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">条件参数</param>
        /// <param name="pageIndex">页编号(0-index)，小于0则不分页</param>
        /// <param name="pageSize">每页大小，小于0则不分页</param>
        /// <returns>立项申请-主要经济技术指标(辅助表)信息集</returns>
        public List<ProjectApplyMajorDetails5Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // An empty result set gives an empty list, never null.
            List<ProjectApplyMajorDetails5Info> lst = new List<ProjectApplyMajorDetails5Info>();

            // Parameters are appended to the caller's list, which is changed in place. Reusing
            // that list for another call would duplicate them.
            SqlParameter param_pageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageIndex.Value = pageIndex;
            lstParams.Add(param_pageIndex);

            SqlParameter param_pageSize  = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pageSize.Value = pageSize;
            lstParams.Add(param_pageSize);

            // @orderby and @userrole are sent only when Validation.ValidateNull does not flag
            // them, so the procedure must default them. Paging and @desc are always sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderBy.Value = orderBy;
                lstParams.Add(param_orderBy);
            }

            SqlParameter param_isDesc = new SqlParameter("@desc", SqlDbType.Bit);
            param_isDesc.Value = isDesc;
            lstParams.Add(param_isDesc);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                param_userRole.Value = userRole;
                lstParams.Add(param_userRole);
            }

            SqlParameter[] procParam = lstParams.ToArray();
            SqlDataReaderDecorator sqldr = null;

            try
            {
                sqldr = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, procParam));
                // Each row becomes one entity in the order the procedure returns; sorting happens
                // in the procedure.
                while (sqldr.Read())
                {
                    Entity entity = NewEntityFromReader(sqldr);
                    lst.Add((ProjectApplyMajorDetails5Info)entity);
                }
            }
            catch (SqlException e)
            {
                // SQL error number N becomes code 100000 + N, and the original is kept as the
                // inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The reader is closed whether the loop finishes or throws.
                if (sqldr != null) sqldr.Close();
            }

            return lst;
        }

        /// <summary>
        /// 根据模糊信息，组织条件查询立项申请-主要经济技术指标(辅助表)信息浏览数
        /// </summary>
        /// <param name="info">立项申请-主要经济技术指标(辅助表)模糊信息</param>
        /// <returns>立项申请-主要经济技术指标(辅助表)信息浏览数</returns>
        public int GetFuzzyCount(ProjectApplyMajorDetails5FuzzyInfo info, string userRole)
        {
            // Same procedure as FuzzySearch, asked for a count by GetCountHelp.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 根据模糊信息，组织条件查询立项申请-主要经济技术指标(辅助表)信息浏览数
        /// </summary>
        /// <param name="info">立项申请-主要经济技术指标(辅助表)模糊信息</param>
        /// <returns>立项申请-主要经济技术指标(辅助表)信息浏览数</returns>
        public int GetCount(ProjectApplyMajorDetails5Info info, string userRole)
        {
            // Count counterpart of Search, using the "search" procedure.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 根据模糊信息，组织条件查询立项申请-主要经济技术指标(辅助表)信息浏览数
        /// </summary>
        /// <param name="info">立项申请-主要经济技术指标(辅助表)模糊信息</param>
        /// <returns>立项申请-主要经济技术指标(辅助表)信息浏览数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Returned as 0 when no row or only NULL comes back.
            int result = 0;

            // @docount set to true is the only parameter added here that SearchHelp does not send.
            // Paging and sort are left out, so the whole filtered set is counted.
            SqlParameter param_doCount = new SqlParameter("@docount", SqlDbType.Bit);
            param_doCount.Value = true;
            lstParams.Add(param_doCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userRole.Value = userRole;
                lstParams.Add(param_userRole);
            }

            SqlParameter[] procParam = lstParams.ToArray();
            SqlDataReaderDecorator sqldr = null;

            try
            {
                sqldr = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, procParam));
                // Each non-NULL first column overwrites result, so with rows 7 then 3 the method
                // returns 3.
                while (sqldr.Read())
                {
                    if(!sqldr.IsDBNull(0)) result = sqldr.GetInt32(0);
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
                if (sqldr != null) sqldr.Close();
            }

            return result;
        }

        //单例模式
        private static DBProjectApplyMajorDetails5 instance = new DBProjectApplyMajorDetails5();
    }
}

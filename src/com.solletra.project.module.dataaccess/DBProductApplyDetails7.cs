/*
 * Maps rows of the productapplydetails7 data to ProductApplyDetails7Info objects and runs that
 * table's stored procedures through one shared instance. Insert and Update pass straight to
 * DBBase, while Delete and GetByID call fixed procedure names keyed by product detail ID. The
 * search and count methods build a procedure name from the info object's prefix plus "search" or
 * "fuzzysearch". SearchHelp then appends paging and sort parameters and maps each row through
 * NewEntityFromReader, while GetCountHelp appends a count flag and reads back one number. Every
 * database failure leaves as a ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 数据库操作类： productapplydetails7
    /// </summary>
	public class DBProductApplyDetails7 : DBBase
	{
		/// <summary>
        /// 构造方法
        /// </summary>
        protected DBProductApplyDetails7()
		{
		}
		
		/// <summary>
		/// 获取操作类的实例
		/// </summary>
        /// <returns>DBProductApplyDetails7的实例对象</returns>
        public static DBProductApplyDetails7 GetInstance()
		{
			// Returns the one object created by the static field at the end of the class; because
			// the constructor is protected, code outside the class and its subclasses can only
			// reach this shared instance.
			return instance;
		}

        /// <summary>
        /// 根据阅读器得到实体对象
        /// </summary>
        /// <param name="dataReader">阅读器</param>
        /// <returns>实体对象</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Columns are read by position, so every procedure feeding this method must return the
			// seven columns in exactly this order. ProductDetailID at ordinal 0 has no null check
			// and so must never be null, while a null in any later column just leaves that
			// property at its default.
			ProductApplyDetails7Info entity= new ProductApplyDetails7Info();
			entity.ProductDetailID = dataReader.GetInt32(0);//产品细节ID
			if(!dataReader.IsDBNull(1)) entity.ProjectID = dataReader.GetInt32(1);//项目ID
			if(!dataReader.IsDBNull(2)) entity.Financing = dataReader.GetString(2);//进展情况
			if(!dataReader.IsDBNull(3)) entity.FinancingTime = dataReader.GetString(3);//时间节点
			if(!dataReader.IsDBNull(4)) entity.FinancingName = dataReader.GetString(4);//进展情况
			if(!dataReader.IsDBNull(5)) entity.ProjectName7 = dataReader.GetString(5);//工程名称
			if(!dataReader.IsDBNull(6)) entity.ProjectNumr = dataReader.GetString(6);//项目编号
			return entity;
		}

		/// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="info">实体</param>
        /// <returns>返回自动增长的键值</returns>
        public int Insert(ProductApplyDetails7Info info)
		{
			// No table-specific work happens here; the typed parameter only keeps other entity
			// types out of this table's insert.
			return base.Insert(info);
		}

		/// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="info">实体</param>
        public void Update(ProductApplyDetails7Info info)
		{
			base.Update(info);
		}
		
        /// <summary>
        /// 根据条件删除实体
        /// </summary>
        /// <param name="productdetailid">产品细节ID</param>
		public void Delete(int productdetailid)
		{
	        List<SqlParameter> lstParam = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@productdetailid", SqlDbType.Int, 4);//产品细节ID
			param.Value = productdetailid;
			lstParam.Add(param);

            try
            {
				string SPName = "productapplydetails7_delete";
				DBHelper.ExecuteNonQuery(SPName, lstParam);
			}
            catch (SqlException ex)
			{
				// Only Delete shows the debug dialog before rethrowing; the read methods below
				// wrap errors without it.
				ApplicationLog.ShowDebugDialog(ex);
				// SQL Server errors are rethrown with their number offset by 100000, so error 547
				// becomes code 100547, and the original exception is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any non-SQL failure becomes a ProjectException carrying only the stack trace
                // text, with no numeric code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
		}

        /// <summary>
        /// 根据条件获取实体
        /// </summary>
        /// <param name="productdetailid">产品细节ID</param>
		/// <returns>实体</returns>
        public ProductApplyDetails7Info GetByID(int productdetailid)
		{
	        ProductApplyDetails7Info entity = null;//声明实体变量
	        // Declared outside the try so that finally can close it; it stays null when
	        // ExecuteReader itself throws, which is why finally checks it before calling Close.
	        SqlDataReaderDecorator dataReader = null;//声明阅读器变量

            List<SqlParameter> lstParam = new List<SqlParameter>();//声明参数集合
			SqlParameter param = new SqlParameter("@productdetailid", SqlDbType.Int, 4);//产品细节ID
			param.Value = productdetailid;
			lstParam.Add(param);

            try
            {
            	string SPName = "productapplydetails7_getbyid";//声明存储过程的名称
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstParam.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				// Only the first row is used, and if the procedure returns none, entity stays
				// null, so callers get null rather than an exception for an unknown ID.
				if(dataReader.Read())
					entity = (ProductApplyDetails7Info)NewEntityFromReader(dataReader);//创建实体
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
				if(dataReader != null)
					dataReader.Close();
			}
			return entity;
		}
					 
        /// <summary>
        /// 模糊查询符合条件的数据
        /// </summary>
        /// <param name="info">类型定义的实例</param>
        /// <param name="pageIndex">页编号</param>
        /// <param name="pageSize">每页个数</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否倒序排列</param>
        /// <param name="userRole">用户角色</param>
		/// <returns>符合条件的对象列表</returns>
        public List<ProductApplyDetails7Info> FuzzySearch(ProductApplyDetails7FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // FuzzySearch and Search differ only in the info type and the procedure suffix; both
            // hand the filter parameter list to SearchHelp, which adds to it.
            string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

        /// <summary>
        /// 查询符合条件的数据
        /// </summary>
        /// <param name="info">类型定义的实例</param>
        /// <param name="pageIndex">页编号</param>
        /// <param name="pageSize">每页个数</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否倒序排列</param>
        /// <param name="userRole">用户角色</param>
		/// <returns>符合条件的对象列表</returns>
        public List<ProductApplyDetails7Info> Search(ProductApplyDetails7Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
        /// <summary>
        /// 用来辅助搜索的公共方法
        /// </summary>
        /// <param name="SPName">存储过程的名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="pageIndex">页编号</param>
        /// <param name="pageSize">每页个数</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否倒序排列</param>
        /// <param name="userRole">用户角色</param>
        /// <returns>查询结果</returns>
        public List<ProductApplyDetails7Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
	        // The paging and sort parameters are appended to the caller's list in place, so a list
	        // passed here must not be reused for a second call or @pageindex and the rest would be
	        // sent twice.
	        List<ProductApplyDetails7Info> lstEntities = new List<ProductApplyDetails7Info>();

            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);//页编号
			param.Value = pageIndex;
			lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);//每页个数
			param.Value = pageSize;
			lstParams.Add(param);

            // When Validation.ValidateNull flags orderBy, @orderby is left out of the call instead
            // of being sent as null; with a size of 100, ADO.NET sends at most 100 characters of
            // it.
            if (!Validation.ValidateNull(orderBy))//排序字段
			{
				param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				param.Value = orderBy;
				lstParams.Add(param);
			}

            // @desc is sent on every call, even when no sort field was given.
            param = new SqlParameter("@desc", SqlDbType.Bit);//是否倒序排列
			param.Value = isDesc;
			lstParams.Add(param);

            // The role filter is optional in the same way as @orderby and is sent with a size of
            // up to 4000 characters.
            if(!Validation.ValidateNull(userRole))//用户角色
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}

			SqlParameter[] lstSqlParams = lstParams.ToArray();
	        SqlDataReaderDecorator dataReader = null;//声明阅读器变量
	        try
            {
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstSqlParams);
				dataReader = new SqlDataReaderDecorator(reader);
				// Each row becomes one entity, kept in the order the procedure returns them; an
				// empty result gives an empty list, never null.
				while(dataReader.Read())
				{
					Entity entity = NewEntityFromReader(dataReader);	//创建实体
					lstEntities.Add((ProductApplyDetails7Info)entity);
				}
			}
            catch (SqlException ex)
			{
				// Errors raised while reading or mapping rows are wrapped too, and any entities
				// already collected are discarded with the exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
			finally
			{
				if(dataReader != null)
					dataReader.Close();
			}
			return lstEntities;
			
		}
		
		/// <summary>
        /// 模糊查询符合条件的数据的数量
        /// </summary>
        /// <param name="info">类型定义的实例</param>
        /// <param name="userRole">用户角色</param>
		/// <returns>符合条件的数量</returns>
        public int GetFuzzyCount(ProductApplyDetails7FuzzyInfo info, string userRole)
		{
            // This uses the same fuzzysearch procedure as FuzzySearch, but through GetCountHelp,
            // which sends @docount instead of the paging and sort parameters.
            string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(SPName, lstParams, userRole);
		}

        /// <summary>
        /// 查询符合条件的数据的数量
        /// </summary>
        /// <param name="info">类型定义的实例</param>
        /// <param name="userRole">用户角色</param>
		/// <returns>符合条件的数量</returns>
        public int GetCount(ProductApplyDetails7Info info, string userRole)
		{
            string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(SPName, lstParams, userRole);
		}
		
		/// <summary>
        /// 用来辅助获取数量的公共方法
        /// </summary>
        /// <param name="SPName">存储过程的名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="userRole">用户角色</param>
        /// <returns>查询结果</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			// The count stays 0 when no row comes back or column 0 is null.
			int count = 0;
			
            // With this flag set, the method reads column 0 of the result as an int, so the
            // procedure must return the count there; no @pageindex, @pagesize, @orderby or @desc
            // is added.
            SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
			param.Value = true;
			lstParams.Add(param);
			
            if(!Validation.ValidateNull(userRole))//用户角色
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}

			SqlParameter[] lstSqlParams = lstParams.ToArray();
	        SqlDataReaderDecorator dataReader = null;//声明阅读器变量
	        try
            {
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstSqlParams);
				dataReader = new SqlDataReaderDecorator(reader);
				// Every row is read, and each non-null value overwrites the previous one, so rows
				// holding 12 and then 7 give 7.
				while(dataReader.Read())
				{
					if(!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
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
				if(dataReader != null)
					dataReader.Close();
			}
			return count;
		}
		
		/// <summary>
        /// 声明实例
        /// </summary>
        private static DBProductApplyDetails7 instance = new DBProductApplyDetails7();
	}
	
}

/*
 * Maps rows of the projectapplybasic data, the basic project information, to ProjectApplyBasicInfo
 * objects and runs its stored procedures through one shared instance. Insert and Update go
 * straight to DBBase, and Delete and GetByID use fixed procedure names keyed by project ID. Search
 * and FuzzySearch build a procedure name from the info object's prefix, after which SearchHelp
 * adds paging and sort parameters and maps each row with NewEntityFromReader. The count methods
 * reuse the same procedures through GetCountHelp with a count flag. SearchForPrint and
 * GetCountForPrint do the same for a "search_for_print" procedure, but the print search returns
 * the raw DataSet instead of entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 数据库操作类： projectapplybasic
    /// 功能描述：项目基本信息
    /// </summary>
	public class DBProjectApplyBasic : DBBase
	{
		/// <summary>
        /// 构造方法
        /// </summary>
        protected DBProjectApplyBasic()
		{
		}
		
		/// <summary>
		/// 获取操作类的实例
		/// </summary>
        /// <returns>DBProjectApplyBasic的实例对象</returns>
        public static DBProjectApplyBasic GetInstance()
		{
			// Hands out the single instance held in the static field; the protected constructor
			// keeps outside code from creating others.
			return instance;
		}

        /// <summary>
        /// 根据阅读器得到实体对象
        /// </summary>
        /// <param name="dataReader">阅读器</param>
        /// <returns>实体对象</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Reads 24 columns by position, 0 through 23, so the getbyid and search procedures
			// must return them in this order and with these types: ints at 0, 1, 4, 16, 17, 20 and
			// 22, dates at 10 and 14, and strings in every other position. ProjectID at ordinal 0
			// has no null check, so a null there fails the read, while a null elsewhere leaves
			// that property at its default.
			ProjectApplyBasicInfo entity= new ProjectApplyBasicInfo();
			entity.ProjectID = dataReader.GetInt32(0);//项目ID
			if(!dataReader.IsDBNull(1)) entity.UserID = dataReader.GetInt32(1);//用户ID
			if(!dataReader.IsDBNull(2)) entity.ProjectName = dataReader.GetString(2);//项目名称
			if(!dataReader.IsDBNull(3)) entity.Type = dataReader.GetString(3);//项目类型
			if(!dataReader.IsDBNull(4)) entity.Year = dataReader.GetInt32(4);//年份
			if(!dataReader.IsDBNull(5)) entity.Responser = dataReader.GetString(5);//项目负责人
			if(!dataReader.IsDBNull(6)) entity.Mobile = dataReader.GetString(6);//项目负责人手机
			if(!dataReader.IsDBNull(7)) entity.Telephone = dataReader.GetString(7);//项目负责人固定电话
			if(!dataReader.IsDBNull(8)) entity.Fax = dataReader.GetString(8);//传真
			if(!dataReader.IsDBNull(9)) entity.Email = dataReader.GetString(9);//电子邮箱
			if(!dataReader.IsDBNull(10)) entity.SubmitTime = dataReader.GetDateTime(10);//提交日期
			if(!dataReader.IsDBNull(11)) entity.VersionNum = dataReader.GetString(11);//版本号
			if(!dataReader.IsDBNull(12)) entity.BarCodePath = dataReader.GetString(12);//条码保存路径
			if(!dataReader.IsDBNull(13)) entity.DealNum = dataReader.GetString(13);//业务号
			if(!dataReader.IsDBNull(14)) entity.CreateTime = dataReader.GetDateTime(14);//用户创建日期
			if(!dataReader.IsDBNull(15)) entity.State = dataReader.GetString(15);//状态
			if(!dataReader.IsDBNull(16)) entity.ApprovaFlowID = dataReader.GetInt32(16);//审批流向ID
			if(!dataReader.IsDBNull(17)) entity.ApprovalsID = dataReader.GetInt32(17);//审批ID
			if(!dataReader.IsDBNull(18)) entity.Recycler = dataReader.GetString(18);//是否进入回收站
			if(!dataReader.IsDBNull(19)) entity.Chus = dataReader.GetString(19);//领导意见
			if(!dataReader.IsDBNull(20)) entity.UnitID = dataReader.GetInt32(20);//申报单位
			if(!dataReader.IsDBNull(21)) entity.UnitName = dataReader.GetString(21);//申报单位
			if(!dataReader.IsDBNull(22)) entity.RecommID = dataReader.GetInt32(22);//建议单位
			if(!dataReader.IsDBNull(23)) entity.IDNumber = dataReader.GetString(23);//身份证
			return entity;
		}

		/// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="info">实体</param>
        /// <returns>返回自动增长的键值</returns>
        public int Insert(ProjectApplyBasicInfo info)
		{
			// No table-specific work happens here; the typed parameter only restricts what can be
			// passed to the base insert.
			return base.Insert(info);
		}

		/// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="info">实体</param>
        public void Update(ProjectApplyBasicInfo info)
		{
			base.Update(info);
		}
		
        /// <summary>
        /// 根据条件删除实体
        /// </summary>
        /// <param name="projectid">项目ID</param>
		public void Delete(int projectid)
		{
	        List<SqlParameter> lstParam = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@projectid", SqlDbType.Int, 4);//项目ID
			param.Value = projectid;
			lstParam.Add(param);

            try
            {
				string SPName = "projectapplybasic_delete";
				DBHelper.ExecuteNonQuery(SPName, lstParam);
			}
            catch (SqlException ex)
			{
				// As in every catch here, the debug dialog is shown only in Delete; the read
				// methods wrap and rethrow without it.
				ApplicationLog.ShowDebugDialog(ex);
				// The SQL error number is shifted by 100000, so error 2627 becomes code 100627,
				// and the original exception is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures carry only the stack trace text, with no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
		}

        /// <summary>
        /// 根据条件获取实体
        /// </summary>
        /// <param name="projectid">项目ID</param>
		/// <returns>实体</returns>
        public ProjectApplyBasicInfo GetByID(int projectid)
		{
	        ProjectApplyBasicInfo entity = null;//声明实体变量
	        // Kept outside the try so that finally can close it; it remains null if ExecuteReader
	        // throws, hence the null check there.
	        SqlDataReaderDecorator dataReader = null;//声明阅读器变量

            List<SqlParameter> lstParam = new List<SqlParameter>();//声明参数集合
			SqlParameter param = new SqlParameter("@projectid", SqlDbType.Int, 4);//项目ID
			param.Value = projectid;
			lstParam.Add(param);

            try
            {
            	string SPName = "projectapplybasic_getbyid";//声明存储过程的名称
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstParam.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				// Only the first returned row is mapped, and with no rows the method returns null
				// instead of throwing.
				if(dataReader.Read())
					entity = (ProjectApplyBasicInfo)NewEntityFromReader(dataReader);//创建实体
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
		
		public int GetCountForPrint(ProjectApplyBasicFuzzyInfo info, string userRole)
		{
            string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "search_for_print");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(SPName, lstParams, userRole);
		}  						 			   			
					 
		public DataSet SearchForPrint(ProjectApplyBasicFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			DataSet data = new DataSet();
            string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "search_for_print");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // The parameters from here to @userrole are built exactly as in SearchHelp, so any
            // change to paging or sort parameters there must be repeated here.
            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);//页编号
			param.Value = pageIndex;
			lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);//每页个数
			param.Value = pageSize;
			lstParams.Add(param);

            // @orderby is left off when Validation.ValidateNull flags it, and a size of 100 limits
            // what is sent to 100 characters.
            if (!Validation.ValidateNull(orderBy))//排序字段
			{
				param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				param.Value = orderBy;
				lstParams.Add(param);
			}

            param = new SqlParameter("@desc", SqlDbType.Bit);//是否倒序排列
			param.Value = isDesc;
			lstParams.Add(param);

            // The role is sent only when present, with a size of up to 4000 characters.
            if(!Validation.ValidateNull(userRole))//用户角色
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}
			
			try
            {
				// Unlike SearchHelp, no reader is opened and nothing passes through
				// NewEntityFromReader, so the print procedure's columns come back as they are and
				// need not match the 24-column layout; with no reader there is nothing for a
				// finally block to close.
				data = DBHelper.ExecuteDataSet(SPName, lstParams);
			}
            catch (SqlException ex)
			{
				// The error code is the SQL error number plus 100000, matching the other methods.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
			return data;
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
        public List<ProjectApplyBasicInfo> FuzzySearch(ProjectApplyBasicFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Uses the "fuzzysearch" procedure with the fuzzy info's filters; SearchHelp adds the
            // paging parameters and maps the rows.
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
        public List<ProjectApplyBasicInfo> Search(ProjectApplyBasicInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Same flow as FuzzySearch, but with the exact-match info type and the "search"
            // procedure suffix.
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
        public List<ProjectApplyBasicInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
	        // Parameters are added to the caller's list in place, so that list must not be passed
	        // in again for another call or every paging parameter would appear twice.
	        List<ProjectApplyBasicInfo> lstEntities = new List<ProjectApplyBasicInfo>();

            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);//页编号
			param.Value = pageIndex;
			lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);//每页个数
			param.Value = pageSize;
			lstParams.Add(param);

            if (!Validation.ValidateNull(orderBy))//排序字段
			{
				param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				param.Value = orderBy;
				lstParams.Add(param);
			}

            // @desc is always sent, even when no sort field was given.
            param = new SqlParameter("@desc", SqlDbType.Bit);//是否倒序排列
			param.Value = isDesc;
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
				// One entity per row, in the procedure's order; no rows gives an empty list rather
				// than null.
				while(dataReader.Read())
				{
					Entity entity = NewEntityFromReader(dataReader);	//创建实体
					lstEntities.Add((ProjectApplyBasicInfo)entity);
				}
			}
            catch (SqlException ex)
			{
				// Failures while reading or mapping rows end up here too, and the partly filled
				// list is discarded.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
			finally
			{
				// Runs on success and on failure, so the reader is closed before either the list
				// or the exception leaves the method.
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
        public int GetFuzzyCount(ProjectApplyBasicFuzzyInfo info, string userRole)
		{
            // Counts against the same fuzzysearch procedure as FuzzySearch, with @docount in place
            // of the paging and sort parameters.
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
        public int GetCount(ProjectApplyBasicInfo info, string userRole)
		{
            // Counts against the "search" procedure used by Search.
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
			// Stays 0 when no rows come back or column 0 is null.
			int count = 0;
			
            // No paging or sort parameters are added here; with @docount set, the method expects
            // the count as an int in column 0 of the result.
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
				// Every row is read and each non-null value replaces the last, so rows holding 30
				// and then 4 return 4.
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
        private static DBProjectApplyBasic instance = new DBProjectApplyBasic();
	}
	
}

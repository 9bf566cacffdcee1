/*
 * Turns result rows into ProjectApplyTeckDetails11Info objects and sends them back to callers
 * through one shared instance. Insert and Update pass the entity to DBBase. Delete and GetByID
 * call fixed stored procedures by key. The search and count methods get a procedure name from the
 * criteria object's prefix plus a suffix, then add paging, sort and role parameters before the
 * call. Every read here goes through NewEntityFromReader or column 0 of the result. The reader
 * wrapper is closed in a finally block whether reading succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// 课题内经费计划任务书表-人员计划
	/// </summary>
	public class DBProjectApplyTeckDetails11 : DBBase
	{
		/// <summary>
		/// Created once, when the type initializes. GetInstance always returns this object, and the
		/// protected constructor lets only subclasses make more.
		/// </summary>
		private static DBProjectApplyTeckDetails11 instance = new DBProjectApplyTeckDetails11();

		/// <summary>
		/// 禁止外部程序通过new调用该类
		/// </summary>
		protected DBProjectApplyTeckDetails11() { }

		/// <summary>
		/// 获取DAL唯一实例，保证DAL的单例模式
		/// </summary>
		/// <returns></returns>
		public static DBProjectApplyTeckDetails11 GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// 根据所给的SqlDataReaderDecorator对象，创建相应的Info对象
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns></returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			ProjectApplyTeckDetails11Info info = new ProjectApplyTeckDetails11Info();
			// Column 0 is read with no null check, so the key column must not be null. Columns are
			// read by position, so the procedure must return them in the order 0 to 6.
			info.DetailsID = dataReader.GetInt32(0);
			// A null column is skipped and leaves the matching Info property at its default value.
			if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) info.ProLname = dataReader.GetString(2);
			if (!dataReader.IsDBNull(3)) info.ProKanwu = dataReader.GetString(3);
			if (!dataReader.IsDBNull(4)) info.ProjectYear = dataReader.GetString(4);
			if (!dataReader.IsDBNull(5)) info.Authior = dataReader.GetString(5);
			if (!dataReader.IsDBNull(6)) info.ProPaiming = dataReader.GetString(6);
			return info;
		}

		/// <summary>
		/// 插入课题内经费计划任务书表-人员计划
		/// </summary>
		/// <param name="info">课题内经费计划任务书表-人员计划</param>
		/// <returns>影响的行数</returns>
		public int Insert(ProjectApplyTeckDetails11Info info)
		{
			// The base class decides how the entity is written. No parameters are built here,
			// unlike Delete.
			return base.Insert(info);
		}

		/// <summary>
		/// 更新课题内经费计划任务书表-人员计划
		/// </summary>
		/// <param name="info">课题内经费计划任务书表-人员计划</param>
		public void Update(ProjectApplyTeckDetails11Info info)
		{
			base.Update(info);
		}

		/// <summary>
		/// 根据主键删除课题内经费计划任务书表-人员计划
		/// </summary>
		/// <param name="detailsid">课题内经费计划任务书表-人员计划主键</param>
		public void Delete(int detailsid)
		{
			List<SqlParameter> lstParams = new List<SqlParameter>();
			
			
			// The name must match the procedure's @detailsid parameter. Size 4 is the byte width
			// of an SQL int.
			SqlParameter param3 = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			param3.Value = detailsid;
			lstParams.Add(param3);

			try
			{
				// This procedure name is fixed rather than built with GetSPName, so deletion does
				// not depend on any criteria prefix.
				string spName = "projectapplyteckdetails11_delete";
				DBHelper.ExecuteNonQuery(spName, lstParams);
			}
			catch (SqlException e)
			{
				// Only Delete shows the debug dialog before rethrowing. The read methods rethrow
				// without it.
				ApplicationLog.ShowDebugDialog(e);
				// The SQL error number is offset by 100000, so Number 1234 becomes 101234, and the
				// SqlException is passed as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Only the stack-trace text is passed here. No error number or inner exception is
				// supplied.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}

		/// <summary>
		/// 根据主键提取课题内经费计划任务书表-人员计划
		/// </summary>
		/// <returns>一个课题内经费计划任务书表-人员计划实例</returns>
		public ProjectApplyTeckDetails11Info GetByID(int detailsid)
		{
			ProjectApplyTeckDetails11Info info = null;
			SqlDataReader reader;
			SqlDataReaderDecorator readerDecorator = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			
			
			SqlParameter param3 = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			param3.Value = detailsid;
			lstParams.Add(param3);

			try
			{
				// The wrapper is created right after the call so that the finally block can close
				// it.
				reader = DBHelper.ExecuteReader("projectapplyteckdetails11_getbyid", lstParams.ToArray());
				readerDecorator = new SqlDataReaderDecorator(reader);
				// Read is called only once, so at most the first row is mapped and any further
				// rows are ignored.
				if (readerDecorator.Read())
					info = (ProjectApplyTeckDetails11Info)NewEntityFromReader(readerDecorator);
			}
			catch (SqlException e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// If ExecuteReader throws, readerDecorator is still null, and this check keeps
				// Close from being called on null.
				if (readerDecorator != null)
					readerDecorator.Close();
			}
			// Stays null when no row matches the key.
			return info;
		}
		
		/// <summary>
		/// 根据模糊查询字段提取课题内经费计划任务书表-人员计划列表
		/// </summary>
		/// <param name="info">课题内经费计划任务书表-人员计划模糊条件</param>
		/// <param name="pageIndex">当前页面指针，从1开始</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段,如果为空，那么采用默认排序字段,该字段传入值并不包括"order by"，你传入的字符串中不要带有该部分语句</param>
		/// <param name="isDesc">是否倒序,与orderBy结合使用</param>
		/// <returns>课题内经费计划任务书表-人员计划列表</returns>
		public List<ProjectApplyTeckDetails11Info> FuzzySearch(ProjectApplyTeckDetails11FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// GetFuzzyCount builds the same name from the same prefix and suffix, so the page and
			// the total come from one procedure.
			string spName = GetSPName(spPrefix, "fuzzysearch");
			// SearchHelp appends its paging and sort parameters to this same list.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// 根据精确查询字段提取课题内经费计划任务书表-人员计划列表
		/// </summary>
		/// <param name="info">课题内经费计划任务书表-人员计划精确查询条件</param>
		/// <param name="pageIndex">当前页面指针，从1开始</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段,如果为空，那么采用默认排序字段,该字段传入值并不包括"order by"，你传入的字符串中不要带有该部分语句</param>
		/// <param name="isDesc">是否倒序,与orderBy结合使用</param>
		/// <returns>课题内经费计划任务书表-人员计划列表</returns>
		public List<ProjectApplyTeckDetails11Info> Search(ProjectApplyTeckDetails11Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// Same flow as FuzzySearch, but takes the exact-match Info type and uses the suffix
			// "search", which matches GetCount.
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// 根据指定的存储过程，查询出结果集，然后转换成课题内经费计划任务书表-人员计划列表
		/// </summary>
		/// <param name="SPName">存储过程名</param>
		/// <param name="lstParams">存储过程参数</param>
		/// <param name="pageIndex">当前页面指针，从1开始</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段,如果为空，那么采用默认排序字段,该字段传入值并不包括"order by"，你传入的字符串中不要带有该部分语句</param>
		/// <param name="isDesc">是否倒序,与orderBy结合使用</param>
		/// <returns>课题内经费计划任务书表-人员计划列表</returns>
		public List<ProjectApplyTeckDetails11Info> SearchHelp(string SPName, List<SqlParameter> lstParams,
		                                        int pageIndex, int pageSize, String orderBy, bool isDesc, String userRole)
		{
			List<ProjectApplyTeckDetails11Info> lstInfo = new List<ProjectApplyTeckDetails11Info>();
			
			// The paging values are sent as given, with no range check in this method.
			SqlParameter param0 = new SqlParameter("@pageindex", SqlDbType.Int);
			param0.Value = pageIndex;
			lstParams.Add(param0);
			
			SqlParameter param1 = new SqlParameter("@pagesize", SqlDbType.Int);
			param1.Value = pageSize;
			lstParams.Add(param1);
			
			// When ValidateNull flags orderBy, no @orderby parameter is sent at all.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				paramOrderBy.Value = orderBy;
				lstParams.Add(paramOrderBy);
			}

			// @desc is sent on every call, even when no @orderby was added.
			SqlParameter param2 = new SqlParameter("@desc", SqlDbType.Bit);
			param2.Value = isDesc;
			lstParams.Add(param2);

			// @userrole is optional in the same way as @orderby and is left out when ValidateNull
			// flags it.
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				userRoleParam.Value = userRole;
				lstParams.Add(userRoleParam);
			}

			// By this point the caller's list has been changed by the appends above.
			SqlParameter[] arrParams = lstParams.ToArray();

			SqlDataReaderDecorator readerDecorator = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, arrParams);
				readerDecorator = new SqlDataReaderDecorator(reader);
				// Each row becomes one entity, in result-set order. With no rows the method
				// returns an empty list, not null.
				while (readerDecorator.Read())
				{
				    Entity entity = NewEntityFromReader(readerDecorator);
					lstInfo.Add((ProjectApplyTeckDetails11Info)entity);
				}
			}
			catch (SqlException e)
			{
				// Same wrapping as in Delete, but without the debug dialog.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (readerDecorator != null)
					readerDecorator.Close();
			}
			return lstInfo;
		}
		
		/// <summary>
		/// 根据模糊查询字段提取课题内经费计划任务书表-人员计划列表的总行数
		/// </summary>
		/// <param name="info">课题内经费计划任务书表-人员计划模糊条件</param>
		/// <returns>课题内经费计划任务书表-人员计划列表的总行数</returns>
		public int GetFuzzyCount(ProjectApplyTeckDetails11FuzzyInfo info, String userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// Uses the fuzzy procedure name, so the count follows the same criteria as
			// FuzzySearch.
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(spName, lstParams, userRole);
		}
		
		/// <summary>
		/// 根据精确查询字段提取课题内经费计划任务书表-人员计划精确查询列表的总行数
		/// </summary>
		/// <param name="info">课题内经费计划任务书表-人员计划精确查询条件</param>
		/// <returns>课题内经费计划任务书表-人员计划精确查询列表的总行数</returns>
		public int GetCount(ProjectApplyTeckDetails11Info info, String userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(spName, lstParams, userRole);
		}
		
		/// <summary>
		/// 根据指定的存储过程，获取符合查询表达式的总行数
		/// </summary>
		/// <param name="SPName">存储过程名</param>
		/// <param name="lstParams">存储过程的参数</param>
		/// <returns>符合查询表达式的总行数</returns>
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, String userRole)
		{
			int result = 0;
			
			// @docount is true and no paging or sort parameters are added. The value read back
			// from column 0 is taken as the total.
			SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
			param.Value = true;
			// Appended to the caller's list, so that list is changed by this call.
			lstParams.Add(param);

			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				userRoleParam.Value = userRole;
				lstParams.Add(userRoleParam);
			}

			SqlParameter[] arrParams = lstParams.ToArray();
			SqlDataReaderDecorator readerDecorator = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, arrParams);
				readerDecorator = new SqlDataReaderDecorator(reader);
				// Every row is read, and the last non-null value in column 0 wins.
				while (readerDecorator.Read())
				{
					if (!readerDecorator.IsDBNull(0))
						result = readerDecorator.GetInt32(0);
				}
			}
			catch (SqlException e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (readerDecorator != null)
					readerDecorator.Close();
			}
			// Stays 0 when there are no rows or column 0 is always null.
			return result;
		}
	}
}

/*
 * Turns result rows into UnitKnowledgeInfo objects and sends them back through a single shared
 * instance. Writes go to DBBase. Deletes and single-key reads use fixed procedure names. The list
 * and count methods get a procedure name from the criteria object's prefix plus "search" or
 * "fuzzysearch", then append paging, sort and role parameters. Database errors raised in these
 * methods are rethrown as ProjectException, and the reader wrapper is closed in a finally block.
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
	/// 知识产权情况历史
	/// </summary>
	public class DBUnitKnowledge : DBBase
	{
		/// <summary>
		/// Built once, when the type initializes. GetInstance always returns it, and the protected
		/// constructor lets only subclasses create others.
		/// </summary>
		private static DBUnitKnowledge instance = new DBUnitKnowledge();

		/// <summary>
		/// 禁止外部程序通过new调用该类
		/// </summary>
		protected DBUnitKnowledge() { }

		/// <summary>
		/// 获取DAL唯一实例，保证DAL的单例模式
		/// </summary>
		/// <returns></returns>
		public static DBUnitKnowledge GetInstance()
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
			UnitKnowledgeInfo info = new UnitKnowledgeInfo();
			// The key in column 0 is read with no null check and must be present. Mapping is by
			// ordinal, so the procedure has to return columns 0 to 10 in this order.
			info.KnowledgeID = dataReader.GetInt32(0);
			// Columns 1 to 8 are integers and columns 9 and 10 are strings. A null in any of them
			// leaves that property at its default.
			if (!dataReader.IsDBNull(1)) info.UnitInfoID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) info.PatentsApply = dataReader.GetInt32(2);
			if (!dataReader.IsDBNull(3)) info.PatentsAuthorization = dataReader.GetInt32(3);
			if (!dataReader.IsDBNull(4)) info.InventionApply = dataReader.GetInt32(4);
			if (!dataReader.IsDBNull(5)) info.InventionAuthorizaion = dataReader.GetInt32(5);
			if (!dataReader.IsDBNull(6)) info.UtilityApply = dataReader.GetInt32(6);
			if (!dataReader.IsDBNull(7)) info.UtilityAuthorizaion = dataReader.GetInt32(7);
			if (!dataReader.IsDBNull(8)) info.SoftRight = dataReader.GetInt32(8);
			if (!dataReader.IsDBNull(9)) info.OtherRight = dataReader.GetString(9);
			if (!dataReader.IsDBNull(10)) info.YearRange = dataReader.GetString(10);
			return info;
		}

		/// <summary>
		/// 插入知识产权情况历史
		/// </summary>
		/// <param name="info">知识产权情况历史</param>
		/// <returns>影响的行数</returns>
		public int Insert(UnitKnowledgeInfo info)
		{
			// The base class builds and runs the insert. No parameters are prepared here.
			return base.Insert(info);
		}

		/// <summary>
		/// 更新知识产权情况历史
		/// </summary>
		/// <param name="info">知识产权情况历史</param>
		public void Update(UnitKnowledgeInfo info)
		{
			base.Update(info);
		}

		/// <summary>
		/// 根据主键删除知识产权情况历史
		/// </summary>
		/// <param name="knowledgeid">知识产权情况历史主键</param>
		public void Delete(int knowledgeid)
		{
			List<SqlParameter> lstParams = new List<SqlParameter>();
			
			
			// Must match the procedure's @knowledgeid parameter. Size 4 is the byte width of an
			// SQL int.
			SqlParameter param3 = new SqlParameter("@knowledgeid", SqlDbType.Int, 4);
			param3.Value = knowledgeid;
			lstParams.Add(param3);

			try
			{
				// The name is fixed and not built with GetSPName, so no criteria prefix is
				// involved.
				string spName = "unitknowledge_delete";
				DBHelper.ExecuteNonQuery(spName, lstParams);
			}
			catch (SqlException e)
			{
				// The debug dialog is shown before rethrowing, which the read methods do not do.
				ApplicationLog.ShowDebugDialog(e);
				// The server error number is shifted by 100000, so Number 1234 becomes 101234, and
				// the SqlException is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Only the stack-trace text is passed. No number or inner exception is given.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}

		/// <summary>
		/// 根据主键提取知识产权情况历史
		/// </summary>
		/// <returns>一个知识产权情况历史实例</returns>
		public UnitKnowledgeInfo GetByID(int knowledgeid)
		{
			UnitKnowledgeInfo info = null;
			SqlDataReader reader;
			SqlDataReaderDecorator readerDecorator = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			
			
			SqlParameter param3 = new SqlParameter("@knowledgeid", SqlDbType.Int, 4);
			param3.Value = knowledgeid;
			lstParams.Add(param3);

			try
			{
				// The reader is wrapped at once so that the finally block can close it.
				reader = DBHelper.ExecuteReader("unitknowledge_getbyid", lstParams.ToArray());
				readerDecorator = new SqlDataReaderDecorator(reader);
				// Only one Read is made, so at most the first row is mapped.
				if (readerDecorator.Read())
					info = (UnitKnowledgeInfo)NewEntityFromReader(readerDecorator);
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
				// readerDecorator is still null if ExecuteReader threw, and this check keeps Close
				// from being called on null.
				if (readerDecorator != null)
					readerDecorator.Close();
			}
			// null when no row has the given key.
			return info;
		}
		
		/// <summary>
		/// 根据模糊查询字段提取知识产权情况历史列表
		/// </summary>
		/// <param name="info">知识产权情况历史模糊条件</param>
		/// <param name="pageIndex">当前页面指针，从1开始</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段,如果为空，那么采用默认排序字段,该字段传入值并不包括"order by"，你传入的字符串中不要带有该部分语句</param>
		/// <param name="isDesc">是否倒序,与orderBy结合使用</param>
		/// <returns>知识产权情况历史列表</returns>
		public List<UnitKnowledgeInfo> FuzzySearch(UnitKnowledgeFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// GetFuzzyCount builds the same name, so the page and its total come from one
			// procedure.
			string spName = GetSPName(spPrefix, "fuzzysearch");
			// SearchHelp later appends more parameters to this same list.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// 根据精确查询字段提取知识产权情况历史列表
		/// </summary>
		/// <param name="info">知识产权情况历史精确查询条件</param>
		/// <param name="pageIndex">当前页面指针，从1开始</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段,如果为空，那么采用默认排序字段,该字段传入值并不包括"order by"，你传入的字符串中不要带有该部分语句</param>
		/// <param name="isDesc">是否倒序,与orderBy结合使用</param>
		/// <returns>知识产权情况历史列表</returns>
		public List<UnitKnowledgeInfo> Search(UnitKnowledgeInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// Mirrors FuzzySearch, but takes the exact-match Info type and uses the suffix
			// "search", as GetCount does.
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// 根据指定的存储过程，查询出结果集，然后转换成知识产权情况历史列表
		/// </summary>
		/// <param name="SPName">存储过程名</param>
		/// <param name="lstParams">存储过程参数</param>
		/// <param name="pageIndex">当前页面指针，从1开始</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段,如果为空，那么采用默认排序字段,该字段传入值并不包括"order by"，你传入的字符串中不要带有该部分语句</param>
		/// <param name="isDesc">是否倒序,与orderBy结合使用</param>
		/// <returns>知识产权情况历史列表</returns>
		public List<UnitKnowledgeInfo> SearchHelp(string SPName, List<SqlParameter> lstParams,
		                                        int pageIndex, int pageSize, String orderBy, bool isDesc, String userRole)
		{
			List<UnitKnowledgeInfo> lstInfo = new List<UnitKnowledgeInfo>();
			
			// pageIndex and pageSize are passed through as given, with no range check in this
			// method.
			SqlParameter param0 = new SqlParameter("@pageindex", SqlDbType.Int);
			param0.Value = pageIndex;
			lstParams.Add(param0);
			
			SqlParameter param1 = new SqlParameter("@pagesize", SqlDbType.Int);
			param1.Value = pageSize;
			lstParams.Add(param1);
			
			// When ValidateNull flags orderBy, the @orderby parameter is left out entirely.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				paramOrderBy.Value = orderBy;
				lstParams.Add(paramOrderBy);
			}

			// Always sent, even when @orderby was left out.
			SqlParameter param2 = new SqlParameter("@desc", SqlDbType.Bit);
			param2.Value = isDesc;
			lstParams.Add(param2);

			// Added only when ValidateNull does not flag userRole.
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				userRoleParam.Value = userRole;
				lstParams.Add(userRoleParam);
			}

			// The list passed in has already been changed by the appends above.
			SqlParameter[] arrParams = lstParams.ToArray();

			SqlDataReaderDecorator readerDecorator = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, arrParams);
				readerDecorator = new SqlDataReaderDecorator(reader);
				// One entity per row, in result-set order. An empty result gives an empty list,
				// never null.
				while (readerDecorator.Read())
				{
				    Entity entity = NewEntityFromReader(readerDecorator);
					lstInfo.Add((UnitKnowledgeInfo)entity);
				}
			}
			catch (SqlException e)
			{
				// Same wrapping as Delete, without the debug dialog.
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
		/// 根据模糊查询字段提取知识产权情况历史列表的总行数
		/// </summary>
		/// <param name="info">知识产权情况历史模糊条件</param>
		/// <returns>知识产权情况历史列表的总行数</returns>
		public int GetFuzzyCount(UnitKnowledgeFuzzyInfo info, String userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// The fuzzy procedure name is used here so that the count matches FuzzySearch.
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(spName, lstParams, userRole);
		}
		
		/// <summary>
		/// 根据精确查询字段提取知识产权情况历史精确查询列表的总行数
		/// </summary>
		/// <param name="info">知识产权情况历史精确查询条件</param>
		/// <returns>知识产权情况历史精确查询列表的总行数</returns>
		public int GetCount(UnitKnowledgeInfo info, String userRole)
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
			
			// @docount is set to true and no paging or sort parameters are sent. Column 0 of the
			// result is read as the total.
			SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
			param.Value = true;
			// This append changes the caller's list.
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
				// All rows are read, and the last non-null value in column 0 is kept.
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

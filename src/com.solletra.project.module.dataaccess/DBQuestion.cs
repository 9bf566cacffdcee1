/*
 * Does the same job for question rows, with the same structure as the project-details class.
 * NewEntityFromReader maps eleven columns of ints, strings and dates into QuestionInfo. Delete and
 * GetByID call "question_delete" and "question_getbyid" with @questionid. Search and count derive
 * a procedure name from QuestionInfo's prefix plus "search" or "fuzzysearch". The helpers add
 * paging, sorting, role or count flags and read the reader until it is exhausted, closing it in
 * finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// Question数据库访问
	/// </summary>
	public class DBQuestion : DBBase
	{

		#region 型实例
		/// <summary>
		/// 独特实例变量
		/// </summary>
		static DBQuestion instance = new DBQuestion();

		#endregion 创建型实例

		/// <summary>
		/// 构造函数
		/// </summary>
		protected DBQuestion()
		{
		}

		/// <summary>
		/// 提供获取Question数据库访问单件实例
		/// </summary>
		/// <returns>Question数据库访问实例</returns>
		public static DBQuestion GetInstance()
		{
			// The single instance is built during static initialization, and every caller shares
			// it.
			return instance;
		}

		#region NewObjectFromReader

		/// <summary>
		/// 使用IDataReader对象的内容创建一个Question
		/// </summary>
		/// <param name="dataReader">IDataReader对象</param>
		/// <returns>Question</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// The ordinals 0 to 10 must match the column order of both the getbyid and the search
			// procedures, because both feed this method.
			QuestionInfo info = new QuestionInfo();
			// Columns 0 and 1 are read without null checks, so a NULL id or title throws.
			info.QuestionID = dataReader.GetInt32(0);
			info.QusetionTitle = dataReader.GetString(1);
			if(!dataReader.IsDBNull(2))
			info.QuestionContent = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
			info.QuestionType = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))
			info.QuestionUser = dataReader.GetString(4);
			if(!dataReader.IsDBNull(5))
			info.QUestionPhone = dataReader.GetString(5);
			// Columns 6 and 9 are read as DateTime, so those columns must have a SQL date or time
			// type.
			if(!dataReader.IsDBNull(6))
			info.QuestionDate = dataReader.GetDateTime(6);
			// Column 7 is read as Int32 into QuesiontReUserID.
			if(!dataReader.IsDBNull(7))
			info.QuesiontReUserID = dataReader.GetInt32(7);
			if(!dataReader.IsDBNull(8))
			info.QuestionRe = dataReader.GetString(8);
			if(!dataReader.IsDBNull(9))
			info.QuestionReDate = dataReader.GetDateTime(9);
			// Any NULL column among ordinals 2 to 10 is skipped, leaving that property as it was
			// on construction.
			if(!dataReader.IsDBNull(10))
			info.QuestionState = dataReader.GetString(10);
			return info;
		}

		#endregion

		#region Insert

		/// <summary>
		/// 插入Question
		/// </summary>
		/// <param name="info">info</param>
		public int Insert(QuestionInfo info)
		{
			// The int returned by DBBase.Insert is passed back unchanged.
			return base.Insert(info);
		}

		#endregion

		#region Update

		/// <summary>
		/// 修改Question的信息
		/// </summary>
		/// <param name="info">Question对象</param>
		/// <returns>无</returns>
		public void Update(QuestionInfo info)
		{
			base.Update(info);
		}
		#endregion

		#region DeleteById

		/// <summary>
		/// 根据id删除Question
		/// </summary>
		/// <param name="questionid">Id</param>
		public void Delete(int questionid)
		{
			List<SqlParameter> lstParams = new List<SqlParameter>();
			// The key is sent as @questionid, a 4-byte Int.
			SqlParameter paramquestionid = new SqlParameter("@questionid", System.Data.SqlDbType.Int,4);
			 paramquestionid.Value = questionid;
			 lstParams.Add(paramquestionid);
			try
			{
				   string sPName="question_delete";
				DBHelper.ExecuteNonQuery(sPName, lstParams);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// A SQL failure is raised with number 100000 plus ex.Number, for example 2627
				// becomes 102627, after ApplicationLog.ShowDebugDialog receives the exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Non-SQL failures are wrapped without a number.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}

		#endregion

		#region GetById

		/// <summary>
		/// 根据id获取Question
		/// </summary>
		/// <param name="questionid">Id</param>
		/// <returns>Question</returns>
		public QuestionInfo GetByID(int questionid)
		{
			// null is returned when no row matches the id.
			QuestionInfo info = null;
			SqlDataReaderDecorator factReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter paramquestionid = new SqlParameter("@questionid", System.Data.SqlDbType.Int,4);
			 paramquestionid.Value = questionid;
			 lstParams.Add(paramquestionid);
			try
			{
				    string sPName="question_getbyid";
				IDataReader dataReader = DBHelper.ExecuteReader(sPName,lstParams.ToArray());

				factReader = new SqlDataReaderDecorator((SqlDataReader)dataReader);

				// Read is called once, so at most one question is returned.
				if (factReader.Read())
				{
					info = (QuestionInfo)NewEntityFromReader(factReader);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// finally closes the reader if one was created, including after a failed read.
				if (factReader != null)
					factReader.Close();
			}
			return info;
		}

		#endregion

		#region Search

		/// <summary>
		/// 根据提供的条件模糊查询Question对象
		/// </summary>
		/// <param name="info">QuestionFuzzyInfo</param>
		/// <param name="pageIndex">可索引页的第一个处理记录的1-based索引</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="orderBy">排序</param>
		/// <param name="isDesc">若为True表示倒序  若为False 表示顺序</param>
		/// <returns>Collection of Question</returns>
		public List<QuestionInfo> FuzzySearch(QuestionFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = DBBase.GetSPName(prefix, "fuzzysearch");
			// The fuzzy info object supplies both the procedure prefix and the filter parameters.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 根据提供的条件查询Question对象 
		/// </summary>
		/// <param name="info">Question</param>
		/// <param name="pageIndex">可索引页的第一个处理记录的1-based索引</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="orderBy">排序</param>
		/// <param name="isDesc">若为True表示倒序  若为False 表示顺序</param>
		/// <returns>Collection of Question</returns>
		public List<QuestionInfo> Search(QuestionInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = DBBase.GetSPName(prefix, "search");
			// Search and FuzzySearch share SearchHelp and differ only in the info type and the
			// procedure suffix.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 查询辅助方法
		/// </summary>
		public List<QuestionInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<QuestionInfo> lstResult = new List<QuestionInfo>();
			// The caller's list is extended in place with @pageindex, @pagesize, @desc and the
			// optional @orderby and @userrole.
			SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			paramPageIndex.Value = pageIndex;
			lstParams.Add(paramPageIndex);

			SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			paramPageSize.Value = pageSize;
			lstParams.Add(paramPageSize);

			// An empty sort choice adds no @orderby parameter at all.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				paramOrderBy.Value = orderBy;
				lstParams.Add(paramOrderBy);
			}

			SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			paramIsDesc.Value = isDesc;
			lstParams.Add(paramIsDesc);

			// A role string is sent only when Validation.ValidateNull rejects it as null, with a
			// 4000-length VarChar parameter.
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter paramuserrole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
				paramuserrole.Value = userRole;
				lstParams.Add(paramuserrole);
			}

			SqlParameter[] paramSearch = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				IDataReader factReader = DBHelper.ExecuteReader(SPName, paramSearch);
				dataReader = new SqlDataReaderDecorator((SqlDataReader)factReader);
				// Reading goes on until the reader is exhausted, converting each row through
				// NewEntityFromReader.
				while (dataReader.Read())
				{
					Entity entity = NewEntityFromReader(dataReader);
					lstResult.Add((QuestionInfo)entity);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// SQL errors carry the 100000 offset; other errors are wrapped with only the stack
				// trace.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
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
			// With no rows the result is an empty list.
			return lstResult;
		}
		#endregion

		#region GetCount

		/// <summary>
		/// 根据提供的条件模糊查询数据集的计数Question
		/// </summary>
		/// <param name="info">QuestionFuzzyInfo</param>
		/// <returns>Question的计数</returns>
		public int GetFuzzyCount(QuestionFuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			// The count uses the same fuzzysearch procedure as FuzzySearch, told to count through
			// @docount.
			string spName = DBBase.GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(spName, lstParams, userRole);
		}

		/// <summary>
		/// 根据提供的条件查询数据集的计数Question
		/// </summary>
		/// <param name="info">Question</param>
		/// <returns>Question的计数</returns>
		public int GetCount(QuestionInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			// The plain count pairs with Search through the "search" suffix.
			string spName = DBBase.GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
		   return GetCountHelp(spName, lstParams, userRole);
		}

		/// <summary>
		/// 根据表名和条件查询数据集的计数存储过程
		/// </summary>
		/// <param name="SPName">存储过程名称</param>
		/// <param name="lstParams">参数集合</param>
		/// <returns>Question的计数</returns>
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int iResult = 0;

			// @docount is set to true on every count call, and no paging or ordering parameters
			// accompany it.
			SqlParameter paramdoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
			paramdoCount.Value = true;
			lstParams.Add(paramdoCount);

			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter paramuserrole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
				paramuserrole.Value = userRole;
				lstParams.Add(paramuserrole);
			}

			SqlParameter[] paramSearch = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				IDataReader factReader = DBHelper.ExecuteReader(SPName, paramSearch);
				dataReader = new SqlDataReaderDecorator((SqlDataReader)factReader);
				// Each non-null first column overwrites iResult, so the final value comes from the
				// last such row, or 0 if there is none.
				while (dataReader.Read())
				{
					if(!dataReader.IsDBNull(0))
					iResult = dataReader.GetInt32(0);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// The reader is closed in finally after a count just as after a search.
				if (dataReader != null)
					dataReader.Close();
			}
			return iResult;
		}
		#endregion GetCount
	}
}

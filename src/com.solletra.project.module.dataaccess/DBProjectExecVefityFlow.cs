/*
 * Reads and writes ProjectExecVefityFlowInfo records through stored procedures, via one shared
 * instance created when the type is initialized. Rows are mapped into the entity by column
 * position: the first two columns are required and the rest are optional. Search and count methods
 * build the procedure name from the entity's prefix plus "search" or "fuzzysearch". They then hand
 * the entity's parameters to helpers that add paging, sort, role or count parameters before
 * execution. SQL errors are rethrown as ProjectException with 100000 added to the server error
 * number, and other errors are wrapped without a number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// Builds on DBBase for Insert, Update, GetSPName and the row-mapping hook. The protected
	/// constructor limits outside access to GetInstance.
	/// </summary>
	public class DBProjectExecVefityFlow : DBBase
	{
		#region 构造
		protected DBProjectExecVefityFlow() { }

		/// <summary>
		/// One instance is built by the static initializer and returned by every GetInstance call.
		/// No per-call state lives in fields.
		/// </summary>
		private static DBProjectExecVefityFlow instance = new DBProjectExecVefityFlow();

		public static DBProjectExecVefityFlow GetInstance()
		{
			return instance;
		}
		#endregion

		#region NewEntityFromReader
		/// <summary>
		/// 从IDataReader中取出一个Entity,封装到一起.
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		/// <returns>Entity ProjectExecVefityFlowInfo</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			ProjectExecVefityFlowInfo projectExecVefityFlowInfo = new ProjectExecVefityFlowInfo();
			// Columns 0 and 1 are read with no null check, so a NULL id or project id throws. If
			// the columns shift position, values land on the wrong properties or a Get call fails
			// on the type.
			projectExecVefityFlowInfo.ExecVefityFlowID = dataReader.GetInt32(0);
			projectExecVefityFlowInfo.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				projectExecVefityFlowInfo.UnitOpinion = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				projectExecVefityFlowInfo.UnitAuditor = dataReader.GetString(3);
			// Columns 4, 7 and 10 are dates, and the opinion and name columns between them are
			// strings. A NULL in any of these leaves the property at its default.
			if(!dataReader.IsDBNull(4))
				projectExecVefityFlowInfo.UnitAuditTime = dataReader.GetDateTime(4);
			if(!dataReader.IsDBNull(5))
				projectExecVefityFlowInfo.MasterOpinion = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6))
				projectExecVefityFlowInfo.MasterAuditor = dataReader.GetString(6);
			if(!dataReader.IsDBNull(7))
				projectExecVefityFlowInfo.MasterAuditTime = dataReader.GetDateTime(7);
			if(!dataReader.IsDBNull(8))
				projectExecVefityFlowInfo.DirectorOpinion = dataReader.GetString(8);
			if(!dataReader.IsDBNull(9))
				projectExecVefityFlowInfo.Director = dataReader.GetString(9);
			if(!dataReader.IsDBNull(10))
				projectExecVefityFlowInfo.DirectorAuditTime = dataReader.GetDateTime(10);

			return projectExecVefityFlowInfo;
		}
		#endregion
		#region operate
		/// <summary>
		/// 插入一条Info 到数据库
		/// </summary>
		public int Insert(ProjectExecVefityFlowInfo info)
		{
			return base.Insert(info);

		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		public void Update(ProjectExecVefityFlowInfo info)
		{
			base.Update(info);
		}		
		
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public void Delete(int execvefityflowid)
		{
			// Runs projectexecvefityflow_delete with the key as its single parameter. Unlike
			// DBPreChoose.Delete, it wraps errors without showing a debug dialog.
			List<SqlParameter> sqlParams = new List<SqlParameter>();
			SqlParameter param;
			//参数赋值
			param = new SqlParameter("@execvefityflowid", SqlDbType.Int, 4);
			param.Value = execvefityflowid;
			sqlParams.Add(param);
			try
			{
                string spName = "projectexecvefityflow_delete";
                DBHelper.ExecuteNonQuery(spName, sqlParams);
			}
			catch (SqlException ex)
			{
				// The server error number is offset by 100000, so error 50000 surfaces as 150000,
				// and the original exception is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}	
		}

		/// <summary>
		/// 根据主键获取一条记录
		/// </summary>
		public ProjectExecVefityFlowInfo GetByID(int execvefityflowid)
		{
			ProjectExecVefityFlowInfo projectExecVefityFlowInfo = null;
			SqlDataReaderDecorator dataReader = null;

			List<SqlParameter> sqlParams = new List<SqlParameter>();
			SqlParameter param;

			param = new SqlParameter("@execvefityflowid", SqlDbType.Int, 4);
			param.Value = execvefityflowid;
			sqlParams.Add(param);

			try
			{
				// Maps only the first row and returns null when none comes back.
				dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("projectexecvefityflow_getbyid", sqlParams.ToArray()));

				if (dataReader.Read())
				{
					projectExecVefityFlowInfo = (ProjectExecVefityFlowInfo)NewEntityFromReader(dataReader);
				}
			}
			catch (SqlException ex)
			{
				// This lookup shows the failure through ApplicationLog.ShowDebugDialog before
				// wrapping it, which the search and count helpers here do not do.
				ApplicationLog.ShowDebugDialog(ex);
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// Closes the reader on every path. It is still null if ExecuteReader itself threw.
				if (dataReader != null)
					dataReader.Close();
			}
			return projectExecVefityFlowInfo;
		}

		/// <summary>
		/// 模糊查询
		/// </summary>
		public List<ProjectExecVefityFlowInfo> FuzzySearch(ProjectExecVefityFlowFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// GetFuzzyCount builds this same name, so the page and its count come from one
			// procedure.
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 精确查询
		/// </summary>
		public List<ProjectExecVefityFlowInfo> Search(ProjectExecVefityFlowInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 查询辅助方法
		/// </summary>
		public List<ProjectExecVefityFlowInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectExecVefityFlowInfo> projectExecVefityFlowInfos = new List<ProjectExecVefityFlowInfo>();

			SqlParameter param;
			// Parameters are appended to the list the caller passed in. The public search methods
			// hand over the list just returned by GetSqlParameters.
			param = new SqlParameter("@pageindex", SqlDbType.Int);
			param.Value = pageIndex;
			lstParams.Add(param);

			param = new SqlParameter("@pagesize", SqlDbType.Int);
			param.Value = pageSize;
			lstParams.Add(param);

			// @orderby and @userrole are each sent only when Validation.ValidateNull returns false
			// for the value; otherwise that parameter is left out.
			if (!Validation.ValidateNull(orderBy))
			{
				param = new SqlParameter("@orderby", SqlDbType.VarChar,100);
				param.Value = orderBy;
				lstParams.Add(param);
			}

			param = new SqlParameter("@desc", SqlDbType.Bit);
			param.Value = isDesc;
			lstParams.Add(param);

			if (!Validation.ValidateNull(userRole))
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}

			SqlParameter[] sqlParams = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, sqlParams));
				// Every returned row is mapped, and an empty result yields an empty list.
				while (dataReader.Read())
				{
					ProjectExecVefityFlowInfo projectExecVefityFlowInfo = (ProjectExecVefityFlowInfo)NewEntityFromReader(dataReader);
					projectExecVefityFlowInfos.Add(projectExecVefityFlowInfo);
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
				if (dataReader != null)
					dataReader.Close();
			}
			return projectExecVefityFlowInfos;
		}

		/// <summary>
		/// 模糊查询的纪录数
		/// </summary>
		public int GetFuzzyCount(ProjectExecVefityFlowFuzzyInfo info, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, sqlParams, userRole);
		}

		/// <summary>
		/// 精确查询的纪录数
		/// </summary>
		public int GetCount(ProjectExecVefityFlowInfo info, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, sqlParams, userRole);
		}

		/// <summary>
		/// 纪录数 辅助方法
		/// </summary>
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int result=0;
			SqlParameter param;

			// @docount set to true turns the shared search procedure into a count query. Paging
			// and ordering are not sent.
			param = new SqlParameter("@docount", SqlDbType.Bit);
			param.Value = true;
			lstParams.Add(param);

			if (!Validation.ValidateNull(userRole))
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}

			SqlParameter[] sqlParams = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, sqlParams));
				// The last non-NULL first column wins, and the count stays 0 when no rows come
				// back.
				while (dataReader.Read())
				{
					if (!dataReader.IsDBNull(0))
						result = dataReader.GetInt32(0);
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
				if (dataReader != null)
					dataReader.Close();
			}
			return result;
		}
		#endregion
	}
}

/*
 * Reads and writes PreChooseInfo records through stored procedures, using one shared instance that
 * is created when the type is initialized. Each result row is turned into a PreChooseInfo by
 * column position, so every procedure must return its columns in the order NewEntityFromReader
 * expects. Search and count calls build a procedure name from the entity's prefix plus "search" or
 * "fuzzysearch". They then pass the entity's parameters to a helper, which appends paging, sort,
 * role or count parameters before it runs the procedure. Failures are rethrown as
 * ProjectException, and SQL errors carry 100000 plus the server error number.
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
	/// Overrides DBBase's row mapping and uses its Insert, Update and GetSPName. The protected
	/// constructor keeps outside callers on GetInstance.
	/// </summary>
	public class DBPreChoose : DBBase
	{
		#region 构造
		protected DBPreChoose() { }

		/// <summary>
		/// Built once by the static initializer, and every GetInstance call returns this same
		/// object. The class keeps no per-call state in fields, so sharing the instance does not
		/// mix results between calls.
		/// </summary>
		private static DBPreChoose instance = new DBPreChoose();

		public static DBPreChoose GetInstance()
		{
			return instance;
		}
		#endregion

		#region NewEntityFromReader
		/// <summary>
		/// 从IDataReader中取出一个Entity,封装到一起.
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		/// <returns>Entity PreChooseInfo</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			PreChooseInfo preChooseInfo = new PreChooseInfo();
			// Column 0 is read with no null check, so a row whose first column is NULL throws
			// here, and the caller wraps that in ProjectException. Every later column is optional,
			// and a NULL leaves the property at its default value.
			preChooseInfo.PreChooseID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))
				preChooseInfo.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				preChooseInfo.ProjectName = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				preChooseInfo.ApplyUnit = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))
				preChooseInfo.ApplyNum = dataReader.GetString(4);
			if(!dataReader.IsDBNull(5))
				preChooseInfo.IsPass = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6))
				preChooseInfo.Significance = dataReader.GetString(6);
			if(!dataReader.IsDBNull(7))
				preChooseInfo.Policy = dataReader.GetString(7);
			if(!dataReader.IsDBNull(8))
				preChooseInfo.ProjectStatus = dataReader.GetString(8);
			if(!dataReader.IsDBNull(9))
				preChooseInfo.Create = dataReader.GetString(9);
			if(!dataReader.IsDBNull(10))
				preChooseInfo.Prospect = dataReader.GetString(10);
			if(!dataReader.IsDBNull(11))
				preChooseInfo.Technology = dataReader.GetString(11);
			if(!dataReader.IsDBNull(12))
				preChooseInfo.Science = dataReader.GetString(12);
			if(!dataReader.IsDBNull(13))
				preChooseInfo.ProjectAbility = dataReader.GetString(13);
			if(!dataReader.IsDBNull(14))
				preChooseInfo.Implementation = dataReader.GetString(14);
			if(!dataReader.IsDBNull(15))
				preChooseInfo.TechReasonable = dataReader.GetString(15);
			if(!dataReader.IsDBNull(16))
				preChooseInfo.ProcessReasonable = dataReader.GetString(16);
			if(!dataReader.IsDBNull(17))
				preChooseInfo.BugetReasonable = dataReader.GetString(17);
			if(!dataReader.IsDBNull(18))
				preChooseInfo.EconomicEffect = dataReader.GetString(18);
			if(!dataReader.IsDBNull(19))
				preChooseInfo.ProjectRisk = dataReader.GetString(19);
			if(!dataReader.IsDBNull(20))
				preChooseInfo.CreateRemark = dataReader.GetString(20);
			if(!dataReader.IsDBNull(21))
				preChooseInfo.EconomicRemark = dataReader.GetString(21);
			if(!dataReader.IsDBNull(22))
				preChooseInfo.AbilityRemark = dataReader.GetString(22);
			if(!dataReader.IsDBNull(23))
				preChooseInfo.ProjectReviseAndAdjust = dataReader.GetString(23);
			if(!dataReader.IsDBNull(24))
				preChooseInfo.NoPassReason = dataReader.GetString(24);
			if(!dataReader.IsDBNull(25))
				preChooseInfo.OtherOpinion = dataReader.GetString(25);
			// Columns 26, 28, 31, 34, 36 and 38 are read as dates, column 1 as an int and every
			// other column as a string. If the procedure changes a column's type, the matching Get
			// call fails.
			if (!dataReader.IsDBNull(26))
				preChooseInfo.CreateTime = dataReader.GetDateTime(26);
			if(!dataReader.IsDBNull(27))
				preChooseInfo.ExpertSinger = dataReader.GetString(27);
			if (!dataReader.IsDBNull(28))
				preChooseInfo.ExpertSingerTime = dataReader.GetDateTime(28);
			if(!dataReader.IsDBNull(29))
				preChooseInfo.SpecialFieldOpinion = dataReader.GetString(29);
			if(!dataReader.IsDBNull(30))
				preChooseInfo.SpericalSinger = dataReader.GetString(30);
			if (!dataReader.IsDBNull(31))
				preChooseInfo.SpericalSingerTime = dataReader.GetDateTime(31);
			if(!dataReader.IsDBNull(32))
				preChooseInfo.FieldOpinion = dataReader.GetString(32);
			if(!dataReader.IsDBNull(33))
				preChooseInfo.FieldSinger = dataReader.GetString(33);
			if (!dataReader.IsDBNull(34))
				preChooseInfo.FieldSingerTime = dataReader.GetDateTime(34);
			if(!dataReader.IsDBNull(35))
				preChooseInfo.Writer = dataReader.GetString(35);
			if (!dataReader.IsDBNull(36))
				preChooseInfo.WriterDateTime = dataReader.GetDateTime(36);
			if(!dataReader.IsDBNull(37))
				preChooseInfo.Verifier = dataReader.GetString(37);
			if (!dataReader.IsDBNull(38))
				preChooseInfo.VerfifierDateTime = dataReader.GetDateTime(38);
			if(!dataReader.IsDBNull(39))
				preChooseInfo.VerfierOpinion = dataReader.GetString(39);

			return preChooseInfo;
		}
		#endregion
		#region operate
		/// <summary>
		/// 插入一条Info 到数据库
		/// </summary>
		public int Insert(PreChooseInfo info)
		{
			// Delegates entirely to DBBase.Insert and returns the int it yields.
			return base.Insert(info);

		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		public void Update(PreChooseInfo info)
		{
			base.Update(info);
		}		
		
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public void Delete(int prechooseid)
		{
			// Runs prechoose_delete with the key as its only parameter. Nothing here checks
			// whether the id exists, so what happens for an unknown id depends on the procedure.
			List<SqlParameter> sqlParams = new List<SqlParameter>();
			SqlParameter param;
			//参数赋值
			param = new SqlParameter("@prechooseid", SqlDbType.Int, 4);
			param.Value = prechooseid;
			sqlParams.Add(param);
			try
			{
                string spName = "prechoose_delete";
                DBHelper.ExecuteNonQuery(spName, sqlParams);
			}
			catch (SqlException ex)
			{
				// The exception is shown through ApplicationLog.ShowDebugDialog before it is
				// wrapped. GetByID and the search and count helpers in this class wrap without
				// this step.
				ApplicationLog.ShowDebugDialog(ex);
				// SQL errors keep their server number offset by 100000, so error 50000 becomes
				// 150000, and the original exception is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Non-SQL failures are wrapped with only the stack trace text and carry no error
				// number.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}	
		}

		/// <summary>
		/// 根据主键获取一条记录
		/// </summary>
		public PreChooseInfo GetByID(int prechooseid)
		{
			PreChooseInfo preChooseInfo = null;
			SqlDataReaderDecorator dataReader = null;

			List<SqlParameter> sqlParams = new List<SqlParameter>();
			SqlParameter param;

			param = new SqlParameter("@prechooseid", SqlDbType.Int, 4);
			param.Value = prechooseid;
			sqlParams.Add(param);

			try
			{
				// Only the first row is mapped and any further rows are ignored. If no row comes
				// back, the method returns null rather than throwing.
				dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader("prechoose_getbyid", sqlParams.ToArray()));

				if (dataReader.Read())
				{
					preChooseInfo = (PreChooseInfo)NewEntityFromReader(dataReader);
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
				// The reader is closed on every path, even when mapping throws. It is still null
				// if ExecuteReader itself failed, which is why it is checked first.
				if (dataReader != null)
					dataReader.Close();
			}
			return preChooseInfo;
		}

		/// <summary>
		/// 模糊查询
		/// </summary>
		public List<PreChooseInfo> FuzzySearch(PreChooseFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// FuzzySearch and GetFuzzyCount build the same procedure name, so one procedure serves
			// both the page of rows and the total count.
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 精确查询
		/// </summary>
		public List<PreChooseInfo> Search(PreChooseInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			// Uses the same name scheme with "search", which GetCount shares.
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 查询辅助方法
		/// </summary>
		public List<PreChooseInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<PreChooseInfo> preChooseInfos = new List<PreChooseInfo>();

			SqlParameter param;
			// Parameters are appended to the caller's list rather than a copy. The public search
			// methods pass the list that GetSqlParameters has just returned, so each call builds
			// on that list.
			param = new SqlParameter("@pageindex", SqlDbType.Int);
			param.Value = pageIndex;
			lstParams.Add(param);

			param = new SqlParameter("@pagesize", SqlDbType.Int);
			param.Value = pageSize;
			lstParams.Add(param);

			// @orderby is added only when Validation.ValidateNull returns false for it; otherwise
			// the procedure receives no @orderby parameter at all.
			if (!Validation.ValidateNull(orderBy))
			{
				param = new SqlParameter("@orderby", SqlDbType.VarChar,100);
				param.Value = orderBy;
				lstParams.Add(param);
			}

			// @desc is sent on every call, whatever value isDesc holds.
			param = new SqlParameter("@desc", SqlDbType.Bit);
			param.Value = isDesc;
			lstParams.Add(param);

			// @userrole follows the same rule as @orderby and is left out entirely when
			// ValidateNull returns true for it.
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
				// Every row returned is mapped, so the length of the list is set by the
				// procedure's paging. An empty result gives an empty list, never null.
				while (dataReader.Read())
				{
					PreChooseInfo preChooseInfo = (PreChooseInfo)NewEntityFromReader(dataReader);
					preChooseInfos.Add(preChooseInfo);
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
			return preChooseInfos;
		}

		/// <summary>
		/// 模糊查询的纪录数
		/// </summary>
		public int GetFuzzyCount(PreChooseFuzzyInfo info, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> sqlParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, sqlParams, userRole);
		}

		/// <summary>
		/// 精确查询的纪录数
		/// </summary>
		public int GetCount(PreChooseInfo info, string userRole)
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

			// Setting @docount to true is what separates a count call from a search call on the
			// same procedure. No paging or ordering parameters are sent here.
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
				// If several rows come back, the last non-NULL first column wins. If there are no
				// rows, or the value is NULL, the count stays 0.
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

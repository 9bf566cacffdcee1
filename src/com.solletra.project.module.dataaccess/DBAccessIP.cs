/*
 * Reads and deletes access-IP records through stored procedures and turns each result row into an
 * AccessIPInfo; Insert and Update hand the entity to DBBase. GetInstance hands out one shared
 * instance. Search and GetCount pass the criteria object's prefix with a "search" suffix to
 * GetSPName, while FuzzySearch and GetFuzzyCount pass a "fuzzysearch" suffix. Each then hands the
 * criteria parameters to SearchHelp or GetCountHelp, which add paging, sorting, count and role
 * parameters, run the procedure and map the rows through NewEntityFromReader. Failures are
 * rethrown as ProjectException, and SqlException numbers are offset by 100000.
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
	/// <summary>
	/// DBAccessIP
	/// </summary>
	public class DBAccessIP:DBBase
	{
		protected DBAccessIP()
		{
		}
		/// <summary>
		/// Created once when the type is initialized, and GetInstance returns this same object on
		/// every call; the protected constructor stops outside code from making other instances but
		/// still lets derived classes exist.
		/// </summary>
		private static DBAccessIP instance=new DBAccessIP();
		public static DBAccessIP GetInstance()
		{
			return instance;
		}

		#region 呼叫SP-根据SqlDataReader创建AccessIPInfo实例
		/// <summary>
		/// Maps the current row by column position, so the procedure's select list must keep this
		/// order: 0 id, 1 user id, 2 and 3 strings, 4 and 5 doubles, 6 remark. Column 0 is read
		/// without a null check and must not be NULL. A NULL in any other column leaves that
		/// property as the new AccessIPInfo set it.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			#region properties
				AccessIPInfo info = new AccessIPInfo();
				info.AccessIPID = dataReader.GetInt32(0);
				if (!dataReader.IsDBNull(1))
					info.UserID = dataReader.GetInt32(1);
				if (!dataReader.IsDBNull(2))
					info.StartIP = dataReader.GetString(2);
				if (!dataReader.IsDBNull(3))
					info.EndIP = dataReader.GetString(3);
				if (!dataReader.IsDBNull(4))
					info.DStartIP = dataReader.GetDouble(4);
				if (!dataReader.IsDBNull(5))
					info.DEndIP = dataReader.GetDouble(5);
				if (!dataReader.IsDBNull(6))
					info.Remark = dataReader.GetString(6);
				return info;
			#endregion
		}
		#endregion
		
		#region Insert
		public int Insert(AccessIPInfo info)
		{
			return base.Insert(info);
		}
		#endregion
		
		#region Update
		public void Update(AccessIPInfo info)
		{
			base.Update(info);
		}
		#endregion
		
		#region Delete-根据访问IP主键删除访问IP信息
		/// <summary>
		/// 根据访问IP主键删除相应的访问IP信息
		/// </summary>
		/// <param name="accessipid">访问IP主键</param>
		public void Delete(int accessipid)
		{
			List<SqlParameter> SPParams = new List<SqlParameter>();
			SqlParameter sp0 = new SqlParameter("@accessipid",System.Data.SqlDbType.Int,4);
			sp0.Value = accessipid;
			SPParams.Add(sp0);
			try
			{
				String SPName = "accessip_delete";
				DBHelper.ExecuteNonQuery(SPName, SPParams);
			}
			catch (SqlException DBError)
			{
				// The debug dialog is shown before the exception is wrapped. The wrapped code is
				// 100000 plus the SQL error number, so error 2627 becomes 102627. Any other
				// exception is wrapped with its stack trace only.
				ApplicationLog.ShowDebugDialog(DBError);
				throw new ProjectException(StackTraceUtil.getStackTrace(DBError), 100000 + DBError.Number, DBError);
			}
			catch (Exception e)
			{
				ApplicationLog.ShowDebugDialog(e);
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
		}
		#endregion

		#region GetByID-根据访问IP主键获取对应的访问IP实例
		/// <summary>
		/// 根据访问IP主键获取对应的访问IP实例
		/// </summary>
		/// <param name="accessipid">访问IP主键</param>
		/// <returns>返回对应的访问IP实例</returns>
		public AccessIPInfo GetByID(int accessipid)
		{
			AccessIPInfo findInfo = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> SPParams = new List<SqlParameter>();
			SqlParameter sp0 = new SqlParameter("@accessipid",System.Data.SqlDbType.Int,4);
			sp0.Value = accessipid;
			SPParams.Add(sp0);
			try
			{
				// Only the first row is used; if the procedure returns no rows, findInfo stays
				// null and null is returned.
				SqlDataReader reader = DBHelper.ExecuteReader("accessip_getbyid", SPParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				if (dataReader.Read())
				{
					findInfo = NewEntityFromReader(dataReader) as AccessIPInfo;
				}
			}
			catch (SqlException DBError)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(DBError), 100000 + DBError.Number, DBError);
			}
			catch (Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
			finally
			{
				// dataReader is still null when ExecuteReader throws, and this check skips the
				// close in that case; otherwise the reader is closed whether or not mapping
				// succeeded.
				if (dataReader != null)
					dataReader.Close();
			}

			return findInfo;
		}
		#endregion

		#region 用於模糊搜尋訪問IP表
		/// <summary>
		/// 模糊搜尋訪問IP表。根据查询条件返回的结果集以列表返回。
		/// </summary>
		/// <param name="info">模糊查询条件</param>
		/// <returns></returns>
		public List<AccessIPInfo> FuzzySearch(AccessIPFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Works like Search, but runs the fuzzysearch procedure for the prefix and takes its
			// criteria from AccessIPFuzzyInfo.
			string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion

		#region 用於搜尋訪問IP表
		/// <summary>
		/// 搜尋訪問IP表。根据查询条件返回的结果集以列表返回。
		/// </summary>
		/// <param name="info">查询条件</param>
		/// <returns></returns>
		public List<AccessIPInfo> Search(AccessIPInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion

		#region SearchHelp-查询通用方法
		/// <summary>
		/// 查询通用方法
		/// </summary>
		/// <param name="SPName">执行查询的SP名</param>
		/// <param name="lstParams">查询条件</param>
		/// <returns></returns>
		public List<AccessIPInfo> SearchHelp(String SPName
			, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Parameters are appended to the caller's list, not to a copy, so the list passed in
			// grows by up to five entries. @orderby and @userrole are added only when
			// Validation.ValidateNull returns false for them; @pageindex, @pagesize and @desc are
			// sent on every call.
			List<AccessIPInfo> lstAccessIP = new List<AccessIPInfo>();
			SqlParameter sp1 = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			sp1.Value = pageIndex;
			lstParams.Add(sp1);
			SqlParameter sp2 = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			sp2.Value = pageSize;
			lstParams.Add(sp2);
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter sp3 = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				sp3.Value = orderBy;
				lstParams.Add(sp3);
			}
			SqlParameter sp4 = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			sp4.Value = isDesc;
			lstParams.Add(sp4);
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter sp5 = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
				sp5.Value = userRole;
				lstParams.Add(sp5);
			}
			SqlParameter[] SPParams = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, SPParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes one entry, in the order the procedure returns them; an empty
                // result gives an empty list, not null.
                while (dataReader.Read())
				{
					AccessIPInfo accessIPInfo = NewEntityFromReader(dataReader) as AccessIPInfo;
					lstAccessIP.Add(accessIPInfo);
				}
			}
			catch (SqlException DBError)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(DBError), 100000 + DBError.Number, DBError);
			}
			catch (Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
			finally
			{
				if (dataReader != null)
					dataReader.Close();
			}
			return lstAccessIP;
		}
		#endregion

		#region 查询模糊记录数
		/// <summary>
		/// 模糊查询记录总数
		/// </summary>
		/// <param name="info">模糊查询条件</param>
		/// <returns></returns>
		public int GetFuzzyCount(AccessIPFuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(SPName, lstParams, userRole);
		}
		#endregion

		#region 获取记录数
		/// <summary>
		/// 查询记录总数
		/// </summary>
		/// <param name="info">查询条件</param>
		/// <returns></returns>
		public int GetCount(AccessIPInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(SPName, lstParams, userRole);
		}
		#endregion

		#region GetCountHelp-查询指定条件个数
		/// <summary>
		/// 查询指定条件个数
		/// </summary>
		/// <param name="SPName">执行查询的SP名</param>
		/// <param name="lstParams">查询条件</param>
		/// <returns></returns>
		private int GetCountHelp(String SPName, List<SqlParameter> lstParams, string userRole)
		{
			// Sends @docount set to true and no paging or sort parameters, and takes the total
			// from the first column.
			int count = 0;
			SqlParameter sp1 = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
			sp1.Value = true;
			lstParams.Add(sp1);
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter sp2 = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
				sp2.Value = userRole;
				lstParams.Add(sp2);
			}
			SqlParameter[] SPParams = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, SPParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every row is read and the last non-NULL first-column value wins: rows 12 then
                // NULL give 12, and no rows or only NULLs leave 0.
                while (dataReader.Read())
				{
					if (!dataReader.IsDBNull(0))
					count = dataReader.GetInt32(0);
				}
			}
			catch (SqlException DBError)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(DBError), 100000 + DBError.Number, DBError);
			}
			catch (Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
			finally
			{
				if (dataReader != null)
					dataReader.Close();
			}
			return count;
		}
		#endregion
	}
}

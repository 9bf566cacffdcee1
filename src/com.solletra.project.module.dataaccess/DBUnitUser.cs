/*
 * Reads and deletes records that tie a user to a unit through stored procedures and maps each row
 * into a UnitUserInfo; Insert and Update go through DBBase. One instance is shared through
 * GetInstance. Search and FuzzySearch pass the criteria prefix with a "search" or "fuzzysearch"
 * suffix to GetSPName and page through SearchHelp. GetCount and GetFuzzyCount run those same
 * procedure names through GetCountHelp in count mode. Database errors reach callers as
 * ProjectException, with SqlException numbers raised by 100000.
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
	/// DBUnitUser
	/// </summary>
	public class DBUnitUser:DBBase
	{
		protected DBUnitUser()
		{
		}
		/// <summary>
		/// Built once at type initialization and returned by every GetInstance call; the protected
		/// constructor keeps outside code from creating more.
		/// </summary>
		private static DBUnitUser instance=new DBUnitUser();
		public static DBUnitUser GetInstance()
		{
			return instance;
		}

		#region 呼叫SP-根据SqlDataReader创建UnitUserInfo实例
		/// <summary>
		/// Reads twelve columns by position: 0 is the key and is read without a null check, 1 and 2
		/// are ints, and 3 through 11 are strings in the order assigned below. The stored
		/// procedures must return columns in exactly this order. A NULL column leaves its property
		/// as the new UnitUserInfo set it.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			#region properties
				UnitUserInfo info = new UnitUserInfo();
				info.UnitUserID = dataReader.GetInt32(0);
				if (!dataReader.IsDBNull(1))
					info.UserID = dataReader.GetInt32(1);
				if (!dataReader.IsDBNull(2))
					info.UnitInfoID = dataReader.GetInt32(2);
				if (!dataReader.IsDBNull(3))
					info.RealNameEn = dataReader.GetString(3);
				if (!dataReader.IsDBNull(4))
					info.DocumentsType = dataReader.GetString(4);
				if (!dataReader.IsDBNull(5))
					info.DocumentsCode = dataReader.GetString(5);
				if (!dataReader.IsDBNull(6))
					info.Department = dataReader.GetString(6);
				if (!dataReader.IsDBNull(7))
					info.Duty = dataReader.GetString(7);
				if (!dataReader.IsDBNull(8))
					info.Title = dataReader.GetString(8);
				if (!dataReader.IsDBNull(9))
					info.Phone = dataReader.GetString(9);
				if (!dataReader.IsDBNull(10))
					info.Mobile = dataReader.GetString(10);
				if (!dataReader.IsDBNull(11))
					info.Fax = dataReader.GetString(11);
				return info;
			#endregion
		}
		#endregion
		
		#region Insert
		public int Insert(UnitUserInfo info)
		{
			return base.Insert(info);
		}
		#endregion
		
		#region Update
		public void Update(UnitUserInfo info)
		{
			base.Update(info);
		}
		#endregion
		
		#region Delete-根据人员单位主键删除人员单位信息
		/// <summary>
		/// 根据人员单位主键删除相应的人员单位信息
		/// </summary>
		/// <param name="unituserid">人员单位主键</param>
		public void Delete(int unituserid)
		{
			List<SqlParameter> SPParams = new List<SqlParameter>();
			SqlParameter sp0 = new SqlParameter("@unituserid",System.Data.SqlDbType.Int,4);
			sp0.Value = unituserid;
			SPParams.Add(sp0);
			try
			{
				// Failures here are wrapped without showing the debug dialog. A SqlException with
				// number 547 surfaces as code 100547.
				String SPName = "unituser_delete";
				DBHelper.ExecuteNonQuery(SPName, SPParams);
			}
			catch (SqlException DBError)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(DBError), 100000 + DBError.Number, DBError);
			}
			catch (Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
		}
		#endregion

		#region GetByID-根据人员单位主键获取对应的人员单位实例
		/// <summary>
		/// 根据人员单位主键获取对应的人员单位实例
		/// </summary>
		/// <param name="unituserid">人员单位主键</param>
		/// <returns>返回对应的人员单位实例</returns>
		public UnitUserInfo GetByID(int unituserid)
		{
			UnitUserInfo findInfo = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> SPParams = new List<SqlParameter>();
			SqlParameter sp0 = new SqlParameter("@unituserid",System.Data.SqlDbType.Int,4);
			sp0.Value = unituserid;
			SPParams.Add(sp0);
			try
			{
				// Only the first returned row is mapped; no rows means the method returns null.
				SqlDataReader reader = DBHelper.ExecuteReader("unituser_getbyid", SPParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				if (dataReader.Read())
				{
					findInfo = NewEntityFromReader(dataReader) as UnitUserInfo;
				}
			}
			catch (SqlException DBError)
			{
				// The dialog is shown before rethrowing, so a failed lookup is both displayed and
				// raised to the caller.
				ApplicationLog.ShowDebugDialog(DBError);
				throw new ProjectException(StackTraceUtil.getStackTrace(DBError), 100000 + DBError.Number, DBError);
			}
			catch (Exception e)
			{
				ApplicationLog.ShowDebugDialog(e);
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
			finally
			{
				// The reader stays null if ExecuteReader threw, so it is closed only when it was
				// actually opened.
				if (dataReader != null)
					dataReader.Close();
			}

			return findInfo;
		}
		#endregion

		#region 用於模糊搜尋人員單位表
		/// <summary>
		/// 模糊搜尋人員單位表。根据查询条件返回的结果集以列表返回。
		/// </summary>
		/// <param name="info">模糊查询条件</param>
		/// <returns></returns>
		public List<UnitUserInfo> FuzzySearch(UnitUserFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Uses the fuzzysearch procedure for the prefix; paging, sorting and role handling are
			// shared with Search through SearchHelp.
			string prefix = info.GetSPPrefix();
			string SPName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion

		#region 用於搜尋人員單位表
		/// <summary>
		/// 搜尋人員單位表。根据查询条件返回的结果集以列表返回。
		/// </summary>
		/// <param name="info">查询条件</param>
		/// <returns></returns>
		public List<UnitUserInfo> Search(UnitUserInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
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
		public List<UnitUserInfo> SearchHelp(String SPName
			, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Adds its parameters to the list it is given, so the caller's list grows by up to
			// five entries. @orderby is sent only when Validation.ValidateNull returns false for
			// orderBy, and @userrole follows the same rule for userRole. @pageindex, @pagesize and
			// @desc are always added.
			List<UnitUserInfo> lstUnitUser = new List<UnitUserInfo>();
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
                // Rows are mapped one by one in result order; if nothing matches, the empty list
                // is returned rather than null.
                while (dataReader.Read())
				{
					UnitUserInfo unitUserInfo2 = NewEntityFromReader(dataReader) as UnitUserInfo;
					lstUnitUser.Add(unitUserInfo2);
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
			return lstUnitUser;
		}
		#endregion

		#region 查询模糊记录数
		/// <summary>
		/// 模糊查询记录总数
		/// </summary>
		/// <param name="info">模糊查询条件</param>
		/// <returns></returns>
		public int GetFuzzyCount(UnitUserFuzzyInfo info, string userRole)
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
		public int GetCount(UnitUserInfo info, string userRole)
		{
			// Passes the same prefix and "search" suffix to GetSPName as Search does, so both run
			// the same procedure name, here with @docount instead of paging.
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
			// Stays 0 when the procedure returns no rows or returns NULL in the first column.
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
                // Reads every row and keeps the last non-NULL first-column value, so rows 5 then 9
                // yield 9.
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

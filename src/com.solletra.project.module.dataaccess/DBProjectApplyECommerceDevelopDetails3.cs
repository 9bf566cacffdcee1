/*
 * Maps 23-column rows to ProjectApplyECommerceDevelopDetails3Info objects keyed by an integer
 * DetailsID, through one shared instance of a DBBase subclass. Insert and Update are passed to the
 * base class, while Delete and GetByID call fixed procedures with @detailsid. Searches and counts
 * ask the query object for a procedure prefix, add "search" or "fuzzysearch" through GetSPName,
 * and send the query object's parameters plus paging, sort, role or count flags. The list path and
 * the count path use the same procedure name, so a paged list and its total stay in step. Each
 * failure reaches callers as a ProjectException; SQL errors carry the code 100000 plus their
 * number.
 */
using System;
using com.solletra.project.module.bases;
using System.Collections.Generic;
using com.solletra.project.module.utility;
using System.Data.SqlClient;
using System.Data;
using System.Text;
namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// 数据库访问实现类
	/// </summary>
    public class DBProjectApplyECommerceDevelopDetails3 : DBBase
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		protected DBProjectApplyECommerceDevelopDetails3() { }

		/// <summary>
		/// 获取对象实例
		/// </summary>
		/// <returns></returns>
		public static DBProjectApplyECommerceDevelopDetails3 GetInstance()
		{
			// The single object comes from the static field at the bottom of the class and is
			// built when the type is first initialized; the constructor is protected, so outside
			// code cannot make another one directly.
			return instance;
		}

		/// <summary>
		/// 由对象创建实体
		/// </summary>
		/// <param name="dataReader">对象</param>
		/// <returns>值实体对象</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Columns are read strictly by position: 0 is DetailsID, 1 ProjectID, and 2 to 22 hold
			// the text, double and integer fields in the order below, so the feeding procedures
			// must return them in that order.
			ProjectApplyECommerceDevelopDetails3Info res = new ProjectApplyECommerceDevelopDetails3Info();
			// DetailsID is read with no null check, so the row must always have it. Each other
			// column is skipped when NULL and its property keeps the value the new entity already
			// held.
			res.DetailsID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1)) res.ProjectID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) res.DevelYear = dataReader.GetString(2);
			// The Get method for each column must match that column's value type; here amounts are
			// read as doubles, while columns 20 and 22 are read as Int32 and column 21 as a
			// string.
			if (!dataReader.IsDBNull(3)) res.YearTotalincome = dataReader.GetDouble(3);
			if (!dataReader.IsDBNull(4)) res.YearTotalincome2 = dataReader.GetDouble(4);
			if (!dataReader.IsDBNull(5)) res.YearProfit = dataReader.GetDouble(5);
			if (!dataReader.IsDBNull(6)) res.YearProfit2 = dataReader.GetDouble(6);
			if (!dataReader.IsDBNull(7)) res.YearTax = dataReader.GetDouble(7);
			if (!dataReader.IsDBNull(8)) res.YearTax2 = dataReader.GetDouble(8);
			if (!dataReader.IsDBNull(9)) res.YearComent = dataReader.GetString(9);
			if (!dataReader.IsDBNull(10)) res.YearComent2 = dataReader.GetString(10);
			if (!dataReader.IsDBNull(11)) res.YearCapital = dataReader.GetDouble(11);
			if (!dataReader.IsDBNull(12)) res.YearAssets = dataReader.GetDouble(12);
			if (!dataReader.IsDBNull(13)) res.YearCurrentassets = dataReader.GetDouble(13);
			if (!dataReader.IsDBNull(14)) res.YearFixedassets = dataReader.GetDouble(14);
			if (!dataReader.IsDBNull(15)) res.YearWorth = dataReader.GetDouble(15);
			if (!dataReader.IsDBNull(16)) res.YearLiabilities = dataReader.GetDouble(16);
			if (!dataReader.IsDBNull(17)) res.YearRatio = dataReader.GetDouble(17);
			if (!dataReader.IsDBNull(18)) res.YearBusiness = dataReader.GetDouble(18);
			if (!dataReader.IsDBNull(19)) res.YearTurnover = dataReader.GetDouble(19);
			if (!dataReader.IsDBNull(20)) res.YearUsercount = dataReader.GetInt32(20);
			if (!dataReader.IsDBNull(21)) res.YearProfitRant = dataReader.GetString(21);
			if (!dataReader.IsDBNull(22)) res.YearSort = dataReader.GetInt32(22);
			return res;
		}

		/// <summary>
		/// 插入相关的记录至数据库
		/// </summary>
		/// <param name="info">数据实体</param>
		public int Insert(ProjectApplyECommerceDevelopDetails3Info info)
		{
			return base.Insert(info);
		}

		/// <summary>
		/// 修改相关的记录至数据库
		/// </summary>
		/// <param name="info">数据实体</param>
		public void Update(ProjectApplyECommerceDevelopDetails3Info info)
		{
			base.Update(info);
		}

		/// <summary>
		/// 通过主键删除对象
		/// </summary>
		public void Delete(int detailsid)
		{
			// The key goes as a single Int parameter of size 4; the List is passed straight to
			// ExecuteNonQuery, while GetByID passes an array.
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			param.Value = detailsid;
			lstParams.Add(param);

			try
			{
				string spName = "projectapplyecommercedevelopdetails3_delete";
				DBHelper.ExecuteNonQuery(spName, lstParams);
			}
			catch (SqlException e)
			{
				// Delete alone shows the exception through ApplicationLog before wrapping it; the
				// read methods wrap without showing anything.
				ApplicationLog.ShowDebugDialog(e);
				// A SQL error such as number 2627 comes out as code 102627, and the caught
				// exception is passed as the third argument.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception e)
			{
				ApplicationLog.ShowDebugDialog(e);

				//需要额外自己显化定义的异常信息
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
		}

		/// <summary>
		/// 通过主键获取对象
		/// </summary>
		public ProjectApplyECommerceDevelopDetails3Info GetByID(int detailsid)
		{
			// Remains null when the procedure returns no row, so a missing ID shows up as null
			// rather than as an exception; extra rows past the first are ignored.
			ProjectApplyECommerceDevelopDetails3Info res = null;
			SqlDataReaderDecorator dataReader = null;	//保证在finally中能正常关闭
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			param.Value = detailsid;
			lstParams.Add(param);
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader("projectapplyecommercedevelopdetails3_getbyid", lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				if (dataReader.Read()) res = (ProjectApplyECommerceDevelopDetails3Info)NewEntityFromReader(dataReader);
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
				// The finally block closes the reader whether mapping succeeded or threw;
				// dataReader is still null if ExecuteReader itself failed, hence the check.
				if (dataReader != null) dataReader.Close();
			}
			return res;
		}

		/// <summary>
		/// 获取模糊查询的数据列表
		/// </summary>
		/// <param name="info">实体类型的查询条件</param>
		/// <param name="pageIndex">当前第几页,第一页传1</param>
		/// <param name="pageSize">每页的记录数</param>
		/// <param name="orderBy">排序字段列表,以','分隔</param>
		public List<ProjectApplyECommerceDevelopDetails3Info> FuzzySearch(ProjectApplyECommerceDevelopDetails3FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// GetSqlParameters supplies a fresh list here that SearchHelp then extends, so the two
			// search methods differ only in the query object type and the procedure suffix.
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 获取精确查询的数据列表
		/// </summary>
		/// <param name="info">实体类型的查询条件</param>
		/// <param name="pageIndex">当前第几页,第一页传1</param>
		/// <param name="pageSize">每页的记录数</param>
		/// <param name="orderBy">排序字段列表,以','分隔</param>
		public List<ProjectApplyECommerceDevelopDetails3Info> Search(ProjectApplyECommerceDevelopDetails3Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 获取查询的数据列表帮助
		/// </summary>
		/// <param name="SPName">数据库存储过程名</param>
		/// <param name="lstParams">查询参数集合</param>
		/// <param name="pageIndex">当前第几页,第一页传1</param>
		/// <param name="pageSize">每页的记录数</param>
		/// <param name="orderBy">排序字段列表,以','分隔</param>
		public List<ProjectApplyECommerceDevelopDetails3Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectApplyECommerceDevelopDetails3Info> res = new List<ProjectApplyECommerceDevelopDetails3Info>();
			// Parameters are added in this order: @pageindex, @pagesize, optional @orderby, @desc,
			// optional @userrole. Because they are appended to the caller's list, a list passed to
			// the public SearchHelp comes back longer.
			SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);
			param.Value = pageIndex;
			lstParams.Add(param);

			param = new SqlParameter("@pagesize", SqlDbType.Int);
			param.Value = pageSize;
			lstParams.Add(param);

			// With orderBy rejected by Validation.ValidateNull, no @orderby parameter is sent at
			// all; a non-empty value is sent as VarChar of size 100.
			if (!Validation.ValidateNull(orderBy))
			{
				param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				param.Value = orderBy;
				lstParams.Add(param);
			}

			param = new SqlParameter("@desc", SqlDbType.Bit);
			param.Value = isDesc;
			lstParams.Add(param);

			// The role string is sent as VarChar of size 4000, and only when it passes the same
			// check; count queries add it in the same way.
			if (!Validation.ValidateNull(userRole))
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}

			SqlParameter[] parms = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, parms);
				dataReader = new SqlDataReaderDecorator(reader);
				// Rows are mapped one by one and kept in the order the procedure returns them; a
				// query with no matches yields an empty list.
				while (dataReader.Read())
				{
					Entity item = NewEntityFromReader(dataReader);
					res.Add((ProjectApplyECommerceDevelopDetails3Info)item);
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
				if (dataReader != null) dataReader.Close();
			}
			return res;
		}

		/// <summary>
		/// 获取模糊查询的记录总数
		/// </summary>
		/// <param name="info">实体类型的查询条件</param>
		/// <returns>符合该条件的记录总数</returns>
		public int GetFuzzyCount(ProjectApplyECommerceDevelopDetails3FuzzyInfo info, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.GetCountHelp(spName, lstParams, userRole);
		}

		/// <summary>
		/// 获取精确查询的记录总数
		/// </summary>
		/// <param name="info">实体类型的查询条件</param>
		/// <returns>符合该条件的记录总数</returns>
		public int GetCount(ProjectApplyECommerceDevelopDetails3Info info, string userRole)
		{
			string spPrefix = info.GetSPPrefix();
			string spName = GetSPName(spPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return this.GetCountHelp(spName, lstParams, userRole);
		}

		/// <summary>
		/// 获取查询的记录总数帮助
		/// </summary>
		/// <param name="SPName">数据库存储过程名</param>
		/// <param name="lstParams">查询参数集合</param>
		/// <returns>符合该条件的记录总数</returns>
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int res = 0;
			// Setting @docount to true on the search procedure requests the count, and paging,
			// ordering and @desc are left off, so the number covers all matching rows, not one
			// page.
			SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
			param.Value = true;
			lstParams.Add(param);

			if (!Validation.ValidateNull(userRole))
			{
				param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				param.Value = userRole;
				lstParams.Add(param);
			}

			SqlParameter[] parms = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, parms);
				dataReader = new SqlDataReaderDecorator(reader);
				// The loop keeps the last non-NULL first-column value it sees, for example rows 12
				// then NULL give 12; with no rows the count is 0.
				while (dataReader.Read())
				{
					if (!dataReader.IsDBNull(0)) res = dataReader.GetInt32(0);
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
				if (dataReader != null) dataReader.Close();
			}
			return res;
		}

		#region field

		/// <summary>
		/// 对象实例
		/// </summary>
		private static DBProjectApplyECommerceDevelopDetails3 instance = new DBProjectApplyECommerceDevelopDetails3();

		#endregion
	}
}

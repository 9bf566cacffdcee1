/*
 * Maps rows of an eleven-column result (an int key, an int, a string and eight doubles) into
 * ProjectApplyTeckDetails5Info objects and runs the stored procedures that read and change them.
 * Insert and Update hand the object to DBBase, while Delete and GetByID call fixed procedure names
 * with a single @detailsid parameter. Search and count methods build a procedure name from the
 * info object's prefix plus "search" or "fuzzysearch" and take that object's own parameters.
 * SearchHelp then appends paging, sort and role parameters, and GetCountHelp appends @docount.
 * Every caller reaches these methods through the one static instance.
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
	/// ProjectApplyTecDetails5数据库访问
	/// </summary>
	public class DBProjectApplyTeckDetails5 : DBBase
	{

		#region 型实例
		/// <summary>
		/// 独特实例变量
		/// </summary>
		static DBProjectApplyTeckDetails5 instance = new DBProjectApplyTeckDetails5();

		#endregion 创建型实例

		/// <summary>
		/// 构造函数
		/// </summary>
		protected DBProjectApplyTeckDetails5()
		{
		}

		/// <summary>
		/// 提供获取ProjectApplyTecDetails5数据库访问单件实例
		/// </summary>
		/// <returns>ProjectApplyTecDetails5数据库访问实例</returns>
		public static DBProjectApplyTeckDetails5 GetInstance()
		{
			// The instance is created once, when the class is initialized, and the protected
			// constructor stops code outside subclasses from making more.
			return instance;
		}

		#region NewObjectFromReader

		/// <summary>
		/// 使用IDataReader对象的内容创建一个ProjectApplyTecDetails5
		/// </summary>
		/// <param name="dataReader">IDataReader对象</param>
		/// <returns>ProjectApplyTecDetails5</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Columns are read by position, so the procedures' select lists must return these
			// eleven columns in exactly this order.
			ProjectApplyTeckDetails5Info info = new ProjectApplyTeckDetails5Info();
			// Column 0 is read without a null check, so a NULL key here throws instead of leaving
			// DetailsID unset.
			info.DetailsID = dataReader.GetInt32(0);
			// Each nullable column is assigned only when it holds a value; a NULL leaves the
			// property as the new object already has it.
			if(!dataReader.IsDBNull(1))
			info.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
			info.ProDegree = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
			info.ProTip1 = dataReader.GetDouble(3);
			if(!dataReader.IsDBNull(4))
			info.ProTip2 = dataReader.GetDouble(4);
			if(!dataReader.IsDBNull(5))
			info.ProTip3 = dataReader.GetDouble(5);
			if(!dataReader.IsDBNull(6))
			info.ProTip4 = dataReader.GetDouble(6);
			if(!dataReader.IsDBNull(7))
			info.ProTip5 = dataReader.GetDouble(7);
			if(!dataReader.IsDBNull(8))
			info.ProTip6 = dataReader.GetDouble(8);
			if(!dataReader.IsDBNull(9))
			info.ProTip7 = dataReader.GetDouble(9);
			if(!dataReader.IsDBNull(10))
			info.ProTip8 = dataReader.GetDouble(10);
			return info;
		}

		#endregion

		#region Insert

		/// <summary>
		/// 插入ProjectApplyTecDetails5
		/// </summary>
		/// <param name="info">info</param>
		public int Insert(ProjectApplyTeckDetails5Info info)
		{
			// The int result comes straight from DBBase.Insert.
			return base.Insert(info);
		}

		#endregion

		#region Update

		/// <summary>
		/// 修改ProjectApplyTecDetails5的信息
		/// </summary>
		/// <param name="info">ProjectApplyTecDetails5对象</param>
		/// <returns>无</returns>
		public void Update(ProjectApplyTeckDetails5Info info)
		{
			base.Update(info);
		}
		#endregion

		#region DeleteById

		/// <summary>
		/// 根据id删除ProjectApplyTecDetails5
		/// </summary>
		/// <param name="detailsid">详细信息ID号</param>
		public void Delete(int detailsid)
		{
			// The id is sent as a 4-byte Int named @detailsid, the same name GetByID uses.
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter paramdetailsid = new SqlParameter("@detailsid", System.Data.SqlDbType.Int,4);
			 paramdetailsid.Value = detailsid;
			 lstParams.Add(paramdetailsid);
			try
			{
				   string sPName="projectapplyteckdetails5_delete";
				DBHelper.ExecuteNonQuery(sPName, lstParams);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// SQL errors are re-raised with 100000 added to the server's error number; for
				// example, error 547 becomes 100547, and the original exception stays attached.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Any other failure is wrapped with only its stack trace and carries no error
				// number.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}

		#endregion

		#region GetById

		/// <summary>
		/// 根据id获取ProjectApplyTecDetails5
		/// </summary>
		/// <param name="detailsid">详细信息ID号</param>
		/// <returns>ProjectApplyTecDetails5</returns>
		public ProjectApplyTeckDetails5Info GetByID(int detailsid)
		{
			// info stays null when the procedure returns no row, so callers must check for null.
			ProjectApplyTeckDetails5Info info = null;
			SqlDataReaderDecorator factReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter paramdetailsid = new SqlParameter("@detailsid", System.Data.SqlDbType.Int,4);
			 paramdetailsid.Value = detailsid;
			 lstParams.Add(paramdetailsid);
			try
			{
				    string sPName="projectapplyteckdetails5_getbyid";
				IDataReader dataReader = DBHelper.ExecuteReader(sPName,lstParams.ToArray());

				factReader = new SqlDataReaderDecorator((SqlDataReader)dataReader);

				// Only the first row is mapped; any further rows are ignored.
				if (factReader.Read())
				{
					info = (ProjectApplyTeckDetails5Info)NewEntityFromReader(factReader);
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
				// The reader is closed here whether the read succeeded or threw, but only if it
				// was created.
				if (factReader != null)
					factReader.Close();
			}
			return info;
		}

		#endregion

		#region Search

		/// <summary>
		/// 根据提供的条件模糊查询ProjectApplyTecDetails5对象
		/// </summary>
		/// <param name="info">ProjectApplyTecDetails5FuzzyInfo</param>
		/// <param name="pageIndex">可索引页的第一个处理记录的1-based索引</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="orderBy">排序</param>
		/// <param name="isDesc">若为True表示倒序  若为False 表示顺序</param>
		/// <returns>Collection of ProjectApplyTecDetails5</returns>
		public List<ProjectApplyTeckDetails5Info> FuzzySearch(ProjectApplyTeckDetails5FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// The fuzzy variant differs from Search only in the "fuzzysearch" suffix and in taking
			// the fuzzy info type.
			string prefix = info.GetSPPrefix();
			string spName = DBBase.GetSPName(prefix, "fuzzysearch");
			// Every search and count method in this class passes false to GetSqlParameters.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 根据提供的条件查询ProjectApplyTecDetails5对象 
		/// </summary>
		/// <param name="info">ProjectApplyTecDetails5</param>
		/// <param name="pageIndex">可索引页的第一个处理记录的1-based索引</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="orderBy">排序</param>
		/// <param name="isDesc">若为True表示倒序  若为False 表示顺序</param>
		/// <returns>Collection of ProjectApplyTecDetails5</returns>
		public List<ProjectApplyTeckDetails5Info> Search(ProjectApplyTeckDetails5Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = DBBase.GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// 查询辅助方法
		/// </summary>
		public List<ProjectApplyTeckDetails5Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// Rows come back in whatever page, order and role filter the procedure applies to the
			// parameters added below.
			List<ProjectApplyTeckDetails5Info> lstResult = new List<ProjectApplyTeckDetails5Info>();
			SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
			paramPageIndex.Value = pageIndex;
			// Parameters are appended to the caller's list itself, so passing the same list again
			// would send @pageindex and the rest twice.
			lstParams.Add(paramPageIndex);

			SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
			paramPageSize.Value = pageSize;
			lstParams.Add(paramPageSize);

			// @orderby is left out entirely, not sent as null, when
			// Validation.ValidateNull(orderBy) holds.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
				paramOrderBy.Value = orderBy;
				lstParams.Add(paramOrderBy);
			}

			// @desc is always sent, even when no @orderby is added.
			SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
			paramIsDesc.Value = isDesc;
			lstParams.Add(paramIsDesc);

			// @userrole follows the same rule as @orderby: it is added only when
			// ValidateNull(userRole) does not hold.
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
				// Every row becomes one entity, in the order the procedure returns them; with no
				// rows the list is returned empty, not null.
				while (dataReader.Read())
				{
					Entity entity = NewEntityFromReader(dataReader);
					lstResult.Add((ProjectApplyTeckDetails5Info)entity);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// The same 100000 offset as in Delete applies, so callers can tell SQL errors
				// apart by number.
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
			return lstResult;
		}
		#endregion

		#region GetCount

		/// <summary>
		/// 根据提供的条件模糊查询数据集的计数ProjectApplyTecDetails5
		/// </summary>
		/// <param name="info">ProjectApplyTecDetails5FuzzyInfo</param>
		/// <returns>ProjectApplyTecDetails5的计数</returns>
		public int GetFuzzyCount(ProjectApplyTeckDetails5FuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			// The count uses the same procedure as FuzzySearch; only the @docount flag and the
			// absence of paging parameters set it apart.
			string spName = DBBase.GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(spName, lstParams, userRole);
		}

		/// <summary>
		/// 根据提供的条件查询数据集的计数ProjectApplyTecDetails5
		/// </summary>
		/// <param name="info">ProjectApplyTecDetails5</param>
		/// <returns>ProjectApplyTecDetails5的计数</returns>
		public int GetCount(ProjectApplyTeckDetails5Info info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = DBBase.GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
		   return GetCountHelp(spName, lstParams, userRole);
		}

		/// <summary>
		/// 根据表名和条件查询数据集的计数存储过程
		/// </summary>
		/// <param name="SPName">存储过程名称</param>
		/// <param name="lstParams">参数集合</param>
		/// <returns>ProjectApplyTecDetails5的计数</returns>
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			// The result stays 0 when the procedure returns no rows or only a NULL count.
			int iResult = 0;

			// Only @docount and the optional @userrole are added here; no paging or sort
			// parameters are sent.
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
				// The loop keeps the last non-null first-column value; if rows held 5 and then 7,
				// the result is 7.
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
				if (dataReader != null)
					dataReader.Close();
			}
			return iResult;
		}
		#endregion GetCount
	}
}

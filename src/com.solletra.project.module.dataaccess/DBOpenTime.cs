/*
 * Reads and writes open-time records through named stored procedures, using one shared instance
 * that maps result rows to OpenTimeInfo objects by column position. Delete and GetByID call fixed
 * procedure names with the key. Search and FuzzySearch build a procedure name from the condition
 * object's prefix and a suffix, then pass its parameters to SearchHelp, which adds paging, sort
 * and role parameters. GetCount and GetFuzzyCount reach the same procedures through GetCountHelp,
 * which adds a count flag instead. Every query wraps failures in ProjectException and closes its
 * reader in a finally block.
 */
using com.solletra.project.module.bases;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{


		/// <summary>
		/// Data access for open-time rows, reached only through GetInstance; Insert and Update
		/// defer to the base class, while the other methods call stored procedures directly.
		/// </summary>
		public class DBOpenTime : DBBase
		{

				#region 实例模式

				/// <summary>
				/// 构造函数
				/// </summary>
				protected DBOpenTime()
				{
						
				}

				/// <summary>
				/// Built once when the type is initialised, so every GetInstance call returns the
				/// same object. It keeps no per-call state: each method builds its own parameter
				/// list and reader.
				/// </summary>
				private static DBOpenTime instance = new DBOpenTime();

				/// <summary>
				/// 获取实例
				/// </summary>
				public static DBOpenTime GetInstance()
				{
						return instance;
				}
				#endregion

				#region 基类的抽象方法实现

				/// <summary>
				/// 根据sqldatareader 实例化 Entity
				/// </summary>
				/// <param name="dataReader">装载数据的datareader</param>
				protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
				{
						// Maps the current row by position, so the procedure's select list must
						// keep this order: 0 id, 1 name, 2 type, 3 start/end-time type, 4 start, 5
						// end, 6 memo, 7 status. Column 0 is read without a null check and must
						// not be NULL. A NULL in any other column leaves that property as new
						// OpenTimeInfo() set it.
						OpenTimeInfo info = new OpenTimeInfo();
						// OpentTimeID
						info.OpentTimeID = dataReader.GetInt32(0);
						// Name
						if (!dataReader.IsDBNull(1))
								info.Name = dataReader.GetString(1);
						// Type
						if (!dataReader.IsDBNull(2))
								info.Type = dataReader.GetInt32(2);
						// StartEndTimeType
						if (!dataReader.IsDBNull(3))
								info.StartEndTimeType = dataReader.GetInt32(3);
						// StartTime
						if (!dataReader.IsDBNull(4))
								info.StartTime = dataReader.GetDateTime(4);
						// EndTime
						if (!dataReader.IsDBNull(5))
								info.EndTime = dataReader.GetDateTime(5);
						// Memo
						if (!dataReader.IsDBNull(6))
								info.Memo = dataReader.GetString(6);
						// Status
						if (!dataReader.IsDBNull(7))
								info.Status = dataReader.GetString(7);
						return info;
				}

				#endregion

				#region 添加
				/// <summary>
				/// 增加
				/// </summary>
				/// <param name="info">实体</param>
				/// <returns>主键</returns>
				public int Insert(OpenTimeInfo info)
				{
						// The returned int is whatever key the base insert reports.
						return base.Insert(info);
				}
				#endregion

				#region 修改
				/// <summary>
				/// 修改
				/// </summary>
				/// <param name="info">实体</param>
				public void Update(OpenTimeInfo info)
				{
					base.Update(info);
				}

				#endregion

				#region 删除

				/// <summary>
				/// 删除
				/// </summary>
				/// <param name="openttimeid">主键</param>
				public void Delete(int openttimeid)
				{
						List<SqlParameter> list = new List<SqlParameter>();

						// The name must match the parameter declared by opentime_delete; size 4 is
						// the byte width of an int.
						SqlParameter _SqlOpentTimeID = new SqlParameter("@openttimeid", SqlDbType.Int, 4);
						_SqlOpentTimeID.Value = openttimeid;
						list.Add(_SqlOpentTimeID);

						try
						{
								string sqlstore = "opentime_delete";
								DBHelper.ExecuteNonQuery(sqlstore, list);

						}
						catch (SqlException sqlex)
						{
								// Unlike the read methods, delete failures are also passed to
								// ApplicationLog before being rethrown.
								ApplicationLog.ShowDebugDialog(sqlex);
								// SQL errors keep their server number offset by 100000, so Number
								// 2627 becomes code 102627, and the original exception is
								// attached. Other exceptions are wrapped with only their stack
								// trace text.
								throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
						}
						catch (System.Exception ex)
						{
								ApplicationLog.ShowDebugDialog(ex);
								throw new ProjectException(StackTraceUtil.getStackTrace(ex));

						}

				}

				#endregion

				#region 单个查询

				/// <summary>
				/// 查询
				/// </summary>
				/// <param name="openttimeid">主键</param>
				/// <returns>返回对象</returns>
				public OpenTimeInfo GetByID(int openttimeid)
				{

						// Stays null when the procedure returns no row, so callers must check the
						// result for null.
						OpenTimeInfo info = null;
						SqlDataReaderDecorator reader = null;

						List<SqlParameter> list = new List<SqlParameter>();


						SqlParameter _SqlOpentTimeID = new SqlParameter("@openttimeid", SqlDbType.Int, 4);
						_SqlOpentTimeID.Value = openttimeid;
						list.Add(_SqlOpentTimeID);

						try
						{
								string sqlstore = "opentime_getbyid";
								SqlDataReader readerDb = null;
								readerDb = DBHelper.ExecuteReader(sqlstore, list.ToArray());

								reader = new SqlDataReaderDecorator(readerDb);
								// Only the first row is mapped; any further rows are ignored.
								if (reader.Read())
										info = (OpenTimeInfo)NewEntityFromReader(reader);
						}
						catch (SqlException sqlex)
						{
								throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
						}
						catch (System.Exception ex)
						{
								throw new ProjectException(StackTraceUtil.getStackTrace(ex));
						}
						finally
						{
								// reader is still null if ExecuteReader threw, and this check
								// keeps finally from failing on it.
								if (reader != null)
										reader.Close();
						}

						return info;

				}

				#endregion

				#region 模糊查询

				/// <summary>
				/// 模糊查询
				/// </summary>
				/// <param name="info">查询条件</param>
				/// <returns>返回对象集合</returns>
				public List<OpenTimeInfo> FuzzySearch(OpenTimeFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
				{

						// The procedure name is the condition object's prefix plus a suffix, so
						// FuzzySearch and GetFuzzyCount call the same procedure, as do Search and
						// GetCount.
						string spPrefix = info.GetSPPrefix();
						string spName = GetSPName(spPrefix, "fuzzysearch");
						List<SqlParameter> lstParams = info.GetSqlParameters(false);

						return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

				}

				#endregion

				#region 高级查询

				/// <summary>
				/// 高级查询
				/// </summary>
				/// <param name="info">查询条件</param>
				public List<OpenTimeInfo> Search(OpenTimeInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
				{

						string spPrefix = info.GetSPPrefix();
						string spName = GetSPName(spPrefix, "search");
						List<SqlParameter> lstParams = info.GetSqlParameters(false);

						return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
				}

				#endregion

				#region 查询
				/// <summary>
				/// 查询
				/// </summary>
				/// <param name="SPName">存储过程名称</param>
				/// <param name="lstParams">查询参数</param>
				public List<OpenTimeInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
				{
						// The caller's list is changed in place and keeps the added paging, sort
						// and role parameters after the call, so pass a fresh list for each query.
						List<OpenTimeInfo> arrMyObjects = new List<OpenTimeInfo>();

						SqlParameter _SqlPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
						_SqlPageIndex.Value = pageIndex;
						lstParams.Add(_SqlPageIndex);

						SqlParameter _SqlPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
						_SqlPageSize.Value = pageSize;
						lstParams.Add(_SqlPageSize);


						// @orderby and @userrole are added only when Validation.ValidateNull
						// returns false; otherwise they are left out of the call.
						if (!Validation.ValidateNull(orderBy))
						{
								SqlParameter _SqlOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
								_SqlOrderBy.Value = orderBy;
								lstParams.Add(_SqlOrderBy);
						}

						// @desc is always sent, even when no sort column was given.
						SqlParameter _SqlDesc = new SqlParameter("@desc", SqlDbType.Bit);
						_SqlDesc.Value = isDesc;
						lstParams.Add(_SqlDesc);

						if (!Validation.ValidateNull(userRole))
						{
								SqlParameter _SqlUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
								_SqlUserRole.Value = userRole;
								lstParams.Add(_SqlUserRole);
						}

						SqlParameter[] arrParams = lstParams.ToArray();

						SqlDataReaderDecorator reader = null;

						try
						{
								SqlDataReader readerDb = DBHelper.ExecuteReader(SPName, arrParams);
								reader = new SqlDataReaderDecorator(readerDb);

								// Each row becomes one OpenTimeInfo, in result order; an empty
								// result gives an empty list, not null.
								while (reader.Read())
								{
										Entity entity = this.NewEntityFromReader(reader);
										arrMyObjects.Add((OpenTimeInfo)entity);
								}
						}
						catch (SqlException sqlex)
						{
								throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
						}
						catch (System.Exception ex)
						{

								throw new ProjectException(StackTraceUtil.getStackTrace(ex));
						}
						finally
						{
								if (reader != null)
										reader.Close();

						}
						return arrMyObjects;
				}
				#endregion

				#region 查询总数
				/// <summary>
				/// 模糊查询总数
				/// </summary>
				/// <param name="info">查询条件</param>
				/// <param name="userRole">用户角色</param>
				public int GetFuzzyCount(OpenTimeFuzzyInfo info, string userRole)
				{
						// Uses the same procedure and condition parameters as FuzzySearch, but
						// GetCountHelp adds @docount in place of the paging and sort parameters.
						string spPrefix = info.GetSPPrefix();
						string spName = GetSPName(spPrefix, "fuzzysearch");
						List<SqlParameter> lstParams = info.GetSqlParameters(false);

						return GetCountHelp(spName, lstParams, userRole);
				}


				/// <summary>
				/// 高级查询总数
				/// </summary>
				/// <param name="info">查询条件</param>
				/// <param name="userRole">用户角色</param>
				public int GetCount(OpenTimeInfo info, string userRole)
				{
						string spPrefix = info.GetSPPrefix();
						string spName = GetSPName(spPrefix, "search");
						List<SqlParameter> lstParams = info.GetSqlParameters(false);

						return GetCountHelp(spName, lstParams, userRole);
				}

				/// <summary>
				/// 查询总数
				/// </summary>
				/// <param name="SPName">存储过程名称</param>
				/// <param name="lstParams">查询参数</param>
				private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
				{
						// Returns 0 when the procedure yields no row or only NULLs. When several
						// rows come back, the last non-null first-column value wins: rows 5, NULL
						// and 12 give 12.
						System.Int32 retVal = 0;

						SqlParameter _SqlDoCount = new SqlParameter("@docount", SqlDbType.Bit);
						_SqlDoCount.Value = true;
						lstParams.Add(_SqlDoCount);

						if (!Validation.ValidateNull(userRole))
						{
								SqlParameter _SqlUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
								_SqlUserRole.Value = userRole;
								lstParams.Add(_SqlUserRole);
						}

						SqlParameter[] arrParams = lstParams.ToArray();

						SqlDataReaderDecorator reader = null;

						try
						{
								SqlDataReader readerDb = DBHelper.ExecuteReader(SPName, arrParams);
								reader = new SqlDataReaderDecorator(readerDb);

								while (reader.Read())
								{
										if (!reader.IsDBNull(0))
												retVal = reader.GetInt32(0);
								}
						}
						catch (SqlException sqlex)
						{
								throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
						}
						catch (System.Exception ex)
						{
								throw new ProjectException(StackTraceUtil.getStackTrace(ex));
						}
						finally
						{
								if (reader != null)
										reader.Close();
						}

						return retVal;
				}
				#endregion
		}
}

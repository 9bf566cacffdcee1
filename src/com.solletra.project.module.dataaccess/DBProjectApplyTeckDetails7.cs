/*
 * Stores and queries project apply detail records through stored procedures, using one shared
 * instance that maps result rows to ProjectApplyTeckDetails7Info objects by column position.
 * Insert and Update defer to the base class. Delete and GetByID call fixed procedure names with
 * the detail key. Search and FuzzySearch derive a procedure name from the condition object's
 * prefix and hand its parameters to SearchHelp, which adds paging, sort and role values. GetCount
 * and GetFuzzyCount reach the same procedures through GetCountHelp, which adds a count flag. All
 * queries turn failures into ProjectException and close their reader in finally.
 */
using com.solletra.project.module.bases;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{


		/// <summary>
		/// Data access for ProjectApplyTeckDetails7 rows, reached only through GetInstance. The
		/// protected constructor blocks direct construction from outside the class and its
		/// subclasses.
		/// </summary>
		public class DBProjectApplyTeckDetails7 : DBBase
		{

				#region 实例模式

				/// <summary>
				/// 构造函数
				/// </summary>
				protected DBProjectApplyTeckDetails7()
				{
						
				}

				/// <summary>
				/// Created during type initialisation and shared by all callers. It is usable from
				/// several places because no method keeps state between calls: parameters and
				/// readers are local to each call.
				/// </summary>
				private static DBProjectApplyTeckDetails7 instance = new DBProjectApplyTeckDetails7();

				/// <summary>
				/// 获取实例
				/// </summary>
				public static DBProjectApplyTeckDetails7 GetInstance()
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
						// Reads by ordinal, so the select list of every procedure used here must
						// keep this order. Column 0 is DetailsID and 1 is ProjectID, both int.
						// Columns 2 to 14 are strings from ProImport through ProKH, and columns 15
						// to 24 are ints ProKH1 to ProKH10. Column 0 is read without a null check
						// and must not be NULL. Any other NULL column leaves the property as the
						// fresh info object set it. Moving one column shifts every later ordinal,
						// so a string read may land on an int column and throw.
						ProjectApplyTeckDetails7Info info = new ProjectApplyTeckDetails7Info();
						// DetailsID
						info.DetailsID = dataReader.GetInt32(0);
						// ProjectID
						if (!dataReader.IsDBNull(1))
								info.ProjectID = dataReader.GetInt32(1);
						// ProImport
						if (!dataReader.IsDBNull(2))
								info.ProImport = dataReader.GetString(2);
						// ProTrend
						if (!dataReader.IsDBNull(3))
								info.ProTrend = dataReader.GetString(3);
						// Propect
						if (!dataReader.IsDBNull(4))
								info.Propect = dataReader.GetString(4);
						// ProAim
						if (!dataReader.IsDBNull(5))
								info.ProAim = dataReader.GetString(5);
						// ProCentent
						if (!dataReader.IsDBNull(6))
								info.ProCentent = dataReader.GetString(6);
						// ProSolution
						if (!dataReader.IsDBNull(7))
								info.ProSolution = dataReader.GetString(7);
						// ProFeature
						if (!dataReader.IsDBNull(8))
								info.ProFeature = dataReader.GetString(8);
						// Process
						if (!dataReader.IsDBNull(9))
								info.Process = dataReader.GetString(9);
						// ProForm
						if (!dataReader.IsDBNull(10))
								info.ProForm = dataReader.GetString(10);
						// ProIndex
						if (!dataReader.IsDBNull(11))
								info.ProIndex = dataReader.GetString(11);
						// ProJJ
						if (!dataReader.IsDBNull(12))
								info.ProJJ = dataReader.GetString(12);
						// ProScope
						if (!dataReader.IsDBNull(13))
								info.ProScope = dataReader.GetString(13);
						// ProKH
						if (!dataReader.IsDBNull(14))
								info.ProKH = dataReader.GetString(14);
						// ProKH1
						if (!dataReader.IsDBNull(15))
								info.ProKH1 = dataReader.GetInt32(15);
						// ProKH2
						if (!dataReader.IsDBNull(16))
								info.ProKH2 = dataReader.GetInt32(16);
						// ProKH3
						if (!dataReader.IsDBNull(17))
								info.ProKH3 = dataReader.GetInt32(17);
						// ProKH4
						if (!dataReader.IsDBNull(18))
								info.ProKH4 = dataReader.GetInt32(18);
						// ProKH5
						if (!dataReader.IsDBNull(19))
								info.ProKH5 = dataReader.GetInt32(19);
						// ProKH6
						if (!dataReader.IsDBNull(20))
								info.ProKH6 = dataReader.GetInt32(20);
						// ProKH7
						if (!dataReader.IsDBNull(21))
								info.ProKH7 = dataReader.GetInt32(21);
						// ProKH8
						if (!dataReader.IsDBNull(22))
								info.ProKH8 = dataReader.GetInt32(22);
						// ProKH9
						if (!dataReader.IsDBNull(23))
								info.ProKH9 = dataReader.GetInt32(23);
						// ProKH10
						if (!dataReader.IsDBNull(24))
								info.ProKH10 = dataReader.GetInt32(24);
						// The same mapper serves GetByID and SearchHelp, so both see identical
						// field handling.
						return info;
				}

				#endregion

				#region 添加
				/// <summary>
				/// 增加
				/// </summary>
				/// <param name="info">实体</param>
				/// <returns>主键</returns>
				public int Insert(ProjectApplyTeckDetails7Info info)
				{
						// The returned int is the key the base insert reports for the new row.
						return base.Insert(info);
				}
				#endregion

				#region 修改
				/// <summary>
				/// 修改
				/// </summary>
				/// <param name="info">实体</param>
				public void Update(ProjectApplyTeckDetails7Info info)
				{
					// All column handling for updates lives in the base class; this wrapper only
					// fixes the parameter type.
					base.Update(info);
				}

				#endregion

				#region 删除

				/// <summary>
				/// 删除
				/// </summary>
				/// <param name="detailsid">主键</param>
				public void Delete(int detailsid)
				{
						List<SqlParameter> list = new List<SqlParameter>();

						// The parameter name must match the one declared by
						// projectapplyteckdetails7_delete; size 4 is the byte width of an int.
						SqlParameter _SqlDetailsID = new SqlParameter("@detailsid", SqlDbType.Int, 4);
						_SqlDetailsID.Value = detailsid;
						list.Add(_SqlDetailsID);

						try
						{
								string sqlstore = "projectapplyteckdetails7_delete";
								// This call receives the List itself, where the read methods pass
								// an array.
								DBHelper.ExecuteNonQuery(sqlstore, list);

						}
						catch (SqlException sqlex)
						{
								// Delete failures are shown through ApplicationLog before rethrow;
								// GetByID and the searches skip this step.
								ApplicationLog.ShowDebugDialog(sqlex);
								// The SQL error number is offset by 100000, so Number 547 becomes
								// code 100547, and the original exception travels along. Non-SQL
								// exceptions are wrapped with only their stack trace text.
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
				/// <param name="detailsid">主键</param>
				/// <returns>返回对象</returns>
				public ProjectApplyTeckDetails7Info GetByID(int detailsid)
				{

						// Stays null when no row matches detailsid, so callers must test the
						// result before use.
						ProjectApplyTeckDetails7Info info = null;
						SqlDataReaderDecorator reader = null;

						List<SqlParameter> list = new List<SqlParameter>();


						SqlParameter _SqlDetailsID = new SqlParameter("@detailsid", SqlDbType.Int, 4);
						_SqlDetailsID.Value = detailsid;
						list.Add(_SqlDetailsID);

						try
						{
								string sqlstore = "projectapplyteckdetails7_getbyid";
								SqlDataReader readerDb = null;
								readerDb = DBHelper.ExecuteReader(sqlstore, list.ToArray());

								reader = new SqlDataReaderDecorator(readerDb);
								// Only the first row is mapped; any further rows are ignored.
								if (reader.Read())
										info = (ProjectApplyTeckDetails7Info)NewEntityFromReader(reader);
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
								// If ExecuteReader threw, reader was never assigned and is still
								// null here, so only a reader that was opened gets closed.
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
				public List<ProjectApplyTeckDetails7Info> FuzzySearch(ProjectApplyTeckDetails7FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
				{

						// The suffix "fuzzysearch" picks the procedure that GetFuzzyCount also
						// uses, so a list page and its total are computed from the same
						// conditions.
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
				public List<ProjectApplyTeckDetails7Info> Search(ProjectApplyTeckDetails7Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
				{

						// Takes the full entity type as its condition, where FuzzySearch takes the
						// fuzzy info type; everything after the parameter build is shared through
						// SearchHelp.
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
				public List<ProjectApplyTeckDetails7Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
				{
						// The paging, sort and role parameters are appended to the caller's list
						// in place. Passing the same list to a second search or count would add
						// them again, so build a new list each time.
						List<ProjectApplyTeckDetails7Info> arrMyObjects = new List<ProjectApplyTeckDetails7Info>();

						SqlParameter _SqlPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
						_SqlPageIndex.Value = pageIndex;
						lstParams.Add(_SqlPageIndex);

						SqlParameter _SqlPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
						_SqlPageSize.Value = pageSize;
						lstParams.Add(_SqlPageSize);


						// @orderby is added only when Validation.ValidateNull returns false for
						// orderBy; otherwise it is left out of the call. Its declared size is 100
						// characters.
						if (!Validation.ValidateNull(orderBy))
						{
								SqlParameter _SqlOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
								_SqlOrderBy.Value = orderBy;
								lstParams.Add(_SqlOrderBy);
						}

						// @desc is always sent, whether or not a sort column was given.
						SqlParameter _SqlDesc = new SqlParameter("@desc", SqlDbType.Bit);
						_SqlDesc.Value = isDesc;
						lstParams.Add(_SqlDesc);

						// @userrole is added under the same ValidateNull rule as @orderby, with a
						// declared size of 4000 characters.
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

								// Each row becomes one info object, in the order the procedure
								// returns them. No rows give an empty list rather than null.
								while (reader.Read())
								{
										Entity entity = this.NewEntityFromReader(reader);
										arrMyObjects.Add((ProjectApplyTeckDetails7Info)entity);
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
				public int GetFuzzyCount(ProjectApplyTeckDetails7FuzzyInfo info, string userRole)
				{
						// Same procedure and condition parameters as FuzzySearch; GetCountHelp
						// then adds @docount but no paging or sort parameters.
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
				public int GetCount(ProjectApplyTeckDetails7Info info, string userRole)
				{
						// Pairs with Search: the same "search" procedure is called, with @docount
						// set to request a count.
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
						// Stays 0 when the procedure returns no row or only NULL in column 0. With
						// several rows, each non-null value overwrites the last, so rows 3, 8 and
						// NULL give 8.
						System.Int32 retVal = 0;

						// @docount is always true here; it is what makes a count call different
						// from a SearchHelp call to the same procedure.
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

/*
 * Stores and reads project team member detail rows through stored procedures, and hands out a
 * single shared object through GetInstance. Delete and GetByID pass a @detailsid parameter to
 * fixed procedure names. FuzzySearch, Search and the two count methods take the procedure prefix
 * from the criteria object. SearchHelp adds paging, sort and role parameters, and GetCountHelp
 * adds a @docount flag to the same procedure instead. All rows are turned into
 * ProjectApplyTeckDetails2Info by one 44-column positional mapping. Database failures surface as
 * ProjectException, with SQL errors coded as 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// 项目组人员信息数据访问类
	/// </summary>
	public class DBProjectApplyTeckDetails2 : DBBase
	{
		/// <summary>
		/// The protected constructor forces callers through GetInstance while still allowing
		/// subclasses.
		/// </summary>
		protected DBProjectApplyTeckDetails2()
		{
		}
		
		/// <summary>
		/// 获取此实例
		/// </summary>
		/// <returns>返回DBProjectApplyTeckDetails2类型的对象</returns>
		public static DBProjectApplyTeckDetails2 GetInstance()
		{
			// Gives back the one object that the static field at the end of the class creates; it
			// holds no per-call state, so sharing it between callers is how the class is meant to
			// be used.
			return instance;
		}
		/// <summary>
		/// 填充数据到实体对象
		/// </summary>
		///<param name="dataReader">数据读取器</param>
		/// <returns>返回ProjectApplyTeckDetails2Info类型的对象</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// The mapping reads columns 0 to 43 by position. Any procedure feeding it must return
			// at least 44 columns in this order with matching types; a shorter or reordered result
			// set breaks these reads.
			ProjectApplyTeckDetails2Info info = new ProjectApplyTeckDetails2Info();
			// DetailsID in column 0 is read without a NULL check and must always have a value. For
			// the other columns, NULL leaves the property at the value a new
			// ProjectApplyTeckDetails2Info holds.
			info.DetailsID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))
				info.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				info.ProState = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				info.ProStep = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))
				info.ProTlavel = dataReader.GetString(4);
			if(!dataReader.IsDBNull(5))
				info.ProTsource = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6))
				info.ProArea = dataReader.GetString(6);
			// Columns 7 to 13 are the integer count fields and are read with GetInt32, so the
			// procedure must return them as int.
			if(!dataReader.IsDBNull(7))
				info.ProApplyNum = dataReader.GetInt32(7);
			if(!dataReader.IsDBNull(8))
				info.ProGrantNum = dataReader.GetInt32(8);
			if(!dataReader.IsDBNull(9))
				info.ProFapplyNum = dataReader.GetInt32(9);
			if(!dataReader.IsDBNull(10))
				info.ProFgrantNum = dataReader.GetInt32(10);
			if(!dataReader.IsDBNull(11))
				info.ProNapplyNum = dataReader.GetInt32(11);
			if(!dataReader.IsDBNull(12))
				info.ProNgrantNum = dataReader.GetInt32(12);
			if(!dataReader.IsDBNull(13))
				info.ProSoftNum = dataReader.GetInt32(13);
			if(!dataReader.IsDBNull(14))
				info.ProQuestion = dataReader.GetString(14);
			if(!dataReader.IsDBNull(15))
				info.ProName1 = dataReader.GetString(15);
			if(!dataReader.IsDBNull(16))
				info.ProSex = dataReader.GetString(16);
			// The date columns are 17, 30, 34, 42 and 43, read with GetDateTime; all other
			// non-integer columns are read as strings.
			if(!dataReader.IsDBNull(17))
				info.ProBirth = dataReader.GetDateTime(17);
			if(!dataReader.IsDBNull(18))
				info.ProBest = dataReader.GetString(18);
			if(!dataReader.IsDBNull(19))
				info.ProXw = dataReader.GetString(19);
			if(!dataReader.IsDBNull(20))
				info.ProZw = dataReader.GetString(20);
			if(!dataReader.IsDBNull(21))
				info.ProZc = dataReader.GetString(21);
			if(!dataReader.IsDBNull(22))
				info.ProEmiall = dataReader.GetString(22);
			if(!dataReader.IsDBNull(23))
				info.ProPhone = dataReader.GetString(23);
			if(!dataReader.IsDBNull(24))
				info.ProCer1 = dataReader.GetString(24);
			if(!dataReader.IsDBNull(25))
				info.ProID1 = dataReader.GetString(25);
			if(!dataReader.IsDBNull(26))
				info.ProZy = dataReader.GetString(26);
			// Columns 27 to 30 and 31 to 34 repeat the same four-part set of name, Cer, ID and
			// birth fields, in the suffixes 2 and 3.
			if(!dataReader.IsDBNull(27))
				info.ProName2 = dataReader.GetString(27);
			if(!dataReader.IsDBNull(28))
				info.ProCer2 = dataReader.GetString(28);
			if(!dataReader.IsDBNull(29))
				info.ProID2 = dataReader.GetString(29);
			if(!dataReader.IsDBNull(30))
				info.ProBirth2 = dataReader.GetDateTime(30);
			if(!dataReader.IsDBNull(31))
				info.ProName3 = dataReader.GetString(31);
			if(!dataReader.IsDBNull(32))
				info.ProCer3 = dataReader.GetString(32);
			if(!dataReader.IsDBNull(33))
				info.ProID3 = dataReader.GetString(33);
			if(!dataReader.IsDBNull(34))
				info.ProBirth3 = dataReader.GetDateTime(34);
			if(!dataReader.IsDBNull(35))
				info.ProjectLink = dataReader.GetString(35);
			if(!dataReader.IsDBNull(36))
				info.ProjectTitle = dataReader.GetString(36);
			if(!dataReader.IsDBNull(37))
				info.ProjectTel = dataReader.GetString(37);
			if(!dataReader.IsDBNull(38))
				info.ProjectPhone = dataReader.GetString(38);
			if(!dataReader.IsDBNull(39))
				info.ProMain = dataReader.GetString(39);
			if(!dataReader.IsDBNull(40))
				info.ProFinished = dataReader.GetString(40);
			if(!dataReader.IsDBNull(41))
				info.ProFw = dataReader.GetString(41);
			if(!dataReader.IsDBNull(42))
				info.ProStart = dataReader.GetDateTime(42);
			if(!dataReader.IsDBNull(43))
				info.ProEnd = dataReader.GetDateTime(43);
			return info;
		}
		
		/// <summary>
		/// 添加一条记录
		/// </summary>
		/// <param name="info">返回受影响的行数</param>
		public int Insert(ProjectApplyTeckDetails2Info info)
		{
			// Delegates to DBBase, which builds the insert call, and returns its int result
			// unchanged.
			return base.Insert(info);
		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="info"></param>
		public void Update(ProjectApplyTeckDetails2Info info)
		{
			// Delegates to DBBase the same way as Insert, but discards any result.
			base.Update(info);
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="detailsid">数值类型</param>
		public void Delete(int detailsid)
		{
			List<SqlParameter> _existParas = new List<SqlParameter>();
			SqlParameter _para;
			_para = new SqlParameter("@detailsid",SqlDbType.Int,4);
			_para.Value = detailsid;
			_existParas.Add(_para);
			
			try
			{
				// A fixed procedure name, whereas the search and count calls derive theirs through
				// GetSPName.
				string _sql = "projectapplyteckdetails2_delete";
				DBHelper.ExecuteNonQuery(_sql,_existParas);
			}
			catch(SqlException sqlEx)
			{	
				// Delete alone shows the debug dialog before wrapping the error; the read paths
				// wrap silently.
				ApplicationLog.ShowDebugDialog(sqlEx);
				// The SQL error number is offset by 100000, so error 2627 becomes 102627. The
				// SqlException clause must precede the general one, which wraps without any code.
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), ( 100000 + sqlEx.Number ), sqlEx);
			}
			catch(Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		
		/// <summary>
		/// 根据主键读取单条记录
		/// </summary>
		/// <param name="detailsid">参数</param>
		/// <returns>返回ProjectApplyTeckDetails2Info类型的对象</returns>
		public ProjectApplyTeckDetails2Info GetByID(int detailsid)
		{
			ProjectApplyTeckDetails2Info info = null;
			SqlDataReaderDecorator _reader = null;
			List<SqlParameter> _existParas = new List<SqlParameter>();
			SqlParameter _para;
			_para = new SqlParameter("@detailsid",SqlDbType.Int,4);
			_para.Value = detailsid;
			_existParas.Add(_para);
			
			try
			{
				string _sql = "projectapplyteckdetails2_getbyid" ;                                                                    
				_reader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(_sql, _existParas.ToArray()));
				// Only the first returned row is mapped; no row leaves info null, and the method
				// returns null.
				if( _reader.Read() )
					info = (ProjectApplyTeckDetails2Info)NewEntityFromReader(_reader);
			}
			catch( SqlException sqlEx )
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), ( 100000 + sqlEx.Number ), sqlEx);
			}
			catch( Exception ex )
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// The reader is closed in finally so it is closed on both success and exception
				// paths.
				if(_reader != null) _reader.Close();
			}
			return info;
		}
		
		/// <summary>
		/// 模糊查找符合条件的记录
		/// </summary>
		/// <param name="info">参数</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">每页显示的记录数</param>
		/// <param name="orderBy">排序的字段</param>
		/// <param name="isDesc">是否降序</param>
		/// <param name="userRole">当前登录用户的角色，根据角色对数据进行过滤，形式为"'admin','operator'"，如为""表示不过滤</param>
		/// <returns>返回ProjectApplyTeckDetails2Info类型的对象集合</returns>
		public List<ProjectApplyTeckDetails2Info> FuzzySearch(ProjectApplyTeckDetails2FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string _myPrefix = info.GetSPPrefix();
			// The same name is used by GetFuzzyCount; only the extra parameters decide whether
			// rows or a count come back.
			string _mySPName = GetSPName(_myPrefix, "fuzzysearch");
			// The list returned here is modified by SearchHelp, which appends to it.
			List<SqlParameter> _existParams = info.GetSqlParameters(false);
			return SearchHelp(_mySPName, _existParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// 查找符合条件的记录
		/// </summary>
		/// <param name="info">参数</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">每页显示的记录数</param>
		/// <param name="orderBy">排序的字段</param>
		/// <param name="isDesc">是否降序</param>
		/// <param name="userRole">当前登录用户的角色，根据角色对数据进行过滤，形式为"'admin','operator'"，如为""表示不过滤</param>
		/// <returns>返回ProjectApplyTeckDetails2Info类型的对象集合</returns>
		public List<ProjectApplyTeckDetails2Info> Search(ProjectApplyTeckDetails2Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string _myPrefix = info.GetSPPrefix();
			string _mySPName = GetSPName(_myPrefix, "search");
			List<SqlParameter> _existParams = info.GetSqlParameters(false);
			return SearchHelp(_mySPName, _existParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// 拼接sql语句，返回数据集
		/// </summary>
		/// <param name="SPName">存储过程名称</param>
		/// <param name="lstParams">参数集合</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">每页显示的记录数</param>
		/// <param name="orderBy">排序的字段</param>
		/// <param name="isDesc">是否降序</param>
		/// <param name="userRole">当前登录用户的角色，根据角色对数据进行过滤，形式为"'admin','operator'"，如为""表示不过滤</param>
		/// <returns>返回ProjectApplyTeckDetails2Info类型的对象集合</returns>
		public List<ProjectApplyTeckDetails2Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectApplyTeckDetails2Info> list = new List<ProjectApplyTeckDetails2Info>();
			// Paging values go to the procedure unchanged; the code does no range checking.
			SqlParameter parameter = new SqlParameter("@pageindex", SqlDbType.Int);
			parameter.Value = pageIndex;
			lstParams.Add(parameter);
			SqlParameter parameter2 = new SqlParameter("@pagesize", SqlDbType.Int);
			parameter2.Value = pageSize;
			lstParams.Add(parameter2);
			
			// When Validation.ValidateNull rejects orderBy, no @orderby parameter is sent, rather
			// than an empty string. Longer sort text is held to the parameter's 100-character
			// size.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter parameter3 = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				parameter3.Value = orderBy;
				lstParams.Add(parameter3);
			}
			SqlParameter parameter4 = new SqlParameter("@desc", SqlDbType.Bit);
			parameter4.Value = isDesc;
			lstParams.Add(parameter4);

			// An empty role string, described in the doc comment as no filtering, sends no
			// @userrole at all.
			if( !Validation.ValidateNull( userRole ) )
			{
				SqlParameter parameter5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000 );
				parameter5.Value = userRole;
				lstParams.Add(parameter5);
			}

			SqlParameter[] parameters = lstParams.ToArray();
			SqlDataReaderDecorator decorator = null;
			try
			{
				decorator = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, parameters));
				// Each row is mapped and cast in procedure order; no rows gives an empty list
				// rather than null.
				while (decorator.Read())
				{
					Entity item = NewEntityFromReader(decorator);
					list.Add((ProjectApplyTeckDetails2Info) item);
				}
			}
			catch( SqlException sqlEx )
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), ( 100000 + sqlEx.Number ), sqlEx);
			}
			catch( Exception ex )
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if(decorator != null)  decorator.Close();
			}
			return list;
		}

		/// <summary>
		/// 查找记录总数
		/// </summary>
		/// <param name="info">参数</param>
		/// <param name="userRole">当前登录用户的角色，根据角色对数据进行过滤，形式为"'admin','operator'"，如为""表示不过滤</param>
		/// <returns>返回list大小</returns>
		public int GetFuzzyCount(ProjectApplyTeckDetails2FuzzyInfo info, string userRole)
		{
			string _myPrefix = info.GetSPPrefix();
			string _mySPName = GetSPName(_myPrefix, "fuzzysearch");
			List<SqlParameter> _existParams = info.GetSqlParameters(false);
			return GetCountHelp(_mySPName, _existParams, userRole);
		}
		
		/// <summary>
		/// 查找记录总数
		/// </summary>
		/// <param name="info">参数</param>
		/// <param name="userRole">当前登录用户的角色，根据角色对数据进行过滤，形式为"'admin','operator'"，如为""表示不过滤</param>
		/// <returns>返回list大小</returns>
		public int GetCount(ProjectApplyTeckDetails2Info info, string userRole)
		{
			string _myPrefix = info.GetSPPrefix();
			string _mySPName = GetSPName(_myPrefix, "search");
			List<SqlParameter> _existParams = info.GetSqlParameters(false);
			return GetCountHelp(_mySPName, _existParams, userRole);
		}
		
		/// <summary>
		/// 查找记录总数
		/// </summary>
		/// <param name="lstParams">参数</param>
		/// <param name="userRole">当前登录用户的角色，根据角色对数据进行过滤，形式为"'admin','operator'"，如为""表示不过滤</param>
		/// <returns>返回list大小</returns>
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int count = 0;
			// Only @docount and the optional @userrole are added, with no paging or sort
			// parameters.
			SqlParameter parameter = new SqlParameter("@docount", SqlDbType.Bit);
			parameter.Value = true;
			lstParams.Add(parameter);

			if( !Validation.ValidateNull( userRole ) )
			{
				SqlParameter parameter5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000 );
				parameter5.Value = userRole;
				lstParams.Add(parameter5);
			}

			SqlParameter[] parameters = lstParams.ToArray();
			SqlDataReaderDecorator decorator = null;
			try
			{
				decorator = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, parameters));
				// Each row with a non-NULL column 0 overwrites count, so the last one wins; with
				// none, 0 is returned.
				while (decorator.Read())
				{
					if (!decorator.IsDBNull(0))
						count = decorator.GetInt32(0);
				}
			}
			catch( SqlException sqlEx )
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), ( 100000 + sqlEx.Number ), sqlEx);
			}
			catch( Exception ex )
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if(decorator != null)  decorator.Close();
			}
			return count;
		}

		/// <summary>
		/// Created when the class is initialized; this is the object GetInstance returns.
		/// </summary>
		static DBProjectApplyTeckDetails2 instance = new DBProjectApplyTeckDetails2();

	}
}

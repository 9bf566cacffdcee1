/*
 * Reads and writes approval-opinion rows through stored procedures, and exposes one shared object
 * through GetInstance. Delete and GetByID send an @approvalscomid parameter to fixed procedure
 * names. The list and count methods take the procedure prefix from the criteria object and add
 * paging, sort and role parameters. Counting reuses the search procedure with an extra @docount
 * flag. Every row is mapped by NewEntityFromReader, so each procedure's column order must match
 * it. SQL errors are rethrown as ProjectException with code 100000 plus the server error number.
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
	/// 项目组人员所属单位审核意见信息数据访问类
	/// </summary>
	public class DBApprovalsOpinion : DBBase
	{
		/// <summary>
		/// Protected, so outside code uses GetInstance instead of creating its own objects, while
		/// subclasses can still construct one.
		/// </summary>
		protected DBApprovalsOpinion()
		{
		}
		
		/// <summary>
		/// 获取此实例
		/// </summary>
		/// <returns>返回DBApprovalsOpinion类型的对象</returns>
		public static DBApprovalsOpinion GetInstance()
		{
			// Returns the object built once by the static field at the bottom of the class; every
			// caller shares it, and no method keeps per-call state in fields.
			return instance;
		}
		/// <summary>
		/// 填充数据到实体对象
		/// </summary>
		///<param name="dataReader">数据读取器</param>
		/// <returns>返回ApprovalsOpinionInfo类型的对象</returns>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Columns are read by position: 0 ID, 1 ApprovalsID, 2 opinion, 3 auditor, 4 time, 5
			// unit type. A procedure that returns them in another order or type breaks this
			// mapping.
			ApprovalsOpinionInfo info = new ApprovalsOpinionInfo();
			// Column 0 is read without a null check, so it must never be NULL. A NULL in any later
			// column leaves that property at the value ApprovalsOpinionInfo starts with.
			info.ApprovalsComID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))
				info.ApprovalsID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				info.UnitApprvOpinion = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				info.UnitApprvAuditor = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))
				info.UnitApprvTime = dataReader.GetDateTime(4);
			if(!dataReader.IsDBNull(5))
				info.UnitType = dataReader.GetString(5);
			return info;
		}
		
		/// <summary>
		/// 添加一条记录
		/// </summary>
		/// <param name="info">返回受影响的行数</param>
		public int Insert(ApprovalsOpinionInfo info)
		{
			// Building the procedure call is left to DBBase, and its int result is passed back
			// unchanged.
			return base.Insert(info);
		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="info"></param>
		public void Update(ApprovalsOpinionInfo info)
		{
			base.Update(info);
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="approvalscomid">数值类型</param>
		public void Delete(int approvalscomid)
		{
			List<SqlParameter> _existParas = new List<SqlParameter>();
			SqlParameter _para;
			_para = new SqlParameter("@approvalscomid",SqlDbType.Int,4);
			_para.Value = approvalscomid;
			_existParas.Add(_para);
			
			try
			{
				// The name is fixed here, unlike the searches, whose name is built from the
				// criteria object's prefix.
				string _sql = "approvalsopinion_delete";
				DBHelper.ExecuteNonQuery(_sql,_existParas);
			}
			catch(SqlException sqlEx)
			{	
				// Only Delete shows the debug dialog before wrapping; GetByID and the search and
				// count helpers wrap without it.
				ApplicationLog.ShowDebugDialog(sqlEx);
				// Server error 547, for example, becomes code 100547. The general clause below
				// passes no code, and it must stay after this one or it would catch SqlException
				// first.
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
		/// <param name="approvalscomid">参数</param>
		/// <returns>返回ApprovalsOpinionInfo类型的对象</returns>
		public ApprovalsOpinionInfo GetByID(int approvalscomid)
		{
			ApprovalsOpinionInfo info = null;
			SqlDataReaderDecorator _reader = null;
			List<SqlParameter> _existParas = new List<SqlParameter>();
			SqlParameter _para;
			_para = new SqlParameter("@approvalscomid",SqlDbType.Int,4);
			_para.Value = approvalscomid;
			_existParas.Add(_para);
			
			try
			{
				string _sql = "approvalsopinion_getbyid" ;                                                                    
				_reader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(_sql, _existParas.ToArray()));
				// Only the first row is used; if the procedure returns no row, info stays null and
				// the method returns null.
				if( _reader.Read() )
					info = (ApprovalsOpinionInfo)NewEntityFromReader(_reader);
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
				// Closing in finally ensures the reader is closed whether reading succeeds or
				// throws.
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
		/// <returns>返回ApprovalsOpinionInfo类型的对象集合</returns>
		public List<ApprovalsOpinionInfo> FuzzySearch(ApprovalsOpinionFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string _myPrefix = info.GetSPPrefix();
			// GetFuzzyCount uses this same procedure name; GetCountHelp turns it into a count
			// query with @docount.
			string _mySPName = GetSPName(_myPrefix, "fuzzysearch");
			// SearchHelp appends its own parameters to this list, so it must be a fresh list for
			// each call.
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
		/// <returns>返回ApprovalsOpinionInfo类型的对象集合</returns>
		public List<ApprovalsOpinionInfo> Search(ApprovalsOpinionInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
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
		/// <returns>返回ApprovalsOpinionInfo类型的对象集合</returns>
		public List<ApprovalsOpinionInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ApprovalsOpinionInfo> list = new List<ApprovalsOpinionInfo>();
			// pageIndex and pageSize are always sent, passed unchanged, and the procedure
			// interprets them.
			SqlParameter parameter = new SqlParameter("@pageindex", SqlDbType.Int);
			parameter.Value = pageIndex;
			lstParams.Add(parameter);
			SqlParameter parameter2 = new SqlParameter("@pagesize", SqlDbType.Int);
			parameter2.Value = pageSize;
			lstParams.Add(parameter2);
			
			// @orderby is added only when Validation.ValidateNull rejects orderBy as a value;
			// otherwise no parameter is sent at all. Sort text is limited to 100 characters.
			if (!Validation.ValidateNull(orderBy))
			{
				SqlParameter parameter3 = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				parameter3.Value = orderBy;
				lstParams.Add(parameter3);
			}
			SqlParameter parameter4 = new SqlParameter("@desc", SqlDbType.Bit);
			parameter4.Value = isDesc;
			lstParams.Add(parameter4);

			// An empty role string, which the doc comment says means no filtering, results in no
			// @userrole parameter being sent.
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
				// Rows become entities in the order the procedure returns them; an empty result
				// gives an empty list, never null.
				while (decorator.Read())
				{
					Entity item = NewEntityFromReader(decorator);
					list.Add((ApprovalsOpinionInfo) item);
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
		public int GetFuzzyCount(ApprovalsOpinionFuzzyInfo info, string userRole)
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
		public int GetCount(ApprovalsOpinionInfo info, string userRole)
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
			// @docount replaces the paging and sort parameters, so the search procedure is asked
			// for a count instead of rows.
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
				// The last row with a non-NULL column 0 sets the count; with no such row the
				// method returns 0.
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

		static DBApprovalsOpinion instance = new DBApprovalsOpinion();

	}
}

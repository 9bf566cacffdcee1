/*
 * Reads and writes unit detail rows for e-commerce development project applications through SQL
 * Server stored procedures, one shared instance serving all callers. Every read passes through
 * NewEntityFromReader, which maps a fixed column order onto a
 * ProjectApplyECommerceDevelopUnitDetailsInfo. Search and count calls take the procedure name from
 * the info's prefix plus a suffix, so a search and its count run the same procedure, with the
 * count adding @docount. Each failure is rethrown as a ProjectException, and SQL errors carry the
 * code 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// Singleton: the constructor is protected, so outside code reaches the class through
	/// GetInstance.
	/// </summary>
	public class DBProjectApplyECommerceDevelopUnitDetails:DBBase
	{
		protected DBProjectApplyECommerceDevelopUnitDetails()
		{
		}

		public static DBProjectApplyECommerceDevelopUnitDetails GetInstance()
		{
			// Returns the object made by the static field initializer at the end of the class, so
			// every call gets the same instance.
			return DBProjectApplyECommerceDevelopUnitDetails.instance;
		}

		/// <summary>
		/// Columns are read by position, so the procedures must return them in this order.
		/// DetailsID and ProjectID are read without a null check, so a NULL in column 0 or 1
		/// throws. A NULL in columns 2 to 17 leaves that property at its default value.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			ProjectApplyECommerceDevelopUnitDetailsInfo info=new ProjectApplyECommerceDevelopUnitDetailsInfo();


			info.DetailsID=dataReader.GetInt32(0);
			info.ProjectID=dataReader.GetInt32(1);

			if (!dataReader.IsDBNull(2)) info.UnitID=dataReader.GetInt32(2);
			if (!dataReader.IsDBNull(3)) info.UnitCode=dataReader.GetString(3);
			if (!dataReader.IsDBNull(4)) info.UnitAddress=dataReader.GetString(4);
			if (!dataReader.IsDBNull(5)) info.UnitZipCode=dataReader.GetString(5);
			if (!dataReader.IsDBNull(6)) info.UnitUrl=dataReader.GetString(6);
			if (!dataReader.IsDBNull(7)) info.UnitHeader=dataReader.GetString(7);
			// Column 8 is read as a double, so the procedure must return a float-typed value here.
			if (!dataReader.IsDBNull(8)) info.UnitRegcapital=dataReader.GetDouble(8);
			if (!dataReader.IsDBNull(9)) info.UnitCreateTime=dataReader.GetDateTime(9);
			if (!dataReader.IsDBNull(10)) info.UnitPhone=dataReader.GetString(10);
			if (!dataReader.IsDBNull(11)) info.UnitFax=dataReader.GetString(11);
			if (!dataReader.IsDBNull(12)) info.UnitBank=dataReader.GetString(12);
			if (!dataReader.IsDBNull(13)) info.UnitBankAccount=dataReader.GetString(13);
			if (!dataReader.IsDBNull(14)) info.UnitBankRank=dataReader.GetString(14);
			if (!dataReader.IsDBNull(15)) info.UnitWorkers=dataReader.GetString(15);
			if (!dataReader.IsDBNull(16)) info.UnitAttri=dataReader.GetString(16);
			if (!dataReader.IsDBNull(17)) info.UnitType=dataReader.GetString(17);
			return info;
		}

		public int Insert(ProjectApplyECommerceDevelopUnitDetailsInfo info)
		{
			// Insert and Update hand the entity to DBBase unchanged and return its result.
			return base.Insert(info);
		}

		public void Update(ProjectApplyECommerceDevelopUnitDetailsInfo info)
		{
			base.Update(info);
		}


		public void Delete(int detailsid)
		{
			// The procedure takes only the detail id.
			List<SqlParameter> paramsList=new List<SqlParameter>();
			SqlParameter param=null;

			param=new SqlParameter("@detailsid",SqlDbType.Int, 4);
			param.Value=detailsid;
			paramsList.Add(param);


			try
			{
				string sql="projectapplyecommercedevelopunitdetails_delete";
				DBHelper.ExecuteNonQuery(sql,paramsList);
			}
			catch(SqlException se)
			{
				// Delete passes the exception to ApplicationLog.ShowDebugDialog before wrapping
				// it; the read methods only wrap it.
				ApplicationLog.ShowDebugDialog(se);
				// SQL error number 50000, for example, becomes ProjectException code 150000, and
				// the original exception is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(se),100000 + se.Number,se);
			}
			catch(Exception e)
			{
				ApplicationLog.ShowDebugDialog(e);
				// Any other failure is wrapped without an error code.
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
		}

		/// <summary>
		/// Returns null when no row matches. Only the first row is read, so later rows are ignored.
		/// </summary>
		public ProjectApplyECommerceDevelopUnitDetailsInfo GetByID(int detailsid)
		{
			ProjectApplyECommerceDevelopUnitDetailsInfo info=null;
			SqlDataReaderDecorator decorator = null;
			List<SqlParameter> paramsList=new List<SqlParameter>();
			SqlParameter param=null;

			param=new SqlParameter("@detailsid",SqlDbType.Int, 4);
			param.Value=detailsid;
			paramsList.Add(param);


			try
			{
				SqlDataReader sqlDataReader = DBHelper.ExecuteReader("projectapplyecommercedevelopunitdetails_getbyid",paramsList.ToArray());
				decorator=new SqlDataReaderDecorator(sqlDataReader);
				if (decorator.Read()) info=(ProjectApplyECommerceDevelopUnitDetailsInfo)NewEntityFromReader(decorator);
			}
			catch(SqlException se)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(se),															 100000 + se.Number,se);
			}
			catch(Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));

			}
			finally
			{
				// Closes the reader on success and on exception. The decorator is null if
				// ExecuteReader threw, so the check avoids a second exception.
				if (decorator != null) decorator.Close();
			}
			return info;
		}

public List<ProjectApplyECommerceDevelopUnitDetailsInfo> FuzzySearch(ProjectApplyECommerceDevelopUnitDetailsFuzzyInfo info,int pageIndex,int pageSize,string orderBy,bool isDesc,string userRole)
{
string prefix=info.GetSPPrefix();
string SPName = GetSPName(prefix,"fuzzysearch");
// The list from GetSqlParameters is then added to by SearchHelp, so it must be a list that can be
// changed.
List<SqlParameter> lstParams = info.GetSqlParameters(false);
return SearchHelp(SPName,lstParams,pageIndex,pageSize,orderBy,isDesc,userRole);
}
public List<ProjectApplyECommerceDevelopUnitDetailsInfo> Search(ProjectApplyECommerceDevelopUnitDetailsInfo info,int pageIndex,int pageSize,string orderBy,bool isDesc,string userRole)
{
string prefix=info.GetSPPrefix();
string SPName = GetSPName(prefix,"search");
List<SqlParameter> lstParams = info.GetSqlParameters(false);
return SearchHelp(SPName,lstParams,pageIndex,pageSize,orderBy,isDesc,userRole);
}
/// <summary>
/// Adds the paging and sort parameters to the caller's lstParams list, then maps every returned row
/// into the result, which is empty if no rows come back.
/// </summary>
public List<ProjectApplyECommerceDevelopUnitDetailsInfo> SearchHelp(String SPName,List<SqlParameter> lstParams,int pageIndex,int pageSize,string orderBy,bool isDesc,string userRole)
{
List<ProjectApplyECommerceDevelopUnitDetailsInfo> lstRet = new List<ProjectApplyECommerceDevelopUnitDetailsInfo>();
SqlParameter param=null;
param=new SqlParameter("@pageindex",SqlDbType.Int);
param.Value=pageIndex;
lstParams.Add(param);
param=new SqlParameter("@pagesize",SqlDbType.Int);
param.Value=pageSize;
lstParams.Add(param);

// @orderby is sent only when ValidateNull says orderBy is not null; otherwise the parameter is
// left out.
if (!Validation.ValidateNull(orderBy))
{
param=new SqlParameter("@orderby",SqlDbType.VarChar,100);
param.Value=orderBy;
lstParams.Add(param);
}
// @desc is always sent, false for ascending.
param=new SqlParameter("@desc",SqlDbType.Bit);
param.Value=isDesc;
lstParams.Add(param);

// @userrole is left out under the same null test.
if (!Validation.ValidateNull(userRole))
{
param=new SqlParameter("@userrole",SqlDbType.VarChar,4000);
param.Value=userRole;
lstParams.Add(param);
}
SqlParameter[] lstArrayParams = lstParams.ToArray();
SqlDataReaderDecorator decorator = null;
try
{
SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName,lstArrayParams);
decorator=new SqlDataReaderDecorator(sqlDataReader);
while (decorator.Read())
{
Entity entity =NewEntityFromReader(decorator);
lstRet.Add((ProjectApplyECommerceDevelopUnitDetailsInfo)entity);
}
}
catch(SqlException se)
{
throw new ProjectException(StackTraceUtil.getStackTrace(se),
100000 + se.Number,se);
}
catch(Exception e)
{
throw new ProjectException(StackTraceUtil.getStackTrace(e));
}
finally
{
if (decorator != null) decorator.Close();
}
return lstRet;
}
/// <summary>
/// Uses the same "fuzzysearch" procedure as FuzzySearch, so a count and its paged search apply the
/// same filters.
/// </summary>
public int GetFuzzyCount(ProjectApplyECommerceDevelopUnitDetailsFuzzyInfo info,string userRole)
{
string prefix=info.GetSPPrefix();
string SPName = GetSPName(prefix,"fuzzysearch");
List<SqlParameter> lstParams = info.GetSqlParameters(false);
return GetCountHelp(SPName,lstParams,userRole);
}
public int GetCount(ProjectApplyECommerceDevelopUnitDetailsInfo info,string userRole)
{
string prefix=info.GetSPPrefix();
string SPName = GetSPName(prefix,"search");
List<SqlParameter> lstParams = info.GetSqlParameters(false);
return GetCountHelp(SPName,lstParams,userRole);
}
private int GetCountHelp(String SPName,List<SqlParameter> lstParams,string userRole)

{
int ret = 0;
SqlParameter param=null;
param=new SqlParameter("@docount",SqlDbType.Bit);
param.Value=true;
lstParams.Add(param);
if (!Validation.ValidateNull(userRole))
{
param=new SqlParameter("@userrole",SqlDbType.VarChar,4000);
param.Value=userRole;
lstParams.Add(param);
}
SqlParameter[] lstArrayParams = lstParams.ToArray();
SqlDataReaderDecorator decorator = null;
try
{
SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName,lstArrayParams);
decorator=new SqlDataReaderDecorator(sqlDataReader);
while (decorator.Read())
{
// If rows 5 and then 7 come back, ret ends at 7; a NULL row leaves the earlier value in place.
if (!decorator.IsDBNull(0)) ret = decorator.GetInt32(0);
}
}
catch(SqlException se)
{
throw new ProjectException(StackTraceUtil.getStackTrace(se),
100000 + se.Number,se);
}
catch(Exception e)
{
throw new ProjectException(StackTraceUtil.getStackTrace(e));
}
finally
{
if (decorator != null) decorator.Close();
}
return ret;
}

/// <summary>
/// Created when the class is first used, before GetInstance can return it.
/// </summary>
static private DBProjectApplyECommerceDevelopUnitDetails instance = new DBProjectApplyECommerceDevelopUnitDetails();
	}
}

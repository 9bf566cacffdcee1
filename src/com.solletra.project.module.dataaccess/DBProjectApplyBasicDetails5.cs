/*
 * Maps database rows to ProjectApplyBasicDetails5Info objects and runs the stored procedures that
 * delete, fetch, page and count them. One shared instance, reached through GetInstance, serves all
 * callers. Insert and Update are handed to DBBase, while the other calls build SqlParameter lists
 * and go through DBHelper. Search and GetCount (and FuzzySearch and GetFuzzyCount) send the same
 * filter parameters to the same procedure: the paged call adds paging and ordering values, and the
 * count call adds a count flag. Failures reach the caller as ProjectException, and each opened
 * reader is closed before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
	public class DBProjectApplyBasicDetails5  : DBBase
	{
		/// <summary>
		/// Created by the static initializer; the protected constructor stops outside code from
		/// making more, though subclasses still can.
		/// </summary>
		private static DBProjectApplyBasicDetails5 instance = new DBProjectApplyBasicDetails5();
		
		protected DBProjectApplyBasicDetails5()
		{ }

		public static DBProjectApplyBasicDetails5 GetInstance()
		{
			return DBProjectApplyBasicDetails5.instance;
		}

		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Reads columns by position, so the procedures' result sets must list DetailsID,
			// ProjectID, ProDegree, then ProTip1 to ProTip8 in that order. Column 0 is read with
			// no null check and must never be NULL. Any other NULL column leaves its property at
			// the default value.
			ProjectApplyBasicDetails5Info info = new ProjectApplyBasicDetails5Info();
			info.DetailsID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) info.ProDegree = dataReader.GetString(2);
			if (!dataReader.IsDBNull(3)) info.ProTip1 = dataReader.GetDouble(3);
			if (!dataReader.IsDBNull(4)) info.ProTip2 = dataReader.GetDouble(4);
			if (!dataReader.IsDBNull(5)) info.ProTip3 = dataReader.GetDouble(5);
			if (!dataReader.IsDBNull(6)) info.ProTip4 = dataReader.GetDouble(6);
			if (!dataReader.IsDBNull(7)) info.ProTip5 = dataReader.GetDouble(7);
			if (!dataReader.IsDBNull(8)) info.ProTip6 = dataReader.GetDouble(8);
			if (!dataReader.IsDBNull(9)) info.ProTip7 = dataReader.GetDouble(9);
			if (!dataReader.IsDBNull(10)) info.ProTip8 = dataReader.GetDouble(10);
			return info;
		}

		public int Insert(ProjectApplyBasicDetails5Info info)
		{
			// Returns whatever DBBase.Insert returns for this entity.
			return base.Insert(info);
		}
		
		public void Update(ProjectApplyBasicDetails5Info info)
		{
			base.Update(info);
		}
		
		public void Delete(int detailsid)
		{
			// Only the key is sent, and the procedure name is fixed here rather than built through
			// GetSPName.
			List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter parm = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            parm.Value = detailsid;
            lstParams.Add(parm);

			try
            {
				string spName = "projectapplybasicdetails5_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
				 // SQL Server's error number is shifted up by 100000, so error 547 becomes code
				 // 100547 on the ProjectException, with the original kept as the inner exception.
				 // The debug dialog is shown before wrapping, which GetByID and the search calls
				 // do not do.
				 ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // Non-SQL failures carry no numeric code or inner exception, only the stack trace
                // text.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
		}
		
		public ProjectApplyBasicDetails5Info GetByID(int detailsid)
		{
			ProjectApplyBasicDetails5Info info = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter parm = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            parm.Value = detailsid;
            lstParams.Add(parm);

            try
            {
				string spName = "projectapplybasicdetails5_getbyid";
                // dataReader stays null if ExecuteReader throws, which is why the finally block
                // checks it before closing.
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(spName, lstParams.ToArray()));
                // Only the first row is mapped. If the procedure returns no rows, info stays null
                // and null is returned.
                if (dataReader.Read())    
                    info = (ProjectApplyBasicDetails5Info)NewEntityFromReader(dataReader);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally { if (dataReader != null) dataReader.Close(); }
			
			return info;
		}

		public List<ProjectApplyBasicDetails5Info> FuzzySearch(ProjectApplyBasicDetails5FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			// Both searches and both counts build their filter parameters with this same false
			// argument.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		public List<ProjectApplyBasicDetails5Info> Search(ProjectApplyBasicDetails5Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		public List<ProjectApplyBasicDetails5Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectApplyBasicDetails5Info> lstInfos = new List<ProjectApplyBasicDetails5Info>();

			// Paging values are appended to the caller's own list, so a list must not be passed in
			// twice or its parameter names would repeat.
			SqlParameter parm = new SqlParameter("@pageindex", SqlDbType.Int);
            parm.Value = pageIndex;
            lstParams.Add(parm);

            parm = new SqlParameter("@pagesize", SqlDbType.Int);
            parm.Value = pageSize;
            lstParams.Add(parm);

			// @orderby and @userrole are sent only when Validation.ValidateNull returns false for
			// them, while @pageindex, @pagesize and @desc are always sent. For example, orderBy
			// "ProDegree" with isDesc true adds @orderby='ProDegree' and @desc=1.
			if (!Validation.ValidateNull(orderBy))
			{
				parm = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				parm.Value = orderBy;
				lstParams.Add(parm);
			}

			parm = new SqlParameter("@desc", SqlDbType.Bit);
			parm.Value = isDesc;
			lstParams.Add(parm);

			if (!Validation.ValidateNull(userRole))
			{
				parm = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				parm.Value = userRole;
				lstParams.Add(parm);
			}

			SqlDataReaderDecorator dataReader = null;
				
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, lstParams.ToArray()));
                // Rows become entities in the order the procedure returns them. No rows gives an
                // empty list, never null.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    lstInfos.Add((ProjectApplyBasicDetails5Info)entity);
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
            finally { if (dataReader != null) dataReader.Close(); }

			return lstInfos;
		}
		
		public int GetFuzzyCount(ProjectApplyBasicDetails5FuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, lstParams, userRole);
		}

		public int GetCount(ProjectApplyBasicDetails5Info info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, lstParams, userRole);
		}

		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			// Stays 0 when the procedure returns no rows or only NULL in the first column.
			int count = 0;

			// The flag goes to the same procedure the matching search uses, with no paging or
			// ordering parameters added.
			SqlParameter parm = new SqlParameter("@docount", SqlDbType.Bit);
			parm.Value = true;
			lstParams.Add(parm);

			if (!Validation.ValidateNull(userRole))
			{
				parm = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				parm.Value = userRole;
				lstParams.Add(parm);
			}

			SqlDataReaderDecorator dataReader = null;

            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, lstParams.ToArray()));
                // Every row is read and the last non-NULL first column wins, so rows holding 5
                // then 7 give 7.
                while (dataReader.Read())
               {
					if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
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
            finally { if (dataReader != null) dataReader.Close(); }
			
			return count;
		}	    
	}
}

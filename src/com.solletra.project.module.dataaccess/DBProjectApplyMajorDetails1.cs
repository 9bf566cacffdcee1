/*
 * Reads and writes ProjectApplyMajorDetails1Info records, keyed by DetailsMainID, through fixed or
 * prefix-built stored procedure names. A single static instance does the work, and callers reach
 * it through GetInstance. Rows are turned into objects by one ordinal-based mapper, which both
 * GetByID and SearchHelp share. Paged searches and their counts differ only in the extra
 * parameters appended before the same procedure runs. Database errors are rethrown as
 * ProjectException, with SQL error numbers offset into a 100000-based code.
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
	public class DBProjectApplyMajorDetails1  : DBBase
	{
		/// <summary>
		/// Built once by the static initializer; no other instance is made here because the
		/// constructor is protected.
		/// </summary>
		private static DBProjectApplyMajorDetails1 instance = new DBProjectApplyMajorDetails1();
		
		protected DBProjectApplyMajorDetails1()
		{ }

		public static DBProjectApplyMajorDetails1 GetInstance()
		{
			return DBProjectApplyMajorDetails1.instance;
		}

		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			// Expects 18 columns in a fixed order. ProUName1 to ProXs1 come first, then the same
			// six for the second party. After those, only ProUName3, ProXs3, ProUName4 and ProXs4
			// follow. Column 0 (DetailsMainID) is read unguarded and must not be NULL, while NULL
			// elsewhere leaves that property unset.
			ProjectApplyMajorDetails1Info info = new ProjectApplyMajorDetails1Info();
			info.DetailsMainID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) info.ProUName1 = dataReader.GetString(2);
			if (!dataReader.IsDBNull(3)) info.ProAddress1 = dataReader.GetString(3);
			if (!dataReader.IsDBNull(4)) info.ProUnitTyle1 = dataReader.GetString(4);
			if (!dataReader.IsDBNull(5)) info.ProLink1 = dataReader.GetString(5);
			if (!dataReader.IsDBNull(6)) info.ProTel1 = dataReader.GetString(6);
			if (!dataReader.IsDBNull(7)) info.ProXs1 = dataReader.GetString(7);
			if (!dataReader.IsDBNull(8)) info.ProUName2 = dataReader.GetString(8);
			if (!dataReader.IsDBNull(9)) info.ProAddress2 = dataReader.GetString(9);
			if (!dataReader.IsDBNull(10)) info.ProUnitTyle2 = dataReader.GetString(10);
			if (!dataReader.IsDBNull(11)) info.ProLink2 = dataReader.GetString(11);
			if (!dataReader.IsDBNull(12)) info.ProTel2 = dataReader.GetString(12);
			if (!dataReader.IsDBNull(13)) info.ProXs2 = dataReader.GetString(13);
			if (!dataReader.IsDBNull(14)) info.ProUName3 = dataReader.GetString(14);
			if (!dataReader.IsDBNull(15)) info.ProXs3 = dataReader.GetString(15);
			if (!dataReader.IsDBNull(16)) info.ProUName4 = dataReader.GetString(16);
			if (!dataReader.IsDBNull(17)) info.ProXs4 = dataReader.GetString(17);
			return info;
		}

		public int Insert(ProjectApplyMajorDetails1Info info)
		{
			// Hands the entity to DBBase and passes its integer result back unchanged.
			return base.Insert(info);
		}
		
		public void Update(ProjectApplyMajorDetails1Info info)
		{
			base.Update(info);
		}
		
		public void Delete(int detailsmainid)
		{
			// Deletion uses only the key, passed to a procedure name written out in full here.
			List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter parm = new SqlParameter("@detailsmainid", SqlDbType.Int, 4);
            parm.Value = detailsmainid;
            lstParams.Add(parm);

			try
            {
				// This call receives the list itself, while the read methods pass
				// lstParams.ToArray().
				string spName = "projectapplymajordetails1_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
				 // Shows the debug dialog, then wraps the error. SQL error 2627, for instance,
				 // surfaces as code 102627, with the SqlException kept inside.
				 ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // The C# compiler requires this general clause to follow the SqlException clause.
                // Errors caught here get no code, only the stack trace text.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
		}
		
		public ProjectApplyMajorDetails1Info GetByID(int detailsmainid)
		{
			ProjectApplyMajorDetails1Info info = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter parm = new SqlParameter("@detailsmainid", SqlDbType.Int, 4);
            parm.Value = detailsmainid;
            lstParams.Add(parm);

            try
            {
				string spName = "projectapplymajordetails1_getbyid";
                // If ExecuteReader throws, dataReader is still null, and the finally block skips
                // Close for that reason.
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(spName, lstParams.ToArray()));
                // A missing key yields null rather than an exception. Any rows after the first are
                // ignored.
                if (dataReader.Read())    
                    info = (ProjectApplyMajorDetails1Info)NewEntityFromReader(dataReader);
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

		public List<ProjectApplyMajorDetails1Info> FuzzySearch(ProjectApplyMajorDetails1FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// The procedure name comes from the filter object's prefix plus a suffix, so fuzzy and
			// exact searches can target different procedures for the same table.
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		public List<ProjectApplyMajorDetails1Info> Search(ProjectApplyMajorDetails1Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

		/// <summary>
		/// Adds paging, ordering and role parameters to the list it is given, which must hold only
		/// the filter parameters. Otherwise the procedure would receive duplicate names.
		/// </summary>
		public List<ProjectApplyMajorDetails1Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectApplyMajorDetails1Info> lstInfos = new List<ProjectApplyMajorDetails1Info>();

			SqlParameter parm = new SqlParameter("@pageindex", SqlDbType.Int);
            parm.Value = pageIndex;
            lstParams.Add(parm);

            parm = new SqlParameter("@pagesize", SqlDbType.Int);
            parm.Value = pageSize;
            lstParams.Add(parm);

			// With a null-reported orderBy, no @orderby parameter is sent at all. @desc is still
			// sent either way.
			if (!Validation.ValidateNull(orderBy))
			{
				parm = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				parm.Value = orderBy;
				lstParams.Add(parm);
			}

			parm = new SqlParameter("@desc", SqlDbType.Bit);
			parm.Value = isDesc;
			lstParams.Add(parm);

			// The role text is capped at 4000 characters as declared, and is omitted when
			// Validation.ValidateNull returns true.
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
                // Each row is mapped and cast to the concrete info type. An empty result set
                // returns an empty list.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    lstInfos.Add((ProjectApplyMajorDetails1Info)entity);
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
		
		public int GetFuzzyCount(ProjectApplyMajorDetails1FuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, lstParams, userRole);
		}

		public int GetCount(ProjectApplyMajorDetails1Info info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);

			return GetCountHelp(spName, lstParams, userRole);
		}

		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			// Returned as 0 when no row, or no non-NULL first column, comes back.
			int count = 0;

			// Marks this call as a count request to the search procedure, and no @pageindex or
			// @pagesize is sent.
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
                // Loops over all rows, overwriting count each time, so only the final non-NULL
                // value in column 0 is kept.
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

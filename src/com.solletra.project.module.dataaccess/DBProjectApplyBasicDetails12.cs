/*
 * Reads and writes ProjectApplyBasicDetails12Info records through stored procedures, using one
 * shared instance of a DBBase subclass. Insert and Update hand the entity to DBBase. Delete and
 * GetByID call fixed procedure names with a single @detailsid parameter. Search, FuzzySearch and
 * their count methods build a procedure name from the query object's prefix plus "search" or
 * "fuzzysearch". The row and count paths share that procedure and its filter parameters, adding
 * paging and sort parameters for rows or @docount for a total. Rows are mapped by
 * NewEntityFromReader, and failures inside the try blocks are rethrown as ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyBasicDetails12 : DBBase
    {
        /// <summary>
        /// Created once when the type is initialised. GetInstance returns this same object on every
        /// call, and the protected constructor stops other code from using new unless it derives
        /// from this class.
        /// </summary>
        private static DBProjectApplyBasicDetails12 instance = new DBProjectApplyBasicDetails12();

        protected DBProjectApplyBasicDetails12()
        {

        }

        public static DBProjectApplyBasicDetails12 GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// Maps the reader's current row to an entity by column position, so the procedures' select
        /// lists must keep this order: 0 DetailsID, 1 ProjectID, 2 ProAttachName, 3 ProNum, 4
        /// FilePath, 5 FileType.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
		    ProjectApplyBasicDetails12Info entity = new ProjectApplyBasicDetails12Info();
			// Column 0 is read with no null check, so a NULL there throws and the calling method
			// wraps it as ProjectException. Columns 1 to 5 are skipped when NULL and keep whatever
			// value the new entity starts with.
			entity.DetailsID = dataReader.GetInt32(0);
			 if (!dataReader.IsDBNull(1))
			{
				entity.ProjectID = dataReader.GetInt32(1);
			}
			 if (!dataReader.IsDBNull(2))
			{
				entity.ProAttachName = dataReader.GetString(2);
			}
			 if (!dataReader.IsDBNull(3))
			{
				entity.ProNum = dataReader.GetInt32(3);
			}
			 if (!dataReader.IsDBNull(4))
			{
				entity.FilePath = dataReader.GetString(4);
			}
			 if (!dataReader.IsDBNull(5))
			{
				entity.FileType = dataReader.GetString(5);
			}
			return entity;
        }
		
		public int Insert(ProjectApplyBasicDetails12Info info)
        {
			 return base.Insert(info);
        }
		
		public void Update(ProjectApplyBasicDetails12Info info)
        {
            base.Update(info);
        }
		
		/// <summary>
		/// Removes one row by key through projectapplybasicdetails12_delete. Unlike the read
		/// methods, it shows a debug dialog through ApplicationLog before rethrowing.
		/// </summary>
		public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
			
			SqlParameter sqlParameter_detailsid = new SqlParameter("@detailsid",System.Data.SqlDbType.Int,4);
		sqlParameter_detailsid.Value  = detailsid;
		lstParams.Add(sqlParameter_detailsid);
		
            try
            {
                string strSqlCmd = "projectapplybasicdetails12_delete";
                DBHelper.ExecuteNonQuery(strSqlCmd, lstParams);
            }
            catch (SqlException sqle)
            {
                ApplicationLog.ShowDebugDialog(sqle);
                // The code passed on is 100000 plus the SQL Server error number, so Number 1234
                // becomes 101234, and the original exception is passed along with it.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqle), 100000 + sqle.Number, sqle);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any other failure is wrapped from its stack text alone, with no numeric code
                // passed.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
		
		/// <summary>
		/// Returns an entity built from the first row the procedure yields for the key, or null
		/// when it yields none. Any further rows are ignored.
		/// </summary>
		public ProjectApplyBasicDetails12Info GetByID(int detailsid)
        {
		
			ProjectApplyBasicDetails12Info info = null;
			SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            
         SqlParameter sqlParameter_detailsid = new SqlParameter("@detailsid",System.Data.SqlDbType.Int,4);
		sqlParameter_detailsid.Value  = detailsid;
		lstParams.Add(sqlParameter_detailsid);
        try
            {
                string strSqlCmd = "projectapplybasicdetails12_getbyid";
                SqlDataReader rdr = DBHelper.ExecuteReader(strSqlCmd, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(rdr);
                if (dataReader.Read())
                {
                    info = (ProjectApplyBasicDetails12Info)NewEntityFromReader(dataReader);
                }
            }
            catch (SqlException sqle)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqle), 100000 + sqle.Number, sqle);
             
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
			finally
			{
			// dataReader stays null when ExecuteReader itself throws, so there is nothing to
			// close. Otherwise the reader is closed on both success and failure.
			if (dataReader != null)
					dataReader.Close();
			}
            return info;
        }
		
		/// <summary>
		/// FuzzySearch and Search differ only in the query type and in the suffix given to
		/// GetSPName. Both send the filter parameters from GetSqlParameters(false) and leave paging
		/// and sorting to SearchHelp.
		/// </summary>
		public List<ProjectApplyBasicDetails12Info> FuzzySearch(ProjectApplyBasicDetails12FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
        public List<ProjectApplyBasicDetails12Info> Search(ProjectApplyBasicDetails12Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// Appends paging and sort parameters to the list it receives, not to a copy, then reads
		/// every returned row into the result. An empty result set gives an empty list, not null.
		/// </summary>
		public List<ProjectApplyBasicDetails12Info> SearchHelp(string SPName, List<SqlParameter> lstParams
		, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectApplyBasicDetails12Info> lstInfos = new List<ProjectApplyBasicDetails12Info>();
			SqlParameter sqlParameter_pageindex = new SqlParameter("@pageindex",System.Data.SqlDbType.Int);
            sqlParameter_pageindex.Value = pageIndex;
            lstParams.Add(sqlParameter_pageindex);
			
			SqlParameter sqlParameter_pagesize = new SqlParameter("@pagesize",System.Data.SqlDbType.Int);
            sqlParameter_pagesize.Value = pageSize;
            lstParams.Add(sqlParameter_pagesize);
			
			// @orderby is sent only when ValidateNull(orderBy) returns false, so otherwise the
			// procedure receives no @orderby at all. @desc is sent either way.
			if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter sqlParameter_orderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar,100);
                sqlParameter_orderBy.Value = orderBy;
                lstParams.Add(sqlParameter_orderBy);
            }
			
			SqlParameter sqlParameter_desc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            sqlParameter_desc.Value = isDesc;
            lstParams.Add(sqlParameter_desc);
			
			// @userrole follows the same rule and is left out when ValidateNull(userRole) returns
			// true.
			if (!Validation.ValidateNull(userRole))
            {
                SqlParameter sqlParameter_userRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                sqlParameter_userRole.Value = userRole;
                lstParams.Add(sqlParameter_userRole);
            }
			
            SqlParameter[] spParams = lstParams.ToArray();

               SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader rdr = DBHelper.ExecuteReader(SPName, spParams);
                dataReader = new SqlDataReaderDecorator(rdr);
                while (dataReader.Read())
                {
                    ProjectApplyBasicDetails12Info info = (ProjectApplyBasicDetails12Info)NewEntityFromReader(dataReader);
                    lstInfos.Add(info);
                }
            }
            catch (SqlException sqle)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqle), 100000 + sqle.Number, sqle);
             
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }finally
			{
			if(dataReader != null)
				dataReader.Close();
			}
			return lstInfos;
		}
				/// <summary>
				/// Counts use the same procedure name and filter parameters as the matching search,
				/// so a page and its total come from one procedure with one filter.
				/// </summary>
				public int GetFuzzyCount(ProjectApplyBasicDetails12FuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams,  userRole);
        }
        public int GetCount(ProjectApplyBasicDetails12Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams,userRole);
        }
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int count = 0;
			SqlParameter sqlParameter_docount = new SqlParameter("@docount",System.Data.SqlDbType.Bit);
		sqlParameter_docount.Value = true;
		lstParams.Add(sqlParameter_docount);
		
			if (!Validation.ValidateNull(userRole))
				{
					SqlParameter sqlParameter_userRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
					sqlParameter_userRole.Value = userRole;
					lstParams.Add(sqlParameter_userRole);
				}
			
            SqlParameter[] spParams = lstParams.ToArray();

               SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader rdr = DBHelper.ExecuteReader(SPName, spParams);
                dataReader = new SqlDataReaderDecorator(rdr);
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
				{
					count = dataReader.GetInt32(0);
				} 
                }
            }
            catch (SqlException sqle)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqle), 100000 + sqle.Number, sqle);
             
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }finally
			{
			if(dataReader != null)
				dataReader.Close();
			}
			return count;
		}
    }
}

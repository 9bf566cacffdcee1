/*
 * Reads and writes ProjectApplyTeckDetails1Info records through stored procedures, using one
 * shared instance of a DBBase subclass. Insert and Update delegate to DBBase. Delete and GetByID
 * call fixed procedure names keyed by @detailsmainid. The two search methods and two count methods
 * derive a procedure name from the query object's prefix plus "search" or "fuzzysearch". Row
 * queries go through SearchHelp, which adds paging and ordering, while count queries go through
 * GetCountHelp, which adds @docount against the same procedure. Each row is turned into an entity
 * by NewEntityFromReader, and errors caught in the try blocks are rethrown as ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyTeckDetails1 : DBBase
    {
        /// <summary>
        /// The single instance, built when the type is initialised. GetInstance returns it on every
        /// call, and the protected constructor keeps outside code from creating others with new,
        /// except through a derived class.
        /// </summary>
        private static DBProjectApplyTeckDetails1 instance = new DBProjectApplyTeckDetails1();

        protected DBProjectApplyTeckDetails1()
        {

        }

        public static DBProjectApplyTeckDetails1 GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// Builds an entity from the current row strictly by column position, 0 to 17, so any
        /// change to a procedure's select list must be matched here. After DetailsMainID and
        /// ProjectID, the columns form four groups by numeric suffix. Groups 1 (2–7) and 2 (8–13)
        /// each hold UName, Address, UnitTyle, Link, Tel and Xs, while groups 3 (14–15) and 4
        /// (16–17) hold only UName and Xs.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
		    ProjectApplyTeckDetails1Info entity = new ProjectApplyTeckDetails1Info();
			// The key in column 0 has no NULL check, so a NULL or non-integer value throws and
			// reaches the caller's general catch. Every other column is skipped when NULL, leaving
			// that property at the value a new entity starts with.
			entity.DetailsMainID = dataReader.GetInt32(0);
			 if (!dataReader.IsDBNull(1))
			{
				entity.ProjectID = dataReader.GetInt32(1);
			}
			 if (!dataReader.IsDBNull(2))
			{
				entity.ProUName1 = dataReader.GetString(2);
			}
			 if (!dataReader.IsDBNull(3))
			{
				entity.ProAddress1 = dataReader.GetString(3);
			}
			 if (!dataReader.IsDBNull(4))
			{
				entity.ProUnitTyle1 = dataReader.GetString(4);
			}
			 if (!dataReader.IsDBNull(5))
			{
				entity.ProLink1 = dataReader.GetString(5);
			}
			 if (!dataReader.IsDBNull(6))
			{
				entity.ProTel1 = dataReader.GetString(6);
			}
			 if (!dataReader.IsDBNull(7))
			{
				entity.ProXs1 = dataReader.GetString(7);
			}
			 if (!dataReader.IsDBNull(8))
			{
				entity.ProUName2 = dataReader.GetString(8);
			}
			 if (!dataReader.IsDBNull(9))
			{
				entity.ProAddress2 = dataReader.GetString(9);
			}
			 if (!dataReader.IsDBNull(10))
			{
				entity.ProUnitTyle2 = dataReader.GetString(10);
			}
			 if (!dataReader.IsDBNull(11))
			{
				entity.ProLink2 = dataReader.GetString(11);
			}
			 if (!dataReader.IsDBNull(12))
			{
				entity.ProTel2 = dataReader.GetString(12);
			}
			 if (!dataReader.IsDBNull(13))
			{
				entity.ProXs2 = dataReader.GetString(13);
			}
			 if (!dataReader.IsDBNull(14))
			{
				entity.ProUName3 = dataReader.GetString(14);
			}
			 if (!dataReader.IsDBNull(15))
			{
				entity.ProXs3 = dataReader.GetString(15);
			}
			 if (!dataReader.IsDBNull(16))
			{
				entity.ProUName4 = dataReader.GetString(16);
			}
			 if (!dataReader.IsDBNull(17))
			{
				entity.ProXs4 = dataReader.GetString(17);
			}
			return entity;
        }
		
		public int Insert(ProjectApplyTeckDetails1Info info)
        {
			 return base.Insert(info);
        }
		
		public void Update(ProjectApplyTeckDetails1Info info)
        {
            base.Update(info);
        }
		
		public void Delete(int detailsmainid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
			
			SqlParameter sqlParameter_detailsmainid = new SqlParameter("@detailsmainid",System.Data.SqlDbType.Int,4);
		sqlParameter_detailsmainid.Value  = detailsmainid;
		lstParams.Add(sqlParameter_detailsmainid);
		
            try
            {
                string strSqlCmd = "projectapplyteckdetails1_delete";
                DBHelper.ExecuteNonQuery(strSqlCmd, lstParams);
            }
            catch (SqlException sqle)
            {
                ApplicationLog.ShowDebugDialog(sqle);
                // The wrapped code is 100000 plus the SQL Server error number, so Number 1234
                // becomes 101234, and the SqlException is passed along with it.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqle), 100000 + sqle.Number, sqle);
             
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures are wrapped using only their stack text, with no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
		
		/// <summary>
		/// Fetches one record by key and builds it from the first row only. It returns null when
		/// the procedure yields no rows, so callers must handle a missing record.
		/// </summary>
		public ProjectApplyTeckDetails1Info GetByID(int detailsmainid)
        {
		
			ProjectApplyTeckDetails1Info info = null;
			SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            
         SqlParameter sqlParameter_detailsmainid = new SqlParameter("@detailsmainid",System.Data.SqlDbType.Int,4);
		sqlParameter_detailsmainid.Value  = detailsmainid;
		lstParams.Add(sqlParameter_detailsmainid);
        try
            {
                string strSqlCmd = "projectapplyteckdetails1_getbyid";
                SqlDataReader rdr = DBHelper.ExecuteReader(strSqlCmd, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(rdr);
                if (dataReader.Read())
                {
                    info = (ProjectApplyTeckDetails1Info)NewEntityFromReader(dataReader);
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
			// Closing happens in finally so the reader is released whether mapping succeeds or
			// throws. The null check covers ExecuteReader failing before any reader exists.
			if (dataReader != null)
					dataReader.Close();
			}
            return info;
        }
		
		/// <summary>
		/// Both search entry points send GetSqlParameters(false) as filters and differ only in the
		/// query type and the "fuzzysearch" versus "search" suffix given to GetSPName.
		/// </summary>
		public List<ProjectApplyTeckDetails1Info> FuzzySearch(ProjectApplyTeckDetails1FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
        public List<ProjectApplyTeckDetails1Info> Search(ProjectApplyTeckDetails1Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// Adds parameters directly to the caller's list instead of a copy, then maps every
		/// returned row in order. A search with no matches returns an empty list.
		/// </summary>
		public List<ProjectApplyTeckDetails1Info> SearchHelp(string SPName, List<SqlParameter> lstParams
		, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<ProjectApplyTeckDetails1Info> lstInfos = new List<ProjectApplyTeckDetails1Info>();
			SqlParameter sqlParameter_pageindex = new SqlParameter("@pageindex",System.Data.SqlDbType.Int);
            sqlParameter_pageindex.Value = pageIndex;
            lstParams.Add(sqlParameter_pageindex);
			
			SqlParameter sqlParameter_pagesize = new SqlParameter("@pagesize",System.Data.SqlDbType.Int);
            sqlParameter_pagesize.Value = pageSize;
            lstParams.Add(sqlParameter_pagesize);
			
			// @orderby is included only when ValidateNull(orderBy) returns false. When it is left
			// out, the procedure gets no @orderby parameter, yet @desc below is still always sent.
			if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter sqlParameter_orderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar,100);
                sqlParameter_orderBy.Value = orderBy;
                lstParams.Add(sqlParameter_orderBy);
            }
			
			SqlParameter sqlParameter_desc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            sqlParameter_desc.Value = isDesc;
            lstParams.Add(sqlParameter_desc);
			
			// @userrole is added only when ValidateNull(userRole) returns false, and it is sized
			// at 4000 characters.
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
                    ProjectApplyTeckDetails1Info info = (ProjectApplyTeckDetails1Info)NewEntityFromReader(dataReader);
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
				/// Each count method targets the same procedure as its matching search, with the
				/// same filter parameters, so totals match the paged results for one filter.
				/// </summary>
				public int GetFuzzyCount(ProjectApplyTeckDetails1FuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams,  userRole);
        }
        public int GetCount(ProjectApplyTeckDetails1Info info, string userRole)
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
                // Every row is read, and each non-NULL column 0 overwrites count, so the last such
                // row wins. For example, rows 12 then 3 give 3.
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

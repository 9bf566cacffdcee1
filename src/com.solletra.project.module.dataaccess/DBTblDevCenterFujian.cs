/*
 * Reads, deletes and pages through attachment records in SQL Server. Each call goes to a stored
 * procedure, and each returned row becomes a TblDevCenterFujianInfo through NewEntityFromReader.
 * Search and GetCount build the same procedure name from the info object's prefix and the suffix
 * "search". GetCountHelp adds @docount so that procedure returns a total instead of a page. SQL
 * errors are rethrown as ProjectException with code 100000 plus the server error number, and other
 * failures are rethrown without a code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.plugin;
using com.solletra.project.module.utility;
using System.Data.SqlClient;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
	public class DBTblDevCenterFujian:DBBase
	{
		/// <summary>
		/// The one shared instance; the protected constructor means callers reach it only through
		/// GetInstance.
		/// </summary>
		private static DBTblDevCenterFujian instance = new DBTblDevCenterFujian();

		protected DBTblDevCenterFujian()
		{
		}

		public static DBTblDevCenterFujian GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// Column positions are fixed: 0 is the key and is read with no null check, 1 is an
		/// integer, and 2 to 4 are strings. Any of columns 1 to 4 that is DBNull leaves its
		/// property as the new object starts. A procedure that returns columns in another order or
		/// type breaks this mapping.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
            TblDevCenterFujianInfo info = new TblDevCenterFujianInfo();
			info.FujianID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1))
					info.ProID = dataReader.GetInt32(1);//项目ID
			if (!dataReader.IsDBNull(2))
					info.FujianName = dataReader.GetString(2);//附件名称
			if (!dataReader.IsDBNull(3))
					info.FujianKind = dataReader.GetString(3);//fujiankind
			if (!dataReader.IsDBNull(4))
					info.FujianURL = dataReader.GetString(4);//附件URL
			return info;
		}

		public int Insert(TblDevCenterFujianInfo info)
		{
			return base.Insert(info);
		}

		public void Update(TblDevCenterFujianInfo info)
		{
			base.Update(info);
		}

		/// <summary>
		/// Deletes by key through the delete procedure. The affected row count is not checked, so
		/// an id with no row raises nothing unless the procedure itself reports an error.
		/// </summary>
		public void Delete(int fujianid)
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			SqlParameter fujianid_Parm = new SqlParameter("@fujianid",SqlDbType.Int,4);
			fujianid_Parm.Value = fujianid;
			parms.Add(fujianid_Parm);
			 
			try {
				String strSql = "tbldevcenterfujian_delete";
				DBHelper.ExecuteNonQuery(strSql, parms);
			}catch (SqlException e) {
				ApplicationLog.ShowDebugDialog(e);
				throw new ProjectException(StackTraceUtil.getStackTrace(e),100000+e.Number,e);
			}catch (Exception e) {
                ApplicationLog.ShowDebugDialog(e);
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
		}
        /// <summary>
        /// Reads at most the first row. A null result means the procedure returned nothing for this
        /// id.
        /// </summary>
        public TblDevCenterFujianInfo GetByID(int fujianid)
		{
			TblDevCenterFujianInfo info = null;
			SqlDataReaderDecorator dataReader = null;
			
			List<SqlParameter> parms = new List<SqlParameter>();
			
			SqlParameter fujianid_Parm = new SqlParameter("@fujianid",SqlDbType.Int,4);
			fujianid_Parm.Value = fujianid;
			parms.Add(fujianid_Parm);

			try {
				SqlDataReader reader;
				
				reader = DBHelper.ExecuteReader("tbldevcenterfujian_getbyid", parms.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				
				if(dataReader.Read())
					info = (TblDevCenterFujianInfo)NewEntityFromReader(dataReader);

			}catch (SqlException e) {
					throw new ProjectException(StackTraceUtil.getStackTrace(e),100000+e.Number,e);
			}catch (Exception e) {
					throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}finally {
				if(dataReader!=null)
					dataReader.Close();
			}
			return info;
		}
        public List<TblDevCenterFujianInfo> Search(TblDevCenterFujianInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,
            string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<TblDevCenterFujianInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc,
            string userRole)
        {

            List<TblDevCenterFujianInfo> lstEntity = new List<TblDevCenterFujianInfo>();
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);
            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] _params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader;
                reader = DBHelper.ExecuteReader(SPName, _params);
                dataReader = new SqlDataReaderDecorator(reader);

                // Every row is mapped through the same NewEntityFromReader as GetByID, so a page
                // with no rows returns an empty list rather than null.
                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);
                    lstEntity.Add((TblDevCenterFujianInfo)entity);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return lstEntity;
        }


        /// <summary>
        /// Uses the same procedure and filter parameters as Search, so the total counts the rows
        /// that paging through Search would cover for the same role.
        /// </summary>
        public int GetCount(TblDevCenterFujianInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(spName, lstParams, userRole);
        }
        /// <summary>
        /// Sends no paging parameters and keeps the first column of the last row that is not
        /// DBNull, so the result is 0 when nothing comes back. Failures are wrapped the same way as
        /// in SearchHelp, without the debug dialog that Delete shows.
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams,
            string userRole)
        {
            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] _params = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader;
                reader = DBHelper.ExecuteReader(SPName, _params);
                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return count;
        }
	}
}

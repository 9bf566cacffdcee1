/*
 * Provides one shared instance for reading and writing detail records that hold a file name and a
 * file path. It follows the same pattern as DBFormReview. NewEntityFromReader turns each row into
 * a ProjectApplyTeckDetails13Info, and GetByID and SearchHelp both rely on it. Search and GetCount
 * build the procedure name with the "search" suffix, while FuzzySearch and GetFuzzyCount use
 * "fuzzysearch". Failures become ProjectException, and for SqlException the code is offset by
 * 100000.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
	public class DBProjectApplyTeckDetails13 : DBBase
	{
		/// <summary>
		/// Protected, so instances come only from GetInstance or from a subclass.
		/// </summary>
		protected DBProjectApplyTeckDetails13()
		{
		}
		/// <summary>
		/// Created once, when the type is first used; every GetInstance call returns this object.
		/// </summary>
		private static DBProjectApplyTeckDetails13 instance = new DBProjectApplyTeckDetails13();
		public static DBProjectApplyTeckDetails13 GetInstance()
		{
			return instance;
		}
		/// <summary>
		/// Depends on the column order DetailID, ProID, FileName, FilePath at ordinals 0 to 3.
		/// DetailID is read without a null check, so it must never be NULL. A NULL in the other
		/// three leaves that property unset.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			ProjectApplyTeckDetails13Info info = new ProjectApplyTeckDetails13Info();
            
			info.DetailID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))info.ProID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))info.FileName = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))info.FilePath = dataReader.GetString(3);
			return info;
		}
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public int Insert(ProjectApplyTeckDetails13Info info)
		{
			// The base class does the insert and supplies the returned int.
			return base.Insert(info);
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="info"></param>
		public void Update(ProjectApplyTeckDetails13Info info)
		{
			base.Update(info);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="detailid"></param>
		public void Delete(int detailid)
		{
			// Deletes by key through projectapplyteckdetails13_delete, with one int parameter.
			List<SqlParameter> param = new List<SqlParameter>();

			SqlParameter sqlParam_detailid=new SqlParameter("@detailid",SqlDbType.Int,4);
			sqlParam_detailid.Value = detailid;
			param.Add(sqlParam_detailid);

			try
			{
				string sqlStr = "projectapplyteckdetails13_delete";
				DBHelper.ExecuteNonQuery(sqlStr, param);
			}
			catch (SqlException sqlE)
			{
				// Only this method shows a debug dialog before rethrowing.
				ApplicationLog.ShowDebugDialog(sqlE);
				// A SQL error number such as 2627 comes back as code 102627, with the SqlException
				// kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlE),100000+sqlE.Number,sqlE);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		/// <summary>
		/// 根据主键进行查找
		/// </summary>
		/// <param name="detailid"></param>
		/// <returns></returns>
		public ProjectApplyTeckDetails13Info GetByID(int detailid)
		{
			// A detail id with no matching row returns null.
			ProjectApplyTeckDetails13Info info = null;
			SqlDataReaderDecorator dataReader = null;

			List<SqlParameter> param = new List<SqlParameter>();

			SqlParameter sqlParam_detailid=new SqlParameter("@detailid",SqlDbType.Int,4);
			sqlParam_detailid.Value = detailid;
			param.Add(sqlParam_detailid);

			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader("projectapplyteckdetails13_getbyid", param.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				// Only the first returned row is mapped.
				if (dataReader.Read())
                    info = (ProjectApplyTeckDetails13Info)NewEntityFromReader(dataReader); 
				return info;
			}
			catch (SqlException sqlE)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlE),100000+sqlE.Number,sqlE);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
			  // Closes the reader on every exit path; the null check covers a failure before it
			  // was wrapped.
			  if (dataReader != null) dataReader.Close();
			}
		}

		public  List<ProjectApplyTeckDetails13Info> FuzzySearch(ProjectApplyTeckDetails13FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
		    // The prefix comes from the fuzzy criteria object and is joined with "fuzzysearch", so
		    // this method and GetFuzzyCount call the same procedure.
		    string sp_prefix = info.GetSPPrefix();
            string spName = GetSPName(sp_prefix,"fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

        /// <summary>
		/// 根据查询条件查找
		/// </summary>
		/// <param name="info"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
		/// <returns></returns>
        public List<ProjectApplyTeckDetails13Info> Search(ProjectApplyTeckDetails13Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sp_prefix = info.GetSPPrefix();
            string spName = GetSPName(sp_prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Adds paging, sort and role parameters to the caller's list, changing it in place, so
        /// each call needs a fresh list.
        /// </summary>
        public List<ProjectApplyTeckDetails13Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            List<ProjectApplyTeckDetails13Info> recordList = new List<ProjectApplyTeckDetails13Info>();

            lstParams.Add(new SqlParameter("@pageindex",SqlDbType.Int ){Value = pageIndex});
            lstParams.Add(new SqlParameter("@pagesize", SqlDbType.Int){Value = pageSize});
            // @orderby and @userrole are left out when ValidateNull rejects them, while
            // @pageindex, @pagesize and @desc are always sent.
            if (!Validation.ValidateNull(orderBy)) lstParams.Add(new SqlParameter("@orderby", SqlDbType.VarChar, 100){Value = orderBy});
            lstParams.Add(new SqlParameter("@desc", SqlDbType.Bit) { Value = isDesc });
            if (!Validation.ValidateNull(userRole)) lstParams.Add(new SqlParameter("@userrole", SqlDbType.VarChar, 4000) { Value = userRole });

			SqlParameter[] spParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
			try
			{
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(reader);
				// Maps each row into the list in the order the procedure returns it; no rows gives
				// an empty list.
				while (dataReader.Read())
				{
                    Entity info = NewEntityFromReader(dataReader);
                    recordList.Add((ProjectApplyTeckDetails13Info)info); 
				}
                return recordList;
			}
			catch (SqlException sqlE)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlE),100000+sqlE.Number,sqlE);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (dataReader != null) dataReader.Close();
			}
		}

        /// <summary>
        /// Uses the fuzzysearch procedure with the count flag so the total matches FuzzySearch.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyTeckDetails13FuzzyInfo info, string userRole)
        {
            string sp_prefix = info.GetSPPrefix();
            string spName = GetSPName(sp_prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyTeckDetails13Info info, string userRole)
        {
            string sp_prefix = info.GetSPPrefix();
            string spName = GetSPName(sp_prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// Shared by both count methods. The count comes from the first column of the last row that
        /// has a non-null value there, and stays 0 when there is none.
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
            int recordCount = 0;

            // The count flag replaces the paging and sort parameters; none of those are added on
            // this path.
            lstParams.Add(new SqlParameter("@docount", SqlDbType.Bit){Value = true});
            if (!Validation.ValidateNull(userRole)) lstParams.Add(new SqlParameter("@userrole", SqlDbType.VarChar, 4000) { Value = userRole });

            SqlParameter[] spParams = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(reader);
				while (dataReader.Read())
				{
					if (!dataReader.IsDBNull(0))
                        recordCount = dataReader.GetInt32(0); 
				}
                return recordCount;
			}
			catch (SqlException sqlE)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlE),100000+sqlE.Number,sqlE);
			}
			catch (Exception ex)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (dataReader != null) dataReader.Close();
			}
		}
	}
}

/*
 * Provides one shared instance for reading and writing form review records through stored
 * procedures. Rows are turned into FormReviewInfo objects by NewEntityFromReader, which both
 * GetByID and the paged searches call. Search and FuzzySearch build the procedure name from the
 * criteria object's prefix and pass it to SearchHelp; GetCount and GetFuzzyCount use the same
 * procedure names through GetCountHelp. The report queries return DataSets as they come back.
 * Every database call wraps failures in ProjectException, and for SqlException the code is 100000
 * plus the SQL error number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
	public class DBFormReview : DBBase
	{
		/// <summary>
		/// Protected, so outside code can't create its own copies and has to go through
		/// GetInstance.
		/// </summary>
		protected DBFormReview()
		{
		}
		/// <summary>
		/// Created once, when the type is first used, and handed to every caller of GetInstance.
		/// </summary>
		private static DBFormReview instance = new DBFormReview();
		public static DBFormReview GetInstance()
		{
			return instance;
		}
		/// <summary>
		/// Reads columns by position, so every procedure whose rows come here must return them in
		/// this exact order: FormID at ordinal 0 through FormState at 22. Column 0 has no null
		/// check, so a NULL there throws, and that error is wrapped by the caller. Any other NULL
		/// column leaves its property at the default value, so a row with NULL at ordinal 3 leaves
		/// FormReson2 unset.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			FormReviewInfo info = new FormReviewInfo();
            
			info.FormID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))info.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))info.FormReson1 = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))info.FormReson2 = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))info.FormReson3 = dataReader.GetString(4);
			if(!dataReader.IsDBNull(5))info.FormReson4 = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6))info.FormReson5 = dataReader.GetString(6);
			if(!dataReader.IsDBNull(7))info.FormReson6 = dataReader.GetString(7);
			if(!dataReader.IsDBNull(8))info.FormReson7 = dataReader.GetString(8);
			if(!dataReader.IsDBNull(9))info.FormReson8 = dataReader.GetString(9);
			if(!dataReader.IsDBNull(10))info.FormReson9 = dataReader.GetString(10);
			if(!dataReader.IsDBNull(11))info.FormReson10 = dataReader.GetString(11);
			if(!dataReader.IsDBNull(12))info.FormReson11 = dataReader.GetString(12);
			if(!dataReader.IsDBNull(13))info.FormReson12 = dataReader.GetString(13);
			if(!dataReader.IsDBNull(14))info.FormReson13 = dataReader.GetString(14);
			if(!dataReader.IsDBNull(15))info.FormReson14 = dataReader.GetString(15);
			if(!dataReader.IsDBNull(16))info.FormReson15 = dataReader.GetString(16);
			if(!dataReader.IsDBNull(17))info.FormReson16 = dataReader.GetString(17);
			if(!dataReader.IsDBNull(18))info.FormRe = dataReader.GetString(18);
			if(!dataReader.IsDBNull(19))info.FormEx = dataReader.GetString(19);
			if(!dataReader.IsDBNull(20))info.FormIn = dataReader.GetString(20);
			if(!dataReader.IsDBNull(21))info.FormContent = dataReader.GetString(21);
			if(!dataReader.IsDBNull(22))info.FormState = dataReader.GetString(22);
			return info;
		}
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		public int Insert(FormReviewInfo info)
		{
			// Hands the entity to the base class, which does the work and supplies the returned
			// int.
			return base.Insert(info);
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="info"></param>
		public void Update(FormReviewInfo info)
		{
			base.Update(info);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="formid"></param>
		public void Delete(int formid)
		{
			// Deletes by key only, with a single int parameter for formreview_delete.
			List<SqlParameter> param = new List<SqlParameter>();

			SqlParameter sqlParam_formid=new SqlParameter("@formid",SqlDbType.Int,4);
			sqlParam_formid.Value = formid;
			param.Add(sqlParam_formid);

			try
			{
				string sqlStr = "formreview_delete";
				DBHelper.ExecuteNonQuery(sqlStr, param);
			}
			catch (SqlException sqlE)
			{
				// Only Delete shows the debug dialog before rethrowing; the other methods here
				// rethrow without it.
				ApplicationLog.ShowDebugDialog(sqlE);
				// The error code is 100000 plus the SQL Server error number, so error 547 becomes
				// 100547, and the SqlException is kept as the inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlE),100000+sqlE.Number,sqlE);
			}
			catch (Exception ex)
			{
				ApplicationLog.ShowDebugDialog(ex);
				// Errors that aren't SQL errors keep only their stack trace text, with no numeric
				// code and no inner exception.
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		/// <summary>
		/// 根据主键进行查找
		/// </summary>
		/// <param name="formid"></param>
		/// <returns></returns>
		public FormReviewInfo GetByID(int formid)
		{
			// Stays null when the procedure returns no row, so a missing id comes back to the
			// caller as null, not as an exception.
			FormReviewInfo info = null;
			SqlDataReaderDecorator dataReader = null;

			List<SqlParameter> param = new List<SqlParameter>();

			SqlParameter sqlParam_formid=new SqlParameter("@formid",SqlDbType.Int,4);
			sqlParam_formid.Value = formid;
			param.Add(sqlParam_formid);

			try
			{
				SqlDataReader reader = DBHelper.ExecuteReader("formreview_getbyid", param.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				// Only the first row is mapped; any further rows are ignored.
				if (dataReader.Read())
                    info = (FormReviewInfo)NewEntityFromReader(dataReader); 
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
			  // Runs on return and on throw alike; the null check covers a failure before the
			  // reader was wrapped.
			  if (dataReader != null) dataReader.Close();
			}
		}

		public  List<FormReviewInfo> FuzzySearch(FormReviewFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
		    string sp_prefix = info.GetSPPrefix();
            // The procedure name comes from the criteria object's prefix plus "fuzzysearch", so
            // GetFuzzyCount ends up calling the same procedure.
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
        public List<FormReviewInfo> Search(FormReviewInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string sp_prefix = info.GetSPPrefix();
            // Uses the "search" suffix, the same procedure GetCount calls, so a page and its total
            // use the same filter.
            string spName = GetSPName(sp_prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Adds the paging and sort parameters to the list passed in, changing the caller's list in
        /// place. Using the same list for a second call would send duplicate parameter names.
        /// </summary>
        public List<FormReviewInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            List<FormReviewInfo> recordList = new List<FormReviewInfo>();

            lstParams.Add(new SqlParameter("@pageindex",SqlDbType.Int ){Value = pageIndex});
            lstParams.Add(new SqlParameter("@pagesize", SqlDbType.Int){Value = pageSize});
            // @orderby is only added when Validation.ValidateNull rejects the value; otherwise it
            // is left out, so the procedure must run without it.
            if (!Validation.ValidateNull(orderBy)) lstParams.Add(new SqlParameter("@orderby", SqlDbType.VarChar, 100){Value = orderBy});
            // @desc is always sent, even when no @orderby is sent.
            lstParams.Add(new SqlParameter("@desc", SqlDbType.Bit) { Value = isDesc });
            // Like @orderby, @userrole is only sent when it passes the ValidateNull check. Values
            // longer than 4000 characters are cut down to the parameter size.
            if (!Validation.ValidateNull(userRole)) lstParams.Add(new SqlParameter("@userrole", SqlDbType.VarChar, 4000) { Value = userRole });

			SqlParameter[] spParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
			try
			{
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(reader);
				// Every row is mapped through NewEntityFromReader, so the paging procedure has to
				// return the same column layout. No rows gives an empty list, not null.
				while (dataReader.Read())
				{
                    Entity info = NewEntityFromReader(dataReader);
                    recordList.Add((FormReviewInfo)info); 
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
        /// Calls the fuzzysearch procedure with the count flag set instead of paging, so the total
        /// matches the rows FuzzySearch would page through.
        /// </summary>
        public int GetFuzzyCount(FormReviewFuzzyInfo info, string userRole)
        {
            string sp_prefix = info.GetSPPrefix();
            string spName = GetSPName(sp_prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        public int GetCount(FormReviewInfo info, string userRole)
        {
            string sp_prefix = info.GetSPPrefix();
            string spName = GetSPName(sp_prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// Private helper for both count methods. Like SearchHelp, it adds its parameters to the
        /// caller's list.
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
            int recordCount = 0;

            // Only @docount is added here; @pageindex, @pagesize, @orderby and @desc are never
            // sent on this path.
            lstParams.Add(new SqlParameter("@docount", SqlDbType.Bit){Value = true});
            if (!Validation.ValidateNull(userRole)) lstParams.Add(new SqlParameter("@userrole", SqlDbType.VarChar, 4000) { Value = userRole });

            SqlParameter[] spParams = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(reader);
				// Reads every row, and each row with a non-null first column overwrites the count,
				// so rows holding 5 and then 7 give 7. No rows, or only NULLs, give 0.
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

        //预评前期变查询
        public DataSet GetExpiredUnit(string unitname, int daycount)
        {


            // Sends the unit name and day count to project_expired and returns its DataSet
            // unchanged. No reader is kept open, so nothing has to be closed.
            List<SqlParameter> param = new List<SqlParameter>();

            // A unit name longer than 200 characters is cut down to the parameter size before it
            // is sent.
            SqlParameter sqlParam_unitname = new SqlParameter("@unitname", SqlDbType.VarChar, 200);
            sqlParam_unitname.Value = unitname;
            param.Add(sqlParam_unitname);

            SqlParameter sqlParam_daycount = new SqlParameter("@daycount", SqlDbType.Int, 8);
            sqlParam_daycount.Value = daycount;
            param.Add(sqlParam_daycount);

            try
            {
                string sqlStr = "project_expired";
                return DBHelper.ExecuteDataSet(sqlStr, param);
            }
            catch (SqlException sqlE)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        //重复项目查询
        public DataSet GetRepeart(string pjectuser, int projectid)
        {


            // Sends the user string and project id to project_repeat; the id parameter is named
            // @projectID, with that spelling, in the call.
            List<SqlParameter> param = new List<SqlParameter>();

            SqlParameter sqlParam_pjectuser = new SqlParameter("@pjectuser", SqlDbType.VarChar, 50);
            sqlParam_pjectuser.Value = pjectuser;
            param.Add(sqlParam_pjectuser);

            SqlParameter sqlParam_projectid = new SqlParameter("@projectID", SqlDbType.Int, 8);
            sqlParam_projectid.Value = projectid;
            param.Add(sqlParam_projectid);

            try
            {
                string sqlStr = "project_repeat";
                return DBHelper.ExecuteDataSet(sqlStr, param);
            }
            catch (SqlException sqlE)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        //在研项目查询
        public DataSet GetInresearch(string pjectuser, string pjectuser2, string pjectuser3, int daycount)
        {


            // Sends all three user strings as separate VarChar(50) parameters, plus the day count,
            // to project_inresearch.
            List<SqlParameter> param = new List<SqlParameter>();

            SqlParameter sqlParam_pjectuser = new SqlParameter("@pjectuser", SqlDbType.VarChar, 50);
            sqlParam_pjectuser.Value = pjectuser;
            param.Add(sqlParam_pjectuser);
            SqlParameter sqlParam_pjectuser2 = new SqlParameter("@pjectuser2", SqlDbType.VarChar, 50);
            sqlParam_pjectuser2.Value = pjectuser2;
            param.Add(sqlParam_pjectuser2);
            SqlParameter sqlParam_pjectuser3 = new SqlParameter("@pjectuser3", SqlDbType.VarChar, 50);
            sqlParam_pjectuser3.Value = pjectuser3;
            param.Add(sqlParam_pjectuser3);

            SqlParameter sqlParam_daycount = new SqlParameter("@daycount", SqlDbType.Int, 8);
            sqlParam_daycount.Value = daycount;
            param.Add(sqlParam_daycount);

            try
            {
                string sqlStr = "project_inresearch";
                return DBHelper.ExecuteDataSet(sqlStr, param);
            }
            catch (SqlException sqlE)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        //OldProject
        public DataSet GetOldProject(int id)
        {


            // Looks up the id through project_old_get and returns its DataSet.
            List<SqlParameter> param = new List<SqlParameter>();

            SqlParameter sqlParam_id = new SqlParameter("@id", SqlDbType.Int, 8);
            sqlParam_id.Value = id;
            param.Add(sqlParam_id);

            try
            {
                string sqlStr = "project_old_get";
                return DBHelper.ExecuteDataSet(sqlStr, param);
            }
            catch (SqlException sqlE)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

         /// <summary>
        /// 项目类型汇总
        /// </summary>
        /// <returns></returns>
        public DataSet GetFormReViewReport(string plantype)
        {


            // The plan type is sent as VarChar(20), so longer values are cut down before
            // GetFormReview_Report sees them.
            List<SqlParameter> param = new List<SqlParameter>();

            SqlParameter sqlParam_id = new SqlParameter("@plantype", SqlDbType.VarChar, 20);
            sqlParam_id.Value = plantype;
            param.Add(sqlParam_id);

            try
            {
                string sqlStr = "GetFormReview_Report";
                return DBHelper.ExecuteDataSet(sqlStr, param);
            }
            catch (SqlException sqlE)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        //项目类型详细（清单）
        public DataSet Get_ProjectInfoList(string plantype)
        {


            // Sends the same @plantype parameter as GetFormReViewReport, so for a given plan type
            // the list is filtered the same way as the summary.
            List<SqlParameter> param = new List<SqlParameter>();

            SqlParameter sqlParam_id = new SqlParameter("@plantype", SqlDbType.VarChar, 20);
            sqlParam_id.Value = plantype;
            param.Add(sqlParam_id);

            try
            {
                string sqlStr = "Get_ProjectInfoList";
                return DBHelper.ExecuteDataSet(sqlStr, param);
            }
            catch (SqlException sqlE)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlE), 100000 + sqlE.Number, sqlE);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
	}
}

/*
 * Maps stored-procedure result rows to ECommerceFormReviewInfo objects and runs the delete, by-id,
 * paged search and count procedures for that entity, while insert and update are passed to the
 * base class. Callers use the one shared instance from GetInstance. Search and FuzzySearch, like
 * GetCount and GetFuzzyCount, take the procedure name and filter parameters from the info object
 * and pass them to a helper that adds paging, sort, count and role parameters before running the
 * procedure. Every row read is mapped by NewEntityFromReader, and database errors are rethrown as
 * ProjectException.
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
    public class DBECommerceFormReview : DBBase
    {
		#region ctor
        /// <summary>
        /// The protected constructor stops outside code from creating instances, so the static
        /// field below stays the usual way to get one.
        /// </summary>
        protected DBECommerceFormReview(){}

        /// <summary>
        /// Created once at type initialization and shared by every caller of GetInstance; the
        /// methods keep all per-call data in locals, so this object holds no request state.
        /// </summary>
        static DBECommerceFormReview instance = new DBECommerceFormReview();
        public static DBECommerceFormReview GetInstance()
        {
            return instance;
        }
        #endregion

		#region From reader
        /// <summary>
        /// Reads columns by position, not by name: 0 is the ID, 1 ProjectID, 2 through 14
        /// FormReson1 to FormReson13, 15 FormContent and 16 FormState. Any procedure whose rows
        /// come here must return its columns in exactly this order.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ECommerceFormReviewInfo info = new ECommerceFormReviewInfo();
            
            // Column 0 is read with no DBNull check, so every row must carry a non-null integer ID
            // or the read throws.
            info.ECommerceFormReviewID = dataReader.GetInt32(0);

			// A null column is skipped, so that property keeps the value it had in the newly
			// created object.
			if (!dataReader.IsDBNull(1))
				info.ProjectID = dataReader.GetInt32(1);

			if (!dataReader.IsDBNull(2))
				info.FormReson1 = dataReader.GetString(2);

			if (!dataReader.IsDBNull(3))
				info.FormReson2 = dataReader.GetString(3);

			if (!dataReader.IsDBNull(4))
				info.FormReson3 = dataReader.GetString(4);

			if (!dataReader.IsDBNull(5))
				info.FormReson4 = dataReader.GetString(5);

			if (!dataReader.IsDBNull(6))
				info.FormReson5 = dataReader.GetString(6);

			if (!dataReader.IsDBNull(7))
				info.FormReson6 = dataReader.GetString(7);

			if (!dataReader.IsDBNull(8))
				info.FormReson7 = dataReader.GetString(8);

			if (!dataReader.IsDBNull(9))
				info.FormReson8 = dataReader.GetString(9);

			if (!dataReader.IsDBNull(10))
				info.FormReson9 = dataReader.GetString(10);

			if (!dataReader.IsDBNull(11))
				info.FormReson10 = dataReader.GetString(11);

			if (!dataReader.IsDBNull(12))
				info.FormReson11 = dataReader.GetString(12);

			if (!dataReader.IsDBNull(13))
				info.FormReson12 = dataReader.GetString(13);

			if (!dataReader.IsDBNull(14))
				info.FormReson13 = dataReader.GetString(14);

			if (!dataReader.IsDBNull(15))
				info.FormContent = dataReader.GetString(15);

			if (!dataReader.IsDBNull(16))
				info.FormState = dataReader.GetString(16);

            return info;
        }
        #endregion

		#region 插入工程联系单操作

        /// <summary>
        /// 插入工程联系单
        /// </summary>
        /// <param name="info">将要插入的实体类</param>
		public int Insert(ECommerceFormReviewInfo info)
		{
			// The returned int is whatever the base Insert yields for this entity.
			return base.Insert(info);
        }
		#endregion

		#region 更新工程联系单操作

        /// <summary>
        /// 更新工程联系单
        /// </summary>
        /// <param name="info">将要更新的实体类</param>
        public void Update(ECommerceFormReviewInfo info)
        {
            base.Update(info);
        }
        #endregion

		#region 删除表工程联系单操作
        /// <summary>
        /// 删除工程联系单
        /// </summary>
        public void Delete(int ecommerceformreviewid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
			
			// The parameter name must match the one declared by the delete procedure.
			SqlParameter prmecommerceformreviewid = new SqlParameter("@ecommerceformreviewid", SqlDbType.Int, 4);
			prmecommerceformreviewid.Value = ecommerceformreviewid;
			lstParams.Add(prmecommerceformreviewid);
                        
            
            try
            {
				string spName = "ecommerceformreview_delete";
				// This call passes the list itself, while the reader calls below pass an array.
				DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException SqlEx)
            {
                // Only the delete path shows the debug dialog before rethrowing; the read methods
                // wrap the error without it.
                ApplicationLog.ShowDebugDialog(SqlEx);
                // The SQL error number is offset by 100000 in the ProjectException code, so SQL
                // error 547 becomes 100547, and the SqlException is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception Ex)
            {
                ApplicationLog.ShowDebugDialog(Ex);
                // Any other failure is wrapped with only the stack trace text and no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(Ex));
            }

        }
		#endregion

		#region 根据主键id获取工程联系单信息
        /// <summary>
        /// Returns null when the procedure yields no row; if it yields more than one, only the
        /// first is mapped.
        /// </summary>
        public ECommerceFormReviewInfo GetByID(int ecommerceformreviewid)
        {
			ECommerceFormReviewInfo info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
			
			SqlParameter prmecommerceformreviewid = new SqlParameter("@ecommerceformreviewid", SqlDbType.Int, 4);
			prmecommerceformreviewid.Value = ecommerceformreviewid;
			lstParams.Add(prmecommerceformreviewid);
            
            try
            {
				SqlDataReader reader = DBHelper.ExecuteReader("ecommerceformreview_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                    info = (ECommerceFormReviewInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException SqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(Ex));
            }
            finally
            {
                // dataReader is still null if ExecuteReader threw, so there is nothing to close in
                // that case.
                if (dataReader != null)
                    dataReader.Close();
            }
			return info;
        }
		#endregion

		#region 模糊查询工程联系单
		/// <summary>
		/// 获取工程联系单列表 按使用情况
		/// </summary>
		public List<ECommerceFormReviewInfo> FuzzySearch(ECommerceFormReviewFuzzyInfo info, int pageIndex, int pageSize,string orderBy, bool isDesc, string userRole)
		{
			// The procedure name is built from the info object's prefix plus "fuzzysearch", and
			// the filter values come from the same object.
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);

			return SearchHelp(spName, lstPrms, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion
		
		#region 获取工程联系单列表 按使用情况
		/// <summary>
		/// 获取工程联系单列表 按使用情况
		/// </summary>
		public List<ECommerceFormReviewInfo> Search(ECommerceFormReviewInfo info, int pageIndex, int pageSize,string orderBy, bool isDesc, string userRole)
		{
			// Works like FuzzySearch, but uses the "search" suffix and takes the plain entity as
			// the filter.
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);

			return SearchHelp(spName, lstPrms, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion

		#region SearchHelp工程联系单列表 按使用情况
		/// <summary>
		///  工程联系单列表 按使用情况
		/// </summary>
		public List<ECommerceFormReviewInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Adds parameters to the caller's lstParams list, so that list must be new for each
            // call; sending the same list twice would repeat parameter names.
            List<ECommerceFormReviewInfo> lst = new List<ECommerceFormReviewInfo>();
            
			// Page index and size go to the procedure unchanged; turning them into a row range is
			// done there.
			SqlParameter prmpageindex = new SqlParameter("@pageindex", SqlDbType.Int);
			prmpageindex.Value = pageIndex;
			lstParams.Add(prmpageindex);

			SqlParameter prmpagesize = new SqlParameter("@pagesize", SqlDbType.Int);
			prmpagesize.Value = pageSize;
			lstParams.Add(prmpagesize);
				
            // orderBy, like userRole below, is sent only when Validation.ValidateNull returns
            // false; otherwise the parameter is left out entirely rather than sent as null.
            if (!Validation.ValidateNull(orderBy))
            {
				SqlParameter prmorder = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				prmorder.Value = orderBy;
				lstParams.Add(prmorder);
            }
			
			// @desc is always sent, even when no orderBy parameter was added.
			SqlParameter prmdesc = new SqlParameter("@desc", SqlDbType.Bit);
			prmdesc.Value = isDesc;
			lstParams.Add(prmdesc);
			
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter prmRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				prmRole.Value = userRole;
				lstParams.Add(prmRole);
			}
			SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every returned row is mapped and kept in order; an empty result gives an empty
                // list, not null.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);

                    lst.Add((ECommerceFormReviewInfo)info);
                }
            }
            catch (SqlException SqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(Ex));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
			return lst;
        }
		#endregion

		#region 模糊查询工程联系单记录数
		/// <summary>
		/// Runs the same fuzzysearch procedure as FuzzySearch, so passing the same filters and role
		/// gives the total behind those pages.
		/// </summary>
		public int GetFuzzyCount(ECommerceFormReviewFuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);
			
			return GetCountHelp(spName, lstPrms, userRole);
		}
		#endregion

		#region 获取工程联系单记录数
		/// <summary>
		/// Counterpart of Search, run against the "search" procedure.
		/// </summary>
		public int GetCount(ECommerceFormReviewInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);
			
			return GetCountHelp(spName, lstPrms, userRole);
		}
		#endregion

		#region GetCount工程联系单记录帮助方法
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int total = 0;
			
			SqlParameter prmpagesize = new SqlParameter("@docount", SqlDbType.Bit);
			prmpagesize.Value = true;
			lstParams.Add(prmpagesize);
			
			if (!Validation.ValidateNull(userRole))
			{
				SqlParameter prmRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				prmRole.Value = userRole;
				lstParams.Add(prmRole);
			}
			
			SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReader = new SqlDataReaderDecorator(reader);
                // Reads every row, and the last non-null value wins: rows holding 5 then 12 give
                // 12. No rows, or only nulls, give 0.
                while (dataReader.Read())
                {
					if (!dataReader.IsDBNull(0))
						total = dataReader.GetInt32(0);
                }
            }
            catch (SqlException SqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(Ex));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
			return total;
        }
		#endregion
    }
}

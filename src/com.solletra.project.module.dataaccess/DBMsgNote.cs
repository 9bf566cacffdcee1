/*
 * Data access for MsgNoteInfo records: it maps result rows by column position and runs the delete,
 * by-id, paged list and count stored procedures, passing insert and update to the base class.
 * Callers share the single instance from GetInstance. The list and count methods take their
 * procedure name and filters from the info object, then a helper adds paging, sort, count and role
 * parameters and reads the rows. Failures are rethrown as ProjectException, and SQL errors get a
 * numeric code.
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
    public class DBMsgNote : DBBase
    {
		#region ctor
        /// <summary>
        /// Keeps other code from calling new; the shared object comes from GetInstance.
        /// </summary>
        protected DBMsgNote(){}

        /// <summary>
        /// Built once and shared by all callers, so methods keep no state in fields.
        /// </summary>
        static DBMsgNote instance = new DBMsgNote();
        public static DBMsgNote GetInstance()
        {
            return instance;
        }
        #endregion

		#region From reader
        /// <summary>
        /// Ordinal map: 0 MsgID, 1 Title, 2 Content, 3 SUserID, 4 SType, 5 RUserID, 6 StartTime, 7
        /// EndTime, 8 CreateTime, 9 Status. Procedures feeding this method must keep that column
        /// order and those types.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            MsgNoteInfo info = new MsgNoteInfo();
            
            // The ID column has no null guard, so a DBNull there throws while reading.
            info.MsgID = dataReader.GetInt32(0);

			// Null columns are skipped and the property keeps its initial value.
			if (!dataReader.IsDBNull(1))
				info.Title = dataReader.GetString(1);

			if (!dataReader.IsDBNull(2))
				info.Content = dataReader.GetString(2);

			if (!dataReader.IsDBNull(3))
				info.SUserID = dataReader.GetInt32(3);

			if (!dataReader.IsDBNull(4))
				info.SType = dataReader.GetInt32(4);

			if (!dataReader.IsDBNull(5))
				info.RUserID = dataReader.GetInt32(5);

			// Columns 6 to 8 must be date/time types, since GetDateTime does not convert strings.
			if (!dataReader.IsDBNull(6))
				info.StartTime = dataReader.GetDateTime(6);

			if (!dataReader.IsDBNull(7))
				info.EndTime = dataReader.GetDateTime(7);

			if (!dataReader.IsDBNull(8))
				info.CreateTime = dataReader.GetDateTime(8);

			if (!dataReader.IsDBNull(9))
				info.Status = dataReader.GetString(9);

            return info;
        }
        #endregion

		#region 插入异常事务报告表操作

        /// <summary>
        /// 插入异常事务报告表
        /// </summary>
        /// <param name="info">将要插入的实体类</param>
		public int Insert(MsgNoteInfo info)
		{
			return base.Insert(info);
        }
		#endregion

		#region 更新异常事务报告表操作

        /// <summary>
        /// 更新异常事务报告表
        /// </summary>
        /// <param name="info">将要更新的实体类</param>
        public void Update(MsgNoteInfo info)
        {
            base.Update(info);
        }
        #endregion

		#region 删除表异常事务报告表操作
        /// <summary>
        /// 删除异常事务报告表
        /// </summary>
        public void Delete(int msgid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
			
			// The name must match the parameter of the msgnote_delete procedure.
			SqlParameter prmmsgid = new SqlParameter("@msgid", SqlDbType.Int, 4);
			prmmsgid.Value = msgid;
			lstParams.Add(prmmsgid);
                        
            
            try
            {
				string spName = "msgnote_delete";
				DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException SqlEx)
            {
                // Shows the debug dialog first, then wraps; a SQL error 2627 is rethrown with code
                // 102627.
                ApplicationLog.ShowDebugDialog(SqlEx);
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception Ex)
            {
                ApplicationLog.ShowDebugDialog(Ex);
                // Non-SQL errors carry only the stack trace text.
                throw new ProjectException(StackTraceUtil.getStackTrace(Ex));
            }

        }
		#endregion

		#region 根据主键id获取异常事务报告表信息
        /// <summary>
        /// Gives null when no row matches msgid.
        /// </summary>
        public MsgNoteInfo GetByID(int msgid)
        {
			MsgNoteInfo info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
			
			SqlParameter prmmsgid = new SqlParameter("@msgid", SqlDbType.Int, 4);
			prmmsgid.Value = msgid;
			lstParams.Add(prmmsgid);
            
            try
            {
				SqlDataReader reader = DBHelper.ExecuteReader("msgnote_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                    info = (MsgNoteInfo)NewEntityFromReader(dataReader);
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
                // Guards the case where the reader was never created because the call threw.
                if (dataReader != null)
                    dataReader.Close();
            }
			return info;
        }
		#endregion

		#region 模糊查询异常事务报告表
		/// <summary>
		/// 获取异常事务报告表列表 按使用情况
		/// </summary>
		public List<MsgNoteInfo> FuzzySearch(MsgNoteFuzzyInfo info, int pageIndex, int pageSize,string orderBy, bool isDesc, string userRole)
		{
			// The procedure name comes from the info object's prefix plus "fuzzysearch".
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);

			return SearchHelp(spName, lstPrms, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion
		
		#region 获取异常事务报告表列表 按使用情况
		/// <summary>
		/// 获取异常事务报告表列表 按使用情况
		/// </summary>
		public List<MsgNoteInfo> Search(MsgNoteInfo info, int pageIndex, int pageSize,string orderBy, bool isDesc, string userRole)
		{
			// Same flow as FuzzySearch, with the "search" procedure.
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);

			return SearchHelp(spName, lstPrms, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		#endregion

		#region SearchHelp异常事务报告表列表 按使用情况
		/// <summary>
		///  异常事务报告表列表 按使用情况
		/// </summary>
		public List<MsgNoteInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Parameters are added to the caller's list, so each call needs a new list to avoid
            // sending the same names twice.
            List<MsgNoteInfo> lst = new List<MsgNoteInfo>();
            
			SqlParameter prmpageindex = new SqlParameter("@pageindex", SqlDbType.Int);
			prmpageindex.Value = pageIndex;
			lstParams.Add(prmpageindex);

			SqlParameter prmpagesize = new SqlParameter("@pagesize", SqlDbType.Int);
			prmpagesize.Value = pageSize;
			lstParams.Add(prmpagesize);
				
            // The sort and role parameters are left out when Validation.ValidateNull returns true,
            // rather than sent as null.
            if (!Validation.ValidateNull(orderBy))
            {
				SqlParameter prmorder = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				prmorder.Value = orderBy;
				lstParams.Add(prmorder);
            }
			
			// The sort direction is always sent.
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
                // Reads until the rows run out; no match gives an empty list.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);

                    lst.Add((MsgNoteInfo)info);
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

		#region 模糊查询异常事务报告表记录数
		/// <summary>
		/// Must get the same filters and role as FuzzySearch for the total to match the listed
		/// pages.
		/// </summary>
		public int GetFuzzyCount(MsgNoteFuzzyInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "fuzzysearch");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);
			
			return GetCountHelp(spName, lstPrms, userRole);
		}
		#endregion

		#region 获取异常事务报告表记录数
		/// <summary>
		/// Counts against the "search" procedure that Search uses.
		/// </summary>
		public int GetCount(MsgNoteInfo info, string userRole)
		{
			string prefix = info.GetSPPrefix();
			string spName = GetSPName(prefix, "search");
			List<SqlParameter> lstPrms = info.GetSqlParameters(false);
			
			return GetCountHelp(spName, lstPrms, userRole);
		}
		#endregion

		#region GetCount异常事务报告表记录帮助方法
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int total = 0;
			
			// Asks the procedure for a count instead of rows; no paging or sort parameters are
			// sent on this path.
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
                // The last non-null first-column value is kept, and 0 is returned when there are
                // no rows.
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

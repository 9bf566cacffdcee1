/*
 * Reads and changes rows of the record table through stored procedures, mapping each result row
 * into a Tb_RecordInfo. One shared instance, reached through GetInstance, serves all callers.
 * Insert and update pass straight to DBBase, while delete, single fetch, search and count build
 * their own SqlParameter lists and go through DBHelper. Search and count follow one pattern: the
 * criteria object supplies a procedure prefix and its filter parameters, helper methods append
 * paging, sorting, role or count flags, and rows are read through a SqlDataReaderDecorator that is
 * closed on every path. SQL errors become ProjectException with the error number offset by 100000.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary> 
	/// 帮扶记录表
	/// </summary> 
	public class DBTb_Record : DBBase
	{
		/// <summary>
		/// Created during type initialisation and never replaced, so every caller shares this
		/// instance; this class declares no other fields.
		/// </summary>
		private static DBTb_Record instance = new DBTb_Record();	

		/// <summary>
		/// The protected constructor keeps outside code from creating further instances while still
		/// allowing subclasses.
		/// </summary>
		protected DBTb_Record(){}

		public static DBTb_Record GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// Maps by column position, so each procedure feeding this method must return columns 0 to
		/// 9 in exactly this order. Column 0 is read without a null check and must hold a non-null
		/// int; any other column that is DBNull leaves the matching property at its default value.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			Tb_RecordInfo info = new Tb_RecordInfo();
            info.RecordID = dataReader.GetInt32(0);
	        if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1); 
	        if (!dataReader.IsDBNull(2)) info.ProjectName = dataReader.GetString(2); 
	        if (!dataReader.IsDBNull(3)) info.UnitName = dataReader.GetString(3); 
	        if (!dataReader.IsDBNull(4)) info.HelpNum = dataReader.GetInt32(4); 
	        // Column 5 is read with GetDouble, so its SQL type must be one the reader can return
	        // as a double.
	        if (!dataReader.IsDBNull(5)) info.HelpFund = dataReader.GetDouble(5); 
	        if (!dataReader.IsDBNull(6)) info.PassNum = dataReader.GetInt32(6); 
	        if (!dataReader.IsDBNull(7)) info.NotPassNumm = dataReader.GetInt32(7); 
	        if (!dataReader.IsDBNull(8)) info.RecorYear = dataReader.GetString(8); 
	        if (!dataReader.IsDBNull(9)) info.Type = dataReader.GetString(9); 
			return info;
		}
			

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="info"></param>
        /// <returns>返回主键</returns>
        public int Insert(Tb_RecordInfo info)
        {            
            // Typed wrapper, so callers can pass only a Tb_RecordInfo to the shared DBBase insert.
            return base.Insert(info);
        }

        #region 修改

        /// <summary>
		/// 修改
		/// </summary>
        public void Update(Tb_RecordInfo info)
        {
            base.Update(info);
        }
                
        #endregion

        #region 删除

        /// <summary>
		/// 删除
		/// </summary>
        /// <param name="recordid"></param>
		public void Delete(int recordid)
		{
		    List<SqlParameter> infos = new List<SqlParameter>();
		    SqlParameter info;
		      	// Size 4 matches the byte width of a SQL int.
		      	info = new SqlParameter("@recordid", SqlDbType.Int, 4);
              info.Value = recordid;
              infos.Add(info);
			try
			{
				
				string spName = "tb_record_delete";
				DBHelper.ExecuteNonQuery(spName, infos);
			}                 
			catch (SqlException ex)
			{				
				// The exception is shown through ApplicationLog.ShowDebugDialog before being
				// rethrown, so the caller still receives the failure.
				com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);				
				// The SQL Server error number is shifted by 100000; for example, 50000 becomes
				// 150000.
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex),
					100000 + ex.Number, ex);
			}
			catch (Exception ex)
            {
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
				throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));                
            }
		}
	
		#endregion

        #region 获取对象(单条记录)
        /// <summary>
        /// 根据ID获取对象
        /// </summary>
        /// <param name="recordid"></param>
        /// <returns></returns>
        public Tb_RecordInfo GetByID(int recordid)
        {
            Tb_RecordInfo info = null;

            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> infos = new List<SqlParameter>();
            SqlParameter paramInfo;
          	paramInfo = new SqlParameter("@recordid", SqlDbType.Int, 4);
				paramInfo.Value = recordid;
				infos.Add(paramInfo);
            
                    
            try
            {
                // The reader comes back owning an open connection. It is wrapped at once so that
                // the finally block can close it whichever way the method exits.
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader("tb_record_getbyid",infos.ToArray());
                dataReader = new SqlDataReaderDecorator(sqlDataReader);

                // Only the first row is mapped and extra rows are ignored. If there is no row,
                // info stays null, which is what the method returns for an unknown id.
                if (dataReader.Read())
                    info = (Tb_RecordInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlError)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(sqlError),
                    100000 + sqlError.Number, sqlError);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // dataReader is still null if ExecuteReader threw, in which case DBHelper has
                // already closed the connection.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }
        #endregion

        #region 搜索 模糊搜索

        #region 模糊搜索
        /// <summary>
        /// 模糊搜索
        /// </summary>
        /// <param name="info">记住：操作哪个别的表就传入那个表对应的对象，而不是总操作在本表上</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole">角色名称，用“,”连接，角色是多组织进行全局过滤条件</param>
        /// <returns></returns>
        public List<Tb_RecordInfo> FuzzySearch(Tb_RecordFuzzyInfo info,int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{			
            // The procedure name comes from the criteria object's own prefix. A criteria object
            // for another table therefore runs that table's fuzzysearch procedure, while the rows
            // are still mapped as Tb_RecordInfo.
            string spPrefix = info.GetSPPrefix();
            string spName = DBBase.GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region 搜索
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="info">记住：操作哪个别的表就传入那个表对应的对象，而不是总操作在本表上。可以通过数据合并的方式，如搜索条件中传入Tb_NewsTypeInfo对象进行过滤新闻列表。</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole">角色名称，用“,”连接，角色是多组织进行全局过滤条件</param>
        /// <returns></returns>
        public List<Tb_RecordInfo> Search(Tb_RecordInfo info,int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            string spPrefix = info.GetSPPrefix();
            // Differs from FuzzySearch only in the suffix passed to GetSPName and in taking a
            // Tb_RecordInfo as criteria.
            string spName = DBBase.GetSPName(spPrefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);	   
        }
        #endregion

        #region 搜索辅助过程
        /// <summary>
		/// 搜索辅助过程
		/// </summary>
		public List<Tb_RecordInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Paging, sorting and role parameters are appended to the caller's list, so the list
            // passed in is modified and should not be reused for another call.
            List<Tb_RecordInfo> infos = new List<Tb_RecordInfo>();

		   	 SqlParameter sqlParam; 
            
                // @pageindex, @pagesize and @desc are always sent, so the procedure named by
                // SPName must declare them.
                sqlParam= new SqlParameter("@pageindex", SqlDbType.Int);
                sqlParam.Value = pageIndex;
                lstParams.Add(sqlParam);
                
                sqlParam= new SqlParameter("@pagesize", SqlDbType.Int);
                sqlParam.Value = pageSize;
                lstParams.Add(sqlParam);

                // @orderby and @userrole are sent only when Validation.ValidateNull returns false
                // for them; otherwise they are left out and the procedure must cope without them.
                if (!Validation.ValidateNull(orderBy))
                {
                    sqlParam = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                    sqlParam.Value = orderBy;
                    lstParams.Add(sqlParam);
                }

                sqlParam = new SqlParameter("@desc", SqlDbType.Bit);
                sqlParam.Value = isDesc;
                lstParams.Add(sqlParam);

                if (!Validation.ValidateNull(userRole))
                {
                    sqlParam = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                    sqlParam.Value = userRole;
                    lstParams.Add(sqlParam);
                }
                
                SqlParameter[] infos2= lstParams.ToArray();


            SqlDataReaderDecorator dataReader =null;
            
            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, infos2);
                dataReader = new SqlDataReaderDecorator(sqlDataReader);

                // Every row is mapped and cast to Tb_RecordInfo in the order the procedure returns
                // them. An empty result gives an empty list, never null.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    infos.Add((Tb_RecordInfo)info);
                }
            }
            catch (SqlException sqlError)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(sqlError),
                    100000 + sqlError.Number, sqlError);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return infos;
		}
        #endregion
		
        #region 获取模糊搜索的记录数
        /// <summary>
        /// 获取模糊搜索的记录数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole">角色名称，用“,”连接，角色是多组织进行全局过滤条件</param>
        /// <returns></returns>
        public int GetFuzzyCount(Tb_RecordFuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // The count comes from the same fuzzysearch procedure, called with the @docount flag
            // that GetCountHelp adds.
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);            
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 获取搜索的记录数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole">角色名称，用“,”连接，角色是多组织进行全局过滤条件</param>
        /// <returns></returns>
        public int GetCount(Tb_RecordInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            // Likewise reuses the search procedure, so the count matches the same criteria a
            // Search call would apply.
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);            
            return GetCountHelp(spName, lstParams, userRole);
        }
    	
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole)
		{
			int rtnVal=0;
            SqlParameter sqlParam;
            // No paging or ordering parameters are sent for a count, only @docount and the
            // optional @userrole.
            sqlParam = new SqlParameter("@docount", SqlDbType.Bit);
            sqlParam.Value = true;
            lstParams.Add(sqlParam);

            if (!Validation.ValidateNull(userRole))
            {
                sqlParam = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                sqlParam.Value = userRole;
                lstParams.Add(sqlParam);
            }
                
            SqlParameter[] infos2= lstParams.ToArray();


            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, infos2);
                dataReader = new SqlDataReaderDecorator(sqlDataReader);

                // All rows are read and the last non-null first-column value wins; if no row, or
                // only NULLs, come back, the count stays 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        rtnVal = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlError)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(sqlError),
                    100000 + sqlError.Number, sqlError);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
			return rtnVal;
		}
        #endregion
        #endregion
	}
}

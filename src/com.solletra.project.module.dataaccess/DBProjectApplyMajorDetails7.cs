/*
 * Maps detail records with a details ID, an optional project ID, thirteen text columns and ten int
 * columns between SQL Server stored procedures and ProjectApplyMajorDetails7Info objects.
 * NewEntityFromReader does the row-to-entity mapping for GetByID and SearchHelp. Delete and
 * GetByID call fixed procedure names with one @detailsid parameter. Search, FuzzySearch, GetCount
 * and GetFuzzyCount build a procedure name with GetSPName from the info object's prefix, take its
 * filter parameters, and hand them to SearchHelp or GetCountHelp, which append paging, sort, count
 * and role parameters before executing. Failures come back as ProjectException, with 100000 added
 * to the SQL error number when the cause is a SqlException.
 */
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// 科研项目信息_项目研究具体内容 数据访问类:DBProjectApplyMajorDetails7
	/// </summary>
   public class DBProjectApplyMajorDetails7:DBBase
	{
	   #region 构造函数
       /// <summary>
       /// Protected, so outside code obtains the object through GetInstance rather than by
       /// construction.
       /// </summary>
       protected DBProjectApplyMajorDetails7()
        {
           
        }
		#endregion

		#region 单体实例
		/// <summary>
		/// One instance is built at type initialization and returned to every caller; per-call data
		/// lives only in locals and the parameter lists.
		/// </summary>
		private static DBProjectApplyMajorDetails7 instance = new DBProjectApplyMajorDetails7();
		public static DBProjectApplyMajorDetails7 GetInstance()
		{
			return instance;
		}
		#endregion

        #region 从DataReader得到实体类
        /// <summary>
        /// Mapping is strictly by column ordinal: 0 is the details ID, 1 the project ID, 2 through
        /// 14 are thirteen strings, and 15 through 24 are ten ints. Adding or reordering a column
        /// in the procedures shifts every later ordinal, for example a new column at position 3
        /// would make ProTrend read what was meant for ProImport's neighbour. Column 0 has no NULL
        /// check and must always hold a value.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails7Info info = new ProjectApplyMajorDetails7Info();
            
            info.DetailsID = dataReader.GetInt32(0);
                if (!dataReader.IsDBNull(1))
		info.ProjectID = dataReader.GetInt32(1);
                if (!dataReader.IsDBNull(2))
		info.ProImport = dataReader.GetString(2);
                if (!dataReader.IsDBNull(3))
		info.ProTrend = dataReader.GetString(3);
                if (!dataReader.IsDBNull(4))
		info.Propect = dataReader.GetString(4);
                if (!dataReader.IsDBNull(5))
		info.ProAim = dataReader.GetString(5);
                if (!dataReader.IsDBNull(6))
		info.ProCentent = dataReader.GetString(6);
                if (!dataReader.IsDBNull(7))
		info.ProSolution = dataReader.GetString(7);
                if (!dataReader.IsDBNull(8))
		info.ProFeature = dataReader.GetString(8);
                if (!dataReader.IsDBNull(9))
		info.Process = dataReader.GetString(9);
                if (!dataReader.IsDBNull(10))
		info.ProForm = dataReader.GetString(10);
                if (!dataReader.IsDBNull(11))
		info.ProIndex = dataReader.GetString(11);
                if (!dataReader.IsDBNull(12))
		info.ProJJ = dataReader.GetString(12);
                if (!dataReader.IsDBNull(13))
		info.ProScope = dataReader.GetString(13);
                if (!dataReader.IsDBNull(14))
		info.ProKH = dataReader.GetString(14);
                // From ordinal 15 the columns are read with GetInt32, so the procedure must return
                // int-typed values there; NULL leaves the property at its initial value.
                if (!dataReader.IsDBNull(15))
		info.ProKH1 = dataReader.GetInt32(15);
                if (!dataReader.IsDBNull(16))
		info.ProKH2 = dataReader.GetInt32(16);
                if (!dataReader.IsDBNull(17))
		info.ProKH3 = dataReader.GetInt32(17);
                if (!dataReader.IsDBNull(18))
		info.ProKH4 = dataReader.GetInt32(18);
                if (!dataReader.IsDBNull(19))
		info.ProKH5 = dataReader.GetInt32(19);
                if (!dataReader.IsDBNull(20))
		info.ProKH6 = dataReader.GetInt32(20);
                if (!dataReader.IsDBNull(21))
		info.ProKH7 = dataReader.GetInt32(21);
                if (!dataReader.IsDBNull(22))
		info.ProKH8 = dataReader.GetInt32(22);
                if (!dataReader.IsDBNull(23))
		info.ProKH9 = dataReader.GetInt32(23);
                if (!dataReader.IsDBNull(24))
		info.ProKH10 = dataReader.GetInt32(24);
                return info;
        }
        #endregion

		#region 成员接口
        /// <summary>
		/// 创建一条数据
		/// </summary>
        public int Insert(ProjectApplyMajorDetails7Info info)
		{
			// Delegates to DBBase.Insert and passes its int result straight back.
			return base.Insert(info);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public void Update(ProjectApplyMajorDetails7Info info)
		{
			// Delegates to DBBase.Update with the whole entity.
			base.Update(info);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public void Delete(int detailsid)
		{
			// The delete procedure receives only @detailsid, a 4-byte Int.
			List<SqlParameter> sqlParameterList = new List<SqlParameter>();
			SqlParameter parameterdetailsid = new SqlParameter("@detailsid",SqlDbType.Int,4);
			parameterdetailsid.Value = detailsid;
			sqlParameterList.Add(parameterdetailsid);
		    try
			{
                string sql = "projectapplymajordetails7_delete";
                DBHelper.ExecuteNonQuery(sql,sqlParameterList);
			}
    		catch(SqlException se)
    		{
		        // The debug dialog is shown first; the wrapped exception carries the stack trace
		        // text, code 100000 + se.Number (error 2627 becomes 102627) and the SqlException
		        // as inner exception.
		        ApplicationLog.ShowDebugDialog(se);
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
    		}
		    catch(Exception e)
		    {
                ApplicationLog.ShowDebugDialog(e);
                // Any other exception is wrapped with only its stack trace text.
                throw new ProjectException(StackTraceUtil.getStackTrace(e)); 
		    }		
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public ProjectApplyMajorDetails7Info GetByID(int detailsid)
		{
			// Returned as null when no row matches the ID.
			ProjectApplyMajorDetails7Info info = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> sqlParameterList = new List<SqlParameter>();

			SqlParameter parameterdetailsid = new SqlParameter("@detailsid",SqlDbType.Int,4);
			parameterdetailsid.Value = detailsid;
			sqlParameterList.Add(parameterdetailsid);

		    try
		    {
                string sql = "projectapplymajordetails7_getbyid";
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(sql, sqlParameterList.ToArray()));
                // Only the first row, if any, is mapped.
                if (dataReader.Read())
                    info = (ProjectApplyMajorDetails7Info)NewEntityFromReader(dataReader);
		    }
    		catch(SqlException se)
    		{
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
    		}
		    catch(Exception e)
		    {
                throw new ProjectException(StackTraceUtil.getStackTrace(e)); 
		    }
		    finally
		    {
		        // Null when ExecuteReader failed before the reader was assigned, so the check
		        // prevents a second exception inside finally.
		        if(dataReader != null)
		            dataReader.Close();
		    }
			
			return info;
		}

        /// <summary>
        /// 得到模糊查询的对象集合(带分页)
        /// </summary>
        public List<ProjectApplyMajorDetails7Info> FuzzySearch(ProjectApplyMajorDetails7FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
            // Uses the fuzzy filter type and the "fuzzysearch" suffix; GetFuzzyCount builds the
            // same name, so a page and its total come from one procedure.
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

        /// <summary>
        /// 得到精确查询的对象集合(带分页)
        /// </summary>
        public List<ProjectApplyMajorDetails7Info> Search(ProjectApplyMajorDetails7Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Exact search uses the "search" suffix, matching GetCount.
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }

        /// <summary>
        /// 分页查询的帮助函数
        /// </summary>
        public List<ProjectApplyMajorDetails7Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Starts empty and is returned empty rather than null when nothing matches.
            List<ProjectApplyMajorDetails7Info> lstInfo = new List<ProjectApplyMajorDetails7Info>();

            // These parameters are added to the caller's lstParams list, so each list should serve
            // one call only; a second call would add @pageindex and @pagesize again.
            SqlParameter parameterpageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            parameterpageindex.Value = pageIndex;
            lstParams.Add(parameterpageindex);
            SqlParameter parameterpagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            parameterpagesize.Value = pageSize;
            lstParams.Add(parameterpagesize);
            // Sort column and the role string are sent only when Validation.ValidateNull returns
            // false for them; @desc is always sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter parameterorderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                parameterorderby.Value = orderBy;
                lstParams.Add(parameterorderby);
            }
            SqlParameter parameterdesc = new SqlParameter("@desc", SqlDbType.Bit);
            parameterdesc.Value = isDesc;
            lstParams.Add(parameterdesc);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter parameteruserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameteruserrole.Value = userRole;
                lstParams.Add(parameteruserrole);
            }

            SqlParameter[] parms = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, parms));
                // Every returned row is mapped and added in the order the procedure returns them.
                while (dataReader.Read())
                {
                    ProjectApplyMajorDetails7Info info = (ProjectApplyMajorDetails7Info)NewEntityFromReader(dataReader);
                    lstInfo.Add(info);
                }
            }
            catch (SqlException se)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // Closing in finally releases the reader on both success and failure.
                if (dataReader != null)
                    dataReader.Close();
            }

            return lstInfo;
        }

        /// <summary>
        /// 得到模糊查询的对象个数
        /// </summary>
        public int GetFuzzyCount(ProjectApplyMajorDetails7FuzzyInfo info,string userRole)
		{
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams,userRole);
		}

        /// <summary>
        /// 得到精确查询的对象个数
        /// </summary>
        public int GetCount(ProjectApplyMajorDetails7Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 查询对象个数的帮助函数
        /// </summary>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Remains 0 if the procedure returns no rows or only NULL in column 0.
            int count = 0;

            // Count mode passes @docount as true to the search procedure and leaves out paging and
            // sort parameters; column 0 of the result is then read as an int.
            SqlParameter parameterdocount = new SqlParameter("@docount", SqlDbType.Bit);
            parameterdocount.Value = true;
            lstParams.Add(parameterdocount);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter parameteruserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameteruserrole.Value = userRole;
                lstParams.Add(parameteruserrole);
            }

            SqlParameter[] parms = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, parms));
                // The loop keeps overwriting count, so with several rows the last non-NULL first
                // column is returned.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException se)
            {
                // Same wrapping as the other methods: 100000 plus the SQL error number, with the
                // original exception inside.
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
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

		#endregion
	}
}

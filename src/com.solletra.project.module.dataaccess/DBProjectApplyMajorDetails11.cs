/*
 * Maps detail records, each with an int details ID and an optional project ID, between SQL Server
 * stored procedures and ProjectApplyMajorDetails11Info objects. Every read path goes through
 * NewEntityFromReader, which turns the current row of a SqlDataReaderDecorator into an entity by
 * column position. Delete and GetByID call fixed procedure names with one @detailsid parameter.
 * The search and count methods get a procedure name from GetSPName and filter parameters from the
 * info object, then pass both to SearchHelp or GetCountHelp, which add paging, sort, count and
 * role parameters. SQL errors are rethrown as ProjectException with code 100000 plus the SQL error
 * number.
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
	/// 科研项目信息_项目拟在专业期刊上发表的相关论文信息 数据访问类:DBProjectApplyMajorDetails11
	/// </summary>
   public class DBProjectApplyMajorDetails11:DBBase
	{
	   #region 构造函数
       /// <summary>
       /// Protected, so code outside this class and its subclasses gets the object only through
       /// GetInstance.
       /// </summary>
       protected DBProjectApplyMajorDetails11()
        {
           
        }
		#endregion

		#region 单体实例
		/// <summary>
		/// Created once when the type is initialized and shared by every caller; the methods below
		/// keep all their working state in locals and parameter lists.
		/// </summary>
		private static DBProjectApplyMajorDetails11 instance = new DBProjectApplyMajorDetails11();
		public static DBProjectApplyMajorDetails11 GetInstance()
		{
			return instance;
		}
		#endregion

        #region 从DataReader得到实体类
        /// <summary>
        /// Columns are read by ordinal, so the procedures must return them in this order: details
        /// ID, project ID, then the five string columns. Column 0 is read without a NULL check and
        /// must never be NULL; for any other NULL column the property keeps the value a new
        /// ProjectApplyMajorDetails11Info starts with.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails11Info info = new ProjectApplyMajorDetails11Info();
            
            info.DetailsID = dataReader.GetInt32(0);
                if (!dataReader.IsDBNull(1))
		info.ProjectID = dataReader.GetInt32(1);
                if (!dataReader.IsDBNull(2))
		info.ProLname = dataReader.GetString(2);
                if (!dataReader.IsDBNull(3))
		info.ProKanwu = dataReader.GetString(3);
                if (!dataReader.IsDBNull(4))
		info.ProjectYear = dataReader.GetString(4);
                if (!dataReader.IsDBNull(5))
		info.Authior = dataReader.GetString(5);
                if (!dataReader.IsDBNull(6))
		info.ProPaiming = dataReader.GetString(6);
                return info;
        }
        #endregion

		#region 成员接口
        /// <summary>
		/// 创建一条数据
		/// </summary>
        public int Insert(ProjectApplyMajorDetails11Info info)
		{
			// Delegates to DBBase.Insert and returns its int result unchanged.
			return base.Insert(info);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public void Update(ProjectApplyMajorDetails11Info info)
		{
			base.Update(info);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public void Delete(int detailsid)
		{
			// The ID is sent as a 4-byte Int parameter named @detailsid.
			List<SqlParameter> sqlParameterList = new List<SqlParameter>();
			SqlParameter parameterdetailsid = new SqlParameter("@detailsid",SqlDbType.Int,4);
			parameterdetailsid.Value = detailsid;
			sqlParameterList.Add(parameterdetailsid);
		    try
			{
                string sql = "projectapplymajordetails11_delete";
                DBHelper.ExecuteNonQuery(sql,sqlParameterList);
			}
    		catch(SqlException se)
    		{
		        // The debug dialog is shown before wrapping. The ProjectException gets the stack
		        // trace text and code 100000 + se.Number, so SQL error 547 becomes 100547, with
		        // the SqlException kept as the inner exception.
		        ApplicationLog.ShowDebugDialog(se);
                throw new ProjectException(StackTraceUtil.getStackTrace(se), 100000 + se.Number, se);
    		}
		    catch(Exception e)
		    {
                ApplicationLog.ShowDebugDialog(e);
                // For a non-SQL failure only the stack trace text is passed on, with no numeric
                // code.
                throw new ProjectException(StackTraceUtil.getStackTrace(e)); 
		    }		
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public ProjectApplyMajorDetails11Info GetByID(int detailsid)
		{
			// Stays null when the procedure returns no row, so callers must handle null for an
			// unknown ID.
			ProjectApplyMajorDetails11Info info = null;
			SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> sqlParameterList = new List<SqlParameter>();

			SqlParameter parameterdetailsid = new SqlParameter("@detailsid",SqlDbType.Int,4);
			parameterdetailsid.Value = detailsid;
			sqlParameterList.Add(parameterdetailsid);

		    try
		    {
                string sql = "projectapplymajordetails11_getbyid";
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(sql, sqlParameterList.ToArray()));
                // Only the first row is mapped; any further rows are ignored.
                if (dataReader.Read())
                    info = (ProjectApplyMajorDetails11Info)NewEntityFromReader(dataReader);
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
		        // The reader is still null if ExecuteReader threw, so it is checked before
		        // closing.
		        if(dataReader != null)
		            dataReader.Close();
		    }
			
			return info;
		}

        /// <summary>
        /// 得到模糊查询的对象集合(带分页)
        /// </summary>
        public List<ProjectApplyMajorDetails11Info> FuzzySearch(ProjectApplyMajorDetails11FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
		{
            // Fuzzy and exact search differ only in the filter type and the "fuzzysearch" or
            // "search" suffix; both pass false to GetSqlParameters and share SearchHelp.
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}

        /// <summary>
        /// 得到精确查询的对象集合(带分页)
        /// </summary>
        public List<ProjectApplyMajorDetails11Info> Search(ProjectApplyMajorDetails11Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }

        /// <summary>
        /// 分页查询的帮助函数
        /// </summary>
        public List<ProjectApplyMajorDetails11Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Paging and sort parameters are appended to the lstParams list passed in, so a list
            // must not be reused for a second call or it would carry duplicate parameters.
            List<ProjectApplyMajorDetails11Info> lstInfo = new List<ProjectApplyMajorDetails11Info>();

            SqlParameter parameterpageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            parameterpageindex.Value = pageIndex;
            lstParams.Add(parameterpageindex);
            SqlParameter parameterpagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            parameterpagesize.Value = pageSize;
            lstParams.Add(parameterpagesize);
            // @orderby is added only when Validation.ValidateNull returns false for orderBy;
            // otherwise the parameter is left out.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter parameterorderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                parameterorderby.Value = orderBy;
                lstParams.Add(parameterorderby);
            }
            SqlParameter parameterdesc = new SqlParameter("@desc", SqlDbType.Bit);
            parameterdesc.Value = isDesc;
            lstParams.Add(parameterdesc);
            // The role string follows the same rule and may be up to 4000 characters.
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
                // Each row becomes one entity in result order; an empty result gives an empty
                // list, never null.
                while (dataReader.Read())
                {
                    ProjectApplyMajorDetails11Info info = (ProjectApplyMajorDetails11Info)NewEntityFromReader(dataReader);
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
                if (dataReader != null)
                    dataReader.Close();
            }

            return lstInfo;
        }

        /// <summary>
        /// 得到模糊查询的对象个数
        /// </summary>
        public int GetFuzzyCount(ProjectApplyMajorDetails11FuzzyInfo info,string userRole)
		{
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams,userRole);
		}

        /// <summary>
        /// 得到精确查询的对象个数
        /// </summary>
        public int GetCount(ProjectApplyMajorDetails11Info info, string userRole)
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
            // Stays 0 when the procedure returns no rows or only a NULL first column.
            int count = 0;

            // The count reuses the search procedure name, adds @docount set to true and no paging
            // parameters, and reads column 0 of the result as the count.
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
                // If several rows come back, the last row with a non-NULL first column decides the
                // count.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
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
                if (dataReader != null)
                    dataReader.Close();
            }

            return count;
        }

		#endregion
	}
}

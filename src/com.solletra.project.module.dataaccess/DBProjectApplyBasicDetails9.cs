/*
 * Reads, deletes and pages through one kind of project-application detail record held in SQL
 * Server. Each operation calls a stored procedure, and result rows become
 * ProjectApplyBasicDetails9Info objects. Every read path (single row, paged search and count)
 * passes rows through NewEntityFromReader, so the column order the procedures return must match
 * its ordinals. Search and count share one procedure name built from the info object's prefix, and
 * GetCountHelp adds @docount so the call asks for a total rather than a page. Database errors are
 * rethrown as ProjectException, and SQL errors carry a code of 100000 plus the server error
 * number.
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
	public class DBProjectApplyBasicDetails9:DBBase
	{
		/// <summary>
		/// The single shared instance is created when the class is first used. The protected
		/// constructor leaves GetInstance as the only way for other code to reach it.
		/// </summary>
		private static DBProjectApplyBasicDetails9 instance = new DBProjectApplyBasicDetails9();

		protected DBProjectApplyBasicDetails9()
		{
		}

		public static DBProjectApplyBasicDetails9 GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// Maps the current row by column position, not by name. Column 0 is read with no null
		/// check, so it must always hold a value. Columns 1 to 27 are copied only when not DBNull,
		/// and a null column leaves its property as the new info object starts. Column 2 is read as
		/// a double and columns 3 to 27 as strings, so a procedure that returns another type at
		/// those positions fails here.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
            ProjectApplyBasicDetails9Info info = new ProjectApplyBasicDetails9Info();
			info.DetailsID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1))
					info.ProjectID = dataReader.GetInt32(1);//项目ID
			if (!dataReader.IsDBNull(2))
					info.ProCount = dataReader.GetDouble(2);//表格序号
			if (!dataReader.IsDBNull(3))
					info.ProCount4 = dataReader.GetString(3);//项目实施地地址
			if (!dataReader.IsDBNull(4))
					info.ProCount5 = dataReader.GetString(4);//总投资金额
			if (!dataReader.IsDBNull(5))
					info.ProCount6 = dataReader.GetString(5);//自有资金
			if (!dataReader.IsDBNull(6))
					info.ProCount7 = dataReader.GetString(6);//银行贷款
			if (!dataReader.IsDBNull(7))
					info.ProCount8 = dataReader.GetString(7);//项目法人
			if (!dataReader.IsDBNull(8))
					info.ProCount9 = dataReader.GetString(8);//行业主管部门
			if (!dataReader.IsDBNull(9))
					info.ProCount10 = dataReader.GetString(9);//项目单位工商登记证号
			if (!dataReader.IsDBNull(10))
					info.ProCount11 = dataReader.GetString(10);//应走行政审批部门
			if (!dataReader.IsDBNull(11))
					info.ProCount12 = dataReader.GetString(11);//建设单位
			if (!dataReader.IsDBNull(12))
					info.ProCount13 = dataReader.GetString(12);//通讯地址
			if (!dataReader.IsDBNull(13))
					info.ProCount14 = dataReader.GetString(13);//设计单位
			if (!dataReader.IsDBNull(14))
					info.ProCount15 = dataReader.GetString(14);//监理单位
			if (!dataReader.IsDBNull(15))
					info.ProCount16 = dataReader.GetString(15);//施工单位
			if (!dataReader.IsDBNull(16))
					info.ProCount17 = dataReader.GetString(16);//单位性质
			if (!dataReader.IsDBNull(17))
					info.ProCount18 = dataReader.GetString(17);//单位名称
			if (!dataReader.IsDBNull(18))
					info.ProCount19 = dataReader.GetString(18);//资质等级
			if (!dataReader.IsDBNull(19))
					info.ProCount20 = dataReader.GetString(19);//资质证书编号
			if (!dataReader.IsDBNull(20))
					info.ProCount21 = dataReader.GetString(20);//通讯地址
			if (!dataReader.IsDBNull(21))
					info.ProCount22 = dataReader.GetString(21);//单位负责人
			if (!dataReader.IsDBNull(22))
					info.ProCount23 = dataReader.GetString(22);//移动电话
			if (!dataReader.IsDBNull(23))
					info.ProCount24 = dataReader.GetString(23);//电子信箱
			if (!dataReader.IsDBNull(24))
					info.ProCount25 = dataReader.GetString(24);//总投资金额
			if (!dataReader.IsDBNull(25))
					info.ProCount26 = dataReader.GetString(25);//自有资金
			if (!dataReader.IsDBNull(26))
					info.ProCount27 = dataReader.GetString(26);//银行贷款
			if (!dataReader.IsDBNull(27))
					info.ProCount28 = dataReader.GetString(27);//金额+币种
			return info;
		}

		public int Insert(ProjectApplyBasicDetails9Info info)
		{
			return base.Insert(info);
		}

		public void Update(ProjectApplyBasicDetails9Info info)
		{
			base.Update(info);
		}

		/// <summary>
		/// Removes one row through the delete procedure. The result of ExecuteNonQuery is not
		/// checked, so nothing reports whether a matching row existed.
		/// </summary>
		public void Delete(int detailsid)
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			SqlParameter detailsid_Parm = new SqlParameter("@detailsid",SqlDbType.Int,4);
			detailsid_Parm.Value = detailsid;
			parms.Add(detailsid_Parm);
			 
			try {
				String strSql = "projectapplybasicdetails9_delete";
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
        /// Returns null when the procedure yields no row. If it yields several rows, only the first
        /// is mapped.
        /// </summary>
        public ProjectApplyBasicDetails9Info GetByID(int detailsid)
		{
			ProjectApplyBasicDetails9Info info = null;
			SqlDataReaderDecorator dataReader = null;
			
			List<SqlParameter> parms = new List<SqlParameter>();
			
			SqlParameter detailsid_Parm = new SqlParameter("@detailsid",SqlDbType.Int,4);
			detailsid_Parm.Value = detailsid;
			parms.Add(detailsid_Parm);

			try {
				SqlDataReader reader;
				
				reader = DBHelper.ExecuteReader("projectapplybasicdetails9_getbyid", parms.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
				
				if(dataReader.Read())
					info = (ProjectApplyBasicDetails9Info)NewEntityFromReader(dataReader);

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
        /// <summary>
        /// Builds parameters the same way as Search but uses the "fuzzysearch" procedure suffix and
        /// the fuzzy info type. The resulting list is paged by SearchHelp.
        /// </summary>
        public List<ProjectApplyBasicDetails9Info> FuzzySearch(ProjectApplyBasicDetails9FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,
            string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProjectApplyBasicDetails9Info> Search(ProjectApplyBasicDetails9Info info, int pageIndex, int pageSize, string orderBy, bool isDesc,
            string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Appends paging, sorting and role parameters to the caller's list before running SPName.
        /// The list passed in therefore holds these extra parameters afterwards, and passing the
        /// same list twice would add them twice. Each returned row becomes one info object, and an
        /// empty result gives an empty list, not null.
        /// </summary>
        public List<ProjectApplyBasicDetails9Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc,
            string userRole)
        {

            List<ProjectApplyBasicDetails9Info> lstEntity = new List<ProjectApplyBasicDetails9Info>();
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);
            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby and @userrole are added only when Validation.ValidateNull returns false for
            // them; otherwise the procedure runs without them. @pageindex, @pagesize and @desc are
            // always sent.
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

                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);
                    lstEntity.Add((ProjectApplyBasicDetails9Info)entity);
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
        /// Counts against the fuzzysearch procedure, so the total matches what FuzzySearch would
        /// page through with the same filter and role.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyBasicDetails9FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(spName, lstParams, userRole);
        }
        public int GetCount(ProjectApplyBasicDetails9Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return this.GetCountHelp(spName, lstParams, userRole);
        }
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

/*
 * Stores and loads ProjectApplyECommerceDevelopDetails4 records, each an attachment entry with a
 * project id, name, upload path, upload type and creation time. All work goes through stored
 * procedures named either directly or by GetSPName. Results are mapped column by column in
 * NewEntityFromReader. One shared instance from GetInstance serves all callers. Searches and
 * counts share the same procedure per kind: SearchHelp adds paging and sort inputs and collects
 * rows, while GetCountHelp adds a count flag and reads a single number. Any failure is rethrown as
 * ProjectException, and readers are closed in finally blocks.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Inherits Insert, Update and GetSPName from DBBase and supplies the row mapping for this
    /// record type.
    /// </summary>
    public class DBProjectApplyECommerceDevelopDetails4 : DBBase
    {
        /// <summary>
        /// Protected constructor keeps construction to this class and its subclasses; everyone else
        /// uses GetInstance.
        /// </summary>
        protected DBProjectApplyECommerceDevelopDetails4() { }
        /// <summary>
        /// The static initializer creates the only instance before first use. No other fields are
        /// declared here, so calls share no data through it.
        /// </summary>
        private static DBProjectApplyECommerceDevelopDetails4 instance = new DBProjectApplyECommerceDevelopDetails4();

        public static DBProjectApplyECommerceDevelopDetails4 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Reads columns by position, not by name. Any procedure feeding this method must return
        /// them in this order: details id, project id, attachment name, upload path, upload type,
        /// creation time. Column 0 must be a non-NULL int. NULLs elsewhere skip the assignment and
        /// keep the property's initial value.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyECommerceDevelopDetails4Info info = new ProjectApplyECommerceDevelopDetails4Info();
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.AttachName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.UploadPath = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.UploadType = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.CreateTime = dataReader.GetDateTime(5);
            return info;
        }

        /// <summary>
        /// 插入ProjectApplyECommerceDevelopDetails4
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int Insert(ProjectApplyECommerceDevelopDetails4Info info)
        {
            // Forwards to DBBase.Insert and returns its int result as is.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新ProjectApplyECommerceDevelopDetails4
        /// </summary>
        /// <param name="info"></param>
        public void Update(ProjectApplyECommerceDevelopDetails4Info info)
        {
            // Forwards to DBBase.Update; no parameters are built here.
            base.Update(info);
        }

        /// <summary>
        /// 根据id删除ProjectApplyECommerceDevelopDetails4<br />
        /// </summary>
        /// <param name="detailsid">编号</param>
        public void Delete(int detailsid)
        {
            // The single parameter is a four-byte int carrying the record id to delete.
            List<SqlParameter> lstParam = new List<SqlParameter>
            {
                                new SqlParameter("@detailsid", System.Data.SqlDbType.Int,4) { Value = detailsid} 
            };
            try
            {
                string SPName = @"projectapplyecommercedevelopdetails4_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParam);
            }
            catch (SqlException e)
            {
                // The exception is shown through ApplicationLog.ShowDebugDialog before being
                // wrapped, a step GetByID and the search methods do not take.
                ApplicationLog.ShowDebugDialog(e);
                // The error code is 100000 plus the SQL error number, so error 2627 is reported as
                // 100000 + 2627 = 102627, with the original exception kept as inner. The
                // SqlException clause has to precede the general Exception clause for this code to
                // compile.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (System.Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Non-SQL failures are wrapped using only the stack trace text.
                throw new ProjectException(StackTraceUtil.getStackTrace(e)); 
            }
        }

        /// <summary>
        /// 根据id获取ProjectApplyECommerceDevelopDetails4<br />
        /// </summary>
        /// <param name="detailsid">编号</param>
        ///<returns></returns>
        public ProjectApplyECommerceDevelopDetails4Info GetByID(int detailsid)
        {
            ProjectApplyECommerceDevelopDetails4Info info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParam = new List<SqlParameter>
            {
                                new SqlParameter("@detailsid", System.Data.SqlDbType.Int,4) { Value = detailsid} 
            };
            try
            {
                var reader = DBHelper.ExecuteReader(@"projectapplyecommercedevelopdetails4_getbyid", lstParam.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // If the procedure yields no row, the method returns null; extra rows after the
                // first are ignored.
                if (dataReader.Read())
                    info = (ProjectApplyECommerceDevelopDetails4Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (System.Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The null check covers the case where ExecuteReader failed before the decorator
                // was created.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// 模糊搜索获取ProjectApplyECommerceDevelopDetails4
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ProjectApplyECommerceDevelopDetails4Info> FuzzySearch(ProjectApplyECommerceDevelopDetails4FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            //获取模糊搜索存储过程名
            string perfix = info.GetSPPrefix();
            // Same prefix-plus-suffix name that GetFuzzyCount uses, so listing and counting hit
            // one procedure.
            string SPName = GetSPName(perfix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 搜索获取ProjectApplyECommerceDevelopDetails4
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ProjectApplyECommerceDevelopDetails4Info> Search(ProjectApplyECommerceDevelopDetails4Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            //获取搜索存储过程名
            string perfix = info.GetSPPrefix();
            // The plain search uses the suffix search; GetCount builds the identical name.
            string SPName = GetSPName(perfix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 搜索数据库获取ProjectApplyECommerceDevelopDetails4
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ProjectApplyECommerceDevelopDetails4Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Extends the caller's parameter list in place, so each call needs a list that does
            // not yet contain these parameters. Example: pageIndex 1, pageSize 10, isDesc false
            // and a role string that passes ValidateNull send @pageindex 1, @pagesize 10, @desc 0
            // and @userrole.
            List<ProjectApplyECommerceDevelopDetails4Info> list = new List<ProjectApplyECommerceDevelopDetails4Info>();
            lstParams.Add(new SqlParameter("@pageindex", System.Data.SqlDbType.Int) { Value = pageIndex });
            lstParams.Add(new SqlParameter("@pagesize", System.Data.SqlDbType.Int) { Value = pageSize });
            if (!Validation.ValidateNull(orderBy))
            {
                // @orderby is included only when ValidateNull returns false; otherwise it is
                // omitted rather than sent empty.
                lstParams.Add(new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100) { Value = orderBy });
            }
            lstParams.Add(new SqlParameter("@desc", System.Data.SqlDbType.Bit) { Value = isDesc });
            if (!Validation.ValidateNull(userRole))
            {
                // The role is passed as varchar up to 4000 characters and omitted when
                // ValidateNull returns true.
                lstParams.Add(new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000) { Value = userRole });
            }

            // Converted to an array because this ExecuteReader call takes the parameters as an
            // array.
            SqlParameter[] lstParamsArray = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                var reader = DBHelper.ExecuteReader(SPName, lstParamsArray);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes one entity in result order; no rows yield an empty list.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    list.Add((ProjectApplyECommerceDevelopDetails4Info)info);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (System.Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The reader is closed on every path, including when a cast or mapping step
                // throws.
                if (dataReader != null) dataReader.Close();
            }
            return list;
        }

        /// <summary>
        /// 模糊搜索总数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public int GetFuzzyCount(ProjectApplyECommerceDevelopDetails4FuzzyInfo info, string userRole)
        {
            //获取模糊搜索存储过程名
            string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 搜索总数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public int GetCount(ProjectApplyECommerceDevelopDetails4Info info, string userRole)
        {
            //获取搜索存储过程名
            string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            lstParams.Add(new SqlParameter("@docount", System.Data.SqlDbType.Bit) { Value = true });
            if (!Validation.ValidateNull(userRole))
            {
                lstParams.Add(new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000) { Value = userRole });
            }
            SqlParameter[] lstParamsArray = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                var reader = DBHelper.ExecuteReader(SPName, lstParamsArray);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    // All rows are read, and a later non-NULL value replaces an earlier one. The
                    // result is 0 when nothing non-NULL comes back.
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (System.Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }
            return count;
        }

    }
}

/*
 * Maps code master rows to CodeMasterInfo entities through stored procedures. Each read builds a
 * parameter list, runs a named procedure through DBHelper, wraps the SqlDataReader in
 * SqlDataReaderDecorator, turns rows into entities with NewEntityFromReader and closes the reader
 * in a finally block. Paged searches and their counts take the procedure name from the search
 * entity's prefix, so a page and its total are filtered by the same entity parameters and differ
 * only in the paging or count flags added afterwards. Database failures are rethrown as
 * ProjectException, with SQL errors carrying their error number offset by 100000.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBCodeMaster : DBBase
    {
        /// <summary>
        /// Protected so callers outside the class and its subclasses cannot construct it and must
        /// go through GetInstance.
        /// </summary>
        protected DBCodeMaster()
        {
        }

        public static DBCodeMaster GetInstance()
        {
            // Every call returns the one object created by the static field initializer. That
            // object is shared by all callers, so no per-call state may be stored on it.
            return instance;
        }

        #region 实体由数据读取器创建

        /// <summary>
        /// 实体由数据读取器创建
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>实体</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by position, so the result sets of every procedure used here must
            // return key, type, text and the fourth column in this order.
            CodeMasterInfo info = new CodeMasterInfo();
            // Columns 0 and 1 are read without an IsDBNull check, so the procedures must never
            // return NULL in them.
            info.CodeKey = dataReader.GetString(0);
            info.CodeType = dataReader.GetString(1);
            // Nullable columns are only assigned when present; otherwise the entity keeps whatever
            // default CodeMasterInfo gives the property.
            if (!dataReader.IsDBNull(2)) info.CodeText = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.nvarchar = dataReader.GetString(3);

            return info;
        }

        #endregion

        #region Add & Update & Delete

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="info">实体类</param>
        public Int32 Insert(CodeMasterInfo info)
        {
            // Passes the typed entity on to the base implementation and returns its result
            // unchanged.
            return base.Insert(info);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="info">实体类</param>
        public void Update(CodeMasterInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="codekey">代码主键</param>
        public void Delete(string codekey)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // Declared as NVarChar(20); SqlParameter's Size cuts longer input strings to 20
            // characters before they are sent.
            SqlParameter param = new SqlParameter("@codekey", SqlDbType.NVarChar, 20);
            param.Value = codekey;
            lstParams.Add(param);

            try
            {
                String SPName = "codemaster_delete";

                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // The SQL error number is kept but shifted, so a SqlException with Number 2627
                // surfaces as ProjectException code 102627, keeping database codes apart from
                // other codes.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with only the stack trace text and no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        #endregion

        #region Get...ById

        /// <summary>
        /// 根据代码类型获取代码信息列表
        /// </summary>
        /// <param name="codeType">代码类型</param>
        /// <returns>代码信息列表</returns>
        public List<CodeMasterInfo> GetByCodeType(string codeType)
        {
            List<CodeMasterInfo> retList = new List<CodeMasterInfo>();

            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@codetype", SqlDbType.NVarChar, 20);
            param.Value = codeType;
            lstParams.Add(param);

            try
            {
                String SPName = "codemaster_getbytype";

                SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);

                // Every row of the result is turned into an entity; no rows gives an empty list
                // rather than null.
                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);

                    retList.Add((CodeMasterInfo)entity);
                }

            }
            catch (SqlException ex)
            {
                // Only SQL errors show the debug dialog in this method; other exceptions are
                // wrapped silently.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // dataReader is still null when ExecuteReader or the decorator constructor throws,
                // so the check avoids a NullReferenceException hiding the original error.
                if (null != dataReader) dataReader.Close();
            }

            return retList;
        }

        /// <summary>
        /// 根据主键查询代码实体
        /// </summary>
        /// <param name="codekey">代码主键</param>
        /// <returns>代码信息实体</returns>
        public CodeMasterInfo GetByID(string codekey)
        {
            CodeMasterInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@codekey", SqlDbType.NVarChar, 20);
            param.Value = codekey;
            lstParams.Add(param);

            try
            {
                String SPName = "codemaster_getbyid";

                SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);

                // Only the first row is read; any further rows with the same key are ignored.
                if (dataReader.Read())
                {
                    info = (CodeMasterInfo)this.NewEntityFromReader(dataReader);
                }

            }
            catch (SqlException ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (null != dataReader) dataReader.Close();
            }

            // Null means no row matched the key, so callers must check before use.
            return info;
        }
        #endregion

        #region 模糊查询
     
        /// <summary>
        /// Fuzzy and advanced searches differ only in the parameter entity and the procedure
        /// suffix; the paging and reading work is shared by SearchHelp.
        /// </summary>
        public List<CodeMasterInfo> FuzzySearch(CodeMasterFuzzyInfo info, int pageIndex, Int32 pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);


            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region 高级查询 & 带预览查询

        public List<CodeMasterInfo> Search(CodeMasterInfo info, int pageIndex, Int32 pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sort and role parameters to the list it is given, so the caller's list
        /// is changed in place and should not be reused for a second call.
        /// </summary>
        public List<CodeMasterInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, Int32 pageSize, string orderBy, bool isDesc,string userRole)
        {
            List<CodeMasterInfo> retList = new List<CodeMasterInfo>();

            // pageIndex and pageSize go to the procedure as they are, so any paging rule such as
            // whether the first page is 0 or 1 comes from the procedure.
            SqlParameter param1 = new SqlParameter("@pageindex", SqlDbType.Int);
            param1.Value = pageIndex;
            lstParams.Add(param1);

            SqlParameter param2 = new SqlParameter("@pagesize", SqlDbType.Int);
            param2.Value = pageSize;
            lstParams.Add(param2);

            // The sort parameter is left out entirely when Validation.ValidateNull reports orderBy
            // as empty, rather than being sent as NULL.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param3 = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param3.Value = orderBy;
                lstParams.Add(param3);
            }

            // Sort direction is always sent, even when no sort column is given.
            SqlParameter param4 = new SqlParameter("@desc", SqlDbType.Bit);
            param4.Value = isDesc;
            lstParams.Add(param4);

            // The role filter is likewise added only when userRole is present.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param5.Value = userRole;
                lstParams.Add(param5);
            }

            SqlParameter[] paramarry = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramarry);
                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);

                    retList.Add((CodeMasterInfo)entity);
                }
            }
            catch (SqlException ex)
            {
                // This helper never shows the debug dialog; it only wraps the exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (null != dataReader) dataReader.Close();
            }

            return retList;
        }

        #endregion

        #region 查询总数

        public int GetFuzzyCount(CodeMasterFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(CodeMasterInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();

            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int num = 0;
            SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param5.Value = userRole;
                lstParams.Add(param5);
            }

            SqlParameter[] paramarry = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramarry);
                dataReader = new SqlDataReaderDecorator(reader);

                // If the procedure returns several rows, the last non-NULL first column wins; no
                // rows or only NULL values leave the result at 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) num = dataReader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (null != dataReader) dataReader.Close();
            }

            return num;
        }
        #endregion
        /// <summary>
        /// Created once when the class is first used, before GetInstance can return it.
        /// </summary>
        private static DBCodeMaster instance = new DBCodeMaster();
    }
}

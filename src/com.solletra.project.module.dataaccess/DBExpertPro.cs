/*
 * Reads and writes ExpertPro rows through named stored procedures and maps each result row into an
 * ExpertProInfo by column position. Callers share one instance from GetInstance. Each read runs a
 * procedure through DBHelper, wraps the reader in SqlDataReaderDecorator, maps rows with
 * NewEntityFromReader and closes the reader in a finally block. Search and FuzzySearch build a
 * procedure name from the filter object's prefix and go through SearchHelp. GetCount and
 * GetFuzzyCount reuse the same procedure names through GetCountHelp with a count flag. Database
 * failures leave the class as ProjectException.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Transactions;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Derives from DBBase, which supplies the Insert, Update and GetSPName calls used below.
    /// </summary>
    public class DBExpertPro : DBBase
    {
        /// <summary>
        /// Protected, so outside code cannot create more instances but subclasses still can;
        /// callers go through GetInstance.
        /// </summary>
        protected DBExpertPro() { }
        /// <summary>
        /// Built once when the type is first used. This class adds no other fields, so the shared
        /// instance carries no data from one call to the next.
        /// </summary>
        private static DBExpertPro instance = new DBExpertPro();

        public static DBExpertPro GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps the current row by ordinal, so every procedure feeding it must return columns in
        /// this order: id, expert id, pro id, type, opinion, expert name, time, then three reserve
        /// strings. Column 0 is read without a null check and must be a non-NULL int. A NULL in any
        /// other column leaves that property as the new object set it.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ExpertProInfo info = new ExpertProInfo();
            info.ExpertProID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ExpertID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.ProID = dataReader.GetInt32(2);
            if (!dataReader.IsDBNull(3)) info.ProType = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.Opinion = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ExpertName = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ExpertTime = dataReader.GetDateTime(6);
            if (!dataReader.IsDBNull(7)) info.Reserve = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.Reserve1 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.Reserve2 = dataReader.GetString(9);
            return info;
        }

        /// <summary>
        /// 插入ExpertPro
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int Insert(ExpertProInfo info)
        {
            // Hands the entity to DBBase.Insert and returns its int result unchanged; this
            // overload only narrows the accepted type.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新ExpertPro
        /// </summary>
        /// <param name="info"></param>
        public void Update(ExpertProInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 根据id删除ExpertPro<br />
        /// </summary>
        /// <param name="expertproid">编号</param>
        public void Delete(int expertproid)
        {
            // Size 4 matches the four-byte SQL int.
            List<SqlParameter> lstParam = new List<SqlParameter>
            {
                                new SqlParameter("@expertproid", System.Data.SqlDbType.Int,4) { Value = expertproid} 
            };
            try
            {
                string SPName = @"expertpro_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParam);
            }
            catch (SqlException e)
            {
                // Only Delete reports the error through ApplicationLog.ShowDebugDialog before
                // rethrowing; the read methods rethrow directly.
                ApplicationLog.ShowDebugDialog(e);
                // The server error number is kept, offset by 100000, so error 547 becomes code
                // 100547, and the SqlException stays as the inner exception. This clause must stay
                // above the general one, because C# rejects a catch already covered by an earlier,
                // broader catch.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (System.Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Any other failure is rethrown as a ProjectException built from the stack trace
                // text alone.
                throw new ProjectException(StackTraceUtil.getStackTrace(e)); 
            }
        }

        /// <summary>
        /// 根据id获取ExpertPro<br />
        /// </summary>
        /// <param name="expertproid">编号</param>
        ///<returns></returns>
        public ExpertProInfo GetByID(int expertproid)
        {
            ExpertProInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParam = new List<SqlParameter>
            {
                                new SqlParameter("@expertproid", System.Data.SqlDbType.Int,4) { Value = expertproid} 
            };
            try
            {
                var reader = DBHelper.ExecuteReader(@"expertpro_getbyid", lstParam.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped. If the procedure returns no rows, info stays null
                // and the method returns null.
                if (dataReader.Read())
                    info = (ExpertProInfo)NewEntityFromReader(dataReader);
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
                // Runs on success and on failure. If ExecuteReader threw, dataReader is still null
                // and nothing is closed.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// 模糊搜索获取ExpertPro
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ExpertProInfo> FuzzySearch(ExpertProFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            //获取模糊搜索存储过程名
            string perfix = info.GetSPPrefix();
            // The name comes from GetSPName with the filter's prefix and the suffix fuzzysearch.
            // GetFuzzyCount builds the same name, so one procedure serves both the page and its
            // total.
            string SPName = GetSPName(perfix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 搜索获取ExpertPro
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ExpertProInfo> Search(ExpertProInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            //获取搜索存储过程名
            string perfix = info.GetSPPrefix();
            string SPName = GetSPName(perfix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 搜索数据库获取ExpertPro
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <returns></returns>
        public List<ExpertProInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Paging, sort and role parameters are added to the list passed in, not to a copy, so
            // that list must not already hold them. For example, pageIndex 2, pageSize 20 and
            // isDesc true send @pageindex 2, @pagesize 20 and @desc 1. The procedure decides how
            // the page is cut.
            List<ExpertProInfo> list = new List<ExpertProInfo>();
            lstParams.Add(new SqlParameter("@pageindex", System.Data.SqlDbType.Int) { Value = pageIndex });
            lstParams.Add(new SqlParameter("@pagesize", System.Data.SqlDbType.Int) { Value = pageSize });
            if (!Validation.ValidateNull(orderBy))
            {
                // Added only when ValidateNull returns false for orderBy; otherwise the procedure
                // gets no @orderby parameter at all.
                lstParams.Add(new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100) { Value = orderBy });
            }
            lstParams.Add(new SqlParameter("@desc", System.Data.SqlDbType.Bit) { Value = isDesc });
            if (!Validation.ValidateNull(userRole))
            {
                // The role string is sent under the same rule: it is left out whenever
                // ValidateNull returns true for it.
                lstParams.Add(new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000) { Value = userRole });
            }

            SqlParameter[] lstParamsArray = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;

            try
            {
                var reader = DBHelper.ExecuteReader(SPName, lstParamsArray);
                dataReader = new SqlDataReaderDecorator(reader);
                // Maps every returned row in order. An empty result gives an empty list, never
                // null.
                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    list.Add((ExpertProInfo)info);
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
                // Closing in finally frees the reader even when mapping a row throws partway
                // through the loop.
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
        public int GetFuzzyCount(ExpertProFuzzyInfo info, string userRole)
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
        public int GetCount(ExpertProInfo info, string userRole)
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
                    // Every row is read and the last non-NULL value wins. With no rows, or only
                    // NULLs, the count stays 0. The column must hold an int for GetInt32.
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

/*
 * Reads and writes message rows through stored procedures, turning each result row into a
 * MsgTableInfo. Callers obtain the one shared instance from GetInstance. Insert and Update pass
 * straight to the base class, while Delete and GetByID call fixed procedure names with a single
 * @msgid parameter. The search and count methods build a procedure name from the info object's
 * prefix plus "search" or "fuzzysearch", then pass it to SearchHelp or GetCountHelp, which append
 * paging, ordering, role or count parameters before running it. SQL errors are rethrown as
 * ProjectException with code 100000 plus the server error number.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;


using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

#endregion

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 类名:DBMsgTable
    /// 描述:消息表的数据库访问类
    /// </summary>
    public class DBMsgTable : DBBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DBMsgTable() { }

        /// <summary>
        /// 获取该DBMsgTable类的唯一实例（执行体）
        /// </summary>
        /// <returns>返回DBMsgTable的唯一静态实例,实现了单件模式</returns>
        public static DBMsgTable GetInstance()
        {
            // The instance comes from the static field set when the type is first used, so every
            // caller shares one object; the protected constructor stops outside code from creating
            // others, though subclasses still can.
            return instance;
        }
        /// <summary> 
        /// 从SqlDataReader创建实体对象
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by ordinal, so every procedure feeding this method must select them
            // in exactly the order of the assignments below.
            MsgTableInfo info = new MsgTableInfo();
            // Column 0 is read without a null check, so the key must never be NULL; the other
            // columns are checked and simply left at the entity's defaults when NULL.
            info.MsgID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.MsgTitle = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2)) info.MsgContent = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.MsgType = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.MsgToAdd = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.MsgDate = dataReader.GetDateTime(5);
            if (!dataReader.IsDBNull(6)) info.MsgToUser = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.MsgState = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.MsgFromUserID = dataReader.GetInt32(8);
            return info;
        }

        
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="info">信息对象</param>
        /// <returns>添加的实体的唯一标识</returns>
        public int Insert(MsgTableInfo info)
        {
            // Delegates to the base-class Insert; the returned int is whatever that method
            // produces.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info">信息对象</param>
        public void Update(MsgTableInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="msgid">表关键字</param>
        public void Delete(int msgid)
        {
            //参数集合
            List<SqlParameter> lstParams = new List<SqlParameter>();

            //表关键字
            SqlParameter pMsgId = new SqlParameter("@msgid", SqlDbType.Int, 4);
            pMsgId.Value = msgid;
            lstParams.Add(pMsgId);

                  
            try
            {
                // DB事务处理
                string SPName = "msgtable_delete";  // 存储过程名
                // Runs the delete procedure with the single @msgid parameter; the affected-row
                // result is discarded, so a key that matches no row goes unnoticed here.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException SqlEx)
            {
                // Unlike the read methods, Delete shows a debug dialog before wrapping the error.
                ApplicationLog.ShowDebugDialog(SqlEx);
                // SQL errors become a ProjectException coded 100000 plus the server error number,
                // for example error 547 gives 100547, with the original exception passed along.
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Non-SQL failures carry only the stack-trace text and no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 通过表关键字获取实例
        /// </summary>
        /// <param name="msgid">表关键字</param>
        /// <returns></returns>
        public MsgTableInfo GetByID(int msgid)
        {
            // Stays null when no row matches, and that null is what the caller receives.
            MsgTableInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            //参数集合
            List<SqlParameter> lstParams = new List<SqlParameter>();

            //表关键字
            SqlParameter pMsgId = new SqlParameter("@msgid", SqlDbType.Int, 4);
            pMsgId.Value = msgid;
            lstParams.Add(pMsgId);

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("msgtable_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows are ignored.
                if (dataReader.Read())
                    info = (MsgTableInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException SqlEx)
            {
                // SQL异常处理   
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closing in finally releases the reader whether mapping succeeded or threw; the
                // null check covers a failure before the decorator was created.
                if (dataReader != null) dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 分页显示
        /// </summary>
        /// <param name="info">信息对象</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <returns>存储记录的List引用对象，如果无记录，则<see cref="List"/>.Count==0</returns>
        public List<MsgTableInfo> FuzzySearch(MsgTableFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The procedure name comes from the info object's prefix plus the suffix;
            // GetFuzzyCount builds the same name, so one procedure serves both paging and
            // counting.
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Same flow as FuzzySearch, but with an exact-match info object and the "search" suffix.
        /// </summary>
        public List<MsgTableInfo> Search(MsgTableInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sort and role parameters to the caller's list, so the list passed in is
        /// changed and should not be reused for another call.
        /// </summary>
        public List<MsgTableInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<MsgTableInfo> lstResult = new List<MsgTableInfo>();
            //参数集合
            
            SqlParameter pPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            pPageIndex.Value = pageIndex;
            lstParams.Add(pPageIndex);

            SqlParameter pPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            pPageSize.Value = pageSize;
            lstParams.Add(pPageSize);

            // @orderby is sent only when Validation.ValidateNull rejects the string; otherwise the
            // parameter is left out entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter pOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                pOrderBy.Value = orderBy;
                lstParams.Add(pOrderBy);
            }

            // @desc is always sent, even when no @orderby was added.
            SqlParameter pDesc = new SqlParameter("@desc", SqlDbType.Bit);
            pDesc.Value = isDesc;
            lstParams.Add(pDesc);

            // The role parameter follows the same rule as @orderby and is omitted when the string
            // fails the check.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            SqlParameter[] prams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, prams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every returned row is mapped; an empty result gives an empty list, never null.
                while (dataReader.Read())
                {
                    Entity en = NewEntityFromReader(dataReader);
                    lstResult.Add((MsgTableInfo)en);
                }
            }
            catch (SqlException SqlEx)
            {
                // SQL异常处理   
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return lstResult;
        }

        public int GetFuzzyCount(MsgTableFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }
        public int GetCount(MsgTableInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int result = 0;

            SqlParameter pDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            pDoCount.Value = true;
            lstParams.Add(pDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter pUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                pUserRole.Value = userRole;
                lstParams.Add(pUserRole);
            }

            SqlParameter[] prams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, prams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Reads every row and keeps the first column of the last row whose value is
                // non-NULL; with no rows, or only NULLs, the result stays 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) result = dataReader.GetInt32(0);
                }
            }
            catch (SqlException SqlEx)
            {
                // SQL异常处理   
                throw new ProjectException(StackTraceUtil.getStackTrace(SqlEx), 100000 + SqlEx.Number, SqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
            }

            return result;
        }

        /// <summary>
        /// DBMsgTable类唯一全局（静态私有字段-唯一对象的存储处）
        /// </summary>
        private static DBMsgTable instance = new DBMsgTable();
    }
}

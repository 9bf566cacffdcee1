/*
 * Reads and writes message records through stored procedures and turns each result row into a
 * MessageInfo. Callers get the one shared instance from GetInstance. Search and FuzzySearch get a
 * procedure name from the entity's prefix and pass the filter parameters to SearchHelp, which adds
 * paging, ordering and role values before it maps the rows. GetCount and GetFuzzyCount call the
 * same procedures through GetCountHelp with @docount set. Search and GetCount both add the
 * @isValidite flag, so listing and counting see the same filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// The single shared object comes from GetInstance; the constructor is protected, so only
    /// subclasses can create further instances.
    /// </summary>
    public class DBMessage : DBBase
    {
        #region 构造函数 实例方法
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DBMessage()
        {
        }
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static DBMessage GetInstance()
        {
            // instance is set by its static field initializer before any static member runs, so
            // the result is never null.
            return instance;
        }
        /// <summary>
        /// All 19 columns are read by position, so each procedure whose rows reach here must return
        /// ordinals 0 to 18 in exactly this order. Column 0 is read without an IsDBNull check and
        /// must hold a value. For any other column, a database null leaves the MessageInfo property
        /// as the class initializes it.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            MessageInfo info = new MessageInfo();
            info.MsgID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.Title = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2))
                info.Content = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.SUserID = dataReader.GetInt32(3);
            if (!dataReader.IsDBNull(4))
                info.SType = dataReader.GetInt32(4);
            if (!dataReader.IsDBNull(5))
                info.ApplyUserView = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.SUnitInfoID = dataReader.GetInt32(6);
            if (!dataReader.IsDBNull(7))
                info.ApplyUnitUserView = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.SRecomUnitInfoID = dataReader.GetInt32(8);
            if (!dataReader.IsDBNull(9))
                info.RecomUnitUserView = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))
                info.SAccpetID = dataReader.GetInt32(10);
            if (!dataReader.IsDBNull(11))
                info.AccpetUserView = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))
                info.SBureauID = dataReader.GetInt32(12);
            if (!dataReader.IsDBNull(13))
                info.BureauUserView = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14))
                info.SystemID = dataReader.GetInt32(14);
            // Ordinals 15 to 17 must be date/time columns, because they are read with GetDateTime.
            if (!dataReader.IsDBNull(15))
                info.StartTime = dataReader.GetDateTime(15);
            if (!dataReader.IsDBNull(16))
                info.EndTime = dataReader.GetDateTime(16);
            if (!dataReader.IsDBNull(17))
                info.CreateTime = dataReader.GetDateTime(17);
            if (!dataReader.IsDBNull(18))
                info.Status = dataReader.GetString(18);
            return info;
        }

        #endregion

        #region Public 方法
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="info"></param>
        public int Insert(MessageInfo info)
        {
            // Insert and Update are handled entirely by DBBase; this class only limits the
            // argument type to MessageInfo.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="info"></param>
        public void Update(MessageInfo info)
        {
            base.Update(info);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="msgid"></param>
        public  void Delete(int msgid)
        {
            // The message_delete procedure takes the id as a single Int parameter and returns no
            // rows.
            List<SqlParameter> sqlParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@msgid", System.Data.SqlDbType.Int, 4);
            param.Value = msgid;
            sqlParams.Add(param);

            try
            {

                String spName = "message_delete";
                DBHelper.ExecuteNonQuery(spName, sqlParams);
            }
            catch (SqlException ex)
            {
                // The debug dialog is shown only on the delete path, before the exception is
                // wrapped.
                ApplicationLog.ShowDebugDialog(ex);

                // A SQL Server error keeps its number plus 100000 as the project error code, and
                // the original exception is kept as inner. Server error 2627 would surface as
                // 102627.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);

                // Any other exception is rethrown with only its stack trace text, without an error
                // code or inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        public MessageInfo GetByID(int msgid)
        {
            // Stays null when no row matches, so a missing message comes back as null, not as an
            // exception.
            MessageInfo returnValue = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> sqlParams = new List<SqlParameter>();

            SqlParameter param = new SqlParameter("@msgid", System.Data.SqlDbType.Int, 4);
            param.Value = msgid;
            sqlParams.Add(param);

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("message_getbyid", sqlParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                // Only the first row is mapped; any further rows are ignored.
                if (dataReader.Read())
                    returnValue = (MessageInfo)NewEntityFromReader(dataReader);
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
                // If ExecuteReader throws, dataReader is never assigned and the close is skipped.
                if (dataReader != null)
                    dataReader.Close();
            }
            return returnValue;
        }
        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <returns></returns>
        public List<MessageInfo> FuzzySearch(MessageFuzzyInfo info, int pageIndex, int pageSize,
            String orderBy, bool isDesc, String userRole)
        {
            // GetFuzzyCount forms the same procedure name, so the fuzzy list and its count run the
            // same procedure.
            String returnType = info.GetSPPrefix();
            string spName = GetSPName(returnType, "fuzzysearch");

            List<SqlParameter> sqlParams = info.GetSqlParameters(false);
            return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public List<MessageInfo> Search(MessageInfo info, int pageIndex, int pageSize,
            String orderBy, bool isDesc, String userRole, String isValidate)
        {
            String returnType = info.GetSPPrefix();
            string spName = GetSPName(returnType, "search");

            List<SqlParameter> sqlParams = info.GetSqlParameters(false);
            // The flag is a single Char and is added before SearchHelp appends paging, so the
            // procedure gets it with every page. GetCount adds the same flag so that counts match
            // the listed rows.
            SqlParameter param = new SqlParameter("@isValidite", System.Data.SqlDbType.Char, 1);
            param.Value = isValidate;
            sqlParams.Add(param);

            return SearchHelp(spName, sqlParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 查询帮助
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="pageIndex">页号（为0时返回全部的数据)</param>
        /// <param name="pageSize">每页记录数（某些情况下，此参数将被忽略）</param>
        /// <param name="orderBy">排序字段名称</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">用户权限</param>
        /// <returns></returns>
        public List<MessageInfo> SearchHelp(String SPName, List<SqlParameter> lstParams,
            int pageIndex, int pageSize, String orderBy, bool isDesc, String userRole)
        {
            List<MessageInfo> list = new List<MessageInfo>();

            // SearchHelp appends to the list it is given, so each call needs a fresh list. A
            // reused list would carry the paging and flag parameters twice.
            SqlParameter param = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);
            param = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            // @orderby is sent only when Validation.ValidateNull(orderBy) returns false. Otherwise
            // it is absent, not null.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }
            param = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);
            // The role goes out as VarChar 4000 and is skipped under the same rule as orderBy.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }
            SqlParameter[] parems = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parems);
                dataReader = new SqlDataReaderDecorator(reader);
                // Rows are added in the order they arrive, so any sorting and paging done by the
                // procedure carry through to the list.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    list.Add((MessageInfo)entity);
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
                if (dataReader != null)
                    dataReader.Close();
            }
            return list;
        }

        /// <summary>
        /// 模糊查询记录数
        /// </summary>
        /// <returns></returns>
        public int GetFuzzyCount(MessageFuzzyInfo info, String userRole)
        {

            String returnType = info.GetSPPrefix();

            string spName = GetSPName(returnType, "fuzzysearch");

            List<SqlParameter> sqlParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, sqlParams, userRole);

        }

        /// <summary>
        /// 查询记录数
        /// </summary>
        /// <returns></returns>
        public int GetCount(MessageInfo info, String userRole, string isValidate)
        {
            String returnType = info.GetSPPrefix();

            string spName = GetSPName(returnType, "search");
            List<SqlParameter> sqlParams = info.GetSqlParameters(false);
            SqlParameter param = new SqlParameter("@isValidite", System.Data.SqlDbType.Char, 1);
            param.Value = isValidate;
            sqlParams.Add(param);

            return GetCountHelp(spName, sqlParams, userRole);
        }

        /// <summary>
        /// 查询记录数帮助函数
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        private int GetCountHelp(String SPName, List<SqlParameter> lstParams, String userRole)
        {
            // Remains 0 if the procedure returns no rows or returns null in column 0.
            int returnValue = 0;

            // Setting @docount to true asks the listing procedure for a count. Paging, ordering
            // and desc values are not sent on this path.
            SqlParameter param = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }
            SqlParameter[] parems = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, parems);
                dataReader = new SqlDataReaderDecorator(reader);
                // All rows are consumed and the last non-null value in column 0 is kept. A single
                // row holding 42 gives 42.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        returnValue = dataReader.GetInt32(0);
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
                if (dataReader != null)
                    dataReader.Close();
            }
            return returnValue;
        }


        #endregion

        #region 获取实例

        /// <summary>
        /// This is built once when the class is initialized and shared by everyone who calls
        /// GetInstance.
        /// </summary>
        private static DBMessage instance = new DBMessage();
        #endregion


    }
}

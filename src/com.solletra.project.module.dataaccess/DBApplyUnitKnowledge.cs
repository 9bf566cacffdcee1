/*
 * Maps stored-procedure rows to ApplyUnitKnowledgeInfo objects and back, through one shared
 * instance returned by GetInstance. Insert and Update hand the entity to the DBBase versions.
 * Delete, GetByID and the search and count methods build SqlParameter lists and call procedures
 * through DBHelper. Search and FuzzySearch name a procedure from the entity's prefix, take the
 * entity's own parameters, and pass them to SearchHelp, which appends paging, sort and role
 * parameters and turns each row into an entity with NewEntityFromReader. GetCount and
 * GetFuzzyCount call the same procedures with an @docount flag instead of paging, and every caught
 * database failure leaves as a ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    public class DBApplyUnitKnowledge : DBBase
    {
        /// <summary>
        /// Created once when the type is initialised; outside code reaches it only through
        /// GetInstance, so all those callers share this one object.
        /// </summary>
        private static DBApplyUnitKnowledge instance = new DBApplyUnitKnowledge();

        #region 构造与单例

        /// <summary>
        /// 创建一个新的dbApplyUnitKnowledge的示例
        /// </summary>
        protected DBApplyUnitKnowledge() { }
        
        /// <summary>
        /// 获取DBApplyUnitKnowledge的单例对象
        /// </summary>
        /// <returns>DBApplyUnitKnowledge的一个实例</returns>
        public static DBApplyUnitKnowledge GetInstance()
        {
            return instance;
        }
        #endregion

        #region Entity/DataReader 转换

        /// <summary>
        /// 将读取器中的列提取为自己定义好的项目对象
        /// </summary>
        /// <param name="dataReader">读取器对象</param>
        /// <returns>转换好后的项目对象</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by position, so every procedure whose rows reach here must keep
            // this order: 0 id, 1 to 9 integers, 10 and 11 text.
            ApplyUnitKnowledgeInfo info = new ApplyUnitKnowledgeInfo();
            // Column 0 has no null check, so a NULL id makes GetInt32 throw; a NULL in any later
            // column just leaves that property at its default.
            info.KnowledgeID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.UnitInfoID = dataReader.GetInt32(2);
            if (!dataReader.IsDBNull(3))
                info.PatentsApply = dataReader.GetInt32(3);
            if (!dataReader.IsDBNull(4))
                info.PatentsAuthorization = dataReader.GetInt32(4);
            if (!dataReader.IsDBNull(5))
                info.InventionApply = dataReader.GetInt32(5);
            if (!dataReader.IsDBNull(6))
                info.InventionAuthorizaion = dataReader.GetInt32(6);
            if (!dataReader.IsDBNull(7))
                info.UtilityApply = dataReader.GetInt32(7);
            if (!dataReader.IsDBNull(8))
                info.UtilityAuthorizaion = dataReader.GetInt32(8);
            if (!dataReader.IsDBNull(9))
                info.SoftRight = dataReader.GetInt32(9);
            if (!dataReader.IsDBNull(10))
                info.OtherRight = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))
                info.YearRange = dataReader.GetString(11);
            return info;
        }
        #endregion

        #region 数据库基本操作

        /// <summary>
        /// 向数据库中插入一个项目对象
        /// </summary>
        /// <param name="info">项目对象</param>
        /// <returns>插入项目在数据库中的ID</returns>
        public int Insert(ApplyUnitKnowledgeInfo info)
        {
            // Delegates to DBBase.Insert and returns whatever int that method yields.
            return base.Insert(info);
        }
        /// <summary>
        /// 修改数据库中的项目对象
        /// </summary>
        /// <param name="info">项目对象</param>
        public void Update(ApplyUnitKnowledgeInfo info)
        {
            base.Update(info);
        }
        /// <summary>
        /// 删除数据库中指定ID的项目
        /// </summary>
        /// <param name="knowledgeid">自动生成列，不需要自己设置</param>
        public void Delete(int knowledgeid)
        {
            //创建参数
            List<SqlParameter> lstParam = new List<SqlParameter>();
            // The name must match the parameter declared by applyunitknowledge_delete.
            SqlParameter param = new SqlParameter("@knowledgeid", SqlDbType.Int, 4);
            param.Value = knowledgeid;
            lstParam.Add(param);

            try
            {
                string sqlCommand = "applyunitknowledge_delete";
                DBHelper.ExecuteNonQuery(sqlCommand, lstParam);
            }
            catch (SqlException ex)
            {
                // A debug dialog is shown before rethrowing; GetByID and the search and count
                // methods skip this step.
                ApplicationLog.ShowDebugDialog(ex);
                // SQL errors get code 100000 plus the server error number, so number 50000 becomes
                // 150000, and the original exception is kept as the inner one.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any other failure is wrapped with only the stack trace text, with no numeric
                // code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// 根据ID获取项目
        /// </summary>
        /// <param name="knowledgeid">自动生成列，不需要自己设置</param>
        /// <returns>指定ID的项目数据</returns>
        public ApplyUnitKnowledgeInfo GetByID(int knowledgeid)
        {
            // Stays null when no row matches, so callers must test for null rather than expect an
            // exception.
            ApplyUnitKnowledgeInfo rtn = null;
            SqlDataReaderDecorator reader = null;

            List<SqlParameter> lstParam = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@knowledgeid", SqlDbType.Int, 4);
            param.Value = knowledgeid;
            lstParam.Add(param);

            try
            {
                SqlDataReader sqlReader = DBHelper.ExecuteReader("applyunitknowledge_getbyid", lstParam.ToArray());
                reader = new SqlDataReaderDecorator(sqlReader);
                // Only the first row is read; any further rows from the procedure are ignored.
                if (reader.Read())
                    rtn = (ApplyUnitKnowledgeInfo)NewEntityFromReader(reader);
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
                // reader is still null if ExecuteReader threw, so the guard keeps a
                // NullReferenceException from replacing the wrapped error; closing here frees the
                // reader on success and on failure.
                if (reader != null)
                    reader.Close();
            }

            return rtn;
        }

        /// <summary>
        /// 根据对象的属性生成模糊查询列表
        /// </summary>
        /// <param name="info">查询的对象</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">多少条</param>
        /// <param name="orderBy">字段名称</param>
        /// <param name="isDesc">正序还是倒序</param>
        /// <param name="userRole">权限对象</param>
        /// <returns>查询结果</returns>
        public List<ApplyUnitKnowledgeInfo> FuzzySearch(ApplyUnitKnowledgeFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            // GetFuzzyCount builds this same name, so a page of results and its total use the same
            // filter.
            string sp = GetSPName(prefix, "fuzzysearch");

            // FuzzySearch and Search differ only in the procedure suffix and the type of the
            // criteria object.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(sp, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 查找满足条件的对象集合
        /// </summary>
        /// <param name="info">查询条件对象</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="orderBy">字段名称</param>
        /// <param name="isDesc">正序还是倒序</param>
        /// <param name="userRole">权限对象</param>
        /// <returns>满足条件的对象集合</returns>
        public List<ApplyUnitKnowledgeInfo> Search(ApplyUnitKnowledgeInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            // GetCount targets this same procedure, so totals match the pages returned here.
            string sp = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(sp, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 查询的公共部分
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">每页的个数</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">权限对象</param>
        /// <returns>查询结果</returns>
        public List<ApplyUnitKnowledgeInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // An empty list, not null, is returned when nothing matches.
            List<ApplyUnitKnowledgeInfo> rtn = new List<ApplyUnitKnowledgeInfo>();

            //查询部分
            SqlParameter param;
            // Parameters are appended to the caller's list in place, so that list should not be
            // passed to a second call, or it would carry duplicate @pageindex and @pagesize
            // entries.
            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            // @orderby is sent only when Validation.ValidateNull(orderBy) is false; otherwise the
            // procedure receives no sort column.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            // @desc is sent on every call, even when no @orderby was added.
            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);



            if (!Validation.ValidateNull(userRole))
            {
                // Sent as varchar of at most 4000 characters, and left out entirely when
                // Validation.ValidateNull(userRole) is true.
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] parametersr = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {


                SqlDataReader sqlReader = DBHelper.ExecuteReader(SPName, parametersr);
                reader = new SqlDataReaderDecorator(sqlReader);

                while (reader.Read())
                {
                    // Each row becomes one entity; the cast holds because NewEntityFromReader here
                    // always builds an ApplyUnitKnowledgeInfo.
                    Entity em = NewEntityFromReader(reader);
                    rtn.Add((ApplyUnitKnowledgeInfo)em);
                }

            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex),
                    100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {

                if (reader != null)
                    reader.Close();

            }
            return rtn;
        }

        public int GetFuzzyCount(ApplyUnitKnowledgeFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string sp = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(sp, lstParams,userRole);
        }
        /// <summary>
        /// 获取满足条件的对象的数量
        /// </summary>
        /// <param name="info">查询条件对象</param>
        /// <returns>对象个数</returns>
        public int GetCount(ApplyUnitKnowledgeInfo info, string userRole)
        {
            //获取存储过程
            string prefix = info.GetSPPrefix();
            string sp = GetSPName(prefix, "search");

            //获取参数
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(sp, lstParams,userRole);
        }
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole)
        {
            int rtn = 0;

            //查询部分
            SqlParameter param;
            // @docount set to true asks the shared search procedure for a count; no paging or sort
            // parameters are added here.
            param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] parametersr = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                
                SqlDataReader sqlReader = DBHelper.ExecuteReader(SPName, parametersr);
                reader = new SqlDataReaderDecorator(sqlReader);

                // If several rows come back, the last non-NULL first column wins; with no rows or
                // only NULLs the result stays 0.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        rtn = reader.GetInt32(0);
                }

            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex),
                    100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {

                if (reader != null)
                    reader.Close();

            }
            return rtn;
            
        }
        #endregion
    }
}

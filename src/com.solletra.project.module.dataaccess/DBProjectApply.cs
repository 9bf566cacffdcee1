/*
 * Maps ProjectApply rows to ProjectApplyInfo objects through stored procedures and is exposed as
 * one shared instance. Each query method asks its criteria object for a stored-procedure prefix
 * and a base parameter list, and resolves a procedure name with GetSPName. It then appends paging,
 * sort, role and filter parameters before running the procedure. Results come back in one of three
 * forms: an entity list built row by row with NewEntityFromReader, a raw DataSet, or a single
 * total from GetCountHelp, which calls the same procedure as its paged twin with @docount set. The
 * methods that call DBHelper here rethrow any failure as a ProjectException, and they close their
 * readers in finally blocks.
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
    ///     提供 ProjectApply 数据操作方法。
    /// </summary>
    public class DBProjectApply : DBBase
    {
        #region 构造函数

        /// <summary>
        ///     构造 DBProjectApply 类的新实例。
        /// </summary>
        protected DBProjectApply()
        {
        }

        #endregion 构造函数

        #region Singleton

        /// <summary>
        /// Created once during type initialization. Because the constructor is protected, code
        /// outside this class and its subclasses can reach this data access only through
        /// GetInstance.
        /// </summary>
        private static DBProjectApply instance = new DBProjectApply();

        /// <summary>
        ///     获得本类的唯一实例。
        /// </summary>
        /// <returns></returns>
        public static DBProjectApply GetInstance()
        {
            // Returns the same object on every call. The class keeps no per-call state in fields,
            // so all query state lives in method locals and parameter lists.
            return instance;
        }

        #endregion Singleton

        #region 功能函数

        /// <summary>
        ///     根据数据集构建实体。
        /// </summary>
        /// <param name="dataReader">数据集</param>
        /// <returns>返回构造的实体对象</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Fills a new entity by column ordinal, not by column name. Every stored procedure
            // whose rows reach this method must return the ProjectApply columns in exactly this
            // order, 0 through 36. A reordered select would put values into the wrong properties
            // or hit a type mismatch.
            ProjectApplyInfo info = new ProjectApplyInfo();

            // Column 0 is the only one read without an IsDBNull check, so the key must never come
            // back as NULL.
            info.ProjectID = dataReader.GetInt32(0);
            // For every other column, a NULL leaves the property at whatever value a new
            // ProjectApplyInfo starts with, instead of overwriting it.
            if (!dataReader.IsDBNull(1))
                info.UserID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.ProjectName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.PlanType = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.ProjectResponser = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.ProjectTelephone = dataReader.GetString(5);
            // Ordinals 1, 6 and 8 are the integer columns besides the key, and 11 and 15 are read
            // as dates. Everything else is read as a string, including flag-like fields such as
            // IsProvince and IsProperty.
            if (!dataReader.IsDBNull(6))
                info.UnitID = dataReader.GetInt32(6);
            if (!dataReader.IsDBNull(7))
                info.UnitName = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.RecommID = dataReader.GetInt32(8);
            if (!dataReader.IsDBNull(9))
                info.OriginUnit = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))
                info.ChsCode = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))
                info.SubmitTime = dataReader.GetDateTime(11);
            if (!dataReader.IsDBNull(12))
                info.CopyNum = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13))
                info.BarCodePath = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14))
                info.DealNum = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15))
                info.DataTime = dataReader.GetDateTime(15);
            if (!dataReader.IsDBNull(16))
                info.Year = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17))
                info.ProTeck = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18))
                info.ProItem = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19))
                info.IsProInter = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20))
                info.IsProvince = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21))
                info.IsProperty = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))
                info.State = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23))
                info.TeckCode = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24))
                info.ViewFlag = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25))
                info.Batch = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26))
                info.UnitState = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27))
                info.TitleNum = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28))
                info.OrganizationalForms = dataReader.GetString(28);
            if (!dataReader.IsDBNull(29))
                info.IsProject = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30))
                info.Progress = dataReader.GetString(30);
            if (!dataReader.IsDBNull(31))
                info.RecomnState = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32))
                info.ChsState = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33))
                info.PiCi = dataReader.GetString(33);
            // Ordinals 34 to 36 are the last columns consumed. Any columns a procedure returns
            // after ordinal 36 are ignored.
            if (!dataReader.IsDBNull(34))
                info.Reserve1 = dataReader.GetString(34);
            if (!dataReader.IsDBNull(35))
                info.Reserve2 = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36))
                info.Reserve3 = dataReader.GetString(36);
            // Returned as the base Entity type, so callers in this class cast it back to
            // ProjectApplyInfo.
            return info;
        }

        /// <summary>
        ///     向数据库插入一条数据。
        /// </summary>
        /// <param name="info">要插入的实体对象</param>
        /// <returns>插入操作的结果</returns>
        public int Insert(ProjectApplyInfo info)
        {
            // Delegates to the DBBase implementation and passes back its int result unchanged.
            return base.Insert(info);
        }

        /// <summary>
        ///     更新数据库中一条数据。
        /// </summary>
        /// <param name="info">要更新的实体对象</param>
        public void Update(ProjectApplyInfo info)
        {
            // Delegates to DBBase, which receives the entity as its base type.
            base.Update(info);
        }

        /// <summary>
        ///     从数据库中删除一条数据。
        /// </summary>
        /// <param name="projectid">要删除实体对象的 projectid</param>
        public void Delete(int projectid)
        {
            // Deletion is keyed only by project id and runs projectapply_delete. Whether any row
            // was actually removed is not checked, because the non-query result is discarded.
            List<SqlParameter> lstParams = new List<SqlParameter>();

            // Declared as a 4-byte int to match the integer key read at ordinal 0.
            SqlParameter param_projectid = new SqlParameter("@projectid", SqlDbType.Int, 4);
            param_projectid.Value = projectid;
            lstParams.Add(param_projectid);


            try
            {
                string sSPName = "projectapply_delete";
                DBHelper.ExecuteNonQuery(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                // Unlike the other methods here, Delete passes the error to
                // ApplicationLog.ShowDebugDialog before rethrowing.
                ApplicationLog.ShowDebugDialog(sqlEx);
                // SQL errors carry a numeric code offset by 100000, so SQL Server error number 547
                // surfaces as 100547, with the original SqlException passed along as the third
                // argument.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any non-SQL failure is rewrapped using only its stack trace text, with no
                // numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        ///     根据 projectid 从数据库获取其在数据库中存在的对象。
        /// </summary>
        /// <param name="projectid">要查找实体对象的 projectid</param>
        /// <returns>返回查找到的对象，如果没有则返回 NULL</returns>
        public ProjectApplyInfo GetByID(int projectid)
        {
            // Stays null when no row matches, which is how callers tell that the project does not
            // exist.
            ProjectApplyInfo entity = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();

            SqlParameter param_projectid = new SqlParameter("@projectid", SqlDbType.Int, 4);
            param_projectid.Value = projectid;
            lstParams.Add(param_projectid);

            try
            {
                // The procedure receives an array built from the list at this point.
                SqlDataReader rdr = DBHelper.ExecuteReader("projectapply_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(rdr);
                // Only the first row is read; any further rows are ignored.
                if (dataReader.Read())
                    entity = (ProjectApplyInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlEx)
            {
                // Same 100000 offset as Delete, but with no debug dialog.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The reader is still null if ExecuteReader threw, hence the guard. Closing it
                // here releases the reader on both the success path and the failure path.
                if (dataReader != null)
                    dataReader.Close();
            }
            return entity;
        }

        /// <summary>
        ///     分页获取模糊查询结果
        /// </summary>
        /// <param name="info">模糊查询条件</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每一页的记录数</param>
        /// <returns>返回查询结果</returns>
        public List<ProjectApplyInfo> FuzzySearch(ProjectApplyFuzzyInfo info, int pageIndex, int pageSize,
                                                  string orderBy, bool isDesc, string userRole)
        {
            // Fuzzy and exact search differ only in the criteria type and the procedure suffix.
            // Both hand off to SearchHelp for paging and row mapping.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "fuzzysearch");

            // The false argument goes straight to GetSqlParameters. SearchHelp then extends the
            // returned list in place, so this call must own that list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(sSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        ///     分页获取查询结果
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每一页的记录数</param>
        /// <returns>返回查询结果</returns>
        public List<ProjectApplyInfo> Search(ProjectApplyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Pairs with GetCount, which calls the same search procedure with @docount instead of
            // paging parameters.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(sSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }



        /// <summary>
        ///     获取查询结果的总数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetCountForPreChooseForPint(ProjectApplyFuzzyInfo info, string userRole, string isPass)
        {
            // Shares its procedure with SearchForPreChooseForPint. This variant sends no paging or
            // sort parameters and lets GetCountHelp append @docount and the role.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search_for_pre_choose_for_print");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            // @ispass is added only when Validation.ValidateNull returns false for isPass.
            // Otherwise the procedure receives no @ispass parameter at all.
            if (!Validation.ValidateNull(isPass))
            {
                // With a declared size of 1, only the first character of isPass is sent.
                SqlParameter param_pass = new SqlParameter("@ispass", SqlDbType.VarChar, 1);
                param_pass.Value = isPass;
                lstParams.Add(param_pass);
            }
            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     分页获取查询结果
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果</returns>
        public DataSet SearchForPreChooseForPint(ProjectApplyFuzzyInfo info, int pageIndex, int pageSize,
                                                  string orderBy, bool isDesc, string userRole, string isPass)
        {

            // Unlike SearchHelp, this path returns the DataSet from DBHelper as is. Its columns
            // are never passed through NewEntityFromReader, so their order does not matter here.
            DataSet dataSet = new DataSet();

            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search_for_pre_choose_for_print");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            List<ProjectApplyInfo> lstEntity = new List<ProjectApplyInfo>();

            // Paging values go through unchecked. Whether pageIndex counts from 0 or from 1 is
            // decided by the procedure.
            SqlParameter param_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageindex.Value = pageIndex;
            lstParams.Add(param_pageindex);

            SqlParameter param_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pagesize.Value = pageSize;
            lstParams.Add(param_pagesize);

            // The sort column is optional and limited to 100 characters. @desc is always sent,
            // even when no sort column is given.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderby.Value = orderBy;
                lstParams.Add(param_orderby);
            }
            // This must use the same isPass rule as GetCountForPreChooseForPint, so that the total
            // and the pages describe the same rows.
            if (!Validation.ValidateNull(isPass))
            {
                SqlParameter param_ispass = new SqlParameter("@ispass", SqlDbType.VarChar, 1);
                param_ispass.Value = isPass;
                lstParams.Add(param_ispass);
            }

            SqlParameter param_desc = new SqlParameter("@desc", SqlDbType.Bit);
            param_desc.Value = isDesc;
            lstParams.Add(param_desc);

            // The role string may be up to 4000 characters. When Validation.ValidateNull flags it,
            // no @userrole is sent.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userrole.Value = userRole;
                lstParams.Add(param_userrole);
            }

            try
            {
                // The empty DataSet created above is replaced by the helper's result. On failure
                // the method throws instead of returning that empty set.
                dataSet = DBHelper.ExecuteDataSet(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }

            return dataSet;
        }

        /// <summary>
        ///     获取查询结果的总数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetCountForView(ProjectApplyFuzzyInfo info, string userRole, string isPass, string sqlText)
        {
            // Reuses search_for_view with the same isPass and sqlText filters as SearchForPreView,
            // but without paging and sort parameters.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search_for_view");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            if (!Validation.ValidateNull(isPass))
            {
                SqlParameter param_pass = new SqlParameter("@ispass", SqlDbType.VarChar, 1);
                param_pass.Value = isPass;
                lstParams.Add(param_pass);
            }

            // sqlText is sent as an NVarChar(200) parameter value, so text longer than 200
            // characters is cut to fit.
            if (!Validation.ValidateNull(sqlText))
            {
                SqlParameter paramSqlText = new SqlParameter("@sqlText", SqlDbType.NVarChar, 200);
                paramSqlText.Value = sqlText;
                lstParams.Add(paramSqlText);
            }

            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     分页获取查询结果
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果</returns>
        public DataSet SearchForPreView(ProjectApplyFuzzyInfo info, int pageIndex, int pageSize,
                                                  string orderBy, bool isDesc, string userRole, string isPass, string sqlText)
        {
            DataSet dataSet = new DataSet();

            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search_for_view");

            // The criteria parameters come first, and the method-specific parameters are appended
            // after them.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            List<ProjectApplyInfo> lstEntity = new List<ProjectApplyInfo>();

            SqlParameter param_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageindex.Value = pageIndex;
            lstParams.Add(param_pageindex);

            SqlParameter param_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pagesize.Value = pageSize;
            lstParams.Add(param_pagesize);

            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderby.Value = orderBy;
                lstParams.Add(param_orderby);
            }

            // The optional @ispass rule here matches GetCountForView.
            if (!Validation.ValidateNull(isPass))
            {
                SqlParameter param_ispass = new SqlParameter("@ispass", SqlDbType.VarChar, 1);
                param_ispass.Value = isPass;
                lstParams.Add(param_ispass);
            }

            SqlParameter param_desc = new SqlParameter("@desc", SqlDbType.Bit);
            param_desc.Value = isDesc;
            lstParams.Add(param_desc);

            // This must stay aligned with the sqlText handling in GetCountForView, so that the
            // count matches the pages.
            if (!Validation.ValidateNull(sqlText))
            {
                SqlParameter paramSqlText = new SqlParameter("@sqlText", SqlDbType.NVarChar, 200);
                paramSqlText.Value = sqlText;
                lstParams.Add(paramSqlText);
            }

            // The role is appended last; GetCountForView leaves adding the role to GetCountHelp.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userrole.Value = userRole;
                lstParams.Add(param_userrole);
            }

            try
            {
                dataSet = DBHelper.ExecuteDataSet(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }

            return dataSet;
        }

        /// <summary>
        ///     获取查询结果的总数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetCountForPreChoose(ProjectApplyFuzzyInfo info, string userRole, string isPreChoose, string verify, string isPass)
        {
            // Unlike the optional filters, @isprechoose is added on every call, whatever
            // isPreChoose holds.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search_for_pre_choose");


            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // Added unconditionally as a one-character VarChar, with no ValidateNull check.
            SqlParameter param_isprechoose = new SqlParameter("@isprechoose", SqlDbType.VarChar, 1);
            param_isprechoose.Value = isPreChoose;
            lstParams.Add(param_isprechoose);

            if (!Validation.ValidateNull(isPass))
            {
                SqlParameter param_pass = new SqlParameter("@ispass", SqlDbType.VarChar, 1);
                param_pass.Value = isPass;
                lstParams.Add(param_pass);
            }

            // @verify is optional and one character wide, like @ispass.
            if (!Validation.ValidateNull(verify))
            {
                SqlParameter param_verify = new SqlParameter("@verify", SqlDbType.VarChar, 1);
                param_verify.Value = verify;
                lstParams.Add(param_verify);
            }
            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     分页获取查询结果
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果</returns>
        public DataSet SearchForPreChoose(ProjectApplyFuzzyInfo info, int pageIndex, int pageSize,
                                                  string orderBy, bool isDesc, string userRole, string isPreChoose, string verify, string isPass)
        {

            DataSet dataSet = new DataSet();

            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search_for_pre_choose");

            // Mirrors GetCountForPreChoose: the same procedure and the same @isprechoose, @verify
            // and @ispass filters, plus paging, sort and role.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            List<ProjectApplyInfo> lstEntity = new List<ProjectApplyInfo>();

            SqlParameter param_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageindex.Value = pageIndex;
            lstParams.Add(param_pageindex);

            SqlParameter param_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pagesize.Value = pageSize;
            lstParams.Add(param_pagesize);

            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderby.Value = orderBy;
                lstParams.Add(param_orderby);
            }

            SqlParameter param_desc = new SqlParameter("@desc", SqlDbType.Bit);
            param_desc.Value = isDesc;
            lstParams.Add(param_desc);

            if (!Validation.ValidateNull(verify))
            {
                SqlParameter param_verify = new SqlParameter("@verify", SqlDbType.VarChar, 1);
                param_verify.Value = verify;
                lstParams.Add(param_verify);
            }

            // Added unconditionally here too, matching the count method.
            SqlParameter param_isprechoose = new SqlParameter("@isprechoose", SqlDbType.VarChar, 1);
            param_isprechoose.Value = isPreChoose;
            lstParams.Add(param_isprechoose);

            if (!Validation.ValidateNull(isPass))
            {
                SqlParameter param_pass = new SqlParameter("@ispass", SqlDbType.VarChar, 1);
                param_pass.Value = isPass;
                lstParams.Add(param_pass);
            }

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userrole.Value = userRole;
                lstParams.Add(param_userrole);
            }

            // Any exception from ExecuteDataSet leaves this method as a ProjectException, so
            // callers never receive a partly filled set.
            try
            {
                dataSet = DBHelper.ExecuteDataSet(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }

            return dataSet;
        }

        /// <summary>
        ///     分页获取高级模糊查询结果
        /// </summary>
        /// <param name="info">模糊查询条件</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每一页的记录数</param>
        /// <returns>返回查询结果</returns>
        public DataSet AdvanceFuzzySearch(ProjectApplyFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole, int usertype, string M, string Y, string MM, string YY, string sqlstr)
        {

            // Adds a user-type value, four string filters and a free-form sqlstr to the fuzzy
            // criteria, then adds paging, sort and role.
            DataSet dataSet = new DataSet();

            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "advance_fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);


            // usertype is an int, but this parameter is declared VarChar(500); the advance_search
            // methods declare @usertype as Int instead.
            SqlParameter param_usertype = new SqlParameter("@usertype", SqlDbType.VarChar, 500);
            param_usertype.Value = usertype;
            lstParams.Add(param_usertype);

            // @M, @Y, @MM and @YY are always added, each as VarChar(500), with no ValidateNull
            // check.
            SqlParameter param_M = new SqlParameter("@M", SqlDbType.VarChar, 500);
            param_M.Value = M;
            lstParams.Add(param_M);

            SqlParameter param_Y = new SqlParameter("@Y", SqlDbType.VarChar, 500);
            param_Y.Value = Y;
            lstParams.Add(param_Y);

            SqlParameter param_MM = new SqlParameter("@MM", SqlDbType.VarChar, 500);
            param_MM.Value = MM;
            lstParams.Add(param_MM);


            SqlParameter param_YY = new SqlParameter("@YY", SqlDbType.VarChar, 500);
            param_YY.Value = YY;
            lstParams.Add(param_YY);


            // sqlstr is declared NVarChar(2000), far wider than the 200-character sqlText used by
            // the view searches.
            SqlParameter param_sqlstr = new SqlParameter("@sqlstr", SqlDbType.NVarChar, 2000);
            param_sqlstr.Value = sqlstr;
            lstParams.Add(param_sqlstr);


            // Paging is added only after all filters, but every parameter carries its own name.
            SqlParameter param_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageindex.Value = pageIndex;
            lstParams.Add(param_pageindex);


            SqlParameter param_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pagesize.Value = pageSize;
            lstParams.Add(param_pagesize);

            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderby.Value = orderBy;
                lstParams.Add(param_orderby);
            }

            SqlParameter param_desc = new SqlParameter("@desc", SqlDbType.Bit);
            param_desc.Value = isDesc;
            lstParams.Add(param_desc);

            // The role is optional and is appended last, as in SearchHelp.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userrole.Value = userRole;
                lstParams.Add(param_userrole);
            }

            try
            {
                dataSet = DBHelper.ExecuteDataSet(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }

            return dataSet;
        }

        /// <summary>
        ///     获取高级模糊查询结果的总数
        /// </summary>
        /// <param name="info">模糊查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetAdvanceFuzzyCount(ProjectApplyFuzzyInfo info, string userRole, int usertype, string M, string Y, string MM, string YY, string sqlstr)
        {
            // Must send the same filter set as AdvanceFuzzySearch, so that the total matches the
            // pages it describes. Only paging and sort are left out, and GetCountHelp adds
            // @docount and the role.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "advance_fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            SqlParameter param_usertype = new SqlParameter("@usertype", SqlDbType.VarChar, 500);
            param_usertype.Value = usertype;
            lstParams.Add(param_usertype);


            SqlParameter param_M = new SqlParameter("@M", SqlDbType.VarChar, 500);
            param_M.Value = M;
            lstParams.Add(param_M);

            SqlParameter param_Y = new SqlParameter("@Y", SqlDbType.VarChar, 500);
            param_Y.Value = Y;
            lstParams.Add(param_Y);
            SqlParameter param_MM = new SqlParameter("@MM", SqlDbType.VarChar, 500);
            param_MM.Value = MM;
            lstParams.Add(param_MM);

            SqlParameter param_YY = new SqlParameter("@YY", SqlDbType.VarChar, 500);
            param_YY.Value = YY;
            lstParams.Add(param_YY);

            SqlParameter param_sqlstr = new SqlParameter("@sqlstr", SqlDbType.NVarChar, 2000);
            param_sqlstr.Value = sqlstr;
            lstParams.Add(param_sqlstr);

            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     获取查询结果的总数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetAdvanceCount(ProjectApplyInfo info, string userRole, int usertype, string M, string Y, string MM, string YY)
        {
            // This non-fuzzy advanced variant declares @usertype as Int and @M, @Y, @MM and @YY as
            // Char, unlike the VarChar(500) parameters of GetAdvanceFuzzyCount.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "advance_search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            SqlParameter param_usertype = new SqlParameter("@usertype", SqlDbType.Int);
            param_usertype.Value = usertype;
            lstParams.Add(param_usertype);


            // No size is given, so ADO.NET infers the length from the assigned value when the
            // command is sent.
            SqlParameter param_M = new SqlParameter("@M", SqlDbType.Char);
            param_M.Value = M;
            lstParams.Add(param_M);

            SqlParameter param_Y = new SqlParameter("@Y", SqlDbType.Char);
            param_Y.Value = Y;
            lstParams.Add(param_Y);
            SqlParameter param_MM = new SqlParameter("@MM", SqlDbType.Char);
            param_MM.Value = MM;
            lstParams.Add(param_MM);

            SqlParameter param_YY = new SqlParameter("@YY", SqlDbType.Char);
            param_YY.Value = YY;
            lstParams.Add(param_YY);

            // The role is handled by GetCountHelp, which adds it after @docount.
            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     获取高级查询结果
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每一页的记录数</param>
        /// <returns>返回查询结果</returns>
        public List<ProjectApplyInfo> AdvanceSearch(ProjectApplyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole, int usertype, string M, string Y, string MM, string YY)
        {
            // Builds the same five extra parameters as GetAdvanceCount, then lets SearchHelp add
            // paging, sort and role and map the rows to entities.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "advance_search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            SqlParameter param_usertype = new SqlParameter("@usertype", SqlDbType.Int);
            param_usertype.Value = usertype;
            lstParams.Add(param_usertype);

            SqlParameter param_M = new SqlParameter("@M", SqlDbType.Char);
            param_M.Value = M;
            lstParams.Add(param_M);

            SqlParameter param_Y = new SqlParameter("@Y", SqlDbType.Char);
            param_Y.Value = Y;
            lstParams.Add(param_Y);

            SqlParameter param_MM = new SqlParameter("@MM", SqlDbType.Char);
            param_MM.Value = MM;
            lstParams.Add(param_MM);

            SqlParameter param_YY = new SqlParameter("@YY", SqlDbType.Char);
            param_YY.Value = YY;
            lstParams.Add(param_YY);

            return SearchHelp(sSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        ///     对数据库的查询操作
        /// </summary>
        /// <param name="SPName">查询的存储过程名</param>
        /// <returns>查询的实体集</returns>
        public List<ProjectApplyInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Appends @pageindex, @pagesize, @desc and, when present, @orderby and @userrole to
            // the caller's list in place. The list therefore grows by three to five entries, and
            // passing the same list to another call would repeat these names.
            List<ProjectApplyInfo> lstEntity = new List<ProjectApplyInfo>();

            SqlParameter param_pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageindex.Value = pageIndex;
            lstParams.Add(param_pageindex);

            SqlParameter param_pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pagesize.Value = pageSize;
            lstParams.Add(param_pagesize);

            // The sort column is optional; @desc is sent whether or not a sort column is given.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderby.Value = orderBy;
                lstParams.Add(param_orderby);
            }

            SqlParameter param_desc = new SqlParameter("@desc", SqlDbType.Bit);
            param_desc.Value = isDesc;
            lstParams.Add(param_desc);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userrole.Value = userRole;
                lstParams.Add(param_userrole);
            }

            // The array is taken after every parameter has been added. Changes to the list after
            // this point do not reach the call.
            SqlParameter[] sqlParam = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader rdr = DBHelper.ExecuteReader(SPName, sqlParam);
                dataReader = new SqlDataReaderDecorator(rdr);
                // Each row becomes one entity. No rows give an empty list, never null.
                while (dataReader.Read())
                {
                    // The cast holds because this class's override of NewEntityFromReader always
                    // builds a ProjectApplyInfo.
                    Entity entity = NewEntityFromReader(dataReader);
                    lstEntity.Add((ProjectApplyInfo)entity);
                }
            }
            catch (SqlException sqlEx)
            {
                // Any failure part way through discards the rows read so far and throws instead.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The reader is closed whether the loop finished or threw.
                if (dataReader != null)
                    dataReader.Close();
            }

            return lstEntity;
        }

        /// <summary>
        ///     获取查询结果的总数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetFuzzyCount(ProjectApplyFuzzyInfo info, string userRole)
        {
            // Pairs with FuzzySearch: same procedure name and criteria, counted instead of paged.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     获取查询结果的总数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <returns>返回查询结果的总数</returns>
        public int GetCount(ProjectApplyInfo info, string userRole)
        {
            // Pairs with Search: same procedure name and criteria, counted instead of paged.
            string spPrefix = info.GetSPPrefix();
            string sSPName = GetSPName(spPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(sSPName, lstParams, userRole);
        }

        /// <summary>
        ///     对数据库的查询操作
        /// </summary>
        /// <param name="SPName">查询的存储过程名</param>
        /// <returns>查询的获取总数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no rows, or only NULL in the first column.
            int count = 0;
            // @docount set to true is sent to the shared search procedure, and the first column of
            // its result is then read as the total. The flag is appended to the caller's list,
            // which is changed in place.
            SqlParameter param_docount = new SqlParameter("@docount", SqlDbType.Bit);
            param_docount.Value = true;
            lstParams.Add(param_docount);

            // Same optional role rule as SearchHelp, so a count and its pages filter by role in
            // the same way.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userrole.Value = userRole;
                lstParams.Add(param_userrole);
            }

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader rdr = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(rdr);
                // Loops over every row and keeps the last non-NULL value in column 0. A single row
                // holding 42 returns 42; rows holding 10 and then 15 return 15.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlEx)
            {
                // Errors are wrapped with the same 100000 offset as the other query methods.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The reader is null if ExecuteReader threw, so the close is guarded.
                if (dataReader != null)
                    dataReader.Close();
            }

            return count;

        }

        #endregion 功能函数
    }
}

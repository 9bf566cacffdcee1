/*
 * Reads and writes project detail records of 77 columns through stored procedures: two integer
 * keys followed by 75 columns of double and string values. Callers reach it through the one shared
 * instance from GetInstance. Insert and Update hand the entity to the DBBase base class, while
 * Delete and GetByID call fixed procedure names with a single @detailsid parameter. Search and
 * FuzzySearch build a procedure name from the entity's prefix, let SearchHelp add paging, sort and
 * role parameters, and map each row through NewEntityFromReader. GetCount and GetFuzzyCount call
 * the same procedures with @docount set to true and read back one integer.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// ÊñáÂ≠óÁªÑÁªá‰ø°ÊÅØ
    /// </summary>
    public class DBProjectApplyTeckDetails6 : DBBase
    {
    	/// <summary>
        /// 默认构造方法
        /// </summary>
        protected DBProjectApplyTeckDetails6()
            : base()
        {

        }
		/// <summary>
		/// Created once when the type is initialised; the protected constructor keeps other code
		/// from creating further plain instances.
		/// </summary>
		private static DBProjectApplyTeckDetails6 instance = new DBProjectApplyTeckDetails6();
		/// <summary>
        /// 取得实例
        /// </summary>
        /// <returns>类实例</returns>
        public static DBProjectApplyTeckDetails6 GetInstance()
        {
            // Always the object built at type initialisation, so every caller shares it. Static
            // field initialisation runs once per type, so no lock is needed.
            return instance;
        }

        /// <summary>
        /// 从SqlDataReader构造数据实体
        /// </summary>
        /// <param name="dataReader">SqlDataReader实例</param>
        /// <returns>数据实体</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Every value is read by ordinal, so the procedures' result sets must place these 77
            // columns at ordinals 0 to 76 in exactly this order.
            ProjectApplyTeckDetails6Info info = new ProjectApplyTeckDetails6Info();
            // DetailsID is the only column read without an IsDBNull check, so ordinal 0 is
            // expected to always hold a value.
            info.DetailsID = dataReader.GetInt32(0);
            // For every other column, a NULL skips the assignment and leaves the property at
            // whatever a new instance starts with.
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            // From ordinal 2 to 76 the getter types follow a five-slot cycle, where the slot is
            // (ordinal - 2) mod 5. Slots 0, 1 and 3 are read as double; slots 2 and 4 are read as
            // string. For example, ordinal 4 gives slot 2, so ProzUse is a string. This yields 15
            // full cycles.
            if (!dataReader.IsDBNull(2)) info.ProNfund = dataReader.GetDouble(2);
            if (!dataReader.IsDBNull(3)) info.ProFundNum = dataReader.GetDouble(3);
            if (!dataReader.IsDBNull(4)) info.ProzUse = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ProKfundNum = dataReader.GetDouble(5);
            if (!dataReader.IsDBNull(6)) info.ProkUse = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.ProRFund = dataReader.GetDouble(7);
            // From here on, each ProN property sits at ordinal N + 7: Pro1 at 8, Pro10 at 17,
            // Pro69 at 76.
            if (!dataReader.IsDBNull(8)) info.Pro1 = dataReader.GetDouble(8);
            if (!dataReader.IsDBNull(9)) info.Pro2 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.Pro3 = dataReader.GetDouble(10);
            if (!dataReader.IsDBNull(11)) info.Pro4 = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.Pro5 = dataReader.GetDouble(12);
            // Worked case: Pro6 sits at ordinal 13, and (13 - 2) mod 5 is 1, the second double
            // slot. That is why it uses GetDouble, while Pro7 at 14 falls in slot 2 and uses
            // GetString.
            if (!dataReader.IsDBNull(13)) info.Pro6 = dataReader.GetDouble(13);
            if (!dataReader.IsDBNull(14)) info.Pro7 = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) info.Pro8 = dataReader.GetDouble(15);
            if (!dataReader.IsDBNull(16)) info.Pro9 = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17)) info.Pro10 = dataReader.GetDouble(17);
            if (!dataReader.IsDBNull(18)) info.Pro11 = dataReader.GetDouble(18);
            if (!dataReader.IsDBNull(19)) info.Pro12 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20)) info.Pro13 = dataReader.GetDouble(20);
            if (!dataReader.IsDBNull(21)) info.Pro14 = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22)) info.Pro15 = dataReader.GetDouble(22);
            if (!dataReader.IsDBNull(23)) info.Pro16 = dataReader.GetDouble(23);
            if (!dataReader.IsDBNull(24)) info.Pro17 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25)) info.Pro18 = dataReader.GetDouble(25);
            if (!dataReader.IsDBNull(26)) info.Pro19 = dataReader.GetString(26);
            if (!dataReader.IsDBNull(27)) info.Pro20 = dataReader.GetDouble(27);
            if (!dataReader.IsDBNull(28)) info.Pro21 = dataReader.GetDouble(28);
            if (!dataReader.IsDBNull(29)) info.Pro22 = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30)) info.Pro23 = dataReader.GetDouble(30);
            if (!dataReader.IsDBNull(31)) info.Pro24 = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32)) info.Pro25 = dataReader.GetDouble(32);
            if (!dataReader.IsDBNull(33)) info.Pro26 = dataReader.GetDouble(33);
            if (!dataReader.IsDBNull(34)) info.Pro27 = dataReader.GetString(34);
            if (!dataReader.IsDBNull(35)) info.Pro28 = dataReader.GetDouble(35);
            if (!dataReader.IsDBNull(36)) info.Pro29 = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37)) info.Pro30 = dataReader.GetDouble(37);
            if (!dataReader.IsDBNull(38)) info.Pro31 = dataReader.GetDouble(38);
            if (!dataReader.IsDBNull(39)) info.Pro32 = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40)) info.Pro33 = dataReader.GetDouble(40);
            if (!dataReader.IsDBNull(41)) info.Pro34 = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42)) info.Pro35 = dataReader.GetDouble(42);
            if (!dataReader.IsDBNull(43)) info.Pro36 = dataReader.GetDouble(43);
            if (!dataReader.IsDBNull(44)) info.Pro37 = dataReader.GetString(44);
            if (!dataReader.IsDBNull(45)) info.Pro38 = dataReader.GetDouble(45);
            if (!dataReader.IsDBNull(46)) info.Pro39 = dataReader.GetString(46);
            // Another check of the cycle: Pro40 sits at 47, and (47 - 2) mod 5 is 0, so it is a
            // double. Pro42 at 49 gives slot 2, so it is a string.
            if (!dataReader.IsDBNull(47)) info.Pro40 = dataReader.GetDouble(47);
            if (!dataReader.IsDBNull(48)) info.Pro41 = dataReader.GetDouble(48);
            if (!dataReader.IsDBNull(49)) info.Pro42 = dataReader.GetString(49);
            if (!dataReader.IsDBNull(50)) info.Pro43 = dataReader.GetDouble(50);
            if (!dataReader.IsDBNull(51)) info.Pro44 = dataReader.GetString(51);
            if (!dataReader.IsDBNull(52)) info.Pro45 = dataReader.GetDouble(52);
            if (!dataReader.IsDBNull(53)) info.Pro46 = dataReader.GetDouble(53);
            if (!dataReader.IsDBNull(54)) info.Pro47 = dataReader.GetString(54);
            if (!dataReader.IsDBNull(55)) info.Pro48 = dataReader.GetDouble(55);
            if (!dataReader.IsDBNull(56)) info.Pro49 = dataReader.GetString(56);
            if (!dataReader.IsDBNull(57)) info.Pro50 = dataReader.GetDouble(57);
            if (!dataReader.IsDBNull(58)) info.Pro51 = dataReader.GetDouble(58);
            if (!dataReader.IsDBNull(59)) info.Pro52 = dataReader.GetString(59);
            if (!dataReader.IsDBNull(60)) info.Pro53 = dataReader.GetDouble(60);
            if (!dataReader.IsDBNull(61)) info.Pro54 = dataReader.GetString(61);
            if (!dataReader.IsDBNull(62)) info.Pro55 = dataReader.GetDouble(62);
            if (!dataReader.IsDBNull(63)) info.Pro56 = dataReader.GetDouble(63);
            if (!dataReader.IsDBNull(64)) info.Pro57 = dataReader.GetString(64);
            if (!dataReader.IsDBNull(65)) info.Pro58 = dataReader.GetDouble(65);
            if (!dataReader.IsDBNull(66)) info.Pro59 = dataReader.GetString(66);
            if (!dataReader.IsDBNull(67)) info.Pro60 = dataReader.GetDouble(67);
            if (!dataReader.IsDBNull(68)) info.Pro61 = dataReader.GetDouble(68);
            if (!dataReader.IsDBNull(69)) info.Pro62 = dataReader.GetString(69);
            if (!dataReader.IsDBNull(70)) info.Pro63 = dataReader.GetDouble(70);
            if (!dataReader.IsDBNull(71)) info.Pro64 = dataReader.GetString(71);
            if (!dataReader.IsDBNull(72)) info.Pro65 = dataReader.GetDouble(72);
            if (!dataReader.IsDBNull(73)) info.Pro66 = dataReader.GetDouble(73);
            if (!dataReader.IsDBNull(74)) info.Pro67 = dataReader.GetString(74);
            if (!dataReader.IsDBNull(75)) info.Pro68 = dataReader.GetDouble(75);
            // Ordinal 76 is the last column read; any further columns the procedure returns are
            // ignored.
            if (!dataReader.IsDBNull(76)) info.Pro69 = dataReader.GetString(76);

            // Returned as the base Entity type; GetByID and SearchHelp cast it back to
            // ProjectApplyTeckDetails6Info.
            return info;
        }
        #region 以下为默认生成的方法
        /// <summary>
        /// 添加背景，技术支，技术总目标
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails6数据实体</param>
        /// <returns>DetailsID</returns>
        public int Insert(ProjectApplyTeckDetails6Info info)
        {
           // Forwards the whole entity to DBBase.Insert; the int it returns is documented as the
           // new DetailsID.
           return base.Insert(info);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails6数据实体</param>
        public void Update(ProjectApplyTeckDetails6Info info)
        {
			// Forwards the whole entity to DBBase.Update; nothing is returned, so the only
			// feedback is whether it throws.
			base.Update(info);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="detailsid">详情ID</param>
        public void Delete(int detailsid)
        {
            // A one-entry list handed straight to DBHelper.ExecuteNonQuery, unlike GetByID, which
            // passes an array.
            List<SqlParameter> paramList = new List<SqlParameter>();
            // Size 4 is the byte width of a SQL int.
            SqlParameter param = new SqlParameter("@detailsid",SqlDbType.Int,4);
            param.Value = detailsid;
            paramList.Add(param);
            try
            {
				string strSPName = "projectapplyteckdetails6_delete";
                // The count that ExecuteNonQuery returns is not read, so the caller cannot tell
                // whether any row matched.
                DBHelper.ExecuteNonQuery(strSPName, paramList);
            }
            catch(SqlException exc)
            {
				// 屏蔽详细异常，显示自定义信息
                ApplicationLog.ShowDebugDialog(exc);
                // A SQL error is first shown through ShowDebugDialog, then rethrown as
                // ProjectException with code 100000 plus the server number; Number 208 becomes
                // 100208. The SqlException stays attached as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc), 100000+exc.Number , exc);
            }
            catch(Exception exc)
            {
				ApplicationLog.ShowDebugDialog(exc);
                // Any non-SQL failure is also shown, then rethrown with only the stack trace text,
                // with no numeric code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
        }

        /// <summary>
        /// 根据ID取得对象
        /// </summary>
        /// <param name="detailsid">详情ID</param>
        /// <returns>ProjectApplyTeckDetails6Info</returns>
        public ProjectApplyTeckDetails6Info GetByID(int detailsid)
        {
            // Remains null when the procedure returns no row, so a null result means no record
            // matched detailsid.
            ProjectApplyTeckDetails6Info result = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@detailsid",SqlDbType.Int,4);
            param.Value = detailsid;
            paramList.Add(param);

            try
            {
                string strSPName = "projectapplyteckdetails6_getbyid";
                // The parameter list is turned into an array here because this ExecuteReader call
                // takes an array.
                SqlDataReader sdr = DBHelper.ExecuteReader(strSPName, paramList.ToArray());
                dataReader = new SqlDataReaderDecorator(sdr);
                // Only the first row is mapped; extra rows are not read.
                if (dataReader.Read()) result = (ProjectApplyTeckDetails6Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlExc)
            {
                // 屏蔽详细异常，显示自定义信息
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExc), 100000+sqlExc.Number , sqlExc);
            }
            catch (Exception exc)
            {
                // Unlike Delete, neither catch block here calls ShowDebugDialog; the exception is
                // only wrapped and rethrown.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                // Closes the reader on both success and failure. The null check covers a failure
                // in ExecuteReader before the decorator was created.
                if (dataReader != null) dataReader.Close();
            }

            return result;
        }

        #region 模糊查询
        /// <summary>
        /// 根据ProjectApplyTeckDetails6Fuzzy返回List
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails6Fuzzy数据实体</param>
        /// <param name="pageIndex">第几页(0基)</param>
        /// <param name="pageSize">每页显示多少条</param>
        /// <param name="orderBy">排序的字段名</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>ProjectApplyTeckDetails6Info列表</returns>
        public List<ProjectApplyTeckDetails6Info> FuzzySearch(ProjectApplyTeckDetails6FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The name combines the entity's prefix with "fuzzysearch"; GetFuzzyCount builds the
            // same name, so the list and its count come from one procedure.
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "fuzzysearch");

            // The entity supplies its own filter parameters, and SearchHelp appends to this same
            // list.
            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(strSPName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据ProjectApplyTeckDetails6返回List
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails6数据实体</param>
        /// <param name="pageIndex">第几页(0基)</param>
        /// <param name="pageSize">每页显示多少条</param>
        /// <param name="orderBy">排序的字段名</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>ProjectApplyTeckDetails6Info列表</returns>
        public List<ProjectApplyTeckDetails6Info> Search(ProjectApplyTeckDetails6Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Same path as FuzzySearch, but the suffix "search" pairs this method with GetCount.
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(strSPName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        #endregion


		#region 查询帮助
        /// <summary>
        /// Entity保存列表时的查询的帮助方法
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="lstParams">Sql参数数组</param>
        /// <param name="pageIndex">第几页(0基)</param>
        /// <param name="pageSize">每页显示多少条</param>
        /// <param name="orderBy">排序的字段名</param>
        /// <param name="isDesc">是否倒序</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>ProjectApplyTeckDetails6Info列表</returns>
        public List<ProjectApplyTeckDetails6Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // lstParams is modified in place: paging, sort and role parameters are appended after
            // the filter parameters the caller built.
            List<ProjectApplyTeckDetails6Info> result = new List<ProjectApplyTeckDetails6Info>();
            // pageIndex and pageSize pass through unchecked. For example, pageIndex 0 with
            // pageSize 15 is the first page of 15, given the documented 0-based index.
            SqlParameter pageIndexParam = new SqlParameter("@pageindex", SqlDbType.Int);
            pageIndexParam.Value = pageIndex;
            lstParams.Add(pageIndexParam);
            SqlParameter pageSizeParam = new SqlParameter("@pagesize", SqlDbType.Int);
            pageSizeParam.Value = pageSize;
            lstParams.Add(pageSizeParam);
			
			  // @orderby is sent only when Validation.ValidateNull returns false for orderBy;
			  // otherwise the parameter is left out entirely.
			  if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter orderByParam = new SqlParameter("@orderby", SqlDbType.VarChar,100);
                orderByParam.Value = orderBy;
                lstParams.Add(orderByParam);
            }

			// @desc is sent on every call, whether or not @orderby was included.
			SqlParameter descParam = new SqlParameter("@desc", SqlDbType.Bit);
            descParam.Value = isDesc;
            lstParams.Add(descParam);
			
			 // @userrole is sent under the same condition as @orderby, only when ValidateNull
			 // returns false for userRole.
			 if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                userRoleParam.Value = userRole;
                lstParams.Add(userRoleParam);
            }
            SqlParameter [] arrParams =  lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader(SPName, arrParams);
                dataReader = new SqlDataReaderDecorator(sdr);
                // Maps every returned row in order. With no rows the method returns an empty list
                // rather than null.
                while (dataReader.Read())
                {
                    ProjectApplyTeckDetails6Info info = (ProjectApplyTeckDetails6Info)NewEntityFromReader(dataReader);
                    result.Add(info);
                }
            }

            catch (SqlException sqlExc)
            {
                // 屏蔽详细异常，显示自定义信息
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExc), 100000+sqlExc.Number , sqlExc);
            }
            catch (Exception exc)
            {
                // A failure while mapping a row, in NewEntityFromReader or the cast, lands here.
                // Rows already added are discarded along with the list.
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                // Runs whether reading succeeded or threw; the reader is closed only if it was
                // created.
                if (dataReader != null) dataReader.Close();
            }
            return result;
        }
        #endregion
		
		
		#region 取记录数
        /// <summary>
        /// 根据ProjectApplyTeckDetails6Fuzzy 取记录数
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails6Fuzzy数据实体</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>记录数</returns>
        public int GetFuzzyCount(ProjectApplyTeckDetails6FuzzyInfo info, string userRole)
        {
            // Shares the "fuzzysearch" procedure name with FuzzySearch; GetCountHelp switches it
            // into counting mode with @docount.
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(strSPName, paramList, userRole);
        }
        #endregion

        #region 取记录数
        /// <summary>
        /// 根据ProjectApplyTeckDetails6 取记录数
        /// </summary>
        /// <param name="info">ProjectApplyTeckDetails6数据实体</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>记录数</returns>
        public int GetCount(ProjectApplyTeckDetails6Info info, string userRole)
        {
            // Shares the "search" procedure name with Search, so a count and a page of results use
            // the same filters.
            string spPrefix = info.GetSPPrefix();
            string strSPName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(strSPName, paramList, userRole);
        }
        #endregion

		#region 取记录数帮助
        /// <summary>
        /// 取记录数的帮助方法
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="lstParams">Sql参数数组</param>
        /// <param name="userRole">操作员权限</param>
        /// <returns>记录数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when no row comes back, or when column 0 is NULL in every row.
            int result = 0;

            // @docount true is appended to the filter parameters; no paging, @orderby or @desc is
            // sent when counting.
            SqlParameter doCountParam = new SqlParameter("@docount", SqlDbType.Bit);
            doCountParam.Value = true;
            lstParams.Add(doCountParam);
			
			 // @userrole is added only when Validation.ValidateNull returns false for userRole,
			 // the same rule SearchHelp uses.
			 if (!Validation.ValidateNull(userRole))
            {
                SqlParameter userRoleParam = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                userRoleParam.Value = userRole;
                lstParams.Add(userRoleParam);
            }
            SqlParameter [] arrParams =  lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sdr = DBHelper.ExecuteReader(SPName, arrParams);
                dataReader = new SqlDataReaderDecorator(sdr);
                // All rows are read, and result keeps the last non-null value in column 0. For
                // example, rows 8 then NULL give 8, while rows 8 then 11 give 11.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0)) result = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlExc)
            {
                // 屏蔽详细异常，显示自定义信息
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExc), 100000+sqlExc.Number , sqlExc);
            }
            catch (Exception exc)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exc));
            }
            finally
            {
                // Closes the reader on every path once it exists, including after a SqlException
                // has been wrapped.
                if (dataReader != null) dataReader.Close();
            }
            return result;
        }
        #endregion

        #endregion
    }
}

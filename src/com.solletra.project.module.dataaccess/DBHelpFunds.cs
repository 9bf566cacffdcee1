/*
 * Reads and writes HelpFundsInfo records through stored procedures, using one shared instance of a
 * DBBase subclass. Insert and Update hand off to DBBase. Delete, GetByID, the two searches and the
 * two counts build their own SqlParameter lists and call DBHelper directly. Every read path turns
 * rows into entities through NewEntityFromReader, whose fixed column order must match what the
 * procedures return. A list call and its count call run the same procedure: SearchHelp adds
 * paging, sort and role parameters, GetCountHelp adds @docount and the role, and both wrap
 * database errors in ProjectException.
 */
namespace com.solletra.project.module.dataaccess
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using com.solletra.project.module.bases;
    using System.Data.SqlClient;
    using com.solletra.project.module.utility;
    using System.Data;

    /// <summary>
    /// 类名：DBHelpFunds
    /// 功能描述：HelpFunds类。
    /// </summary>
    public class DBHelpFunds : DBBase
    {
        /// <summary>
        /// Created once when the type is initialized and returned by GetInstance. The class keeps
        /// no per-call fields, so each method works only with its own locals and arguments.
        /// </summary>
        private static DBHelpFunds instance = new DBHelpFunds();

        /// <summary>
        /// Protected rather than public, so outside callers go through GetInstance while derived
        /// classes can still construct.
        /// </summary>
        protected DBHelpFunds()
        {
        }


        /// <summary>
        /// 获取数据层访问实体。
        /// </summary>
        /// <returns>DBHelpFunds</returns>
        public static DBHelpFunds GetInstance()
        {
            return DBHelpFunds.instance;
        }

        /// <summary>
        /// 根据SqlDataReader对象，得到对应数据实体。
        /// </summary>
        /// <param name="dataReader">SqlDataReader对象。</param>
        /// <returns>数据实体</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Maps one row by ordinal, with column 0 the key and columns 1–40 in the order below.
            // The procedures' select lists must keep exactly this order and these types, or values
            // land in the wrong properties or the typed getters fail.
            HelpFundsInfo info = new HelpFundsInfo();
            // Read without an IsDBNull check, so every row passed here must carry a non-null int
            // in column 0.
            info.HelpFundsID = dataReader.GetInt32(0);
            // Each optional column is assigned only when it is not DB null. A null column leaves
            // the property at whatever value a new HelpFundsInfo starts with.
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.UserID = dataReader.GetInt32(2);
            if (!dataReader.IsDBNull(3))
                info.UnitName = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.CompanyName = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.Permit = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.Address = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7))
                info.ApplyServiceItem = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.Postal = dataReader.GetString(8);
            // Capital, BusyIncome, Exports and the four tip columns at ordinals 37–40 are read as
            // doubles, not strings.
            if (!dataReader.IsDBNull(9))
                info.Capital = dataReader.GetDouble(9);
            if (!dataReader.IsDBNull(10))
                info.OperateArea = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))
                info.Product = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))
                info.BusyIncome = dataReader.GetDouble(12);
            if (!dataReader.IsDBNull(13))
                info.RegisterNum = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14))
                info.Exports = dataReader.GetDouble(14);
            if (!dataReader.IsDBNull(15))
                info.IsFirstTime = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16))
                info.IsFundHelp = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17))
                info.IsLogin = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18))
                info.WebAddress = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19))
                info.Name = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20))
                info.Title = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21))
                info.Tel = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))
                info.Fax = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23))
                info.Email = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24))
                info.Notes = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25))
                info.ServiceAudit = dataReader.GetString(25);
            // Ordinals 26, 28 and 29 are the only date columns, read with GetDateTime.
            if (!dataReader.IsDBNull(26))
                info.ServiceAuditTime = dataReader.GetDateTime(26);
            if (!dataReader.IsDBNull(27))
                info.InstitutionAudit = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28))
                info.InstitutionAuditTime = dataReader.GetDateTime(28);
            if (!dataReader.IsDBNull(29))
                info.GuidanceTime = dataReader.GetDateTime(29);
            if (!dataReader.IsDBNull(30))
                info.Month = dataReader.GetString(30);
            if (!dataReader.IsDBNull(31))
                info.State = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32))
                info.Reserve1 = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33))
                info.Reserve2 = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34))
                info.Reserve3 = dataReader.GetString(34);
            if (!dataReader.IsDBNull(35))
                info.Reserve4 = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36))
                info.Reserve5 = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37))
                info.ServerTip = dataReader.GetDouble(37);
            if (!dataReader.IsDBNull(38))
                info.PayTip = dataReader.GetDouble(38);
            if (!dataReader.IsDBNull(39))
                info.PrefTip = dataReader.GetDouble(39);
            if (!dataReader.IsDBNull(40))
                info.HelpTip = dataReader.GetDouble(40);
            return info;
        }

        /// <summary>
        /// 新增数据。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <returns>int</returns>
        public int Insert(HelpFundsInfo info)
        {
            // Parameter building and the procedure call happen in DBBase. This overload only
            // narrows the accepted entity type and passes back DBBase's int result unchanged.
            return base.Insert(info);
        }

        /// <summary>
        /// 修改数据。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        public void Update(HelpFundsInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除数据。
        /// </summary>
        /// <param name="helpfundsid">helpfundsid。</param>
        public void Delete(int helpfundsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            // Size 4 is the byte width of a SQL int.
            SqlParameter param = new SqlParameter("@helpfundsid", SqlDbType.Int, 4);
            param.Value = helpfundsid;
            lstParams.Add(param);

            try
            {
                string SPName = "helpfunds_delete";
                // Runs helpfunds_delete and reads nothing back. Whether a missing id counts as an
                // error is left to the procedure.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // Logs through ShowDebugDialog before rethrowing. The SQL error number is offset
                // by 100000 in the ProjectException code, so SQL error 547 becomes 100547.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // This catch sees only exceptions from the try block. The ProjectException thrown
                // by the SqlException handler above goes straight to the caller.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// 根据helpfundsid得到数据。
        /// </summary>
        /// <param name="helpfundsid">helpfundsid。</param>
        /// <returns></returns>
        public HelpFundsInfo GetByID(int helpfundsid)
        {
            HelpFundsInfo info = null;
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = new SqlParameter("@helpfundsid", SqlDbType.Int, 4);
            param.Value = helpfundsid;
            lstParams.Add(param);

            try
            {
                string SPName =  "helpfunds_getbyid";
                SqlDataReader odr = DBHelper.ExecuteReader(SPName, lstParams.ToArray());

                dataReader = new SqlDataReaderDecorator(odr);
                // Only the first row is mapped and any further rows are ignored. With no row, info
                // stays null and the method returns null.
                if (dataReader.Read())
                    info = (HelpFundsInfo)this.NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                // Unlike Delete, read failures are wrapped without ShowDebugDialog, but with the
                // same 100000 + Number code.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {

                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closes the reader whether mapping succeeded or threw. dataReader is still null
                // if ExecuteReader itself failed, hence the check.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 模糊查询得到列表。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="pageIndex">当前页。</param>
        /// <param name="pageSize">一页面显示数量。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="isDesc">是否降序。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>HelpFundsInfo集合</returns>
        public List<HelpFundsInfo> FuzzySearch(HelpFundsFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            // GetSPName combines the entity's prefix with the suffix fuzzysearch. GetFuzzyCount
            // builds the same name, so list and count run one procedure.
            string SPName = GetSPName(SPPrefix, "fuzzysearch");

            // SearchHelp then appends the paging, sort and role parameters to this same list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据条件查询得到列表。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="pageIndex">当前页。</param>
        /// <param name="pageSize">一页面显示数量。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="isDesc">是否降序。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns></returns>
        public List<HelpFundsInfo> Search(HelpFundsInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            // Same flow as FuzzySearch, but with the suffix search and an exact-criteria
            // HelpFundsInfo. GetCount pairs with it.
            string SPName = GetSPName(SPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 查询返回列表。
        /// </summary>
        /// <param name="SPName">存储过程名称。</param>
        /// <param name="lstParams">输入参数集合。</param>
        /// <param name="pageIndex">请求页数。</param>
        /// <param name="pageSize">每页记录数。</param>
        /// <param name="orderBy">字段排序。</param>
        /// <param name="isDesc">升序或降序。</param>
        /// <param name="userRole">角色名称。</param>
        /// <returns>HelpFundsInfo集合</returns>
        public List<HelpFundsInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // An empty list, never null, is returned when the procedure yields no rows.
            List<HelpFundsInfo> lstHelpFundsInfo = new List<HelpFundsInfo>();

            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            // Parameters are added to the caller's list itself, so passing the same list to a
            // second call would send these parameters twice.
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is added only when Validation.ValidateNull(orderBy) returns false;
            // otherwise the parameter is left out entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                // Declared as VarChar(100), so a longer sort string is cut to 100 characters when
                // sent.
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // Always sent: true goes as bit 1 for descending, false as bit 0.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            // Follows the same rule as @orderby, but declared 4000 wide.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            // Taken only after every optional parameter is added, so the array holds the final
            // list.
            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader odr = DBHelper.ExecuteReader(SPName, paramList);

                dataReader = new SqlDataReaderDecorator(odr);

                // Each row becomes one entity in result order. The cast holds because
                // NewEntityFromReader here always builds a HelpFundsInfo.
                while (dataReader.Read())
                {
                    Entity entity = this.NewEntityFromReader(dataReader);
                    lstHelpFundsInfo.Add((HelpFundsInfo)entity);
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

            return lstHelpFundsInfo;
        }

        /// <summary>
        /// 得到模糊查询返回的列表行数。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>int</returns>
        public int GetFuzzyCount(HelpFundsFuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            // Same procedure as FuzzySearch. Only GetCountHelp's @docount flag and the missing
            // paging parameters tell the procedure this is a count call.
            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 得到查询返回的列表行数。
        /// </summary>
        /// <param name="info">数据传输实体。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>int</returns>
        public int GetCount(HelpFundsInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        /// <summary>
        /// 得到查询返回的列表行数。
        /// </summary>
        /// <param name="SPName">存储过程名称。</param>
        /// <param name="lstParams">输入参数集合。</param>
        /// <param name="userRole">用户角色。</param>
        /// <returns>int</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no rows, or only nulls in column 0.
            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            // @docount is always true, and no paging, sort or @desc parameter is added. The
            // procedure therefore gets only the criteria, this flag and the optional role.
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader odr = DBHelper.ExecuteReader(SPName, paramList);

                dataReader = new SqlDataReaderDecorator(odr);

                while (dataReader.Read())
                {
                    // Every row is read and the last non-null column 0 value wins: rows 12 then
                    // NULL give 12, and rows 12 then 7 give 7.
                    if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0);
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

            return count;
        }
    }
}

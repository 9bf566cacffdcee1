/*
    功能:提供对ProjectExecDetails(项目执行详细情况)数据表的访问
*/
namespace com.solletra.project.module.dataaccess
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data.SqlClient;
    using com.solletra.project.module.bases;
    using com.solletra.project.module.utility;

    /// <summary>
    /// Reads and writes project execution detail rows through stored procedures, exposed as one
    /// shared instance. NewEntityFromReader turns each row into a ProjectExecDetailsInfo, and
    /// GetByID and SearchHelp both use it. The search and count methods build the procedure name
    /// from the info object's prefix, so a search and its matching count run the same procedure.
    /// </summary>
    public class DBProjectExecDetails : DBBase
    {
        /// <summary>
        /// Created once when the type is initialized. Because the constructor is protected, code
        /// outside the class hierarchy must go through GetInstance, and every caller shares this
        /// one object.
        /// </summary>
        private static DBProjectExecDetails instance = new DBProjectExecDetails();

        protected DBProjectExecDetails() { }

        public static DBProjectExecDetails GetInstance()
        {
            return instance;
        }
        #region 实体填充
        /// <summary>
        /// Maps the reader's current row by column position, not by name, so the procedures must
        /// return the 76 columns (0 to 75) in exactly this order. Strings sit in columns 2 to 5,
        /// doubles in 6 to 17 and 64 to 75, and ints in 18 to 63. Each plain property is followed
        /// in the next column by its paired property with the 1 suffix. The caller must already
        /// have called Read.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectExecDetailsInfo info = new ProjectExecDetailsInfo();
             
			// Columns 0 and 1 are read with no null check, so every returned row is expected to
			// hold values there.
			info.ProjectExecDetailsID = dataReader.GetInt32(0);
			info.ProjectID = dataReader.GetInt32(1);
			// A NULL column skips the assignment and leaves the property at the value a new
			// ProjectExecDetailsInfo starts with.
			if(!dataReader.IsDBNull(2)) info.CompleteStatus = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3)) info.Schedule = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4)) info.ProState = dataReader.GetString(4);
			if(!dataReader.IsDBNull(5)) info.BehindReason = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6)) info.CounProvFunds = dataReader.GetDouble(6);
			if(!dataReader.IsDBNull(7)) info.CityFunds = dataReader.GetDouble(7);
			if(!dataReader.IsDBNull(8)) info.RegionFunds = dataReader.GetDouble(8);
			if(!dataReader.IsDBNull(9)) info.BankLoanFunds = dataReader.GetDouble(9);
			if(!dataReader.IsDBNull(10)) info.SelfFunds = dataReader.GetDouble(10);
			if(!dataReader.IsDBNull(11)) info.Total = dataReader.GetDouble(11);
			if(!dataReader.IsDBNull(12)) info.CounProvFunds1 = dataReader.GetDouble(12);
			if(!dataReader.IsDBNull(13)) info.CityFunds1 = dataReader.GetDouble(13);
			if(!dataReader.IsDBNull(14)) info.RegionFunds1 = dataReader.GetDouble(14);
			if(!dataReader.IsDBNull(15)) info.BankLoanFunds1 = dataReader.GetDouble(15);
			if(!dataReader.IsDBNull(16)) info.SelfFunds1 = dataReader.GetDouble(16);
			if(!dataReader.IsDBNull(17)) info.Total1 = dataReader.GetDouble(17);
			if(!dataReader.IsDBNull(18)) info.NewProduct = dataReader.GetInt32(18);
			if(!dataReader.IsDBNull(19)) info.NewProduct1 = dataReader.GetInt32(19);
			if(!dataReader.IsDBNull(20)) info.NewTechnique = dataReader.GetInt32(20);
			if(!dataReader.IsDBNull(21)) info.NewTechnique1 = dataReader.GetInt32(21);
			if(!dataReader.IsDBNull(22)) info.NewMaterials = dataReader.GetInt32(22);
			if(!dataReader.IsDBNull(23)) info.NewMaterials1 = dataReader.GetInt32(23);
			if(!dataReader.IsDBNull(24)) info.NewDevices = dataReader.GetInt32(24);
			if(!dataReader.IsDBNull(25)) info.NewDevices1 = dataReader.GetInt32(25);
			if(!dataReader.IsDBNull(26)) info.NewAnimal = dataReader.GetInt32(26);
			if(!dataReader.IsDBNull(27)) info.NewAnimal1 = dataReader.GetInt32(27);
			if(!dataReader.IsDBNull(28)) info.Standards = dataReader.GetInt32(28);
			if(!dataReader.IsDBNull(29)) info.Standards1 = dataReader.GetInt32(29);
			if(!dataReader.IsDBNull(30)) info.Paper = dataReader.GetInt32(30);
			if(!dataReader.IsDBNull(31)) info.Paper1 = dataReader.GetInt32(31);
			if(!dataReader.IsDBNull(32)) info.HPublication = dataReader.GetInt32(32);
			if(!dataReader.IsDBNull(33)) info.HPublication1 = dataReader.GetInt32(33);
			if(!dataReader.IsDBNull(34)) info.Fpublication = dataReader.GetInt32(34);
			if(!dataReader.IsDBNull(35)) info.Fpublication1 = dataReader.GetInt32(35);
			if(!dataReader.IsDBNull(36)) info.ApplyFPatent = dataReader.GetInt32(36);
			if(!dataReader.IsDBNull(37)) info.ApplyFPatent1 = dataReader.GetInt32(37);
			if(!dataReader.IsDBNull(38)) info.ApplyHPatent = dataReader.GetInt32(38);
			if(!dataReader.IsDBNull(39)) info.ApplyHPatent1 = dataReader.GetInt32(39);
			if(!dataReader.IsDBNull(40)) info.AppjyIPatent = dataReader.GetInt32(40);
			if(!dataReader.IsDBNull(41)) info.AppjyIPatent1 = dataReader.GetInt32(41);
			if(!dataReader.IsDBNull(42)) info.GrantFPatent = dataReader.GetInt32(42);
			if(!dataReader.IsDBNull(43)) info.GrantFPatent1 = dataReader.GetInt32(43);
			if(!dataReader.IsDBNull(44)) info.GrantHPatent = dataReader.GetInt32(44);
			if(!dataReader.IsDBNull(45)) info.GrantHPatent1 = dataReader.GetInt32(45);
			if(!dataReader.IsDBNull(46)) info.GrantIPatent = dataReader.GetInt32(46);
			if(!dataReader.IsDBNull(47)) info.GrantIPatent1 = dataReader.GetInt32(47);
			if(!dataReader.IsDBNull(48)) info.PostDoctoral = dataReader.GetInt32(48);
			if(!dataReader.IsDBNull(49)) info.PostDoctoral1 = dataReader.GetInt32(49);
			if(!dataReader.IsDBNull(50)) info.Doctor = dataReader.GetInt32(50);
			if(!dataReader.IsDBNull(51)) info.Doctor1 = dataReader.GetInt32(51);
			if(!dataReader.IsDBNull(52)) info.Master = dataReader.GetInt32(52);
			if(!dataReader.IsDBNull(53)) info.Master1 = dataReader.GetInt32(53);
			if(!dataReader.IsDBNull(54)) info.Prize = dataReader.GetInt32(54);
			if(!dataReader.IsDBNull(55)) info.Prize1 = dataReader.GetInt32(55);
			if(!dataReader.IsDBNull(56)) info.CountryPrize = dataReader.GetInt32(56);
			if(!dataReader.IsDBNull(57)) info.CountryPrize1 = dataReader.GetInt32(57);
			if(!dataReader.IsDBNull(58)) info.ProvincePrize = dataReader.GetInt32(58);
			if(!dataReader.IsDBNull(59)) info.ProvincePrize1 = dataReader.GetInt32(59);
			if(!dataReader.IsDBNull(60)) info.Certificate = dataReader.GetInt32(60);
			if(!dataReader.IsDBNull(61)) info.Certificate1 = dataReader.GetInt32(61);
			if(!dataReader.IsDBNull(62)) info.SoftPatent = dataReader.GetInt32(62);
			if(!dataReader.IsDBNull(63)) info.SoftPatent1 = dataReader.GetInt32(63);
			// The last twelve columns switch back to GetDouble. If a column's type changes in the
			// procedure, the getter used here must change with it.
			if(!dataReader.IsDBNull(64)) info.IndustryOutput = dataReader.GetDouble(64);
			if(!dataReader.IsDBNull(65)) info.IndustryOutput1 = dataReader.GetDouble(65);
			if(!dataReader.IsDBNull(66)) info.ProfitTotal = dataReader.GetDouble(66);
			if(!dataReader.IsDBNull(67)) info.ProfitTotal1 = dataReader.GetDouble(67);
			if(!dataReader.IsDBNull(68)) info.ForeignExchange = dataReader.GetDouble(68);
			if(!dataReader.IsDBNull(69)) info.ForeignExchange1 = dataReader.GetDouble(69);
			if(!dataReader.IsDBNull(70)) info.SaleTotal = dataReader.GetDouble(70);
			if(!dataReader.IsDBNull(71)) info.SaleTotal1 = dataReader.GetDouble(71);
			if(!dataReader.IsDBNull(72)) info.TaxTotal = dataReader.GetDouble(72);
			if(!dataReader.IsDBNull(73)) info.TaxTotal1 = dataReader.GetDouble(73);
			if(!dataReader.IsDBNull(74)) info.ThisYear = dataReader.GetDouble(74);
			if(!dataReader.IsDBNull(75)) info.ThisYear1 = dataReader.GetDouble(75);

            return info;
        }
        #endregion

        #region 插入操作
        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="info">项目执行详细情况信息</param>
        /// <returns>影响记录数</returns>
        public int Insert(ProjectExecDetailsInfo info)
        {
            // Insertion is left entirely to DBBase.Insert. This overload only narrows the argument
            // to ProjectExecDetailsInfo.
            return base.Insert(info);
        }
        #endregion

        #region 修改操作
        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="info">项目执行详细情况信息</param>
        public void Update(ProjectExecDetailsInfo info)
        {
            // Like Insert, this only narrows the argument type before delegating to the base
            // class.
            base.Update(info);
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="projectexecdetailsid">项目执行情况Id</param>
        public void Delete(int projectexecdetailsid)
        {
            // The id is sent as a 4-byte SQL int named to match the delete procedure's
            // @projectexecdetailsid argument.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramprojectexecdetailsid = new SqlParameter("@projectexecdetailsid", System.Data.SqlDbType.Int, 4);
            paramprojectexecdetailsid.Value = projectexecdetailsid;
            lstParams.Add(paramprojectexecdetailsid);
            try
            {
                string spName = @"projectexecdetails_delete";

                // Any result of ExecuteNonQuery is discarded, so the caller learns of a failure
                // only through an exception.
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }

            catch (SqlException e)
            {
                // SQL errors are rethrown as ProjectException with the code 100000 plus the server
                // error number, so a server error 547 gives 100547. The SqlException is kept as
                // the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                // Other failures pass on only the stack trace text, with no code and no inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }
        #endregion

        #region 按主键ID得到项目执行详细情况信息


        /// <summary>
        /// 按主键ID得到项目执行详细情况
        /// </summary>
        /// <param name="projectexecdetailsid">项目执行情况Id</param>
        /// <returns>得到的项目执行详细情况信息</returns>
        public ProjectExecDetailsInfo GetByID(int projectexecdetailsid)
        {
            // Stays null when the procedure returns no row, so callers must check for null instead
            // of expecting an exception.
            ProjectExecDetailsInfo info = null;
            SqlDataReaderDecorator reader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramprojectexecdetailsid = new SqlParameter("@projectexecdetailsid", System.Data.SqlDbType.Int, 4);
            paramprojectexecdetailsid.Value = projectexecdetailsid;
            lstParams.Add(paramprojectexecdetailsid);
            try
            {
                string spName = @"projectexecdetails_getbyid";

                SqlDataReader dataReader = DBHelper.ExecuteReader(spName, lstParams.ToArray());
                reader = new SqlDataReaderDecorator(dataReader);

                // Only the first row is mapped, and any further rows are ignored.
                if (reader.Read())
                    info = (ProjectExecDetailsInfo)NewEntityFromReader(reader);
            }
            catch (SqlException e)
            {
                // Unlike Delete and the search methods in this class, this path shows a debug
                // dialog before it wraps the error.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // reader is still null if ExecuteReader threw, hence the check. Otherwise the
                // reader is closed on both success and failure.
                if (reader != null)
                    reader.Close();
            }
            return info;
        }
        #endregion

        #region 模糊查询

#region PageSearch

        /// <summary>
        /// Combines the fuzzy info's prefix with fuzzysearch to get the procedure name. It then
        /// passes the info's parameters, built with false, to SearchHelp, which adds the paging and
        /// sorting.
        /// </summary>
        public List<ProjectExecDetailsInfo> FuzzySearch(ProjectExecDetailsFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            // SearchHelp appends to this list in place, so the list ends up holding the filter
            // parameters and the paging parameters together.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
#endregion

        #endregion

        #region 精确查询

#region PageSearch

        /// <summary>
        /// Follows the same flow as FuzzySearch, but with the exact-match info and the search
        /// suffix.
        /// </summary>
        public List<ProjectExecDetailsInfo> Search(ProjectExecDetailsInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sort and role parameters to the caller's filter list, runs SPName and
        /// maps every returned row in order. An empty result gives an empty list, never null.
        /// Errors are wrapped the same way as in Delete.
        /// </summary>
        public List<ProjectExecDetailsInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectExecDetailsInfo> lstRet = new List<ProjectExecDetailsInfo>();

            SqlParameter paramPageIndex = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is sent only when Validation.ValidateNull returns false for it; otherwise
            // the parameter is left out of the call entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                // The declared size of 100 caps how much of the sort string is sent.
                SqlParameter paramOrderBy = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // @desc is always sent, even when no sort column was given.
            SqlParameter paramIsDesc = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // @userrole follows the same rule as @orderby and is declared with room for up to 4000
            // characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] paramList = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, paramList);

                reader = new SqlDataReaderDecorator(dataReader);

                // One entity is added per row, keeping the order the procedure returned.
                while (reader.Read())
                {
                    ProjectExecDetailsInfo info = (ProjectExecDetailsInfo)NewEntityFromReader(reader);
                    lstRet.Add(info);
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
                if (reader != null)
                    reader.Close();
            }

            return lstRet;
        }
#endregion
        #endregion

        #region 查询总记录数
        /// <summary>
        /// Runs the same fuzzysearch procedure with the same filter parameters as FuzzySearch, so
        /// the total describes the same rows the paged search draws from.
        /// </summary>
        public int GetFuzzyCount(ProjectExecDetailsFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// This is the exact-match counterpart, using the search procedure that Search uses.
        /// </summary>
        public int GetCount(ProjectExecDetailsInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter paramDoCount = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] paramList = lstParams.ToArray();


            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, paramList);
                reader = new SqlDataReaderDecorator(dataReader);

                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        count = reader.GetInt32(0);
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
                if (reader != null)
                    reader.Close();
            }

            return count;
        }
        #endregion
    }
}

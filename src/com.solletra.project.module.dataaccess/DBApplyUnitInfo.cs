/*
 * Reads and writes project unit records through stored procedures, mapping each result row onto an
 * ApplyUnitInfoInfo entity. Callers get the single shared instance from GetInstance. Insert and
 * Update pass straight to the base class, while Delete and GetByID call fixed procedures with one
 * @unitinfoid parameter. Search and FuzzySearch build the procedure name from the criteria
 * entity's prefix and hand its parameter list to SearchHelp, which appends paging, sorting and
 * role parameters and turns every row into an entity via NewEntityFromReader. GetCount and
 * GetFuzzyCount call the same procedures through GetCountHelp, which sets @docount instead of
 * sending paging parameters. Failures inside the database calls are rethrown as ProjectException,
 * with SqlException numbers offset by 100000.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
    /// 项目单位信息
	/// </summary>
	public class DBApplyUnitInfo:DBBase
	{
		/// <summary>
		/// The constructor is protected so outside code cannot create its own copies; subclasses
		/// can still reach it, and everyone else goes through GetInstance.
		/// </summary>
		protected DBApplyUnitInfo(){}
		/// <summary>
		/// Created once when the type is initialised; this one object serves every caller of
		/// GetInstance.
		/// </summary>
		static DBApplyUnitInfo instance =  new DBApplyUnitInfo(); 
		public static DBApplyUnitInfo GetInstance()
		{
			return DBApplyUnitInfo.instance;
		}

		/// <summary>
		/// Builds one ApplyUnitInfoInfo from the reader's current row by column ordinal, so the
		/// stored procedures feeding it must return columns 0 to 42 in exactly this order and with
		/// matching types; a NULL column leaves the entity property at whatever value the entity
		/// starts with.
		/// </summary>
		protected override com.solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			com.solletra.project.module.bases.ApplyUnitInfoInfo info = new com.solletra.project.module.bases.ApplyUnitInfoInfo(); 

			// Unlike every other column, column 0 is read without an IsDBNull check, so each row
			// must carry a non-NULL unit ID.
			info.UnitInfoID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))
				info.ProjectID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				info.UnitName = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				info.UnitCode = dataReader.GetString(3);
			if(!dataReader.IsDBNull(4))
				info.UnitRecomUnitID = dataReader.GetInt32(4);
            if (!dataReader.IsDBNull(5))
                info.RecommUnitID = dataReader.GetInt32(5);
            if (!dataReader.IsDBNull(6))
                info.IsRecomm = dataReader.GetString(6);
			if(!dataReader.IsDBNull(7))
				info.UnitAttri = dataReader.GetString(7);
			// Columns 8 and 28 to 33 are read with GetDouble and column 9 with GetDateTime, so the
			// procedure must return those as floating-point and date values rather than strings.
			if(!dataReader.IsDBNull(8))
				info.UnitRegcapital = dataReader.GetDouble(8);
			if(!dataReader.IsDBNull(9))
				info.UnitRegDate = dataReader.GetDateTime(9);
			if(!dataReader.IsDBNull(10))
				info.UnitAddress = dataReader.GetString(10);
			if(!dataReader.IsDBNull(11))
				info.UnitZipCode = dataReader.GetString(11);
			if(!dataReader.IsDBNull(12))
				info.UnitIndustry = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13))
                info.UnitType = dataReader.GetString(13);
			if(!dataReader.IsDBNull(14))
				info.UnitUrl = dataReader.GetString(14);
			if(!dataReader.IsDBNull(15))
				info.UnitPhone = dataReader.GetString(15);
			if(!dataReader.IsDBNull(16))
				info.UnitFax = dataReader.GetString(16);
			if(!dataReader.IsDBNull(17))
				info.UnitEmail = dataReader.GetString(17);
			if(!dataReader.IsDBNull(18))
				info.UnitHeader = dataReader.GetString(18);
			if(!dataReader.IsDBNull(19))
				info.UnitHeaderTitle = dataReader.GetString(19);
			if(!dataReader.IsDBNull(20))
				info.UnitHeaderPhone = dataReader.GetString(20);
			if(!dataReader.IsDBNull(21))
				info.UnitHeaderSex = dataReader.GetString(21);
			if(!dataReader.IsDBNull(22))
				info.UnitHeaderDuty = dataReader.GetString(22);
			if(!dataReader.IsDBNull(23))
				info.UnitFinancer = dataReader.GetString(23);
			if(!dataReader.IsDBNull(24))
				info.UnitFinancerTitle = dataReader.GetString(24);
			if(!dataReader.IsDBNull(25))
				info.UnitFinancerPhone = dataReader.GetString(25);
			if(!dataReader.IsDBNull(26))
				info.UnitFinancerSex = dataReader.GetString(26);
			if(!dataReader.IsDBNull(27))
				info.UnitFinancerDuty = dataReader.GetString(27);
			if(!dataReader.IsDBNull(28))
				info.UnitProperty = dataReader.GetDouble(28);
			if(!dataReader.IsDBNull(29))
				info.UnitSell = dataReader.GetDouble(29);
			if(!dataReader.IsDBNull(30))
				info.UnitTax = dataReader.GetDouble(30);
			if(!dataReader.IsDBNull(31))
				info.UnitFund = dataReader.GetDouble(31);
			if(!dataReader.IsDBNull(32))
				info.UnitFundP = dataReader.GetDouble(32);
			if(!dataReader.IsDBNull(33))
				info.UnitOut = dataReader.GetDouble(33);
			// Columns 34 to 37 are read as Int32, and the remaining columns up to 42 as strings.
			if(!dataReader.IsDBNull(34))
				info.UnitWorkers = dataReader.GetInt32(34);
			if(!dataReader.IsDBNull(35))
				info.UnitSenior = dataReader.GetInt32(35);
			if(!dataReader.IsDBNull(36))
				info.UnitTechnicians = dataReader.GetInt32(36);
			if(!dataReader.IsDBNull(37))
				info.UnitMiddle = dataReader.GetInt32(37);
			if(!dataReader.IsDBNull(38))
				info.UnitBank = dataReader.GetString(38);
			if(!dataReader.IsDBNull(39))
				info.UnitBankAccount = dataReader.GetString(39);
			if(!dataReader.IsDBNull(40))
				info.UnitBankName = dataReader.GetString(40);
			if(!dataReader.IsDBNull(41))
				info.UnitBankRank = dataReader.GetString(41);
			if(!dataReader.IsDBNull(42))
				info.UnitState = dataReader.GetString(42);
			// No column past 42 is read, so extra trailing columns in a result set are ignored.
			return info;
		}


		#region DB Operation

		/// <summary>
		///  添加项目单位信息
		/// </summary>
		public int Insert(com.solletra.project.module.bases.ApplyUnitInfoInfo info)
		{
            // Hands the whole entity to the base class's Insert and passes its int result through
            // unchanged.
            return base.Insert(info);
		}
		/// <summary>
		/// 修改项目单位信息
		/// </summary>
		public void Update(com.solletra.project.module.bases.ApplyUnitInfoInfo info)
		{
            // Delegates entirely to the base class's Update; nothing is returned to the caller.
            base.Update(info);
		}

		/// <summary>
		/// 根据单位ID删除单位信息
		/// </summary>
		/// <param name="unitinfoid">要删除的项目单位ID</param>
		public void Delete(int unitinfoid)
		{
			// Builds a one-item list holding @unitinfoid as a 4-byte SQL int.
			List <SqlParameter> sqlParams=new List<SqlParameter>();
			SqlParameter parameter =new SqlParameter("@unitinfoid", SqlDbType.Int,4);
			parameter.Value =unitinfoid;

			sqlParams.Add(parameter);
			try
			{
				string strSql = "applyunitinfo_delete";
				// The parameter list itself is passed here, not an array, unlike GetByID and the
				// search helpers, which pass ToArray() results.
				DBHelper.ExecuteNonQuery(strSql,sqlParams);
			}
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Delete shows a debug dialog for the exception before wrapping it; GetByID and
                // the search methods rethrow without doing so.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
                // SQL errors keep the original as the inner exception and get code 100000 plus the
                // server error number, so for example error 547 becomes 100547.
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
			catch(Exception ex)
			{
				com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(ex);
                // Any other failure is wrapped with only its stack trace text, with no offset code
                // or inner exception passed.
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}

		}

		/// <summary>
		/// 根据项目单位ID取单位信息
		/// </summary>
		/// <param name="unitinfoid">项目单位ID</param>
		/// <returns>ApplyUnitInfoInfo</returns>
        public com.solletra.project.module.bases.ApplyUnitInfoInfo GetByID(int unitinfoid)
		{
            // Stays null when the procedure returns no row, so callers must check for null rather
            // than expect an exception.
            com.solletra.project.module.bases.ApplyUnitInfoInfo info=null;
			SqlDataReaderDecorator dataReader=null;

			List<SqlParameter> sqlParams=new List<SqlParameter>();
			SqlParameter parameter =new SqlParameter("@unitinfoid", SqlDbType.Int,4);
			parameter.Value =unitinfoid;
			sqlParams.Add(parameter);
			try
			{		
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader("applyunitinfo_getbyid", sqlParams.ToArray());
				dataReader=new SqlDataReaderDecorator(reader);
				// Only the first row is mapped; any further rows the procedure returns are
				// ignored.
				if(dataReader.Read())
				{
                    info = (com.solletra.project.module.bases.ApplyUnitInfoInfo)(NewEntityFromReader(dataReader));
				}
			}
			catch(System.Data.SqlClient.SqlException ex)
			{
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch(Exception ex)
			{
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				// dataReader is still null if ExecuteReader threw, so the close runs only when a
				// decorator was actually created.
				if(dataReader!=null)
					dataReader.Close();
			}
			return info;
		}

		#endregion
		#region Search


		/// <summary>
		/// 按照模糊查询条件SearchInfo和指定的条数返回查询结果
		/// </summary>
		/// <param name="info">查询条件实体</param>
		/// <param name="pageIndex">从1开始，0则查询全部</param>
		/// <param name="pageSize">每页数量，0则查询全部</param>
		/// <param name="orderBy">按指定字段排序</param>
		/// <param name="isDesc">是否降序</param>
        /// <param name="userRole">当前用户角色</param>
		/// <returns>List ApplyUnitInfoInfo</returns>
        public List<com.solletra.project.module.bases.ApplyUnitInfoInfo> FuzzySearch(com.solletra.project.module.bases.ApplyUnitInfoFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			// The procedure name comes from the fuzzy criteria entity's prefix, joined by
			// GetSPName with the suffix fuzzysearch; GetFuzzyCount builds the same name, so one
			// procedure answers both the page and the count.
			string prefix = info.GetSPPrefix();
		    string strSql= GetSPName(prefix,"fuzzysearch");
			// The list is built fresh here because SearchHelp appends paging and sorting
			// parameters to whatever list it receives.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);			
			return SearchHelp(strSql,lstParams,pageIndex,pageSize,orderBy,isDesc,userRole);
		}
		/// <summary>
		/// 按照查询条件SearchInfo和指定的条数返回查询结果
		/// </summary>
		/// <param name="info">查询条件实体</param>
		/// <param name="pageIndex">从1开始，0则查询全部</param>
		/// <param name="pageSize">每页数量，0则查询全部</param>
		/// <param name="orderBy">按指定字段排序</param>
		/// <param name="isDesc">是否降序</param>
        /// <param name="userRole">当前用户角色</param>
		/// <returns>List ApplyUnitInfoInfo</returns>
        public List<com.solletra.project.module.bases.ApplyUnitInfoInfo> Search(com.solletra.project.module.bases.ApplyUnitInfoInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string prefix = info.GetSPPrefix();
		    // Same path as FuzzySearch, but with the plain criteria entity and the search suffix,
		    // which GetCount also uses.
		    string strSql= GetSPName(prefix,"search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(strSql,lstParams,pageIndex,pageSize,orderBy,isDesc,userRole);
		}

		/// <summary>
        /// 按照指定的条数返回查询结果
		/// </summary>
		/// <param name="SPName">存储过程名称</param>
		/// <param name="lstParams">参数列表</param>
		/// <param name="pageIndex">从1开始，0则查询全部</param>
		/// <param name="pageSize">每页数量，0则查询全部</param>
		/// <param name="orderBy">按指定字段排序</param>
		/// <param name="isDesc">是否降序</param>
        /// <param name="userRole">当前用户角色</param>
		/// <returns>List ApplyUnitInfoInfo</returns>
        public List<com.solletra.project.module.bases.ApplyUnitInfoInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Returned empty, never null, when no rows match.
            List<com.solletra.project.module.bases.ApplyUnitInfoInfo> LstInfo = new List<com.solletra.project.module.bases.ApplyUnitInfoInfo>();

            // @pageindex and @pagesize are always appended, even when 0, and the caller's list is
            // changed in place, so passing the same list twice would add them a second time.
            SqlParameter pageindex = new SqlParameter("@pageindex", SqlDbType.Int);
            pageindex.Value = pageIndex;
            lstParams.Add(pageindex);

            SqlParameter pagesize = new SqlParameter("@pagesize", SqlDbType.Int);
			pagesize.Value = pageSize;
			lstParams.Add(pagesize);

            // @orderby is only added when ValidateNull does not flag orderBy; otherwise the
            // parameter is left out of the call altogether.
            if (!com.solletra.project.module.utility.Validation.ValidateNull(orderBy))
            {
                SqlParameter paraOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paraOrderBy.Value = orderBy;
                lstParams.Add(paraOrderBy);
            }

            // @desc is always sent, so the procedure receives a sort direction on every call,
            // false included.
            SqlParameter paraIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paraIsDesc.Value = isDesc;
            lstParams.Add(paraIsDesc);

            // @userrole follows the same rule as @orderby and is omitted when ValidateNull flags
            // it.
            if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }

            // The array is a snapshot of the list at this point; later changes to lstParams do not
            // reach the command.
            SqlParameter[] spParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes a separate entity in result order; the ordering comes from the
                // procedure, not from this loop.
                while (dataReader.Read())
                {
                    com.solletra.project.module.bases.ApplyUnitInfoInfo LocInfo = (com.solletra.project.module.bases.ApplyUnitInfoInfo)(NewEntityFromReader(dataReader));
                    LstInfo.Add(LocInfo);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closing in finally releases the reader whether mapping succeeds or throws
                // partway; if it throws, the partly filled list is discarded along with the
                // exception.
                if (dataReader != null)
                    dataReader.Close();
            }
			return LstInfo;
		}

        /// <summary>
		/// 按照模糊查询条件返回查询结果
		/// </summary>
        /// <param name="info">查询条件实体</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>返回查询结果集总条数</returns>
        public int GetFuzzyCount(com.solletra.project.module.bases.ApplyUnitInfoFuzzyInfo info, string userRole)
        {
            // Reuses the fuzzysearch procedure that FuzzySearch calls; GetCountHelp switches it to
            // counting with @docount instead of sending paging parameters.
            string prefix = info.GetSPPrefix();
            string strSql = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(strSql, lstParams, userRole);
        }
        /// <summary>
        /// 按照查询条件返回查询结果
        /// </summary>
        /// <param name="info">查询条件实体</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>返回查询结果集总条数</returns>
        public int GetCount(com.solletra.project.module.bases.ApplyUnitInfoInfo info, string userRole)
        {
            // Counts through the search procedure, mirroring Search with the plain criteria
            // entity.
            string prefix = info.GetSPPrefix();
            string strSql = GetSPName(prefix,"search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(strSql, lstParams, userRole);
        }

        /// <summary>
        /// 按照指定的条数返回查询结果总数
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">参数列表</param>
        /// <param name="userRole">当前用户角色</param>
        /// <returns>返回查询结果集总条数</returns>
        private int GetCountHelp(string SPName, List <SqlParameter> lstParams,  string userRole)
		{
			// Stays 0 when the procedure returns no rows or only NULL in column 0.
			int intTotalCount=0;			

			//---获取带查询字段的总的符合条件的结果条数为：intTotalCount
			SqlParameter docount = new SqlParameter("@docount", SqlDbType.Bit);
			// @docount is always true here and SearchHelp never sends it, while no @pageindex,
			// @pagesize, @orderby or @desc is added, so a count call differs from a page call in
			// exactly these parameters.
			docount.Value = true;
			lstParams.Add(docount);

            if (!com.solletra.project.module.utility.Validation.ValidateNull(userRole))
            {
                SqlParameter paraUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paraUserRole.Value = userRole;
                lstParams.Add(paraUserRole);
            }

			SqlParameter[] spParams = lstParams.ToArray();

			SqlDataReaderDecorator dataReader = null;
			try
			{
				System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader(SPName, spParams);
				dataReader = new SqlDataReaderDecorator(reader);
				// Every row is read and the last non-NULL first-column value wins; for rows 12
				// then NULL, the result stays 12.
				while(dataReader.Read())
				{
					if(!dataReader.IsDBNull(0))
						intTotalCount = dataReader.GetInt32(0);
				}
			}
			catch(System.Data.SqlClient.SqlException ex)
			{
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}
			catch(Exception ex)
			{
                throw new com.solletra.project.module.utility.ProjectException(com.solletra.project.module.utility.StackTraceUtil.getStackTrace(ex));
			}
			finally
			{
				if (dataReader != null)
					dataReader.Close();
			}
			return intTotalCount;			
		}
		#endregion
	}
}

/*
 * Reads and writes development center budget records. A single shared instance maps result rows
 * from stored procedures onto TblDevCenterBudgetInfo by column position. Insert and Update are
 * passed to DBBase; Delete, GetByID, Search and GetCount call named stored procedures through
 * DBHelper. Search and GetCount use the same "search" procedure: Search adds paging and sort
 * parameters, and GetCount adds @docount. Failures come back as ProjectException, and a
 * SqlException carries the code 100000 plus its Number.
 */
using System; 
using System.Collections.Generic; 
using System.Text; 
using System.Data; 
using System.Data.SqlClient; 
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin; 

namespace com.solletra.project.module.dataaccess 
{ 
	/// <summary> 
	/// 开发中心预算数据访问操作类 
	/// </summary> 
	public class DBTblDevCenterBudget : DBBase 
	{ 
		/// <summary>
		/// The instance is created when the type is initialised and is shared by every caller; the
		/// class declares no instance fields of its own.
		/// </summary>
		private static DBTblDevCenterBudget instance = new DBTblDevCenterBudget();
		/// <summary>
		/// The constructor is protected, so outside code must use GetInstance, while subclasses can
		/// still construct the type.
		/// </summary>
		protected DBTblDevCenterBudget() { }

		public static DBTblDevCenterBudget GetInstance() 
		{
			// Every call returns the same object, so callers must not expect a fresh instance per
			// operation.
			return instance;
		}

		/// <summary> 
		/// 把dataReader对象映射到开发中心预算对象 
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns></returns> 
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader) 
		{ 
			// Columns are read by ordinal position, not by name, so each procedure feeding this
			// method must return exactly this order of 119 columns (0 to 118); a reordered or
			// inserted column would shift every later value into the wrong property or fail the
			// typed read. When a column is NULL its property keeps whatever default the
			// TblDevCenterBudgetInfo constructor gives it.
			TblDevCenterBudgetInfo info = new TblDevCenterBudgetInfo(); 
			// Column 0 is the only one read with no IsDBNull check, so the query is expected to
			// always return a non-null id there.
			info.BudgetID = dataReader.GetInt32(0); 
            if(!dataReader.IsDBNull(1)) info.ProID = dataReader.GetInt32(1); 
            if(!dataReader.IsDBNull(2)) info.BudgetAll = dataReader.GetDouble(2); 
            if(!dataReader.IsDBNull(3)) info.AlreadySum = dataReader.GetDouble(3); 
            if(!dataReader.IsDBNull(4)) info.AlreadyGovSum = dataReader.GetDouble(4); 
            if(!dataReader.IsDBNull(5)) info.AlreadyCityKJJSum = dataReader.GetDouble(5); 
            if(!dataReader.IsDBNull(6)) info.AlreadyQuKJJSum = dataReader.GetDouble(6); 
            if(!dataReader.IsDBNull(7)) info.AlreadySelfSum = dataReader.GetDouble(7); 
            if(!dataReader.IsDBNull(8)) info.AlreadySelfHave = dataReader.GetDouble(8); 
            if(!dataReader.IsDBNull(9)) info.AlreadySelfBank = dataReader.GetDouble(9); 
            if(!dataReader.IsDBNull(10)) info.AlreadySelfOther = dataReader.GetDouble(10); 
            if(!dataReader.IsDBNull(11)) info.NewAddSum = dataReader.GetDouble(11); 
            if(!dataReader.IsDBNull(12)) info.NewAddGovSum = dataReader.GetDouble(12); 
            if(!dataReader.IsDBNull(13)) info.NewAddCityKJJSum = dataReader.GetDouble(13); 
            if(!dataReader.IsDBNull(14)) info.NewAddQuKJJSum = dataReader.GetDouble(14); 
            if(!dataReader.IsDBNull(15)) info.NewAddSelfSum = dataReader.GetDouble(15); 
            if(!dataReader.IsDBNull(16)) info.NewAddSelfHaveSum = dataReader.GetDouble(16); 
            if(!dataReader.IsDBNull(17)) info.NewAddSelfBankSum = dataReader.GetDouble(17); 
            if(!dataReader.IsDBNull(18)) info.NewAddSelfOtherSum = dataReader.GetDouble(18); 
            // Columns 19 to 45 form three yearly blocks of nine: year (Int32), then total,
            // government, city, district, own-funds total, own, bank and other amounts. The first,
            // second and third year columns are therefore at 19, 28 and 37.
            if(!dataReader.IsDBNull(19)) info.NewAddFirstYear = dataReader.GetInt32(19); 
            if(!dataReader.IsDBNull(20)) info.NewAddFirstSum = dataReader.GetDouble(20); 
            if(!dataReader.IsDBNull(21)) info.NewAddFirstGovSum = dataReader.GetDouble(21); 
            if(!dataReader.IsDBNull(22)) info.NewAddFirstCityKJJ = dataReader.GetDouble(22); 
            if(!dataReader.IsDBNull(23)) info.NewAddFirstQuKJJ = dataReader.GetDouble(23); 
            if(!dataReader.IsDBNull(24)) info.NewAddFirstSelfSum = dataReader.GetDouble(24); 
            if(!dataReader.IsDBNull(25)) info.NewAddFirstSelfHave = dataReader.GetDouble(25); 
            if(!dataReader.IsDBNull(26)) info.NewAddFirstSelfBank = dataReader.GetDouble(26); 
            if(!dataReader.IsDBNull(27)) info.NewAddFirstSelfOther = dataReader.GetDouble(27); 
            if(!dataReader.IsDBNull(28)) info.NewAddSecondYear = dataReader.GetInt32(28); 
            if(!dataReader.IsDBNull(29)) info.NewAddSecondSum = dataReader.GetDouble(29); 
            if(!dataReader.IsDBNull(30)) info.NewAddSecondGovSum = dataReader.GetDouble(30); 
            if(!dataReader.IsDBNull(31)) info.NewAddSecondCityKJJ = dataReader.GetDouble(31); 
            if(!dataReader.IsDBNull(32)) info.NewAddSecondQuKJJ = dataReader.GetDouble(32); 
            if(!dataReader.IsDBNull(33)) info.NewAddSecondSelfSum = dataReader.GetDouble(33); 
            if(!dataReader.IsDBNull(34)) info.NewAddSecondSelfHave = dataReader.GetDouble(34); 
            if(!dataReader.IsDBNull(35)) info.NewAddSecondSelfBank = dataReader.GetDouble(35); 
            if(!dataReader.IsDBNull(36)) info.NewAddSecondSelfOther = dataReader.GetDouble(36); 
            if(!dataReader.IsDBNull(37)) info.NewAddThirdYear = dataReader.GetInt32(37); 
            if(!dataReader.IsDBNull(38)) info.NewAddThirdSum = dataReader.GetDouble(38); 
            if(!dataReader.IsDBNull(39)) info.NewAddThirdGovSum = dataReader.GetDouble(39); 
            if(!dataReader.IsDBNull(40)) info.NewAddThirdCityKJJ = dataReader.GetDouble(40); 
            if(!dataReader.IsDBNull(41)) info.NewAddThirdQuKJJ = dataReader.GetDouble(41); 
            if(!dataReader.IsDBNull(42)) info.NewAddThirdSelfSum = dataReader.GetDouble(42); 
            if(!dataReader.IsDBNull(43)) info.NewAddThirdSelfHave = dataReader.GetDouble(43); 
            if(!dataReader.IsDBNull(44)) info.NewAddThirdSelfBank = dataReader.GetDouble(44); 
            if(!dataReader.IsDBNull(45)) info.NewAddThirdSelfOther = dataReader.GetDouble(45); 
            // Columns 46 to 115 are fourteen cost categories of five columns each: Sum, Self,
            // SelfUse (string), KJJ, KJJUse (string). Category k starts at 46 + 5k; for example
            // Other is k = 13, so it starts at 111 and its KJJUse is at 115.
            if(!dataReader.IsDBNull(46)) info.NewAddJijianSum = dataReader.GetDouble(46); 
            if(!dataReader.IsDBNull(47)) info.NewAddJijianSelf = dataReader.GetDouble(47); 
            if(!dataReader.IsDBNull(48)) info.NewAddJijianSelfUse = dataReader.GetString(48); 
            if(!dataReader.IsDBNull(49)) info.NewAddJijianKJJ = dataReader.GetDouble(49); 
            if(!dataReader.IsDBNull(50)) info.NewAddJijianKJJUse = dataReader.GetString(50); 
            if(!dataReader.IsDBNull(51)) info.NewAddRenyuanSum = dataReader.GetDouble(51); 
            if(!dataReader.IsDBNull(52)) info.NewAddRenyuanSelf = dataReader.GetDouble(52); 
            if(!dataReader.IsDBNull(53)) info.NewAddRenyuanSelfUse = dataReader.GetString(53); 
            if(!dataReader.IsDBNull(54)) info.NewAddRenyuanKJJ = dataReader.GetDouble(54); 
            if(!dataReader.IsDBNull(55)) info.NewAddRenyuanKJJUse = dataReader.GetString(55); 
            if(!dataReader.IsDBNull(56)) info.NewAddFuzerenSum = dataReader.GetDouble(56); 
            if(!dataReader.IsDBNull(57)) info.NewAddFuzerenSelf = dataReader.GetDouble(57); 
            if(!dataReader.IsDBNull(58)) info.NewAddFuzerenSelfUse = dataReader.GetString(58); 
            if(!dataReader.IsDBNull(59)) info.NewAddFuzerenKJJ = dataReader.GetDouble(59); 
            if(!dataReader.IsDBNull(60)) info.NewAddFuzerenKJJUse = dataReader.GetString(60); 
            if(!dataReader.IsDBNull(61)) info.NewAddDeveloperSum = dataReader.GetDouble(61); 
            if(!dataReader.IsDBNull(62)) info.NewAddDeveloperSelf = dataReader.GetDouble(62); 
            if(!dataReader.IsDBNull(63)) info.NewAddDeveloperSelfUse = dataReader.GetString(63); 
            if(!dataReader.IsDBNull(64)) info.NewAddDeveloperKJJ = dataReader.GetDouble(64); 
            if(!dataReader.IsDBNull(65)) info.NewAddDeveloperKJJUse = dataReader.GetString(65); 
            if(!dataReader.IsDBNull(66)) info.NewAddEquipSum = dataReader.GetDouble(66); 
            if(!dataReader.IsDBNull(67)) info.NewAddEquipSelf = dataReader.GetDouble(67); 
            if(!dataReader.IsDBNull(68)) info.NewAddEquipSelfUse = dataReader.GetString(68); 
            if(!dataReader.IsDBNull(69)) info.NewAddEquipKJJ = dataReader.GetDouble(69); 
            if(!dataReader.IsDBNull(70)) info.NewAddEquipKJJUse = dataReader.GetString(70); 
            if(!dataReader.IsDBNull(71)) info.NewAddGouzhiSum = dataReader.GetDouble(71); 
            if(!dataReader.IsDBNull(72)) info.NewAddGouzhiSelf = dataReader.GetDouble(72); 
            if(!dataReader.IsDBNull(73)) info.NewAddGouzhiSelfUse = dataReader.GetString(73); 
            if(!dataReader.IsDBNull(74)) info.NewAddGouzhiKJJ = dataReader.GetDouble(74); 
            if(!dataReader.IsDBNull(75)) info.NewAddGouzhiKJJUse = dataReader.GetString(75); 
            if(!dataReader.IsDBNull(76)) info.NewAddShizhiSum = dataReader.GetDouble(76); 
            if(!dataReader.IsDBNull(77)) info.NewAddShizhiSelf = dataReader.GetDouble(77); 
            if(!dataReader.IsDBNull(78)) info.NewAddShizhiSelfUse = dataReader.GetString(78); 
            if(!dataReader.IsDBNull(79)) info.NewAddShizhiKJJ = dataReader.GetDouble(79); 
            if(!dataReader.IsDBNull(80)) info.NewAddShizhiKJJUse = dataReader.GetString(80); 
            if(!dataReader.IsDBNull(81)) info.NewAddCailiaoSum = dataReader.GetDouble(81); 
            if(!dataReader.IsDBNull(82)) info.NewAddCailiaoSelf = dataReader.GetDouble(82); 
            if(!dataReader.IsDBNull(83)) info.NewAddCailiaoSelfUse = dataReader.GetString(83); 
            if(!dataReader.IsDBNull(84)) info.NewAddCailiaoKJJ = dataReader.GetDouble(84); 
            if(!dataReader.IsDBNull(85)) info.NewAddCailiaoKJJUse = dataReader.GetString(85); 
            if(!dataReader.IsDBNull(86)) info.NewAddYihaopinSum = dataReader.GetDouble(86); 
            if(!dataReader.IsDBNull(87)) info.NewAddYihaopinSelf = dataReader.GetDouble(87); 
            if(!dataReader.IsDBNull(88)) info.NewAddYihaopinSelfUse = dataReader.GetString(88); 
            if(!dataReader.IsDBNull(89)) info.NewAddYihaopinKJJ = dataReader.GetDouble(89); 
            if(!dataReader.IsDBNull(90)) info.NewAddYihaopinKJJUse = dataReader.GetString(90); 
            if(!dataReader.IsDBNull(91)) info.NewAddDongliSum = dataReader.GetDouble(91); 
            if(!dataReader.IsDBNull(92)) info.NewAddDongliSelf = dataReader.GetDouble(92); 
            if(!dataReader.IsDBNull(93)) info.NewAddDongliSelfUse = dataReader.GetString(93); 
            if(!dataReader.IsDBNull(94)) info.NewAddDongliKJJ = dataReader.GetDouble(94); 
            if(!dataReader.IsDBNull(95)) info.NewAddDongliKJJUse = dataReader.GetString(95); 
            if(!dataReader.IsDBNull(96)) info.NewAddWaixieSum = dataReader.GetDouble(96); 
            if(!dataReader.IsDBNull(97)) info.NewAddWaixieSelf = dataReader.GetDouble(97); 
            if(!dataReader.IsDBNull(98)) info.NewAddWaixieSelfUse = dataReader.GetString(98); 
            if(!dataReader.IsDBNull(99)) info.NewAddWaixieKJJ = dataReader.GetDouble(99); 
            if(!dataReader.IsDBNull(100)) info.NewAddWaixieKJJUse = dataReader.GetString(100); 
            if(!dataReader.IsDBNull(101)) info.NewAddMeetingSum = dataReader.GetDouble(101); 
            if(!dataReader.IsDBNull(102)) info.NewAddMeetingSelf = dataReader.GetDouble(102); 
            if(!dataReader.IsDBNull(103)) info.NewAddMeetingSelfUse = dataReader.GetString(103); 
            if(!dataReader.IsDBNull(104)) info.NewAddMeetingKJJ = dataReader.GetDouble(104); 
            if(!dataReader.IsDBNull(105)) info.NewAddMeetingKJJUse = dataReader.GetString(105); 
            if(!dataReader.IsDBNull(106)) info.NewAddManageSum = dataReader.GetDouble(106); 
            if(!dataReader.IsDBNull(107)) info.NewAddManageSelf = dataReader.GetDouble(107); 
            if(!dataReader.IsDBNull(108)) info.NewAddManageSelfUse = dataReader.GetString(108); 
            if(!dataReader.IsDBNull(109)) info.NewAddManageKJJ = dataReader.GetDouble(109); 
            if(!dataReader.IsDBNull(110)) info.NewAddManageKJJUse = dataReader.GetString(110); 
            if(!dataReader.IsDBNull(111)) info.NewAddOtherSum = dataReader.GetDouble(111); 
            if(!dataReader.IsDBNull(112)) info.NewAddOtherSelf = dataReader.GetDouble(112); 
            if(!dataReader.IsDBNull(113)) info.NewAddOtherSelfUse = dataReader.GetString(113); 
            if(!dataReader.IsDBNull(114)) info.NewAddOtherKJJ = dataReader.GetDouble(114); 
            if(!dataReader.IsDBNull(115)) info.NewAddOtherKJJUse = dataReader.GetString(115); 
            // The last three totals are taken as stored in the row; nothing here checks them
            // against the per-category values above.
            if(!dataReader.IsDBNull(116)) info.NewAddAllSum = dataReader.GetDouble(116); 
            if(!dataReader.IsDBNull(117)) info.NewAddAllSelfSum = dataReader.GetDouble(117); 
            if(!dataReader.IsDBNull(118)) info.NewAddAllKJJSum = dataReader.GetDouble(118); 
            return info; 
		} 
		/// <summary> 
		/// 插入开发中心预算信息 
		/// </summary> 
		/// <param name="info"></param> 
		public int Insert(TblDevCenterBudgetInfo info) 
		{
			// Insertion is handled entirely by DBBase; the int result is passed back unchanged.
			return base.Insert(info);
		}
		/// <summary> 
		/// 修改开发中心预算信息 
		/// </summary> 
		/// <param name="info"></param> 
		public void Update(TblDevCenterBudgetInfo info) 
		{
			// The update is done by DBBase, and this wrapper adds nothing beyond the typed
			// parameter.
			base.Update(info);
		}

        #region 删除开发中心预算信息
        /// <summary> 
        /// 删除开发中心预算信息 
        /// </summary> 
        /// <param name="budgetid"></param> 
        public void Delete(int budgetid) 
        { 
            // The parameter list goes to the delete procedure; its name must match @budgetid as
            // the procedure declares it.
            List<SqlParameter> lstParams = new List<SqlParameter>(); 
            //SP参数赋值 
            SqlParameter pbudgetid = new SqlParameter("@budgetid", SqlDbType.Int, 4); 
            // The id is sent as a 4-byte Int, matching the C# int argument.
            pbudgetid.Value = budgetid; 
            lstParams.Add(pbudgetid); 
            try 
            { 
                string sSPName = "tbldevcenterbudget_delete"; 
                // The affected row count is not checked, so deleting an id that does not exist
                // passes silently here.
                DBHelper.ExecuteNonQuery(sSPName, lstParams); 
           } 
            catch (SqlException sqlException) 
            { 
                // Delete shows a debug dialog before wrapping the error; GetByID, SearchHelp and
                // GetCountHelp wrap without it.
                ApplicationLog.ShowDebugDialog(sqlException); 
                // The SQL error number is offset by 100000 to form the ProjectException code; for
                // example, a SqlException with Number 50000 becomes code 150000. The original
                // exception is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException); 
            } 
            catch (Exception ex) 
            { 
                ApplicationLog.ShowDebugDialog(ex); 
                // Exceptions that are not from SQL are wrapped with their stack trace text only,
                // with no numeric code and no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
            } 
        }
        #endregion
 
		#region GetByID
		/// <summary> 
		/// 按ID查询开发中心预算信息 
		/// </summary> 
		/// <param name="budgetid"></param> 
		/// <returns></returns> 
		public TblDevCenterBudgetInfo GetByID(int budgetid) 
		{ 
			// This stays null when the procedure returns no row, so callers must check for null
			// rather than expect an exception.
			TblDevCenterBudgetInfo info = null; 
			SqlDataReaderDecorator dataReader = null; 
			List<SqlParameter> lstParams = new List<SqlParameter>(); 
			//SP参数赋值 
            SqlParameter pbudgetid = new SqlParameter("@budgetid", SqlDbType.Int, 4); 
            pbudgetid.Value = budgetid; 
            lstParams.Add(pbudgetid); 
			string sSPName = "tbldevcenterbudget_getbyid"; 
			try 
			{ 
				// Unlike Delete, this passes the parameters as an array to ExecuteReader.
				SqlDataReader reader = DBHelper.ExecuteReader(sSPName, lstParams.ToArray()); 
				dataReader = new SqlDataReaderDecorator(reader); 
				// Only the first row is mapped; any further rows are ignored.
				if (dataReader.Read()) info = (TblDevCenterBudgetInfo)NewEntityFromReader(dataReader); 
			} 
			catch (SqlException sqlException) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException); 
			} 
			catch (Exception ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
			} 
			finally 
			{ 
				// The reader is closed on both success and failure. If ExecuteReader itself
				// throws, dataReader is still null and nothing is closed here.
				if (dataReader != null) dataReader.Close(); 
			} 
			return info; 
		} 
		#endregion 
 
		#region 根据搜索条件查找对象集合 
		/// <summary> 
		/// 按搜索条件分页查询（用户角色为起始的用户Id集合） 
		/// </summary> 
		/// <param name="info"></param> 
		/// <returns></returns> 
		public List<TblDevCenterBudgetInfo> Search(TblDevCenterBudgetInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) 
		{ 
			// The procedure name is built from the entity's prefix plus "search", so the same
			// procedure also serves GetCount.
			string sSPPrefix = info.GetSPPrefix();
			string sSPName = GetSPName(sSPPrefix, "search");
			// The criteria parameters come from the entity itself; the false argument is passed
			// exactly as GetCount passes it, so both calls send the same filter set.
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			// The list is handed on and extended in place by SearchHelp.
			return SearchHelp(sSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		} 
		/// <summary> 
		/// 按搜索条件分页查询（用户角色为起始的用户Id集合） 
		/// </summary> 
		/// <param name="SPName">存储过程名称</param> 
		/// <param name="lstParams">参数列表</param> 
		/// <param name="userRole"></param>
		/// <returns></returns> 
		public List<TblDevCenterBudgetInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) 
		{
			// The caller's lstParams is modified in place. Passing the same list twice would add
			// @pageindex and the other parameters a second time, so each call needs a fresh list.
			List<TblDevCenterBudgetInfo> lstInfo = new List<TblDevCenterBudgetInfo>(); 
			//SP参数赋值 
			//分页
			SqlParameter spPageIndex = new SqlParameter("@pageindex", SqlDbType.Int); 
            // pageIndex and pageSize are not range-checked here; whether pages count from 0 or 1
            // is decided by the stored procedure.
            spPageIndex.Value = pageIndex; 
            lstParams.Add(spPageIndex);
            //每页记录数
            SqlParameter spPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            spPageSize.Value = pageSize;
            lstParams.Add(spPageSize);
            //排序字段
            if (!Validation.ValidateNull(orderBy))
            {
                // Sort expressions longer than 100 characters are cut to the declared VarChar
                // size.
                SqlParameter spOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                spOrderBy.Value = orderBy;
                lstParams.Add(spOrderBy);
            }
            //排序方式
            SqlParameter spIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            // @desc is always sent, even when no @orderby is given.
            spIsDesc.Value = isDesc;
            lstParams.Add(spIsDesc);
            //只检索给定角色下的用户
            if (!Validation.ValidateNull(userRole))
            {
                // userRole is sent as a single VarChar of up to 4000 characters; it is left out
                // when ValidateNull reports it empty.
                SqlParameter spUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                spUserRole.Value = userRole;
                lstParams.Add(spUserRole);
            }
			SqlParameter[] parameters = lstParams.ToArray();
			SqlDataReaderDecorator dataReader = null; 
			try 
			{ 
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters); 
				dataReader = new SqlDataReaderDecorator(reader); 
				// Every returned row becomes one item in order, so an empty result gives an empty
				// list, never null.
				while (dataReader.Read()) 
				{ 
					TblDevCenterBudgetInfo item = (TblDevCenterBudgetInfo)NewEntityFromReader(dataReader);
					lstInfo.Add(item); 
				} 
			} 
			catch (SqlException sqlException) 
			{ 
				// Same error wrapping as Delete: code 100000 plus the SQL error number, with the
				// original exception kept.
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException); 
			} 
			catch (Exception ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
			} 
			finally 
			{ 
				// The reader is closed even when mapping a row throws partway through the loop.
				if (dataReader != null) dataReader.Close(); 
			} 
			return lstInfo; 
		} 
 
		/// <summary> 
		/// 按搜索条件查询记数（用户角色为起始的用户Id集合） 
		/// </summary> 
		/// <param name="info"></param> 
		/// <returns></returns> 
		public int GetCount(TblDevCenterBudgetInfo info, string userRole)
		{ 
			// This uses the same "search" procedure as Search; the @docount flag added by
			// GetCountHelp is what asks for a count instead of rows.
			string sSPPrefix = info.GetSPPrefix(); 
			string sSPName = GetSPName(sSPPrefix, "search"); 
            // The filter parameters are built the same way as in Search, so the count matches the
            // rows that Search would page through.
            List<SqlParameter> lstParams = info.GetSqlParameters(false); 
			return GetCountHelp(sSPName, lstParams, userRole); 
		} 
		/// <summary> 
		/// 按搜索条件查询记数（用户角色为起始的用户Id集合） 
		/// </summary> 
		/// <param name="SPName">存储过程名称</param> 
		/// <param name="lstParams">参数列表</param> 
		/// <param name="userRole"></param>
		/// <returns></returns> 
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole) 
		{ 
			// Stays 0 when the procedure returns no rows or only NULL counts.
			int count = 0; 
			//SP参数赋值 
			SqlParameter spDoCount = new SqlParameter("@docount", SqlDbType.Bit); 
			// No paging or sort parameters are added on this path, so the count covers all
			// matching records rather than one page.
			spDoCount.Value = true; 
			lstParams.Add(spDoCount);
            //只检索给定角色下的用户
            if (!Validation.ValidateNull(userRole))
            {
                // Sent the same way as in SearchHelp, so the count and the search see the same
                // role filter.
                SqlParameter spUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                spUserRole.Value = userRole;
                lstParams.Add(spUserRole);
            }
			SqlParameter[] parameters = lstParams.ToArray(); 
			SqlDataReaderDecorator dataReader = null; 
			try 
			{ 
				SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters); 
				dataReader = new SqlDataReaderDecorator(reader); 
				// Every row is read and the last non-null first column wins; for example rows with
				// 5 then 7 give 7, while 5 then NULL gives 5.
				while (dataReader.Read()) 
				{ 
					// The first column must be an Int32 count; a NULL leaves the value from
					// earlier rows unchanged.
					if (!dataReader.IsDBNull(0)) count = dataReader.GetInt32(0); 
				} 
			} 
			catch (SqlException sqlException) 
			{ 
				// SQL failures map to code 100000 plus the error number, as in the other methods.
				throw new ProjectException(StackTraceUtil.getStackTrace(sqlException), 100000 + sqlException.Number, sqlException); 
			} 
			catch (Exception ex) 
			{ 
				throw new ProjectException(StackTraceUtil.getStackTrace(ex)); 
			} 
			finally 
			{ 
				// The reader is closed on every path once it has been opened.
				if (dataReader != null) dataReader.Close(); 
			} 
			// The count comes back as an int, taken straight from the procedure's first column.
			return count; 
		} 
		#endregion 
	} 
}

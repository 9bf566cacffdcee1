/*
 * Provides database access for technology development center records: a single shared instance
 * turns stored-procedure result rows into Tbl_TechDevCenterInfo objects, deletes or fetches one
 * record by its id, and runs paged searches and counts. Search and FuzzySearch build a procedure
 * name from the query object's prefix and GetSPName, take the object's own parameters, and pass
 * them to SearchHelp, which adds paging, ordering, direction and role parameters. GetCount and
 * GetFuzzyCount call the same procedures through GetCountHelp, sending @docount instead of the
 * paging parameters. Every reader is closed in a finally block. Failures are rethrown as
 * ProjectException, and SQL errors carry a code offset by 100000.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;


namespace com.solletra.project.module.dataaccess
{
/// <summary>
/// Inherits Insert, Update and GetSPName from DBBase and overrides NewEntityFromReader, the row
/// mapper that GetByID and SearchHelp call for each row they read.
/// </summary>
public class DBTbl_TechDevCenter : DBBase {

	#region "C.D.F"

	//static instance
	private static DBTbl_TechDevCenter instance = new DBTbl_TechDevCenter();
	/// <summary>
	/// Protected, so outside code cannot create another instance with new, while subclasses can
	/// still derive from this class.
	/// </summary>
	protected  DBTbl_TechDevCenter(){
	}
	public static DBTbl_TechDevCenter GetInstance(){
		return DBTbl_TechDevCenter.instance;
	}

	#endregion

	#region "Protected method"

	/// <summary>
	/// Maps a row by column position, not by name, so the procedure's select list must keep this
	/// exact order from 0 to 114. Each getter's type must fit the column's SQL type. Column 0 is
	/// read without a null check, so a NULL id fails here, while a NULL in any other column leaves
	/// that property at whatever value the new info object already holds.
	/// </summary>
	protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader) {
		Tbl_TechDevCenterInfo info = new Tbl_TechDevCenterInfo();

		info.ProID=dataReader.GetInt32(0);
		// This null check is repeated for every later column, so a NULL never reaches a typed
		// getter.
		if(!dataReader.IsDBNull(1)) info.ApplyCode=dataReader.GetInt32(1);
		if(!dataReader.IsDBNull(2)) info.ApplyYear=dataReader.GetInt32(2);
		// Columns 35 to 53 hold the first outlay-year block. Columns 54 to 72 repeat it in the
		// same order, shifted by 19. For example, DevOut_Other is 53 in the first block and 53 +
		// 19 = 72 in the second.
		if(!dataReader.IsDBNull(3)) info.ApplyDate=dataReader.GetDateTime(3);
		if(!dataReader.IsDBNull(4)) info.Direction=dataReader.GetString(4);
		if(!dataReader.IsDBNull(5)) info.ProName=dataReader.GetString(5);
		if(!dataReader.IsDBNull(6)) info.CorpName=dataReader.GetString(6);
		if(!dataReader.IsDBNull(7)) info.FoundDate=dataReader.GetDateTime(7);
		if(!dataReader.IsDBNull(8)) info.RegFund=dataReader.GetDouble(8);
		if(!dataReader.IsDBNull(9)) info.Faren=dataReader.GetString(9);
		if(!dataReader.IsDBNull(10)) info.FarenCode=dataReader.GetString(10);
		if(!dataReader.IsDBNull(11)) info.Address=dataReader.GetString(11);
		if(!dataReader.IsDBNull(12)) info.PostCode=dataReader.GetString(12);
		if(!dataReader.IsDBNull(13)) info.Linkman=dataReader.GetString(13);
		if(!dataReader.IsDBNull(14)) info.Mobile=dataReader.GetString(14);
		if(!dataReader.IsDBNull(15)) info.LinkTel=dataReader.GetString(15);
		if(!dataReader.IsDBNull(16)) info.Fax=dataReader.GetString(16);
		if(!dataReader.IsDBNull(17)) info.CenterLeader=dataReader.GetString(17);
		if(!dataReader.IsDBNull(18)) info.CenterTel=dataReader.GetString(18);
		if(!dataReader.IsDBNull(19)) info.CenterFax=dataReader.GetString(19);
		if(!dataReader.IsDBNull(20)) info.CenterEmail=dataReader.GetString(20);
		if(!dataReader.IsDBNull(21)) info.CorpWebsite=dataReader.GetString(21);
		// Start of the second outlay-year block; each field here sits exactly 19 positions after
		// its counterpart in the first block.
		if(!dataReader.IsDBNull(22)) info.CorpISO=dataReader.GetString(22);
		if(!dataReader.IsDBNull(23)) info.EmployeeSum=dataReader.GetInt32(23);
		if(!dataReader.IsDBNull(24)) info.TechSum=dataReader.GetInt32(24);
		if(!dataReader.IsDBNull(25)) info.DevSum=dataReader.GetInt32(25);
		if(!dataReader.IsDBNull(26)) info.Credit=dataReader.GetString(26);
		if(!dataReader.IsDBNull(27)) info.EconomyKind=dataReader.GetString(27);
		if(!dataReader.IsDBNull(28)) info.CorpKind=dataReader.GetString(28);
		if(!dataReader.IsDBNull(29)) info.Partner1st=dataReader.GetString(29);
		if(!dataReader.IsDBNull(30)) info.Per1st=dataReader.GetDouble(30);
		if(!dataReader.IsDBNull(31)) info.Partner2nd=dataReader.GetString(31);
		if(!dataReader.IsDBNull(32)) info.Per2nd=dataReader.GetDouble(32);
		if(!dataReader.IsDBNull(33)) info.Partner3rd=dataReader.GetString(33);
		if(!dataReader.IsDBNull(34)) info.Per3rd=dataReader.GetDouble(34);
		if(!dataReader.IsDBNull(35)) info.OutlayYear_PY1=dataReader.GetInt32(35);
		if(!dataReader.IsDBNull(36)) info.SaleSum_PY1=dataReader.GetDouble(36);
		if(!dataReader.IsDBNull(37)) info.DevSum_PY1=dataReader.GetDouble(37);
		if(!dataReader.IsDBNull(38)) info.DevPer_PY1=dataReader.GetDouble(38);
		if(!dataReader.IsDBNull(39)) info.DevSource_PastYear_PY1=dataReader.GetDouble(39);
		if(!dataReader.IsDBNull(40)) info.DevSource_Beforetax_PY1=dataReader.GetDouble(40);
		// Columns 73 to 89 are staff head counts read as Int32, mixed with three ratios (81 and 86
		// shown here, 96 later) read as Double.
		if(!dataReader.IsDBNull(41)) info.DevSource_BeforetaxPer_PY1=dataReader.GetDouble(41);
		if(!dataReader.IsDBNull(42)) info.DevSource_ByGov_PY1=dataReader.GetDouble(42);
		if(!dataReader.IsDBNull(43)) info.DevSource_Horizon_PY1=dataReader.GetDouble(43);
		if(!dataReader.IsDBNull(44)) info.DevSource_Other_PY1=dataReader.GetDouble(44);
		if(!dataReader.IsDBNull(45)) info.DevOutSum_PY1=dataReader.GetDouble(45);
		if(!dataReader.IsDBNull(46)) info.DevOut_BaseBuild_PY1=dataReader.GetDouble(46);
		if(!dataReader.IsDBNull(47)) info.DevOut_Salary_PY1=dataReader.GetDouble(47);
		if(!dataReader.IsDBNull(48)) info.DevOut_BuyEquip_PY1=dataReader.GetDouble(48);
		if(!dataReader.IsDBNull(49)) info.DevOut_Test_PY1=dataReader.GetDouble(49);
		if(!dataReader.IsDBNull(50)) info.DevOut_BuyNoegenetic_PY1=dataReader.GetDouble(50);
		if(!dataReader.IsDBNull(51)) info.DevOut_Consign_PY1=dataReader.GetDouble(51);
		if(!dataReader.IsDBNull(52)) info.DevOut_Manage_PY1=dataReader.GetDouble(52);
		if(!dataReader.IsDBNull(53)) info.DevOut_Other_PY1=dataReader.GetDouble(53);
		if(!dataReader.IsDBNull(54)) info.OutlayYear_PY2=dataReader.GetInt32(54);
		if(!dataReader.IsDBNull(55)) info.SaleSum_PY2=dataReader.GetDouble(55);
		if(!dataReader.IsDBNull(56)) info.DevSum_PY2=dataReader.GetDouble(56);
		if(!dataReader.IsDBNull(57)) info.DevPer_PY2=dataReader.GetDouble(57);
		if(!dataReader.IsDBNull(58)) info.DevSource_PastYear_PY2=dataReader.GetDouble(58);
		if(!dataReader.IsDBNull(59)) info.DevSource_Beforetax_PY2=dataReader.GetDouble(59);
		// Columns 92 to 104 are monetary values and ratios, all read as Double.
		if(!dataReader.IsDBNull(60)) info.DevSource_BeforetaxPer_PY2=dataReader.GetDouble(60);
		if(!dataReader.IsDBNull(61)) info.DevSource_ByGov_PY2=dataReader.GetDouble(61);
		if(!dataReader.IsDBNull(62)) info.DevSource_Horizon_PY2=dataReader.GetDouble(62);
		if(!dataReader.IsDBNull(63)) info.DevSource_Other_PY2=dataReader.GetDouble(63);
		if(!dataReader.IsDBNull(64)) info.DevOutSum_PY2=dataReader.GetDouble(64);
		if(!dataReader.IsDBNull(65)) info.DevOut_BaseBuild_PY2=dataReader.GetDouble(65);
		if(!dataReader.IsDBNull(66)) info.DevOut_Salary_PY2=dataReader.GetDouble(66);
		if(!dataReader.IsDBNull(67)) info.DevOut_BuyEquip_PY2=dataReader.GetDouble(67);
		if(!dataReader.IsDBNull(68)) info.DevOut_Test_PY2=dataReader.GetDouble(68);
		if(!dataReader.IsDBNull(69)) info.DevOut_BuyNoegenetic_PY2=dataReader.GetDouble(69);
		if(!dataReader.IsDBNull(70)) info.DevOut_Consign_PY2=dataReader.GetDouble(70);
		if(!dataReader.IsDBNull(71)) info.DevOut_Manage_PY2=dataReader.GetDouble(71);
		if(!dataReader.IsDBNull(72)) info.DevOut_Other_PY2=dataReader.GetDouble(72);
		// Columns 105 to 114 are the trailing text fields. Ordinal 114 is the last one read, so a
		// procedure that returns fewer columns fails at the first ordinal that is missing.
		if(!dataReader.IsDBNull(73)) info.PYEmpSum=dataReader.GetInt32(73);
		if(!dataReader.IsDBNull(74)) info.PYHighSum=dataReader.GetInt32(74);
		if(!dataReader.IsDBNull(75)) info.PYMidSum=dataReader.GetInt32(75);
		if(!dataReader.IsDBNull(76)) info.PYLowSum=dataReader.GetInt32(76);
		if(!dataReader.IsDBNull(77)) info.PYDoctor=dataReader.GetInt32(77);
		if(!dataReader.IsDBNull(78)) info.PYMaster=dataReader.GetInt32(78);
		if(!dataReader.IsDBNull(79)) info.PYBachelor=dataReader.GetInt32(79);
		if(!dataReader.IsDBNull(80)) info.PYDevSum=dataReader.GetInt32(80);
		if(!dataReader.IsDBNull(81)) info.PYDevPer=dataReader.GetDouble(81);
		if(!dataReader.IsDBNull(82)) info.PYDevHigh=dataReader.GetInt32(82);
		if(!dataReader.IsDBNull(83)) info.PYDevMid=dataReader.GetInt32(83);
		if(!dataReader.IsDBNull(84)) info.PYDevLow=dataReader.GetInt32(84);
		if(!dataReader.IsDBNull(85)) info.PYTechSum=dataReader.GetInt32(85);
		if(!dataReader.IsDBNull(86)) info.PYTechPer=dataReader.GetDouble(86);
		if(!dataReader.IsDBNull(87)) info.PYTechHigh=dataReader.GetInt32(87);
		if(!dataReader.IsDBNull(88)) info.PYTechMid=dataReader.GetInt32(88);
		if(!dataReader.IsDBNull(89)) info.PYTeckLow=dataReader.GetInt32(89);
		if(!dataReader.IsDBNull(90)) info.EmpFillMan=dataReader.GetString(90);
		if(!dataReader.IsDBNull(91)) info.EmpPrincipal=dataReader.GetString(91);
		if(!dataReader.IsDBNull(92)) info.PYPdtValue=dataReader.GetDouble(92);
		if(!dataReader.IsDBNull(93)) info.PYNewPdtValue=dataReader.GetDouble(93);
		if(!dataReader.IsDBNull(94)) info.PYSaleValue=dataReader.GetDouble(94);
		if(!dataReader.IsDBNull(95)) info.PYNewSaleValue=dataReader.GetDouble(95);
		if(!dataReader.IsDBNull(96)) info.PYNewSalePer=dataReader.GetDouble(96);
		if(!dataReader.IsDBNull(97)) info.PYExportValue=dataReader.GetDouble(97);
		if(!dataReader.IsDBNull(98)) info.PYNewExportValue=dataReader.GetDouble(98);
		if(!dataReader.IsDBNull(99)) info.PYTaxSum=dataReader.GetDouble(99);
		if(!dataReader.IsDBNull(100)) info.PYAfterTaxGain=dataReader.GetDouble(100);
		if(!dataReader.IsDBNull(101)) info.PYAssetSum=dataReader.GetDouble(101);
		if(!dataReader.IsDBNull(102)) info.PYFixedassets=dataReader.GetDouble(102);
		if(!dataReader.IsDBNull(103)) info.PYJingasset=dataReader.GetDouble(103);
		if(!dataReader.IsDBNull(104)) info.PYDebtPer=dataReader.GetDouble(104);
		if(!dataReader.IsDBNull(105)) info.FinanceFillMan=dataReader.GetString(105);
		if(!dataReader.IsDBNull(106)) info.FillTel=dataReader.GetString(106);
		if(!dataReader.IsDBNull(107)) info.FinanceLeader=dataReader.GetString(107);
		if(!dataReader.IsDBNull(108)) info.FinanceTel=dataReader.GetString(108);
		if(!dataReader.IsDBNull(109)) info.P2YCorpZizhi=dataReader.GetString(109);
		if(!dataReader.IsDBNull(110)) info.P2YCorpZizhiRemark=dataReader.GetString(110);
		if(!dataReader.IsDBNull(111)) info.AimAndLevel=dataReader.GetString(111);
		if(!dataReader.IsDBNull(112)) info.UnitBaseStatus=dataReader.GetString(112);
		if(!dataReader.IsDBNull(113)) info.YanfaFillMan=dataReader.GetString(113);
		if(!dataReader.IsDBNull(114)) info.YanfaPrincipal=dataReader.GetString(114);
		
		// Returned as the base Entity type, so callers such as GetByID and SearchHelp cast the
		// result back to Tbl_TechDevCenterInfo.
		return info;
	}
	#endregion
	

	#region "USP"

	/// <summary>
	/// Typed wrapper that accepts only this entity type and passes the base method's result
	/// straight back to the caller.
	/// </summary>
	public int Insert(Tbl_TechDevCenterInfo info) {
		return base.Insert(info);
	}

	/// <summary>
	/// Typed wrapper over the base Update; it adds nothing beyond narrowing the parameter type.
	/// </summary>
	public void Update(Tbl_TechDevCenterInfo info) {
		base.Update(info);
	}

	/// <summary>
	/// Deletes one record through a fixed procedure name, so unlike the search methods it does not
	/// use GetSPName or a prefix.
	/// </summary>
	public void Delete(int proid) {
		List<SqlParameter> lstParams = new List<SqlParameter>();


		// Declared as a 4-byte SQL int to match the int id.
		SqlParameter param = new SqlParameter("@proid", SqlDbType.Int, 4);
		param.Value = proid;
		lstParams.Add(param);

		try {
			string SPName = "tbl_techdevcenter_delete";
			// Passes the List itself, while the reader-based methods pass an array.
			DBHelper.ExecuteNonQuery(SPName, lstParams);
		} 
		catch (SqlException e) {
			// Only Delete shows the debug dialog before rethrowing. The other methods rethrow
			// without it.
			ApplicationLog.ShowDebugDialog(e);
			// The code is 100000 plus the SQL error number, so SQL error 547 becomes 100547. The
			// original exception is kept as the inner exception.
			throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
		}
		catch (Exception e) {
			 ApplicationLog.ShowDebugDialog(e);
			 // Errors that are not SQL errors are wrapped with only the stack trace text and no
			 // numeric code.
			 throw new ProjectException(StackTraceUtil.getStackTrace(e));
		}
	}


	/// <summary>
	/// Returns null when the procedure yields no row, so callers must check for null before using
	/// the result.
	/// </summary>
	public Tbl_TechDevCenterInfo GetByID(int proid) {
		Tbl_TechDevCenterInfo info = null;
		
		SqlDataReaderDecorator dataReader = null;

		List<SqlParameter> lstParams = new List<SqlParameter>();

		SqlParameter param = new SqlParameter("@proid", SqlDbType.Int, 4);
		param.Value = proid;
		lstParams.Add(param);

		try {
			string SPName = "tbl_techdevcenter_getbyid";
			SqlDataReader reader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
			dataReader = new SqlDataReaderDecorator(reader);
			// Only the first row is mapped. Any further rows are ignored and discarded when the
			// reader closes.
			if (dataReader.Read())
				info = (Tbl_TechDevCenterInfo)NewEntityFromReader(dataReader);
		} 
		catch (SqlException e) {
			throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
		}
		catch (Exception e) {
			throw new ProjectException(StackTraceUtil.getStackTrace(e));
		}
		finally {
			// dataReader is still null if ExecuteReader threw, hence the check. Otherwise the
			// reader is closed on both success and failure.
			if (dataReader != null) dataReader.Close();
		}
		return info;
	}
	
	/// <summary>
	/// Uses the "fuzzysearch" procedure for the fuzzy query object's prefix; GetFuzzyCount targets
	/// the same procedure, so a page and its total use the same filter.
	/// </summary>
	public List<Tbl_TechDevCenterInfo> FuzzySearch(Tbl_TechDevCenterFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) {
		string prefix = info.GetSPPrefix();
		string SPName = GetSPName(prefix, "fuzzysearch");
		// SearchHelp appends paging parameters to this list, so the list is changed by the call.
		List<SqlParameter> lstParams = info.GetSqlParameters(false);
		return SearchHelp(SPName,lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
	}

	public List<Tbl_TechDevCenterInfo> Search(Tbl_TechDevCenterInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) {
		string prefix = info.GetSPPrefix();
		string SPName = GetSPName(prefix,"search");
		List<SqlParameter> lstParams = info.GetSqlParameters(false);
		return SearchHelp(SPName,lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
	}
	
	/// <summary>
	/// Public and appends to the caller's list, so passing the same list twice would send duplicate
	/// paging parameters. pageIndex and pageSize are passed through unchecked, and how the
	/// procedure reads them is up to the procedure.
	/// </summary>
	public List<Tbl_TechDevCenterInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole) {
		List<Tbl_TechDevCenterInfo> ret = new List<Tbl_TechDevCenterInfo>();

		SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);
		param.Value = pageIndex;
		lstParams.Add(param);

		param = new SqlParameter("@pagesize", SqlDbType.Int);
		param.Value = pageSize;
		lstParams.Add(param);
		
		// @orderby is left out completely when Validation.ValidateNull flags it, rather than being
		// sent with an empty value. @desc is always sent, so a direction is given even when no
		// column is named.
		if (!Validation.ValidateNull(orderBy)) {
			param = new SqlParameter("@orderby", SqlDbType.VarChar,100);
			param.Value = orderBy;
			lstParams.Add(param);
		}

		param = new SqlParameter("@desc", SqlDbType.Bit);
		param.Value = isDesc;
		lstParams.Add(param);
		
		if(!Validation.ValidateNull(userRole)) {
			// Sized 4000 for the role string, and, like @orderby, left out when ValidateNull flags
			// it.
			param = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
			param.Value = userRole;
			lstParams.Add(param);
		}
		
		// The array copies the list as it stands now; anything added to the list later is not
		// sent.
		SqlParameter[] arrParams = lstParams.ToArray();

		SqlDataReaderDecorator dataReader = null;
		try {
			SqlDataReader reader = DBHelper.ExecuteReader(SPName,arrParams);
			dataReader = new SqlDataReaderDecorator(reader);

			// Every returned row becomes an item, so the list holds exactly one page as the
			// procedure returned it, or is empty if there are no rows.
			while (dataReader.Read()) {
				Entity item = NewEntityFromReader(dataReader);
				ret.Add((Tbl_TechDevCenterInfo)item);
			}
		} 
		catch (SqlException e) {
			throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
		}
		catch (Exception e) {
			throw new ProjectException(StackTraceUtil.getStackTrace(e));
		}
		finally {
			if (dataReader != null) dataReader.Close();
		}
		return ret;
	}

	/// <summary>
	/// Counts against the same fuzzysearch procedure that FuzzySearch uses, so the filter
	/// parameters match and the total agrees with the pages.
	/// </summary>
	public int GetFuzzyCount(Tbl_TechDevCenterFuzzyInfo info, string userRole) {
		string prefix = info.GetSPPrefix();
		string SPName = GetSPName(prefix, "fuzzysearch");
		List<SqlParameter> lstParams = info.GetSqlParameters(false);
		return GetCountHelp(SPName, lstParams, userRole);
	}
	
	/// <summary>
	/// Same pairing as GetFuzzyCount, but for the "search" procedure used by Search.
	/// </summary>
	public int GetCount(Tbl_TechDevCenterInfo info, string userRole) {
		string prefix = info.GetSPPrefix();
		string SPName = GetSPName(prefix,"search");
		List<SqlParameter> lstParams = info.GetSqlParameters(false);
		return GetCountHelp(SPName, lstParams, userRole);
	}
	
	private int GetCountHelp(string SPName, List<SqlParameter> lstParams,string userRole) {
		int ret = 0;
		

		SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
		param.Value = true;
		lstParams.Add(param);
		
		if(!Validation.ValidateNull(userRole)) {
			param = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
			param.Value = userRole;
			lstParams.Add(param);
		}
		
		SqlParameter[] arrParams = lstParams.ToArray();

		SqlDataReaderDecorator dataReader = null;
		try {
			SqlDataReader reader = DBHelper.ExecuteReader(SPName,arrParams);
			dataReader = new SqlDataReaderDecorator(reader);
			
			// Reads every returned row, and the last non-null value in the first column wins. For
			// example, rows 5 then 7 give 7. With no rows, or only NULLs, the result stays 0.
			while (dataReader.Read()) {
				if(!dataReader.IsDBNull(0)) ret = dataReader.GetInt32(0);
			}
		} 
		catch (SqlException e) {
			throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
		}
		catch (Exception e) {
			throw new ProjectException(StackTraceUtil.getStackTrace(e));
		}
		finally {
			// Closed on every path, matching GetByID and SearchHelp, so a failed count does not
			// leave the reader open.
			if (dataReader != null) dataReader.Close();
		}
		return ret;
	}
	#endregion


}
}

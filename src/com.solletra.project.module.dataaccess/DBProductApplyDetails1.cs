/*
 * Maps rows from the productapplydetails1 stored procedures to ProductApplyDetails1Info objects.
 * It also sends deletes, single-row lookups, paged searches and counts to the database through
 * DBHelper. One shared instance is handed out by GetInstance. Every read path wraps its
 * SqlDataReader in SqlDataReaderDecorator and builds each object with NewEntityFromReader, which
 * picks columns by position from ProductApplyDetails1_LIST_INDEX. Search and FuzzySearch build a
 * procedure name from the info object's prefix and a suffix, then SearchHelp adds paging, sort and
 * role parameters; GetCount and GetFuzzyCount reuse the same procedures with a count flag through
 * GetCountHelp. SQL errors are rethrown as ProjectException with 100000 added to the server error
 * number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
namespace com.solletra.project.module.dataaccess{
	/// <summary>
	/// Keeps no per-call state: its only field is the static shared instance, so one object serves
	/// all callers and each method works only on its arguments and locals.
	/// </summary>
	public class DBProductApplyDetails1 : DBBase
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		protected DBProductApplyDetails1()
        {
        }

		/// <summary>
		/// 获得自身实例
		/// </summary>
		/// <returns></returns>
		public static DBProductApplyDetails1 GetInstance()
		{
			// Returns the object created once by the static field initializer, so every call
			// yields the same reference; the protected constructor leaves subclassing as the only
			// other way to make one.
			return instance;
		}

		/// <summary>
		/// 私有静态成员，作为单件实现的自身实例变量
		/// </summary>
		private static DBProductApplyDetails1 instance = new DBProductApplyDetails1();

		/// <summary>
		/// 读数据库，生成相应的对象实例
		/// </summary>
		/// <param name="dataReader">DataReader对象</param>
		/// <returns>对象实例</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Builds a fresh object for the current row. The caller must already have moved the
            // reader onto a row with Read, as GetByID and SearchHelp do; this method never
            // advances the reader.
            ProductApplyDetails1Info info = new ProductApplyDetails1Info();
            // The ID is read with no DBNull check, so every procedure feeding this method must
            // return a value in this position. Each later column is guarded, and when it is null
            // the property keeps whatever value the new object starts with.
            info.ProductDetailID = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.PRODUCTDETAILID);
            // Columns are addressed by their position in ProductApplyDetails1_LIST_INDEX, not by
            // name. The column order of each procedure that feeds this method must therefore match
            // that enum exactly; moving a column in SQL without moving its enum entry makes a
            // getter read the wrong field or fail on a type mismatch.
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PROJECTID))
            info.ProjectID = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.PROJECTID);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RECOMNCODE))
            info.RecomnCode = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RECOMNCODE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.LOGINTYPE))
            info.LoginType = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.LOGINTYPE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.LOGINFUND))
            info.LoginFund = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.LOGINFUND);
            // The getter follows the column's type: counts use GetInt32, amounts and ratios
            // GetDouble, and text GetString. LoginTime is read as a string rather than a date, so
            // it holds whatever text the column stores. Changing a column's SQL type means
            // changing its getter here as well.
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.LOGINTIME))
            info.LoginTime = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.LOGINTIME);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NATIONALITY))
            info.Nationality = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.NATIONALITY);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.UNITTOTAL))
            info.UnitTotal = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.UNITTOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.STUDYTOTAL))
            info.StudyTotal = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.STUDYTOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINEINCOME))
            info.NineInCome = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINEINCOME);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINEMINCOME))
            info.NineMInCome = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINEMINCOME);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINEYINCOME))
            info.NineYInCome = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINEYINCOME);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINEPROFIT))
            info.NineProfit = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINEPROFIT);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINETAXES))
            info.NineTaxes = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINETAXES);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINETOTAL))
            info.NineTotal = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINETOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.NINERD))
            info.NineRD = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.NINERD);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.INPUTSTRENGTH))
            info.InputStrength = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.INPUTSTRENGTH);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ZPROPORTION))
            info.ZProportion = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.ZPROPORTION);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.WPROPORTION))
            info.WProportion = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.WPROPORTION);
            // Up to three shareholders are stored as flat numbered columns (name, nature and scale
            // for 1, 2 and 3) rather than as separate rows. A row with fewer shareholders leaves
            // the later columns null, and the matching properties stay untouched.
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNAME1))
            info.ShareholderName1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNAME1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNATURE1))
            info.ShareholderNature1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNATURE1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERSCALE1))
            info.ShareholderScale1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERSCALE1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNAME2))
            info.ShareholderName2 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNAME2);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNATURE2))
            info.ShareholderNature2 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNATURE2);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERSCALE2))
            info.ShareholderScale2 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERSCALE2);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNAME3))
            info.ShareholderName3 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNAME3);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNATURE3))
            info.ShareholderNature3 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERNATURE3);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERSCALE3))
            info.ShareholderScale3 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.SHAREHOLDERSCALE3);
            // IsPass, IsChanQ and the other flag-like fields are read with GetString, so they
            // carry the column's text as it is, not a bool.
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ISPASS))
            info.IsPass = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ISPASS);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.DETAILS))
            info.Details = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.DETAILS);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ISCHANQ))
            info.IsChanQ = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ISCHANQ);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PROPERTYFORM1))
            info.PropertyForm1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.PROPERTYFORM1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PROPERTYNAME1))
            info.PropertyName1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.PROPERTYNAME1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.AUTHORIZATION1))
            info.Authorization1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.AUTHORIZATION1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PATENTERNAME1))
            info.PatenterName1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.PATENTERNAME1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PATENTERNATURE1))
            info.PatenterNature1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.PATENTERNATURE1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PATENTERGX1))
            info.PatenterGx1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.PATENTERGX1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.COUNTY))
            info.County = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.COUNTY);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ALLOWTIME1))
            info.AllowTime1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ALLOWTIME1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RESEARCHDEPART))
            info.ResearchDepart = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RESEARCHDEPART);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RESEARCHNAME))
            info.ResearchName = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RESEARCHNAME);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RECOGNIZED))
            info.Recognized = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RECOGNIZED);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ESTABLISHED))
            info.Established = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ESTABLISHED);
            // Area and, further down, EquipmentTotal come back as doubles, while the count-style
            // fields from FullTotal through ResearchAge use GetInt32.
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.AREA))
            info.Area = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.AREA);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.FULLTOTAL))
            info.FullTotal = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.FULLTOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.SENIORTITLE))
            info.SeniorTitle = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.SENIORTITLE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.INTERMEDIATETITLE))
            info.IntermediateTitle = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.INTERMEDIATETITLE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.DR))
            info.Dr = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.DR);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.MASTER))
            info.Master = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.MASTER);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.COLLEGE))
            info.College = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.COLLEGE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RESEARCHAGE))
            info.ResearchAge = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RESEARCHAGE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.EQUIPMENTTOTAL))
            info.EquipmentTotal = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.EQUIPMENTTOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ENGINCENTER))
            info.EnginCenter = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ENGINCENTER);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.LABORATORY))
            info.Laboratory = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.LABORATORY);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.VALIDATEDCENTER))
            info.ValidatedCenter = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.VALIDATEDCENTER);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.OTHER1))
            info.Other1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.OTHER1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.OTHERINDICATE1))
            info.OtherIndicate1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.OTHERINDICATE1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.CIRCUMSTANCES))
            info.Circumstances = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.CIRCUMSTANCES);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.INNOVATIVE))
            info.Innovative = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.INNOVATIVE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.INNOVATIVEPILOT))
            info.InnovativePilot = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.INNOVATIVEPILOT);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.IPMODEL))
            info.IPModel = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.IPMODEL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.TECKPLAN))
            info.TeckPlan = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.TECKPLAN);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.OTHERINDICATE))
            info.OtherIndicate = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.OTHERINDICATE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.UNITINTRODUCTION))
            info.UnitIntroduction = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.UNITINTRODUCTION);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.UNITINDUSTRY))
            info.UnitIndustry = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.UNITINDUSTRY);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.CODE1))
            info.Code1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.CODE1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.MARKETSITUATION))
            info.MarketSituation = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.MARKETSITUATION);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.PENALTYRECORD))
            info.PenaltyRecord = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.PENALTYRECORD);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.INDICATE))
            info.Indicate = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.INDICATE);
            // The r-prefixed columns repeat the ResearchName to OtherIndicate1 block with the same
            // getter at each step, filling a second, separate set of properties. Each one needs
            // its own enum entry at its own position.
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RRESEARCHNAME))
            info.rResearchName = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RRESEARCHNAME);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RRECOGNIZED))
            info.rRecognized = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RRECOGNIZED);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RESTABLISHED))
            info.rEstablished = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RESTABLISHED);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RAREA))
            info.rArea = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.RAREA);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RFULLTOTAL))
            info.rFullTotal = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RFULLTOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RSENIORTITLE))
            info.rSeniorTitle = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RSENIORTITLE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RINTERMEDIATETITLE))
            info.rIntermediateTitle = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RINTERMEDIATETITLE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RDR))
            info.rDr = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RDR);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RMASTER))
            info.rMaster = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RMASTER);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RCOLLEGE))
            info.rCollege = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RCOLLEGE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RRESEARCHAGE))
            info.rResearchAge = dataReader.GetInt32((int)ProductApplyDetails1_LIST_INDEX.RRESEARCHAGE);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.REQUIPMENTTOTAL))
            info.rEquipmentTotal = dataReader.GetDouble((int)ProductApplyDetails1_LIST_INDEX.REQUIPMENTTOTAL);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RENGINCENTER))
            info.rEnginCenter = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RENGINCENTER);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RLABORATORY))
            info.rLaboratory = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RLABORATORY);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.RVALIDATEDCENTER))
            info.rValidatedCenter = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.RVALIDATEDCENTER);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ROTHER1))
            info.rOther1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ROTHER1);
            if (!dataReader.IsDBNull((int)ProductApplyDetails1_LIST_INDEX.ROTHERINDICATE1))
            info.rOtherIndicate1 = dataReader.GetString((int)ProductApplyDetails1_LIST_INDEX.ROTHERINDICATE1);
            // Returns the filled object typed as Entity. Callers cast it back to
            // ProductApplyDetails1Info, and that cast holds because this method only ever creates
            // that type.
            return info;
        }
        /// <summary>
		/// 新建对象实例
		/// </summary>
		/// <param name="info">ProductApplyDetails1Info对象实例</param>
		public int Insert(ProductApplyDetails1Info info)
        {
            // Hands the object to DBBase.Insert and returns its int result unchanged; what that
            // number means is decided there.
            return base.Insert(info);
        }
		
		/// <summary>
		/// 更新对象实例
		/// </summary>
		/// <param name="info">ProductApplyDetails1Info对象实例</param>
        public void Update(ProductApplyDetails1Info info)
        {
            // Passes straight through to DBBase.Update; unlike Delete, it has no error handling of
            // its own.
            base.Update(info);
        }
        
		/// <summary>
		/// 删除指定ID(ID组)的对象实例
		/// </summary>
		/// <param name="productdetailid">ProductApplyDetails1 ID</param>
        public void Delete(int productdetailid)
        {
            // Builds the single parameter the delete procedure takes; the name @productdetailid
            // must match the procedure's own parameter name.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter ProductDetailIDParam = new SqlParameter("@productdetailid", System.Data.SqlDbType.Int, 4);
            ProductDetailIDParam.Value = productdetailid;
            lstParams.Add(ProductDetailIDParam);
            try
            {
                // Fixed procedure name: unlike the search methods, it is not built from a prefix
                // through GetSPName.
                string SPName = "productapplydetails1_delete";
                // Runs the delete with the parameter list itself rather than an array. This method
                // does not look at how many rows were affected, so it returns normally whether or
                // not a row with that ID existed, as far as this code sees.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // Delete is the only method here that shows the debug dialog before rethrowing;
                // GetByID, SearchHelp and GetCountHelp rethrow without it.
                ApplicationLog.ShowDebugDialog(ex);
                // SqlException is caught before Exception so the server error number survives. The
                // code becomes 100000 plus ex.Number, so error 2627 is raised as 102627, and the
                // original exception is kept as the inner one.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // Any other failure loses both the numeric code and the inner exception; only its
                // stack trace text goes into the ProjectException.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        
		/// <summary>
		/// 根据指定ID的对象实例
		/// </summary>
		/// <param name="productdetailid">ProductApplyDetails1 ID</param>
		/// <returns>查询到的ProductApplyDetails1信息对象实例，未查询到返回null</returns>
        public ProductApplyDetails1Info GetByID(int productdetailid)
        {
            // Stays null unless the procedure returns at least one row; a null result is how
            // GetByID reports that no record has this ID.
            ProductApplyDetails1Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter ProductDetailIDParam = new SqlParameter("@productdetailid", System.Data.SqlDbType.Int, 4);
            ProductDetailIDParam.Value = productdetailid;
            lstParams.Add(ProductDetailIDParam);
            try
            {
				string SPName = "productapplydetails1_getbyid";
                // ExecuteReader receives an array copy of the list here, unlike the list passed by
                // Delete.
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                // Reads at most the first row; if the procedure returns several rows for one ID,
                // the rest are ignored.
                if (dataReader.Read())
                    info = (ProductApplyDetails1Info)NewEntityFromReader(dataReader);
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
                // Closing in finally runs on success and on error alike. If ExecuteReader itself
                // threw, dataReader is still null and the check skips the close.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }
        
		/// <summary>
		/// 模糊搜索
		/// </summary>
		/// <param name="info">ProductApplyDetails1FuzzyInfo对象实例</param>
		/// <param name="pageIndex">当前页码</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="isDesc">是否为倒序</param>
		/// <returns>查询到的ProductApplyDetails1信息集合</returns>
        public List<ProductApplyDetails1Info> FuzzySearch(ProductApplyDetails1FuzzyInfo info, int pageIndex, int pageSize,
             string orderBy, bool isDesc,string userRole)
        {
            // The procedure is chosen by GetSPPrefix and GetSPName together: the info object
            // supplies the prefix and this method the suffix fuzzysearch. That suffix is the only
            // difference from Search.
            string SPPrefixString = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefixString, "fuzzysearch");
            // SearchHelp extends this list in place with paging, sort and role parameters. Passing
            // a list that another call also uses would therefore give that call extra or duplicate
            // parameters.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
		
		/// <summary>
		/// 精确搜索
		/// </summary>
		/// <param name="info">ProductApplyDetails1Info对象实例</param>
		/// <param name="pageIndex">当前页码</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="isDesc">是否为倒序</param>
		/// <returns>查询到的ProductApplyDetails1信息集合</returns>
        public List<ProductApplyDetails1Info> Search(ProductApplyDetails1Info info, int pageIndex, int pageSize,
             string orderBy, bool isDesc,string userRole)
        {
            // Same steps as FuzzySearch, but it takes a ProductApplyDetails1Info and asks
            // GetSPName for the search suffix; the procedure chosen by that suffix decides how
            // matching works.
            string SPPrefixString = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefixString, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }
        
		/// <summary>
		/// 搜索对象
		/// </summary>
		/// <param name="SPName">存储过程名称</param>
		/// <param name="pageIndex">当前页码</param>
		/// <param name="pageSize">每页大小</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="isDesc">是否为倒序</param>
		/// <returns>查询到的ProductApplyDetails1信息集合</returns>
        public List<ProductApplyDetails1Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize,
             string orderBy, bool isDesc,string userRole)
        {
            // Starts empty, so a search that matches nothing returns an empty list rather than
            // null.
            List<ProductApplyDetails1Info> arrayList = new List<ProductApplyDetails1Info>();

            // pageIndex and pageSize are sent as given, with no range check. How a page number
            // maps to rows, and whether counting starts at zero or one, is left to the procedure.
            SqlParameter PageIndexParam = new SqlParameter("@pageindex", System.Data.SqlDbType.Int);
            PageIndexParam.Value = pageIndex;
            lstParams.Add(PageIndexParam);
            SqlParameter PageSizeParam = new SqlParameter("@pagesize", System.Data.SqlDbType.Int);
            PageSizeParam.Value = pageSize;
            lstParams.Add(PageSizeParam);
            // @orderby is added only when Validation.ValidateNull returns false for orderBy.
            // Without it, the procedure has to supply its own value for that parameter. @desc,
            // below, is sent in every case, even with no sort field.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter OrderByParam = new SqlParameter("@orderby", System.Data.SqlDbType.VarChar, 100);
                OrderByParam.Value = orderBy;
                lstParams.Add(OrderByParam);
            }
            SqlParameter DescParam = new SqlParameter("@desc", System.Data.SqlDbType.Bit);
            DescParam.Value = isDesc;
            lstParams.Add(DescParam);
            //判断用户角色参数是否有效
            if (!Validation.ValidateNull(userRole))
            {
                // The role is sent as varchar of up to 4000 characters and, like @orderby, only
                // when ValidateNull returns false for it. GetCountHelp uses the same rule, so a
                // count and its page see the same role filter.
                SqlParameter UserRoleParam = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar,4000);
                UserRoleParam.Value = userRole;
                lstParams.Add(UserRoleParam);
            }
            // The array is taken after all parameters are added; anything appended to lstParams
            // after this line would not reach the procedure.
            SqlParameter[] sqlParameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                // The reader is opened outside any using block; its closing depends on the finally
                // below.
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, sqlParameters);
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                // Each row the procedure returns becomes one object, kept in the order received.
                // The page size is applied only by the procedure, not by this loop.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    arrayList.Add((ProductApplyDetails1Info)entity);
                }
            }
            catch (SqlException ex)
            {
                // Same wrapping as in Delete: the code is 100000 plus the SQL error number, and
                // the original is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Runs on success and on failure; if ExecuteReader threw, dataReader is still null
                // and nothing is closed.
                if (dataReader != null) dataReader.Close();
            }
            return arrayList;
        }

		/// <summary>
		/// 获取对象数量（模糊搜索）
		/// </summary>
		/// <param name="info">ProductApplyDetails1FuzzyInfo对象实例</param>
		/// <returns>对象数量</returns>
        public int GetFuzzyCount(ProductApplyDetails1FuzzyInfo info,string userRole)
        {
            // Uses the fuzzysearch procedure that FuzzySearch also calls, so the count reflects
            // the same criteria as those pages; it sends no paging or sort parameters.
            string SPPrefixString = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefixString, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams,userRole);
        }
		
		/// <summary>
		/// 获取对象数量（精确搜索）
		/// </summary>
		/// <param name="info">ProductApplyDetails1Info对象实例</param>
		/// <returns>对象数量</returns>
        public int GetCount(ProductApplyDetails1Info info,string userRole)
        {
            // Counterpart of GetFuzzyCount for the search procedure that Search uses, so the total
            // lines up with Search's pages for the same info and role.
            string SPPrefixString = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefixString, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams,userRole);
        }
        
		/// <summary>
		/// 获取对象数量
		/// </summary>
		/// <param name="SPName">存储过程名称</param>
		/// <param name="lstParams">参数集合</param>
		/// <returns>对象数量</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no row, or only nulls in the first column, so the
            // caller cannot tell an empty result from a missing count.
            int rowCount = 0;
            
            // @docount set to true is the flag that switches the search procedure to the count
            // result read below; @pageindex, @pagesize, @orderby and @desc are not sent in this
            // mode.
            SqlParameter DoCountParam = new SqlParameter("@docount", System.Data.SqlDbType.Bit);
            DoCountParam.Value = true;
            lstParams.Add(DoCountParam);
            //判断用户角色参数是否有效
            if (!Validation.ValidateNull(userRole))
            {
                // Added under the same ValidateNull rule as in SearchHelp; if one method sent the
                // role and the other did not, the total and the pages could disagree.
                SqlParameter UserRoleParam = new SqlParameter("@userrole", System.Data.SqlDbType.VarChar,4000);
                UserRoleParam.Value = userRole;
                lstParams.Add(UserRoleParam);
            }
            SqlParameter[] sqlParameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader(SPName, sqlParameters);
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                // Loops over every row and keeps the last non-null value in column 0. For example,
                // rows holding 12 and then 15 give 15, and a single row holding 42 gives 42.
                while (dataReader.Read())
                {
                    // The count is taken from the first column by position and read with GetInt32,
                    // so the procedure must return it there as an int-typed value.
                    if (!dataReader.IsDBNull(0))
                        rowCount = dataReader.GetInt32(0);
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
                if (dataReader != null) dataReader.Close();
            }
            // Returns the count as read, or 0 from the initial value when nothing usable came
            // back.
            return rowCount;
        }
	}
}

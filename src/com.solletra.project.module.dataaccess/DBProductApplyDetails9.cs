/*
 * Reads and writes product detail records through named stored procedures and maps each result row
 * onto a ProductApplyDetails9Info. Callers get the single shared instance from GetInstance. Insert
 * and Update hand the entity to DBBase, while Delete and GetByID call fixed procedure names.
 * Searches and counts build the procedure name from the info object's prefix, add paging, sorting
 * and role parameters, and read the rows back through NewEntityFromReader. Database errors are
 * rethrown as ProjectException, and SqlException errors carry the code 100000 plus the SQL error
 * number.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.SqlClient;


using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Data access class for one table, used as a single shared instance; every read path goes
    /// through NewEntityFromReader, so all procedures that return rows must share the same column
    /// layout.
    /// </summary>
    public class DBProductApplyDetails9 : DBBase
    {
        /// <summary>
        /// Protected so that callers use GetInstance instead of creating their own copies.
        /// </summary>
        protected DBProductApplyDetails9()
        {
        }

        /// <summary>
        /// Returns the object created by the static field initializer at the end of the class, so
        /// every caller shares one instance.
        /// </summary>
        public static DBProductApplyDetails9 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Maps columns by position, not by name, so the procedures' SELECT lists must keep this
        /// exact order of 66 columns. Column 0 is read without a null check and must never be null.
        /// For every other column a null leaves the property at its default. GetString and
        /// GetDouble do not convert between types: Add1 and Add3 at 55 and 57 are read as doubles,
        /// but Add2 at 56 is read as a string, and a mismatch throws InvalidCastException.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProductApplyDetails9Info entity = new ProductApplyDetails9Info();
            // The key column; a null here makes GetInt32 throw instead of being skipped.
            entity.ProductDetailID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                entity.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                entity.ProductMaturity = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                entity.MarketInfo = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                entity.Yeardj = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                entity.IsTidai = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                entity.ESales = dataReader.GetDouble(6);
            if (!dataReader.IsDBNull(7))
                entity.EUnit = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                entity.ESalese = dataReader.GetDouble(8);
            if (!dataReader.IsDBNull(9))
                entity.EProfit = dataReader.GetDouble(9);
            if (!dataReader.IsDBNull(10))
                entity.EExports = dataReader.GetDouble(10);
            if (!dataReader.IsDBNull(11))
                entity.EVilume = dataReader.GetDouble(11);
            if (!dataReader.IsDBNull(12))
                entity.EPaid = dataReader.GetDouble(12);
            if (!dataReader.IsDBNull(13))
                entity.NSales = dataReader.GetDouble(13);
            if (!dataReader.IsDBNull(14))
                entity.NUnit = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15))
                entity.NSalese = dataReader.GetDouble(15);
            if (!dataReader.IsDBNull(16))
                entity.NProfit = dataReader.GetDouble(16);
            if (!dataReader.IsDBNull(17))
                entity.NExports = dataReader.GetDouble(17);
            if (!dataReader.IsDBNull(18))
                entity.NVilume = dataReader.GetDouble(18);
            if (!dataReader.IsDBNull(19))
                entity.NPaid = dataReader.GetDouble(19);
            if (!dataReader.IsDBNull(20))
                entity.TSales = dataReader.GetDouble(20);
            if (!dataReader.IsDBNull(21))
                entity.TUnit = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))
                entity.TSalese = dataReader.GetDouble(22);
            if (!dataReader.IsDBNull(23))
                entity.TProfit = dataReader.GetDouble(23);
            if (!dataReader.IsDBNull(24))
                entity.TExports = dataReader.GetDouble(24);
            if (!dataReader.IsDBNull(25))
                entity.TVilume = dataReader.GetDouble(25);
            if (!dataReader.IsDBNull(26))
                entity.TPaid = dataReader.GetDouble(26);
            if (!dataReader.IsDBNull(27))
                entity.NMarketShare = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28))
                entity.NMarketPosition = dataReader.GetString(28);
            if (!dataReader.IsDBNull(29))
                entity.CMarketShare = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30))
                entity.CMarketPosition = dataReader.GetString(30);
            if (!dataReader.IsDBNull(31))
                entity.PMarketShare = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32))
                entity.PMarketPosition = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33))
                entity.MarketOutlook = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34))
                entity.JXName = dataReader.GetString(34);
            if (!dataReader.IsDBNull(35))
                entity.Agency = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36))
                entity.HJTime = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37))
                entity.Contitioans = dataReader.GetString(37);
            if (!dataReader.IsDBNull(38))
                entity.IsSaving = dataReader.GetString(38);
            if (!dataReader.IsDBNull(39))
                entity.IsEnergy1 = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40))
                entity.Environmental = dataReader.GetString(40);
            if (!dataReader.IsDBNull(41))
                entity.Government = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42))
                entity.Nname = dataReader.GetString(42);
            if (!dataReader.IsDBNull(43))
                entity.Ncode = dataReader.GetString(43);
            if (!dataReader.IsDBNull(44))
                entity.IsRXgov = dataReader.GetString(44);
            if (!dataReader.IsDBNull(45))
                entity.RUitem = dataReader.GetString(45);
            if (!dataReader.IsDBNull(46))
                entity.EnergyNum = dataReader.GetString(46);
            if (!dataReader.IsDBNull(47))
                entity.ExpirationDate = dataReader.GetString(47);
            if (!dataReader.IsDBNull(48))
                entity.IsRXenviron = dataReader.GetString(48);
            if (!dataReader.IsDBNull(49))
                entity.TypeStandard = dataReader.GetString(49);
            if (!dataReader.IsDBNull(50))
                entity.ChinaNum = dataReader.GetString(50);
            if (!dataReader.IsDBNull(51))
                entity.ExpirationDater = dataReader.GetString(51);
            if (!dataReader.IsDBNull(52))
                entity.InvolvedBrief = dataReader.GetString(52);
            if (!dataReader.IsDBNull(53))
                entity.EightTotal = dataReader.GetDouble(53);
            if (!dataReader.IsDBNull(54))
                entity.NineTotal = dataReader.GetDouble(54);
            if (!dataReader.IsDBNull(55))
                entity.Add1 = dataReader.GetDouble(55);
            if (!dataReader.IsDBNull(56))
                entity.Add2 = dataReader.GetString(56);
            if (!dataReader.IsDBNull(57))
                entity.Add3 = dataReader.GetDouble(57);
            if (!dataReader.IsDBNull(58))
                entity.Add4 = dataReader.GetDouble(58);
            if (!dataReader.IsDBNull(59))
                entity.Add5 = dataReader.GetDouble(59);
            if (!dataReader.IsDBNull(60))
                entity.Add6 = dataReader.GetDouble(60);
            if (!dataReader.IsDBNull(61))
                entity.Add7 = dataReader.GetDouble(61);
            if (!dataReader.IsDBNull(62))
                entity.Add8 = dataReader.GetString(62);
            if (!dataReader.IsDBNull(63))
                entity.Add9 = dataReader.GetString(63);
            if (!dataReader.IsDBNull(64))
                entity.ProCount = dataReader.GetDouble(64);
            if (!dataReader.IsDBNull(65))
                entity.ProCount1 = dataReader.GetDouble(65);
            return entity;
        }

        /// <summary>
        /// Passes the entity to DBBase.Insert and returns its integer result unchanged.
        /// </summary>
        public int Insert(ProductApplyDetails9Info info)
        {
            return base.Insert(info);
        }

        /// <summary>
        /// Passes the entity to DBBase.Update; no error wrapping is added here.
        /// </summary>
        public void Update(ProductApplyDetails9Info info)
        {
            base.Update(info);
        }

        public void Delete(int productdetailid)
        {
            List<SqlParameter> lstParam = new List<SqlParameter>();
            SqlParameter paramProductdetailid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            paramProductdetailid.Value = productdetailid;
            lstParam.Add(paramProductdetailid);
            try
            {
                string spName = "productapplydetails9_delete";
                // This call passes the parameter list itself, while the reading methods below pass
                // lstParam.ToArray().
                DBHelper.ExecuteNonQuery(spName, lstParam);
            }
            catch (SqlException sex)
            {
                // Only Delete shows the debug dialog before rethrowing; the read methods wrap
                // their errors without it.
                ApplicationLog.ShowDebugDialog(sex);
                // The SQL error number is offset by 100000, so SQL error 547 becomes code 100547,
                // and the original SqlException is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(sex),
                    100000 + sex.Number, sex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);

                // Errors that are not SqlException are wrapped with only their stack trace text.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Fetches one record by key through productapplydetails9_getbyid and maps only the first
        /// row.
        /// </summary>
        public ProductApplyDetails9Info GetByID(int productdetailid)
        {
            ProductApplyDetails9Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParam = new List<SqlParameter>();
            SqlParameter paramProductdetailid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            paramProductdetailid.Value = productdetailid;
            lstParam.Add(paramProductdetailid);
            try
            {
                string spName = "productapplydetails9_getbyid";
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(spName, lstParam.ToArray()));
                // When the procedure returns no row, info stays null and the caller gets null
                // rather than an exception.
                if (dataReader.Read())
                    info = (ProductApplyDetails9Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException sex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sex),
                    100000 + sex.Number, sex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Runs on success and failure alike, so the reader is closed even when mapping a
                // row throws.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }
       
        /// <summary>
        /// Builds the procedure name from the fuzzy info's prefix plus "fuzzysearch" and takes the
        /// filter parameters from GetSqlParameters(false) before running the shared paging query.
        /// </summary>
        public List<ProductApplyDetails9Info> FuzzySearch(ProductApplyDetails9FuzzyInfo info, int pageIndex, int pageSize,
            string orderBy, Boolean isDesc, string userRole)
        {
            string preFix = info.GetSPPrefix();
            string spSearchName = GetSPName(preFix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spSearchName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Works like FuzzySearch but uses the plain "search" procedure and an exact-match info
        /// object.
        /// </summary>
        public List<ProductApplyDetails9Info> Search(ProductApplyDetails9Info info, int pageIndex, int pageSize,
            string orderBy, Boolean isDesc, string userRole)
        {
            string preFix = info.GetSPPrefix();
            string spSearchName = GetSPName(preFix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spSearchName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sorting and role parameters to the list it is given, so that list is
        /// changed by the call. It returns one mapped entity per row the procedure sends back,
        /// which is whatever page the procedure selects.
        /// </summary>
        public List<ProductApplyDetails9Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize,
            string orderBy, Boolean isDesc, string userRole)
        {
            List<ProductApplyDetails9Info> lstReturnEntity = new List<ProductApplyDetails9Info>();

            //创建分页存储过程参数
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            // pageIndex and pageSize are passed through unchecked; their meaning, such as whether
            // the first page is 0 or 1, is left to the procedure.
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // When Validation.ValidateNull flags orderBy, @orderby is left out altogether instead
            // of being sent as null.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            SqlParameter paramIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
            // @desc is always sent, even when no @orderby parameter was added.
            paramIsDesc.Value = isDesc;
            lstParams.Add(paramIsDesc);

            // @userrole follows the same rule as @orderby and is only sent when ValidateNull does
            // not flag it.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramRole.Value = userRole;
                lstParams.Add(paramRole);
            }

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, lstParams.ToArray()));
                // With no matching rows the loop never runs and an empty list is returned, not
                // null.
                while (dataReader.Read())
                {
                    ProductApplyDetails9Info entity = (ProductApplyDetails9Info)NewEntityFromReader(dataReader);
                    lstReturnEntity.Add(entity);
                }
            }
            catch (SqlException sex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sex),
                    100000 + sex.Number, sex);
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
            return lstReturnEntity;
        }

        public int GetFuzzyCount(ProductApplyDetails9FuzzyInfo info, string userRole)
        {
            string preFix = info.GetSPPrefix();
            string spSearchName = GetSPName(preFix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spSearchName, lstParams, userRole);
        }

        /// <summary>
        /// Counts exact-search matches through the same "search" procedure that Search uses.
        /// </summary>
        public int GetCount(ProductApplyDetails9Info info, string userRole)
        {
            string preFix = info.GetSPPrefix();
            string spSearchName = GetSPName(preFix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spSearchName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter paramDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramDoCount.Value = true;
            lstParams.Add(paramDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramRole.Value = userRole;
                lstParams.Add(paramRole);
            }

            SqlDataReaderDecorator dataReader = null;
            try
            {
                dataReader = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, lstParams.ToArray()));
                // Reads every row and keeps the first column of the last row that is not null. If
                // the procedure returns one row holding 12, the result is 12; with no rows or only
                // nulls it stays 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sex),
                    100000 + sex.Number, sex);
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

        /// <summary>
        /// Created by the static initializer before GetInstance first returns it, and never
        /// replaced afterwards.
        /// </summary>
        private static DBProductApplyDetails9 instance = new DBProductApplyDetails9();
    }
}

/*
 * Maps rows of a product application table to ProductApplyInfo objects and runs stored procedures
 * that delete a record, fetch one by id, return a page of matches or count matches. One shared
 * instance, reached through GetInstance, serves all callers and keeps no per-call state. Each
 * method builds its own SqlParameter list, runs a named procedure through DBHelper, and closes its
 * reader in a finally block. Search and FuzzySearch and their count counterparts take the
 * procedure name from the criteria object's prefix and pass it to SearchHelp or GetCountHelp,
 * which add paging, sort and role parameters. Failures in these methods are rethrown as
 * ProjectException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 试点应用企业申报表 - 数据库访问层
    /// </summary>
    public class DBProductApply : DBBase
    {
        /// <summary>
        /// Created once when the class is first used; because the constructor is protected,
        /// GetInstance is the way outside code reaches it.
        /// </summary>
        private static DBProductApply instance = new DBProductApply();

        protected DBProductApply()
        {
        }

        public static DBProductApply GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Columns are read by position, so every procedure that feeds this method must return them
        /// in exactly this order. Column 0, the product id, is read with no null check and must not
        /// be NULL. Every other column is copied only when it is not NULL, so a NULL leaves that
        /// property at its default. Columns 1 and 2 are read as integers, 17 and 24 as dates, and
        /// the rest as strings, so a column type change in the procedure throws here.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProductApplyInfo entity = new ProductApplyInfo();
            entity.ProductID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
            {
                entity.ProjectID = dataReader.GetInt32(1);
            }
            if (!dataReader.IsDBNull(2))
            {
                entity.UserID = dataReader.GetInt32(2);
            }
            if (!dataReader.IsDBNull(3))
            {
                entity.ProductName = dataReader.GetString(3);
            }
            if (!dataReader.IsDBNull(4))
            {
                entity.ProductPer = dataReader.GetString(4);
            }
            if (!dataReader.IsDBNull(5))
            {
                entity.Model = dataReader.GetString(5);
            }
            if (!dataReader.IsDBNull(6))
            {
                entity.UnitName = dataReader.GetString(6);
            }
            if (!dataReader.IsDBNull(7))
            {
                entity.UnitPerson = dataReader.GetString(7);
            }
            if (!dataReader.IsDBNull(8))
            {
                entity.UnitAddress = dataReader.GetString(8);
            }
            if (!dataReader.IsDBNull(9))
            {
                entity.Postal = dataReader.GetString(9);
            }
            if (!dataReader.IsDBNull(10))
            {
                entity.ProjectResponser = dataReader.GetString(10);
            }
            if (!dataReader.IsDBNull(11))
            {
                entity.Mobile = dataReader.GetString(11);
            }
            if (!dataReader.IsDBNull(12))
            {
                entity.OfficeTelephone = dataReader.GetString(12);
            }
            if (!dataReader.IsDBNull(13))
            {
                entity.Fax = dataReader.GetString(13);
            }
            if (!dataReader.IsDBNull(14))
            {
                entity.Email = dataReader.GetString(14);
            }
            if (!dataReader.IsDBNull(15))
            {
                entity.UnitWeb = dataReader.GetString(15);
            }
            if (!dataReader.IsDBNull(16))
            {
                entity.RecomName = dataReader.GetString(16);
            }
            if (!dataReader.IsDBNull(17))
            {
                entity.SubmitTime = dataReader.GetDateTime(17);
            }
            if (!dataReader.IsDBNull(18))
            {
                entity.CopyNum = dataReader.GetString(18);
            }
            if (!dataReader.IsDBNull(19))
            {
                entity.RecomCode = dataReader.GetString(19);
            }
            if (!dataReader.IsDBNull(20))
            {
                entity.State = dataReader.GetString(20);
            }
            if (!dataReader.IsDBNull(21))
            {
                entity.YearDu = dataReader.GetString(21);
            }
            if (!dataReader.IsDBNull(22))
            {
                entity.DealPerson = dataReader.GetString(22);
            }
            if (!dataReader.IsDBNull(23))
            {
                entity.DealResult = dataReader.GetString(23);
            }
            if (!dataReader.IsDBNull(24))
            {
                entity.DealTime = dataReader.GetDateTime(24);
            }
            if (!dataReader.IsDBNull(25))
            {
                entity.BFbasic1 = dataReader.GetString(25);
            }
            if (!dataReader.IsDBNull(26))
            {
                entity.BFbasic2 = dataReader.GetString(26);
            }
            if (!dataReader.IsDBNull(27))
            {
                entity.BFbasic3 = dataReader.GetString(27);
            }
            return entity;
        }

        /// <summary>
        /// Passes the entity to the base class insert and returns whatever int that call produces.
        /// </summary>
        public int Insert(ProductApplyInfo info)
        {
            return base.Insert(info);
        }

        public void Update(ProductApplyInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Sends the id as a 4-byte int parameter to productapply_delete, and the outcome of the
        /// call is not returned to the caller.
        /// </summary>
        public void Delete(int productid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter p0 = new SqlParameter("@productid", SqlDbType.Int, 4);
            p0.Value = productid;
            lstParams.Add(p0);
            try
            {
                string sSPName = "productapply_delete";
                DBHelper.ExecuteNonQuery(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                // A debug dialog is shown before wrapping. The error code is 100000 plus the SQL
                // Server error number, so error 547 becomes 100547, and the original exception is
                // kept as the inner exception.
                ApplicationLog.ShowDebugDialog(sqlEx);
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                // Failures that are not SQL errors are wrapped with only the stack trace text and
                // no numeric code.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no row. If it yields several rows, only the first
        /// is mapped.
        /// </summary>
        public ProductApplyInfo GetByID(int productid)
        {
            ProductApplyInfo entity = null;
            SqlDataReaderDecorator drd = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter p0 = new SqlParameter("@productid", SqlDbType.Int, 4);
            p0.Value = productid;
            lstParams.Add(p0);

            try
            {
                string sSPName = "productapply_getbyid";
                SqlDataReader dr = DBHelper.ExecuteReader(sSPName, lstParams.ToArray());
                drd = new SqlDataReaderDecorator(dr);
                if (drd.Read())
                {
                    entity = (ProductApplyInfo)NewEntityFromReader(drd);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // The finally block closes the reader whether mapping succeeds or throws.
                if (drd != null) drd.Close();
            }
            return entity;
        }

        /// <summary>
        /// Uses the criteria prefix plus "fuzzysearch" as the procedure name, so fuzzy criteria and
        /// exact criteria reach different procedures but share the same paging code.
        /// </summary>
        public List<ProductApplyInfo> FuzzySearch(ProductApplyFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> parameterlist = info.GetSqlParameters(false);

            return SearchHelp(spName, parameterlist, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProductApplyInfo> Search(ProductApplyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> parameterlist = info.GetSqlParameters(false);

            return SearchHelp(spName, parameterlist, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProductApplyInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProductApplyInfo> lstInfo = new List<ProductApplyInfo>();
            SqlParameter p1 = new SqlParameter("@pageindex", SqlDbType.Int);
            p1.Value = pageIndex;
            lstParams.Add(p1);
            SqlParameter p2 = new SqlParameter("@pagesize", SqlDbType.Int);
            p2.Value = pageSize;
            lstParams.Add(p2);
            if (!Validation.ValidateNull(orderBy))
            {
                // The sort text goes to the procedure as VarChar limited to 100 characters, and
                // the procedure applies it.
                SqlParameter p3 = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                p3.Value = orderBy;
                lstParams.Add(p3);
            }
            SqlParameter p4 = new SqlParameter("@desc", SqlDbType.Bit);
            p4.Value = isDesc;
            lstParams.Add(p4);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter p5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p5.Value = userRole;
                lstParams.Add(p5);
            }

            SqlParameter[] parameter = lstParams.ToArray();

            SqlDataReaderDecorator drd = null;

            try
            {
                SqlDataReader dr = DBHelper.ExecuteReader(SPName, parameter);
                drd = new SqlDataReaderDecorator(dr);
                // Every row is mapped by NewEntityFromReader, so the search procedures must return
                // the same column layout it expects.
                while (drd.Read())
                {
                    Entity entity = NewEntityFromReader(drd);
                    lstInfo.Add((ProductApplyInfo)entity);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (drd != null) drd.Close();
            }
            return lstInfo;
        }

        /// <summary>
        /// Counting uses the same procedure name as FuzzySearch and asks it for a count instead of
        /// rows.
        /// </summary>
        public int GetFuzzyCount(ProductApplyFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> parameterlist = info.GetSqlParameters(false);

            return GetCountHelp(spName, parameterlist, userRole);
        }

        public int GetCount(ProductApplyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> parameterlist = info.GetSqlParameters(false);

            return GetCountHelp(spName, parameterlist, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter p1 = new SqlParameter("@docount", SqlDbType.Bit);
            p1.Value = true;
            lstParams.Add(p1);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter p2 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p2.Value = userRole;
                lstParams.Add(p2);
            }

            SqlParameter[] parameter = lstParams.ToArray();

            SqlDataReaderDecorator drd = null;

            try
            {
                SqlDataReader dr = DBHelper.ExecuteReader(SPName, parameter);
                drd = new SqlDataReaderDecorator(dr);
                while (drd.Read())
                {
                    // All rows are read, and the last row with a non-NULL first column sets the
                    // count. With no rows, or only NULLs, the result stays 0.
                    if (!drd.IsDBNull(0)) count = drd.GetInt32(0);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (drd != null) drd.Close();
            }
            return count;
        }
    }
}

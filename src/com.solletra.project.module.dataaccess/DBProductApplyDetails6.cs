/*
 * Maps product detail records between SQL Server stored procedures and ProductApplyDetails6Info
 * objects through one shared instance. Delete and GetByID call fixed procedure names keyed by the
 * detail id. Search and FuzzySearch build a procedure name from the criteria object's prefix and
 * take its parameters; SearchHelp then adds paging, sort and role parameters and turns each
 * returned row into an entity through NewEntityFromReader. GetCount and GetFuzzyCount send the
 * same criteria to the same procedures with @docount set and read back a number. Exceptions raised
 * inside the database calls are rethrown as ProjectException, with SQL error numbers offset by
 * 100000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{
    public class DBProductApplyDetails6 : DBBase
    {
        /// <summary>
        /// Protected so that outside callers go through GetInstance, while a subclass can still
        /// construct one.
        /// </summary>
        protected DBProductApplyDetails6() { }

        /// <summary>
        /// Created once when the type is initialized, and every GetInstance call returns this same
        /// object; the class keeps no per-call fields, so sharing it carries no state from one call
        /// to the next.
        /// </summary>
        private static DBProductApplyDetails6 instance = new DBProductApplyDetails6();

        public static DBProductApplyDetails6 GetInstance()
        {
            return DBProductApplyDetails6.instance;
        }

        /// <summary>
        /// Reads the current row by column position, so every procedure feeding it must return the
        /// id, the project id and then the four text columns in exactly this order.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProductApplyDetails6Info info = new ProductApplyDetails6Info();

            // Column 0 is read without a null check, unlike the others; it is the identifier that
            // Delete and GetByID take.
            info.ProductDetailID = dataReader.GetInt32(0);
            // When a column is NULL, no assignment is made and the property keeps the value the
            // new object already holds.
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1); 
            if (!dataReader.IsDBNull(2)) info.StandardName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.AdoptionSector = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.AdoptionTime = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.StandardNumr = dataReader.GetString(5);
            return info;
        }

        /// <summary>
        /// Saving is left entirely to the DBBase implementation; this overload only narrows the
        /// accepted type.
        /// </summary>
        public int Insert(ProductApplyDetails6Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProductApplyDetails6Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Runs the fixed procedure productapplydetails6_delete with the id as its only parameter
        /// and returns nothing.
        /// </summary>
        public void Delete(int productdetailid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            paramid.Value = productdetailid;
            lstParams.Add(paramid);

            try
            {
                string SPName = "productapplydetails6_delete";

                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException ex)
            {
                // Unlike the read methods, Delete shows the debug dialog before it rethrows.
                ApplicationLog.ShowDebugDialog(ex);
                // The SQL error number is kept but shifted into the 100000 range, so error 547
                // becomes code 100547, and the original exception is passed along.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no rows; if it yields several, only the first is
        /// mapped.
        /// </summary>
        public ProductApplyDetails6Info GetByID(int productdetailid)
        {
            ProductApplyDetails6Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter paramid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            paramid.Value = productdetailid;
            lstParams.Add(paramid);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("productapplydetails6_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if(dataReader.Read()) info = (ProductApplyDetails6Info)NewEntityFromReader(dataReader);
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
                // Runs on success and failure alike; the null check covers a failure that happens
                // before the decorator was created.
                if (dataReader != null) dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// Follows the same path as Search; only the criteria type and the fuzzysearch suffix
        /// handed to GetSPName differ.
        /// </summary>
        public List<ProductApplyDetails6Info> FuzzySearch(ProductApplyDetails6FuzzyInfo info
            , int pageIndex
            , int pageSize
            , string orderBy
            , bool isDesc
            , string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProductApplyDetails6Info> Search(ProductApplyDetails6Info info
            , int pageIndex
            , int pageSize
            , string orderBy
            , bool isDesc
            , string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// Appends to the caller's lstParams in place, so passing the same list twice would send
        /// the paging, sort and role parameters twice. Returns an empty list, not null, when no
        /// rows come back.
        /// </summary>
        public List<ProductApplyDetails6Info> SearchHelp(string SPName
            , List<SqlParameter> lstParams
            , int pageIndex
            , int pageSize
            , string orderBy
            , bool isDesc
            , string userRole)
        {
            List<ProductApplyDetails6Info> lstInfo = new List<ProductApplyDetails6Info>();

            //add paging sqlParameter
            SqlParameter paramPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            paramPageIndex.Value = pageIndex;
            // Index and size are passed through unchecked, and the procedure decides how pages are
            // numbered.
            lstParams.Add(paramPageIndex);

            SqlParameter paramPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            paramPageSize.Value = pageSize;
            lstParams.Add(paramPageSize);

            // @orderby is added only when Validation.ValidateNull returns false for orderBy;
            // otherwise the call goes out without that parameter.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter paramOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                paramOrderBy.Value = orderBy;
                lstParams.Add(paramOrderBy);
            }

            // @desc is sent on every call, even when no @orderby was added.
            SqlParameter paramDesc = new SqlParameter("@desc", SqlDbType.Bit);
            paramDesc.Value = isDesc;
            lstParams.Add(paramDesc);

            //add role
            if (!Validation.ValidateNull(userRole))
            {
                // Like @orderby, the role is left out entirely instead of being sent as an empty
                // value.
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            // The array is taken only after every parameter has been added, because it is a copy
            // of the list at this moment.
            SqlParameter[] param = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);

                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes its own entity through the same positional mapping that GetByID
                // uses.
                while (dataReader.Read())
                {
                    ProductApplyDetails6Info oInfo = (ProductApplyDetails6Info)NewEntityFromReader(dataReader);
                    lstInfo.Add(oInfo);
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
            return lstInfo;
        }

        public int GetFuzzyCount(ProductApplyDetails6FuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }
        public int GetCount(ProductApplyDetails6Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter paramCount = new SqlParameter("@docount", SqlDbType.Bit);
            paramCount.Value = true;
            lstParams.Add(paramCount);

            //add role
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter paramUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                paramUserRole.Value = userRole;
                lstParams.Add(paramUserRole);
            }

            SqlParameter[] param = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    // Every row overwrites count, so the last non-null first column wins: rows
                    // returning 5 and then 7 give 7. With no rows, or only NULLs, the result stays
                    // 0.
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
                if (dataReader != null) dataReader.Close();
            }
            return count;
        }
    }
}

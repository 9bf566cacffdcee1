/*
 * Maps rows of one table to ProductApplyDetails3Info objects through stored procedures, using one
 * shared instance from GetInstance. NewEntityFromReader turns each reader row into an entity by
 * column position. GetByID, SearchHelp and the count helper each open a reader, wrap it in
 * SqlDataReaderDecorator and close it in a finally block. Search pairs with GetCount, and
 * FuzzySearch with GetFuzzyCount: both members of a pair resolve the same procedure name from the
 * info object's prefix, and the count variant sends @docount instead of paging parameters.
 * Database errors are rethrown as ProjectException, and SQL errors keep an offset error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBProductApplyDetails3 : DBBase
    {
        /// <summary>
        /// Created once when the type is initialised. With the protected constructor, code outside
        /// the class and its subclasses uses this one object and does not construct its own.
        /// </summary>
        private static DBProductApplyDetails3 instance = new DBProductApplyDetails3();
        protected DBProductApplyDetails3()
        {
        }

        public static DBProductApplyDetails3 GetInstance()
        {
            return instance;
        }


        /// <summary>
        /// Columns are read by ordinal, so the stored procedures' select lists must return the
        /// product detail id, then the project id, then the twelve text columns in exactly this
        /// order. Column 0 has no null check and must never be NULL. A NULL in any other column
        /// leaves that property at its default.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProductApplyDetails3Info info = new ProductApplyDetails3Info();
            info.ProductDetailID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.PropertyForm3 = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.Other3 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.PropertyName3 = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.Authorization3 = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.PatenterName3 = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7))
                info.PatenterNature3 = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8))
                info.PatenterGx3 = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9))
                info.AllowTime3 = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10))
                info.SqianArea = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11))
                info.RightQk = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12))
                info.Other31 = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13))
                info.Dispute = dataReader.GetString(13);
            return info;
        }

        /// <summary>
        /// 插入一条新信息
        /// </summary>
        /// <param name="info">信息</param>
        public int Insert(ProductApplyDetails3Info info)
        {
            // Insert and Update hand the entity unchanged to the DBBase implementations, and
            // Insert returns whatever int the base returns.
            return base.Insert(info);
        }

        public void Update(ProductApplyDetails3Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="productdetailid"></param>
        public void Delete(int productdetailid)
        {
            //sqlParameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            SqlParameter parameter;
            parameter = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            parameter.Value = productdetailid;
            parameters.Add(parameter);
            try
            {
                // The procedure name is fixed here and is not built with GetSPName. The parameters
                // go in as a List, while the reader calls pass an array.
                string spName = "productapplydetails3_delete";

                DBHelper.ExecuteNonQuery(spName, parameters);
            }
            catch (SqlException e)
            {
                // Only Delete shows the debug dialog before wrapping the exception. The read
                // methods rethrow without it.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(e);
                // The SQL error number is shifted by 100000, so error 1234 reaches callers as
                // 101234. The SqlException is kept as the inner exception.
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                // This general catch has to follow the SqlException one, because C# rejects a
                // base-type catch placed before a derived-type catch. This branch keeps only the
                // stack trace text, with no number and no inner exception.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no row. If it yields several rows, only the first
        /// is mapped.
        /// </summary>
        public ProductApplyDetails3Info GetByID(int productdetailid)
        {
            ProductApplyDetails3Info info = null;
            SqlDataReaderDecorator dataReaderDecorator = null;

            //sqlParameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            SqlParameter parameter;
            parameter = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            parameter.Value = productdetailid;
            parameters.Add(parameter);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("productapplydetails3_getbyid", parameters.ToArray());
                dataReaderDecorator = new SqlDataReaderDecorator(reader);
                if (dataReaderDecorator.Read())
                    info = (ProductApplyDetails3Info)NewEntityFromReader(dataReaderDecorator);
            }
            catch (SqlException e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // When ExecuteReader throws, the decorator is never created, so this check skips
                // Close.
                if (dataReaderDecorator != null)
                    dataReaderDecorator.Close();
            }
            return info;
        }

        /// <summary>
        /// Takes the fuzzy criteria type and builds its parameters the same way Search does. Only
        /// the procedure suffix differs: "fuzzysearch" instead of "search".
        /// </summary>
        public List<ProductApplyDetails3Info> FuzzySearch(ProductApplyDetails3FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);


            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProductApplyDetails3Info> Search(ProductApplyDetails3Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);


            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends the paging, sort and role parameters to the caller's own list, not to a copy, so
        /// that list grows by up to five entries and would carry them twice if reused. Every row
        /// returned is mapped, so how many rows a page holds is decided by the procedure.
        /// </summary>
        public List<ProductApplyDetails3Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProductApplyDetails3Info> infos = new List<ProductApplyDetails3Info>();


            SqlParameter parameter = new SqlParameter("@pageindex", SqlDbType.Int);
            parameter.Value = pageIndex;
            lstParams.Add(parameter);
            parameter = new SqlParameter("@pagesize", SqlDbType.Int);
            parameter.Value = pageSize;
            lstParams.Add(parameter);

            // @orderby and @userrole are added only when ValidateNull returns false for them, and
            // are otherwise left out of the call. @desc, @pageindex and @pagesize are always sent.
            if (!utility.Validation.ValidateNull(orderBy))
            {
                parameter = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                parameter.Value = orderBy;
                lstParams.Add(parameter);
            }
            parameter = new SqlParameter("@desc", SqlDbType.Bit);
            parameter.Value = isDesc;
            lstParams.Add(parameter);
            if (!utility.Validation.ValidateNull(userRole))
            {
                parameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameter.Value = userRole;
                lstParams.Add(parameter);
            }

            SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator dataReaderDecorator = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReaderDecorator = new SqlDataReaderDecorator(reader);
                while (dataReaderDecorator.Read())
                {
                    // A row of the wrong shape fails inside NewEntityFromReader or at the cast,
                    // and the general catch below wraps that failure.
                    Entity entity = NewEntityFromReader(dataReaderDecorator);
                    infos.Add((ProductApplyDetails3Info)entity);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReaderDecorator != null)
                    dataReaderDecorator.Close();
            }
            return infos;

        }

        public int GetFuzzyCount(ProductApplyDetails3FuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        public int GetCount(ProductApplyDetails3Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter parameter = new SqlParameter("@docount", SqlDbType.Bit);
            parameter.Value = true;
            lstParams.Add(parameter);

            if (!utility.Validation.ValidateNull(userRole))
            {
                parameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameter.Value = userRole;
                lstParams.Add(parameter);
            }
            SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator dataReaderDecorator = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReaderDecorator = new SqlDataReaderDecorator(reader);
                while (dataReaderDecorator.Read())
                {
                    if (!dataReaderDecorator.IsDBNull(0))
                        count = dataReaderDecorator.GetInt32(0);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReaderDecorator != null)
                    dataReaderDecorator.Close();
            }
            return count;
        }


    }
}

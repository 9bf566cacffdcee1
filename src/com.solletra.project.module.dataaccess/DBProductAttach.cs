/*
 * Reads and writes product attachment rows through named stored procedures and maps each result
 * row into a ProductAttachInfo. GetInstance hands out one shared instance. Insert and Update pass
 * straight to DBBase, while Delete, GetByID and the search and count methods build SqlParameter
 * lists and call DBHelper. Search and FuzzySearch share SearchHelp, and GetCount and GetFuzzyCount
 * share GetCountHelp, so each pair differs only in the procedure suffix and the criteria type.
 * Delete, GetByID and both helpers turn failures into ProjectException, and the three reading
 * paths close their reader in finally.
 */
namespace com.solletra.project.module.dataaccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using com.solletra.project.module.bases;
    using com.solletra.project.module.utility;
    using com.solletra.project.module.plugin;


    public class DBProductAttach : DBBase
    {
        //到目前为止这个"参数"类的实例会一旦创建就不会被改变
        static DBProductAttach instance = new DBProductAttach();

        //禁止直接构造实体对象,需要调用工厂函数"GetInstance()"
        protected DBProductAttach() { }
        //工厂函数
        public static DBProductAttach GetInstance()
        {
            // Returns the static instance built when the type is initialised, so every caller
            // shares this one object. Because the constructor is protected rather than private,
            // derived classes can still create their own.
            return instance;
        }
        /// <summary>
        /// Maps the current row by column position, not by name, so the procedures' select lists
        /// must keep this order: ProductAttachID, ProjectID, AttachName, UploadPath, UploadType.
        /// Column 0 is read with no null check. For columns 1 to 4 a DB NULL leaves the property at
        /// whatever ProductAttachInfo sets by default.
        /// </summary>
        protected override com.solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProductAttachInfo info = new ProductAttachInfo();

            info.ProductAttachID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.AttachName = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.UploadPath = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.UploadType = dataReader.GetString(4);
            return info;
        }
        //实现属于该实体类的数据库访问操作
        #region BASE CURD

        public Int32 Insert(ProductAttachInfo info)
        {
            // Returns whatever DBBase.Insert returns for the entity; this class adds no parameters
            // of its own.
            return base.Insert(info);
        }

        public void Update(ProductAttachInfo info)
        {
            base.Update(info);
        }
        #endregion

        #region BASE SEARCH CURD
        /// <summary>
        /// Deletes by key through the productattach_delete procedure, passing one 4-byte Int
        /// parameter. Both catch blocks call ApplicationLog.ShowDebugDialog before rethrowing,
        /// which the reading methods below do not.
        /// </summary>
        public void Delete(Int32 productattachid)
        {
            //获得存储过程名称并设定参数
            SqlParameter param;
            List<SqlParameter> parms = new List<SqlParameter>();

            param = new SqlParameter("@productattachid", SqlDbType.Int, 4);
            param.Value = productattachid;
            parms.Add(param);


            //执行存储过程
            try
            {
                string SQLString = @"productattach_delete";

                DBHelper.ExecuteNonQuery(SQLString, parms);
            }
            catch (SqlException e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Adds 100000 to the SQL Server error number and keeps the original exception as
                // the inner one. For example, error 2627 becomes code 102627.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Any other failure is wrapped with only the stack trace text and no numeric code.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }

        }

        /// <summary>
        /// Returns null when productattach_getbyid yields no row. If it yields several rows, only
        /// the first is mapped.
        /// </summary>
        public ProductAttachInfo GetByID(Int32 productattachid)
        {
            ProductAttachInfo entity = null;
            SqlDataReaderDecorator reader = null;
            List<SqlParameter> parms = new List<SqlParameter>();

            #region Private Filed
            SqlParameter param;

            param = new SqlParameter("@productattachid", SqlDbType.Int, 4);
            param.Value = productattachid;
            parms.Add(param);

            #endregion
            try
            {

                SqlDataReader dr = DBHelper.ExecuteReader(@"productattach_getbyid", parms.ToArray());
                reader = new SqlDataReaderDecorator(dr);

                if (reader.Read())
                    entity = (ProductAttachInfo)NewEntityFromReader(reader);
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
                // The reader stays null when ExecuteReader throws, hence the check. Otherwise it
                // is closed on both the success path and the error path.
                if (reader != null)
                    reader.Close();
            }
            return entity;
        }

        public List<ProductAttachInfo> FuzzySearch(ProductAttachFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // GetSPName builds the procedure name from the criteria object's prefix plus the
            // suffix fuzzysearch; Search below uses the suffix search instead.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

        }
        public List<ProductAttachInfo> Search(ProductAttachInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProductAttachInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProductAttachInfo> lstResults = new List<ProductAttachInfo>();
            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }
            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] arrParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader dr = DBHelper.ExecuteReader(SPName, arrParams);
                reader = new SqlDataReaderDecorator(dr);
                // Each row becomes one entity in the order the procedure returns them. No rows
                // gives an empty list, not null.
                while (reader.Read())
                {
                    Entity info = NewEntityFromReader(reader);
                    lstResults.Add((ProductAttachInfo)info);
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
            return lstResults;

        }
        /// <summary>
        /// Counts with the same fuzzysearch procedure that FuzzySearch uses, but sends no paging or
        /// ordering parameters.
        /// </summary>
        public Int32 GetFuzzyCount(ProductAttachFuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        public Int32 GetCount(ProductAttachInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        private Int32 GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            Int32 recordCount = 0;
            SqlParameter param2 = new SqlParameter("@docount", SqlDbType.Bit);
            param2.Value = true;
            lstParams.Add(param2);

            if (!Validation.ValidateNull(userRole))
            {
                param2 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param2.Value = userRole;
                lstParams.Add(param2);
            }

            SqlParameter[] arrParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader dr = DBHelper.ExecuteReader(SPName, arrParams);
                reader = new SqlDataReaderDecorator(dr);
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        recordCount = reader.GetInt32(0);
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
            return recordCount;

        }
        #endregion
    }
}

/*
 * Maps stored-procedure rows onto ProductApplyDetails2Info objects and runs the insert, update,
 * delete, single-row lookup, paged search and count calls for them. GetInstance hands out one
 * shared instance. Search and FuzzySearch both pass their criteria parameters to SearchHelp, which
 * adds paging, ordering and role parameters, turns each row into an entity through
 * NewEntityFromReader and closes the reader. GetCount and GetFuzzyCount send the same criteria
 * through GetCountHelp, which adds a count flag instead of paging. Database errors leave as
 * ProjectException, and SQL errors carry 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;
namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// 产品情况信息实体类数据访问类
	/// </summary>
	public class DBProductApplyDetails2: DBBase
	{
	
		#region "构造及初始化"

		/// <summary>
		/// 静态实例
		/// </summary>
		private static DBProductApplyDetails2 instance = new DBProductApplyDetails2();

	
		/// <summary>
		/// 构造函数
		/// </summary>
		protected DBProductApplyDetails2()
		{
		}

		/// <summary>
		/// 获取某实体类数据访问的类实例
		/// </summary>
		/// <returns>该实体类数据访问的类实例</returns>
		public static DBProductApplyDetails2 GetInstance()
		{
			// The static field initializer creates the object once, when the class is first used.
			// The protected constructor keeps code outside this class and its subclasses from
			// creating others, so all callers share this object. It holds no per-call state.
			return instance;
		}
			
		#endregion
		
		#region "基础方法"
        /// <summary>
        /// Builds one entity from the reader's current row by column position. Rows from the
        /// getbyid procedure and from both search procedures pass through here, so each of those
        /// procedures must return the columns in exactly this order: the ID, then ProjectID, then
        /// the nineteen text columns. The caller moves between rows with Read.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProductApplyDetails2Info ProductApplyDetails2 = new ProductApplyDetails2Info();
            // Column 0 is read without a null check. The decorator's GetInt32 returns 0 for a
            // null, so such a row would come back with ProductDetailID 0.
            ProductApplyDetails2.ProductDetailID = dataReader.GetInt32(0);
            // Null columns are skipped, so the property keeps the value a fresh
            // ProductApplyDetails2Info starts with. For ProjectID this avoids the decorator's
            // fallback of 0.
            if (!dataReader.IsDBNull(1)) ProductApplyDetails2.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) ProductApplyDetails2.ProductJname = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) ProductApplyDetails2.Code2 = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) ProductApplyDetails2.Directory = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) ProductApplyDetails2.ProductSort = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) ProductApplyDetails2.StandardCoding = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) ProductApplyDetails2.NationalNewPlan = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) ProductApplyDetails2.Certificatec = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) ProductApplyDetails2.ProjectNamec = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) ProductApplyDetails2.CerTimec = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) ProductApplyDetails2.ProvinceNewPlan = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) ProductApplyDetails2.Certificates = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) ProductApplyDetails2.ProjectNames = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) ProductApplyDetails2.CerTimes = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) ProductApplyDetails2.IsNewProduct = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16)) ProductApplyDetails2.HighProductName = dataReader.GetString(16);
            if (!dataReader.IsDBNull(17)) ProductApplyDetails2.TypeCode = dataReader.GetString(17);
            if (!dataReader.IsDBNull(18)) ProductApplyDetails2.Performance = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19)) ProductApplyDetails2.Function1 = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20)) ProductApplyDetails2.Evaluate = dataReader.GetString(20);
            return ProductApplyDetails2;
        }
        /// <summary>
        ///插入一个实体
        /// </summary>
        /// <param name="info">实体数据</param>
        public int Insert(ProductApplyDetails2Info info)
        {
            // Forwards to DBBase.Insert and returns its result unchanged. The typed signature only
            // limits which entity can be passed.
            return base.Insert(info);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="info">实体数据</param>
        public void Update(ProductApplyDetails2Info info)
        {
            // Forwards to DBBase.Update with no extra handling or wrapping here.
            base.Update(info);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="productdetailid">主键</param>
        public void Delete(int productdetailid)
        {
            // Deletes the row through the productapplydetails2_delete procedure with a single int
            // key parameter. This call passes the list itself to ExecuteNonQuery rather than an
            // array.
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@productdetailid",SqlDbType.Int,4);
            param.Value = productdetailid;
            lstParams.Add(param);
            try
            {
                string spName = "productapplydetails2_delete";
                DBHelper.ExecuteNonQuery(spName, lstParams);
            }
            catch (SqlException ex)
            {
                // Here the exception is also shown through ApplicationLog.ShowDebugDialog before
                // being wrapped. In this class, Delete is the only method that does this.
                ApplicationLog.ShowDebugDialog(ex);
                // SQL errors are rewrapped with code 100000 plus the server's error number, so
                // error number 2627 becomes 102627. The original exception is kept as the inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
            }
            catch (Exception ex)
            {
                // Any other failure keeps only the stack trace text, with no code and no inner
                // exception. This catch has to stay after the SqlException one, because C# rejects
                // a general catch placed before a more specific one.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns the entity for the key, or null when productapplydetails2_getbyid yields no row.
        /// Only the first row is read, even if more come back.
        /// </summary>
        public ProductApplyDetails2Info GetByID(int productdetailid)
        {
            ProductApplyDetails2Info ProductApplyDetails2 = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@productdetailid",SqlDbType.Int,4);
            param.Value = productdetailid;
            lstParams.Add(param);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("productapplydetails2_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                    ProductApplyDetails2 = (ProductApplyDetails2Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // If ExecuteReader throws, dataReader is still null and nothing is closed.
                // Otherwise the reader is closed whether mapping succeeded or failed.
                if (dataReader != null)
                    dataReader.Close();
            }
            return ProductApplyDetails2;
        }


        /// <summary>
        /// 模糊搜索
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public List<ProductApplyDetails2Info> FuzzySearch(ProductApplyDetails2FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
        {
            // Takes the fuzzy criteria type, while Search takes the plain entity. Both build their
            // parameters from the criteria object, and they differ only in the suffix given to
            // GetSPName.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public List<ProductApplyDetails2Info> Search(ProductApplyDetails2Info info, int pageIndex, int pageSize, string orderBy, bool isDesc,string userRole)
        {
            // Passes the same arguments to GetSPName as GetCount does, so a page and its total
            // come from the same criteria parameters.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc,userRole);
        }
        /// <summary>
        /// 搜索帮助方法
        /// </summary>
        /// <param name="SPName"></param>
        /// <param name="lstParams"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <param name="isDesc"></param>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public List<ProductApplyDetails2Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The caller's list is extended in place with paging, ordering and role parameters.
            // Reusing the same list for another call would add these names a second time.
            List<ProductApplyDetails2Info> data = new List<ProductApplyDetails2Info>();
            SqlParameter param;
            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);
            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            // @orderby is added only when Validation.ValidateNull returns false for it; otherwise
            // the parameter is left out entirely. With a declared size of 100, at most 100
            // characters are sent.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }


            // @desc is always sent, even when no @orderby was added.
            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);
            // The role is optional like the order column. With size 4000, SqlClient sends at most
            // 4000 characters of it.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Each row becomes one entity in the order the procedure returns them. An empty
                // result gives an empty list, never null.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    data.Add((ProductApplyDetails2Info)entity);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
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
            return data;
        }

        /// <summary>
        /// 模糊搜索记录数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public int GetFuzzyCount(ProductApplyDetails2FuzzyInfo info, string userRole)
        {
            // Passes the same arguments to GetSPName and the same criteria parameters as
            // FuzzySearch does, so the total matches the filter that FuzzySearch pages through.
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 搜索记录数
        /// </summary>
        /// <param name="info">查询条件</param>
        /// <param name="userRole">角色</param>
        /// <returns></returns>
        public int GetCount(ProductApplyDetails2Info info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter param;
            param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every row is read and the last non-null value wins. No rows, or only null
                // values, leave the count at 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), (100000 + ex.Number), ex);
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
		#endregion
	}
}

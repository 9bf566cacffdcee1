/*
 * Reads and writes product and technical indicator rows (a key, a project id and five name/content
 * pairs) through stored procedures, and GetInstance hands every caller the same object. Delete and
 * GetByID call fixed procedure names. Search, FuzzySearch, GetCount and GetFuzzyCount build a
 * procedure name from the criteria object's prefix and hand its parameters to SearchHelp or
 * GetCountHelp. Those helpers add paging, sort, role or count parameters, run the procedure, and
 * map each row with NewEntityFromReader. Failures are rethrown as ProjectException, and SQL errors
 * carry 100000 plus the server error number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 产品及技术指标(一~五题)数据访问类及访问方法
    /// </summary>
    public class DBProductApplyDetails4 : DBBase
    {
        /// <summary>
        /// 构造缺省方法
        /// </summary>
        protected DBProductApplyDetails4()
        {
        }
        /// <summary>
        /// 返回产品及技术指标(一~五题)数据访问类
        /// </summary>
        /// <returns>产品及技术指标(一~五题)数据访问类</returns>
        public static DBProductApplyDetails4 GetInstance()
        {
            // The object comes from a static field that is initialized once with the protected
            // constructor, so callers outside derived classes cannot create a second one. It keeps
            // no per-call state, because every method builds its own parameter list.
            return instance;
        }
        /// <summary>
        /// 从数据读取到实体属性的映射
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>产品及技术指标(一~五题)信息实体</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are mapped by position, not by name, so the procedure's select list must
            // keep this order: ProductDetailID at 0, ProjectID at 1, then ZyouNameK at 2K and
            // TeckCententK at 2K+1. For example, pair 3 reads columns 6 and 7.
            ProductApplyDetails4Info info = new ProductApplyDetails4Info();
            // Column 0 is read without a DBNull check, so every returned row must carry a key. The
            // later columns are optional, and a NULL leaves the property as the new info object
            // set it.
            info.ProductDetailID = dataReader.GetInt32(0) ;
			if(!dataReader.IsDBNull(1))
			{
				info.ProjectID = dataReader.GetInt32(1) ;
			}
			if(!dataReader.IsDBNull(2))
			{
				info.ZyouName1 = dataReader.GetString(2) ;
			}
			if(!dataReader.IsDBNull(3))
			{
				info.TeckCentent1 = dataReader.GetString(3) ;
			}
			if(!dataReader.IsDBNull(4))
			{
				info.ZyouName2 = dataReader.GetString(4) ;
			}
			if(!dataReader.IsDBNull(5))
			{
				info.TeckCentent2 = dataReader.GetString(5) ;
			}
			if(!dataReader.IsDBNull(6))
			{
				info.ZyouName3 = dataReader.GetString(6) ;
			}
			if(!dataReader.IsDBNull(7))
			{
				info.TeckCentent3 = dataReader.GetString(7) ;
			}
			if(!dataReader.IsDBNull(8))
			{
				info.ZyouName4 = dataReader.GetString(8) ;
			}
			if(!dataReader.IsDBNull(9))
			{
				info.TeckCentent4 = dataReader.GetString(9) ;
			}
			if(!dataReader.IsDBNull(10))
			{
				info.ZyouName5 = dataReader.GetString(10) ;
			}
			if(!dataReader.IsDBNull(11))
			{
				info.TeckCentent5 = dataReader.GetString(11) ;
			}
			
            return info;
        }
        /// <summary>
        /// 插入记录到表中
        /// </summary>
        /// <param name="info">产品及技术指标(一~五题)实体信息</param>
        public int Insert(ProductApplyDetails4Info info)
        {
            // Delegates to DBBase.Insert and passes its integer result back unchanged.
            return base.Insert(info);
        }
        /// <summary>
        /// 更新记录到表中
        /// </summary>
        /// <param name="info">产品及技术指标(一~五题)实体信息</param>
        public void Update(ProductApplyDetails4Info info)
        {
            // DBBase.Update does the work, and nothing is returned, so this method does not report
            // whether a row matched.
            base.Update(info);
        }
        /// <summary>
        /// 根据主键值删除记录
        /// </summary>
		/// <param name="productdetailid">记录标识</param>
        public void Delete(int productdetailid)
        {
            // The procedure gets one int parameter of size 4 named @productdetailid. This method
            // does no existence check, so the outcome for an unknown id depends on the procedure.
            List<SqlParameter> lstParams = new List<SqlParameter>();
		    SqlParameter parameter_productdetailid = new SqlParameter("@productdetailid",SqlDbType.Int,4);
            parameter_productdetailid.Value = productdetailid;
			lstParams.Add(parameter_productdetailid);
            try
            {
                String sp_name = "productapplydetails4_delete";
                DBHelper.ExecuteNonQuery(sp_name, lstParams);
            }
            catch (SqlException sql_ex)
            {
                // Delete shows the exception through ApplicationLog before wrapping it, which the
                // read methods do not do. The ProjectException code is 100000 plus the SQL error
                // number, for example 50000 becomes 150000, and the SqlException is kept as the
                // inner exception.
                ApplicationLog.ShowDebugDialog(sql_ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(sql_ex), 100000 + sql_ex.Number, sql_ex);
            }
            catch (Exception ex)
            {
                // Non-SQL failures are wrapped with only the stack trace text, so callers get no
                // numeric code for them.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }
        /// <summary>
        /// 根据主键值返回一条记录
        /// </summary>
		/// <param name="productdetailid">记录标识</param>
        /// <returns>产品及技术指标(一~五题)实体信息</returns>
        public ProductApplyDetails4Info GetByID(int productdetailid)
        {
            // Stays null when the procedure returns no row, so callers must check for null. If
            // several rows come back, only the first is mapped.
            ProductApplyDetails4Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
		    SqlParameter parameter_productdetailid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            parameter_productdetailid.Value = productdetailid;
			lstParams.Add(parameter_productdetailid);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("productapplydetails4_getbyid", lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                {
                    info = (ProductApplyDetails4Info)NewEntityFromReader(dataReader);
                }
            }
            catch (SqlException sql_ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sql_ex), 100000 + sql_ex.Number, sql_ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closing in finally releases the reader whether mapping succeeds or an exception
                // is wrapped. The null check covers a failure inside ExecuteReader, before the
                // decorator exists.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }
        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="info">产品及技术指标(一~五题)实体信息</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <returns>产品及技术指标(一~五题)实体信息列表</returns>
        public List<ProductApplyDetails4Info> FuzzySearch(ProductApplyDetails4FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
			// GetSPName joins the criteria object's prefix with fuzzysearch. GetFuzzyCount builds
			// the same name, so pages and counts come from one procedure.
			string strPrefix = info.GetSPPrefix(); 
			string sp_name = GetSPName(strPrefix, "fuzzysearch"); 
            // The false argument goes to GetSqlParameters as given, and SearchHelp then appends to
            // the returned list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(sp_name, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="info">产品及技术指标(一~五题)实体信息</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <returns>产品及技术指标(一~五题)实体信息列表</returns>
        public List<ProductApplyDetails4Info> Search(ProductApplyDetails4Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
			// The exact search differs from FuzzySearch only in the search suffix and the criteria
			// type.
			string strPrefix = info.GetSPPrefix(); 
			string sp_name = GetSPName(strPrefix, "search"); 
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(sp_name, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 实现查询，并返回带有分页功能的产品及技术指标(一~五题)实体信息
        /// </summary>
        /// <param name="SPName">调用查询存储过程名称</param>
        /// <param name="lstParams">调用查询存储过程参数集合</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否降序</param>
        /// <returns>产品及技术指标(一~五题)信息列表</returns>
        public List<ProductApplyDetails4Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Paging, sort and role parameters are appended to the caller's own list. A list
            // reused for a second call would already hold them and would send each name twice.
            List<ProductApplyDetails4Info> lstEntities = new List<ProductApplyDetails4Info>();
            SqlParameter parameterPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            parameterPageIndex.Value = pageIndex;
            lstParams.Add(parameterPageIndex);
            SqlParameter parameterPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            parameterPageSize.Value = pageSize;
            lstParams.Add(parameterPageSize);
            // @orderby is sent only when Validation.ValidateNull does not flag orderBy, so a blank
            // value omits the parameter instead of sending an empty string. Values longer than the
            // 100-character size are cut.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter parameterOrderby = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                parameterOrderby.Value = orderBy;
                lstParams.Add(parameterOrderby);
            }
            // @desc is always sent, even when @orderby is omitted.
            SqlParameter parameterDesc = new SqlParameter("@desc", SqlDbType.Bit);
            parameterDesc.Value = isDesc;
            lstParams.Add(parameterDesc);
            // @userrole follows the same test and has room for up to 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter parameterUserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameterUserrole.Value = userRole;
                lstParams.Add(parameterUserrole);
            }

            SqlParameter[] parameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every row is mapped in reader order. An empty result returns an empty list,
                // never null.
                while (dataReader.Read())
                {
                    Entity entity = NewEntityFromReader(dataReader);
                    lstEntities.Add((ProductApplyDetails4Info)entity);
                }
            }
            catch (SqlException sql_ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sql_ex), 100000 + sql_ex.Number, sql_ex);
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
            return lstEntities;
           
        }
		/// <summary>
        /// 模糊查询记录数
        /// </summary>
        /// <returns>返回记录总数</returns>
        public int GetFuzzyCount(ProductApplyDetails4FuzzyInfo info, string userRole)
        {
			// Uses the same fuzzysearch procedure as FuzzySearch, so the count reflects the same
			// criteria. A fresh parameter list is fetched because GetCountHelp appends to it.
			string strPrefix = info.GetSPPrefix(); 
			string sp_name = GetSPName(strPrefix, "fuzzysearch"); 
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(sp_name, lstParams, userRole);
        }
        /// <summary>
        /// 查询记录数
        /// </summary>
        /// <returns>返回记录总数</returns>
        public int GetCount(ProductApplyDetails4Info info, string userRole)
        {
			string strPrefix = info.GetSPPrefix(); 
			string sp_name = GetSPName(strPrefix, "search"); 
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(sp_name, lstParams, userRole);
        }
        /// <summary>
        /// 获得查询总数
        /// </summary>
        /// <param name="SPName">调用查询总数存储过程名称</param>
        /// <param name="lstParams">调用查询总数存储过程参数集合</param>
        /// <returns>返回查询总数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no rows, or only NULL in column 0.
            int count = 0;
            // Setting @docount to true makes the search procedure return a count. Unlike
            // SearchHelp, this path sends no paging, sort or @desc parameters.
            SqlParameter parameterDocount = new SqlParameter("@docount", SqlDbType.Bit);
            parameterDocount.Value = true;
            lstParams.Add(parameterDocount);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter parameterUserrole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameterUserrole.Value = userRole;
                lstParams.Add(parameterUserrole);
            }

            SqlParameter[] parameters = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                System.Data.SqlClient.SqlDataReader reader = DBHelper.ExecuteReader(SPName, parameters);
                dataReader = new SqlDataReaderDecorator(reader);
                // Reads every row and keeps the last non-null value of column 0. For example, rows
                // holding 12 then 5 give 5.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sql_ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sql_ex), 100000 + sql_ex.Number, sql_ex);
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
        /// 内部变量
        /// </summary>
        private static DBProductApplyDetails4 instance = new DBProductApplyDetails4();  
    }
}

/*
 * Reads and writes ECommerceUnitFundsSupport rows by calling named database procedures through
 * DBHelper, and turns each returned row into an ECommerceUnitFundsSupportInfo with
 * NewEntityFromReader. Callers reach it only through the one shared object returned by
 * GetInstance. Insert and Update hand the entity to DBBase, while Delete and GetByID call fixed
 * procedure names with the integer key. The search and count methods build the procedure name from
 * the query object's prefix, then pass through SearchHelp or GetCountHelp, which append their own
 * parameters before executing. Any failure during execution is rethrown as a ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// The constructor is protected, so outside code cannot create more objects, though subclasses
    /// still can.
    /// </summary>
    public class DBECommerceUnitFundsSupport : DBBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DBECommerceUnitFundsSupport()
            : base()
        { }

        /// <summary>
        /// 取得DBECommerceUnitFundsSupport对象引用
        /// </summary>
        public static DBECommerceUnitFundsSupport GetInstance()
        {
            // The instance field is set by a static initializer that runs before this method is
            // first reached, so the result is never null even though the field is declared last.
            return instance;
        }

        /// <summary>
        /// 属性设置
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by position, so the procedures must return them in this order: key,
            // UnitName, UnitCode, Area, Type, Ext1, Ext2.
            ECommerceUnitFundsSupportInfo info = new ECommerceUnitFundsSupportInfo();

            // The key is read without a null check, so a NULL in column 0 makes GetInt32 throw;
            // the calling methods wrap that in ProjectException.
            info.ECommerceUnitFundsSupportID = dataReader.GetInt32(0);
        
            // For the other columns a NULL leaves the property as the new object set it, so a NULL
            // cannot be told apart from an unset value.
            if (!dataReader.IsDBNull(1))
                info.UnitName = dataReader.GetString(1);
        
            if (!dataReader.IsDBNull(2))
                info.UnitCode = dataReader.GetString(2);
        
            if (!dataReader.IsDBNull(3))
                info.Area = dataReader.GetString(3);
        
            if (!dataReader.IsDBNull(4))
                info.Type = dataReader.GetString(4);
        
            if (!dataReader.IsDBNull(5))
                info.Ext1 = dataReader.GetString(5);
        
            if (!dataReader.IsDBNull(6))
                info.Ext2 = dataReader.GetString(6);
        
            return info;
        }

        /// <summary>
        /// 插入数据表ECommerceUnitFundsSupport的一条数据
        /// </summary>
        /// <param name="info">数据层实体</param>
        /// <returns></returns>
        public int Insert(ECommerceUnitFundsSupportInfo info)
        {
            // Delegates to DBBase.Insert and returns its int result unchanged.
            return base.Insert(info);
        }

        /// <summary>
        /// 更新数据表ECommerceUnitFundsSupport的一条数据
        /// </summary>
        /// <param name="info">数据层实体</param>
        public void Update(ECommerceUnitFundsSupportInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除数据表ECommerceUnitFundsSupport的一条数据
        /// </summary>
        /// <param name="ecommerceunitfundssupportid">数据表ECommerceUnitFundsSupport的关键字</param>

        public void Delete(int ecommerceunitfundssupportid)
        {
            // The key is the only parameter, sent as a 4-byte int named
            // @ecommerceunitfundssupportid.
            List<SqlParameter> lstParams = new List<SqlParameter>();
		SqlParameter param;


            param = new SqlParameter("@ecommerceunitfundssupportid", SqlDbType.Int, 4);
            param.Value = ecommerceunitfundssupportid;
            lstParams.Add(param);

            try
            {
                string SPName = "ecommerceunitfundssupport_delete";
                // Here the list itself is passed to ExecuteNonQuery, whereas GetByID passes an
                // array.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException sqlExp)
            {
                // Only Delete shows the debug dialog before rethrowing; GetByID and the search
                // paths wrap the exception without it.
                ApplicationLog.ShowDebugDialog(sqlExp);
                // The error code is 100000 plus the SQL error number, so number 50000 gives
                // 150000, and the SqlException is kept as the inner exception. This catch must
                // stay above the general one, because the compiler rejects a catch that an earlier
                // one already covers.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExp), 100000 + sqlExp.Number, sqlExp);
            }
            catch (Exception exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // Only the stack trace text goes into ProjectException; the exception object
                // itself is not attached.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
        }

        /// <summary>
        /// 获取指定关键字的数据表ECommerceUnitFundsSupport的单条数据
        /// </summary>
        /// <param name="ecommerceunitfundssupportid">数据表ECommerceUnitFundsSupport的关键字</param>

        public ECommerceUnitFundsSupportInfo GetByID(int ecommerceunitfundssupportid)
        {
            // Stays null when the procedure returns no row, so callers must check for null.
            ECommerceUnitFundsSupportInfo info = null;


            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
		SqlParameter param;

            param = new SqlParameter("@ecommerceunitfundssupportid", SqlDbType.Int, 4);
            param.Value = ecommerceunitfundssupportid;

            lstParams.Add(param);
            SqlDataReader rawReader;
            try
            {
                string SPName = "ecommerceunitfundssupport_getbyid";
                rawReader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(rawReader);

                // Only the first row is mapped, and any further rows are ignored.
                if (dataReader.Read())
                    info = (ECommerceUnitFundsSupportInfo)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlExp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExp), 100000 + sqlExp.Number, sqlExp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                // dataReader is still null if ExecuteReader threw, hence the check; otherwise the
                // reader is closed on both success and failure.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 数据表ECommerceUnitFundsSupport的单条数据模糊查询分页
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>

        public List<ECommerceUnitFundsSupportInfo> FuzzySearch(ECommerceUnitFundsSupportFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // GetSPName joins the query object's prefix with the fuzzysearch suffix; the query
            // type and this suffix are the only differences from Search.
            string str = info.GetSPPrefix();
            string SPName = GetSPName(str, "fuzzysearch");
            // SearchHelp appends paging parameters to this list in place, so the list must not be
            // reused for another call.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 数据表ECommerceUnitFundsSupport的单条数据查询分页
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public List<ECommerceUnitFundsSupportInfo> Search(ECommerceUnitFundsSupportInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string str = info.GetSPPrefix();
            // GetCount uses the same name, so a page and its total are drawn from the same filter.
            string SPName = GetSPName(str, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        ///数据表ECommerceUnitFundsSupport的单条数据查询分页
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="lstParams">参数化查询变量</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否为降序</param>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public List<ECommerceUnitFundsSupportInfo> SearchHelp(
            string SPName,
            List<SqlParameter> lstParams,
			int pageIndex,
			int pageSize,
			string orderBy,
			bool isDesc,
            string userRole)
        {
            // An empty list, not null, is returned when no rows match.
            List<ECommerceUnitFundsSupportInfo> lstInfo = new List<ECommerceUnitFundsSupportInfo>();

			// Parameters follow the filter ones in this order: page index, page size, optional
			// order column, direction, optional user role. Each Value is set on the entry just
			// added, found through the last index.
			lstParams.Add(new SqlParameter("@pageindex",SqlDbType.Int));
            lstParams[lstParams.Count - 1].Value = pageIndex;

			lstParams.Add(new SqlParameter("@pagesize",SqlDbType.Int));
            lstParams[lstParams.Count - 1].Value = pageSize;

            // @orderby, declared as varchar of 100, is added only when
            // Validation.ValidateNull(orderBy) returns false.
            if (!Validation.ValidateNull(orderBy))
            {
				lstParams.Add(new SqlParameter("@orderby",SqlDbType.VarChar,100));
                lstParams[lstParams.Count - 1].Value = orderBy;
			}

			// @desc is always sent, even when no order column is given.
			lstParams.Add(new SqlParameter("@desc",SqlDbType.Bit));
            lstParams[lstParams.Count - 1].Value = isDesc;

            // @userrole, declared as varchar of 4000, is added under the same ValidateNull test.
            if (!Validation.ValidateNull(userRole))
            {
                lstParams.Add(new SqlParameter("@userrole", SqlDbType.VarChar, 4000));
                lstParams[lstParams.Count - 1].Value = userRole;
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
				
                SqlDataReader rawReader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(rawReader);

                // Rows are mapped one by one, so the list keeps the order the procedure returns
                // them in.
                while (dataReader.Read())
                {
                    ECommerceUnitFundsSupportInfo objInfo = (ECommerceUnitFundsSupportInfo)NewEntityFromReader(dataReader);
                    lstInfo.Add(objInfo);
                }
            }
            catch (SqlException sqlExp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExp), 100000 + sqlExp.Number, sqlExp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return lstInfo;
        }

        /// <summary>
        /// 数据表ECommerceUnitFundsSupport的单条数据模糊查询总数
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public int GetFuzzyCount(ECommerceUnitFundsSupportFuzzyInfo info, string userRole)
        {
            string str = info.GetSPPrefix();
            // Uses the same fuzzysearch procedure as FuzzySearch; GetCountHelp turns the call into
            // a count with @docount.
            string SPName = GetSPName(str, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);

        }

        /// <summary>
        /// 数据表ECommerceUnitFundsSupport的单条数据查询总数
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public int GetCount(ECommerceUnitFundsSupportInfo info, string userRole)
        {
            string str = info.GetSPPrefix();
            string SPName = GetSPName(str, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(
            string SPName,
            List<SqlParameter> lstParams,
            string userRole)
        {
            int result = 0;

            lstParams.Add(new SqlParameter("@docount", System.Data.SqlDbType.Bit));
            lstParams[lstParams.Count - 1].Value = true;

            if (!Validation.ValidateNull(userRole))
            {
                lstParams.Add(new SqlParameter("@userrole", SqlDbType.VarChar, 4000));
                lstParams[lstParams.Count - 1].Value = userRole;
            }

            SqlParameter[] sqlParams = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader rawReader = DBHelper.ExecuteReader(SPName, sqlParams);
                dataReader = new SqlDataReaderDecorator(rawReader);

                // Every row is read and the last non-null column-0 value wins; with no rows, or
                // only NULLs, the result stays 0.
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        result = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlExp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExp), 100000 + sqlExp.Number, sqlExp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return result;
        }

        /// <summary>
        /// Created once during class initialisation and shared by every caller of GetInstance.
        /// </summary>
        private static DBECommerceUnitFundsSupport instance = new DBECommerceUnitFundsSupport();
    }
}

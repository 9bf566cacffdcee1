/*
 * Maps rows from the productapplydetails5 stored procedures onto ProductApplyDetails5Info objects,
 * and offers insert, update, delete, lookup by id, paged search and counting through one shared
 * instance. Each read path runs a procedure through DBHelper.ExecuteReader, wraps the reader in
 * SqlDataReaderDecorator and turns each row into an entity with NewEntityFromReader, which depends
 * on the column order the procedures return. Search and FuzzySearch, and their GetCount and
 * GetFuzzyCount partners, build the base filter parameters from the info object and resolve a
 * procedure name. SearchHelp or GetCountHelp then appends the extra parameters that decide whether
 * rows or a count come back. Delete, GetByID and both helpers rethrow failures as
 * ProjectException.
 */
using System;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System.Data.SqlClient;
using System.Data;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Data-access class for ProductApplyDetails5Info rows. It declares no instance fields, so each
    /// call builds its own parameter list and reader rather than keeping them on the shared object.
    /// </summary>
    public class DBProductApplyDetails5 : DBBase
    {
        /// <summary>
        /// Protected so that callers go through GetInstance. The static field at the end of the
        /// class creates the single instance when the class is initialized.
        /// </summary>
        protected DBProductApplyDetails5()
		{
        }
        
        /// <summary>
        /// Returns the object created by the static initializer, which is the same one on every
        /// call.
        /// </summary>
        public static DBProductApplyDetails5 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 通过读取器创建一个新的实体对象
        /// </summary>
        /// <param name="dataReader">实体数据表</param>
        /// <returns>实体对象</returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Columns are read by ordinal, so the procedures' result must keep exactly these 76
            // columns (0 to 75) in this order. Inserting or reordering a column in a procedure
            // shifts every property after it. Column 0 is read without a null check, so it must
            // never be NULL. Any other NULL column is skipped, which leaves that property at
            // whatever value a new ProductApplyDetails5Info starts with.
            ProductApplyDetails5Info info = new ProductApplyDetails5Info();
	
            info.ProductDetailID = dataReader.GetInt32(0);
            // ProjectID is the only other integer. Columns 2 to 75 are all read with GetString, so
            // the procedures must return them as character data.
            if(!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if(!dataReader.IsDBNull(2)) info.TrademarkCHname = dataReader.GetString(2);
            if(!dataReader.IsDBNull(3)) info.TrademarkENname = dataReader.GetString(3);
            if(!dataReader.IsDBNull(4)) info.TrademarkLogo = dataReader.GetString(4);
            if(!dataReader.IsDBNull(5)) info.TrademarkOwn = dataReader.GetString(5);
            if(!dataReader.IsDBNull(6)) info.TrademarkTime = dataReader.GetString(6);
            if(!dataReader.IsDBNull(7)) info.ExRightTime1 = dataReader.GetString(7);
            if(!dataReader.IsDBNull(8)) info.ExRightTime2 = dataReader.GetString(8);
            if(!dataReader.IsDBNull(9)) info.TrademarkArea = dataReader.GetString(9);
            if(!dataReader.IsDBNull(10)) info.TrademarkNum = dataReader.GetString(10);
            if(!dataReader.IsDBNull(11)) info.TrademarkWay = dataReader.GetString(11);
            if(!dataReader.IsDBNull(12)) info.TrademarkZZ = dataReader.GetString(12);
            if(!dataReader.IsDBNull(13)) info.CXcentent = dataReader.GetString(13);
            if(!dataReader.IsDBNull(14)) info.ProductCX = dataReader.GetString(14);
            if(!dataReader.IsDBNull(15)) info.CXType = dataReader.GetString(15);
            if(!dataReader.IsDBNull(16)) info.IsCHJD = dataReader.GetString(16);
            if(!dataReader.IsDBNull(17)) info.JDdate = dataReader.GetString(17);
            if(!dataReader.IsDBNull(18)) info.JDunit = dataReader.GetString(18);
            if(!dataReader.IsDBNull(19)) info.Advanced1 = dataReader.GetString(19);
            if(!dataReader.IsDBNull(20)) info.Advanced2 = dataReader.GetString(20);
            if(!dataReader.IsDBNull(21)) info.Advanced3 = dataReader.GetString(21);
            if(!dataReader.IsDBNull(22)) info.Advanced4 = dataReader.GetString(22);
            if(!dataReader.IsDBNull(23)) info.TeckLevel = dataReader.GetString(23);
            if(!dataReader.IsDBNull(24)) info.CoreTechnology = dataReader.GetString(24);
            if(!dataReader.IsDBNull(25)) info.ProjectSource = dataReader.GetString(25);
            if(!dataReader.IsDBNull(26)) info.KFform = dataReader.GetString(26);
            if(!dataReader.IsDBNull(27)) info.PleaseZm5 = dataReader.GetString(27);
            if(!dataReader.IsDBNull(28)) info.TeckSource = dataReader.GetString(28);
            if(!dataReader.IsDBNull(29)) info.PleaseZm51 = dataReader.GetString(29);
            if(!dataReader.IsDBNull(30)) info.Collect = dataReader.GetString(30);
            if(!dataReader.IsDBNull(31)) info.CollectNum = dataReader.GetString(31);
            if(!dataReader.IsDBNull(32)) info.ZXstandard = dataReader.GetString(32);
            if(!dataReader.IsDBNull(33)) info.ZXstandardNum = dataReader.GetString(33);
            if(!dataReader.IsDBNull(34)) info.JSsource = dataReader.GetString(34);
            if(!dataReader.IsDBNull(35)) info.JSlevel = dataReader.GetString(35);
            if(!dataReader.IsDBNull(36)) info.ProvincialAbove = dataReader.GetString(36);
            if(!dataReader.IsDBNull(37)) info.Issueda = dataReader.GetString(37);
            if(!dataReader.IsDBNull(38)) info.IssuedTimea = dataReader.GetString(38);
            if(!dataReader.IsDBNull(39)) info.Perioda = dataReader.GetString(39);
            if(!dataReader.IsDBNull(40)) info.NameModela = dataReader.GetString(40);
            if(!dataReader.IsDBNull(41)) info.Special = dataReader.GetString(41);
            if(!dataReader.IsDBNull(42)) info.Issuedb = dataReader.GetString(42);
            if(!dataReader.IsDBNull(43)) info.IssuedTimeb = dataReader.GetString(43);
            if(!dataReader.IsDBNull(44)) info.Periodb = dataReader.GetString(44);
            if(!dataReader.IsDBNull(45)) info.NameModelb = dataReader.GetString(45);
            if(!dataReader.IsDBNull(46)) info.Compulsory = dataReader.GetString(46);
            if(!dataReader.IsDBNull(47)) info.Issuedc = dataReader.GetString(47);
            if(!dataReader.IsDBNull(48)) info.IssuedTimec = dataReader.GetString(48);
            if(!dataReader.IsDBNull(49)) info.Periodc = dataReader.GetString(49);
            if(!dataReader.IsDBNull(50)) info.NameModelc = dataReader.GetString(50);
            if(!dataReader.IsDBNull(51)) info.IsEnergy = dataReader.GetString(51);
            if(!dataReader.IsDBNull(52)) info.Issuedd = dataReader.GetString(52);
            if(!dataReader.IsDBNull(53)) info.IssuedTimed = dataReader.GetString(53);
            if(!dataReader.IsDBNull(54)) info.Periodd = dataReader.GetString(54);
            if(!dataReader.IsDBNull(55)) info.NameModeld = dataReader.GetString(55);
            // Ordinals 56 to 63 hold the dr variants and 64 to 71 hold the db variants. Their Way
            // and ZZ variants sit apart at 72 to 75, so the ordinals do not follow the name
            // groups.
            if(!dataReader.IsDBNull(56)) info.TrademarkCHnamedr = dataReader.GetString(56);
            if(!dataReader.IsDBNull(57)) info.TrademarkENnamedr = dataReader.GetString(57);
            if(!dataReader.IsDBNull(58)) info.TrademarkOwndr = dataReader.GetString(58);
            if(!dataReader.IsDBNull(59)) info.TrademarkTimedr = dataReader.GetString(59);
            if(!dataReader.IsDBNull(60)) info.ExRightTime1dr = dataReader.GetString(60);
            if(!dataReader.IsDBNull(61)) info.ExRightTime2dr = dataReader.GetString(61);
            if(!dataReader.IsDBNull(62)) info.TrademarkAreadr = dataReader.GetString(62);
            if(!dataReader.IsDBNull(63)) info.TrademarkNumdr = dataReader.GetString(63);
            if(!dataReader.IsDBNull(64)) info.TrademarkCHnamedb = dataReader.GetString(64);
            if(!dataReader.IsDBNull(65)) info.TrademarkENnamedb = dataReader.GetString(65);
            if(!dataReader.IsDBNull(66)) info.TrademarkOwndb = dataReader.GetString(66);
            if(!dataReader.IsDBNull(67)) info.TrademarkTimedb = dataReader.GetString(67);
            if(!dataReader.IsDBNull(68)) info.ExRightTime1db = dataReader.GetString(68);
            if(!dataReader.IsDBNull(69)) info.ExRightTime2db = dataReader.GetString(69);
            if(!dataReader.IsDBNull(70)) info.TrademarkAreadb = dataReader.GetString(70);
            if(!dataReader.IsDBNull(71)) info.TrademarkNumdb = dataReader.GetString(71);
            if(!dataReader.IsDBNull(72)) info.TrademarkWaydr = dataReader.GetString(72);
            if(!dataReader.IsDBNull(73)) info.TrademarkZZdr = dataReader.GetString(73);
            if(!dataReader.IsDBNull(74)) info.TrademarkWaydb = dataReader.GetString(74);
            if(!dataReader.IsDBNull(75)) info.TrademarkZZdb = dataReader.GetString(75);
            
            // The object is returned typed as Entity, and callers cast it back to
            // ProductApplyDetails5Info.
            return info;
        }

       /// <summary>
       /// 插入知识产权收集相关信息(辅助表)
       /// </summary>
       /// <param name="info">知识产权收集相关信息(辅助表)信息</param>
       /// <returns>[1解析成功]|[≤0解析失败]</returns>
		public int Insert (ProductApplyDetails5Info info)
        {
            // Delegates to the base class's generic insert and passes its result back unchanged.
            return base.Insert(info);
		}

		/// <summary>
        /// 修改知识产权收集相关信息(辅助表)
        /// </summary>
        /// <param name="info">知识产权收集相关信息(辅助表)信息</param>
        public void Update (ProductApplyDetails5Info info)
        {
            // Delegates to the base class's generic update. This method returns nothing, so it
            // reports no row count to the caller.
            base.Update(info);
        }

		/// <summary>
        /// 删除知识产权收集相关信息(辅助表)
        /// @isqlcreator
        /// </summary>
        /// <param name="productdetailid">知识产权收集相关信息(辅助表)编号</param>
        public void Delete (int productdetailid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The parameter name and Int type must match the declaration of
            // productapplydetails5_delete, or the call fails at the server.
            SqlParameter param_productdetailid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
            param_productdetailid.Value = productdetailid;
            parameters.Add(param_productdetailid);

            try
            {
                string spName = "productapplydetails5_delete";

                // The result of ExecuteNonQuery is discarded, so a caller cannot tell from this
                // method whether a row was actually removed.
                DBHelper.ExecuteNonQuery(
                    spName,
                    parameters);
            }
            catch (SqlException e)
            {
                // The exception is shown through ApplicationLog.ShowDebugDialog before it is
                // rethrown. The SqlException branch keeps the original as the inner exception and
                // adds 100000 to the server error number, so SQL error 547 becomes code 100547.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                // Any other exception is wrapped from its stack trace text alone, with no inner
                // exception passed.
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }

		/// <summary>
        /// 通过知识产权收集相关信息(辅助表)编号获取知识产权收集相关信息(辅助表)信息
        /// @isqlcreator
        /// </summary>
        /// <param name="productdetailid">知识产权收集相关信息(辅助表)编号</param>
        /// <returns>[null未找到]|[知识产权收集相关信息(辅助表)信息]</returns>
		public ProductApplyDetails5Info GetByID (int productdetailid)
        {
            // Stays null unless the procedure returns at least one row, which gives the documented
            // null for an id that is not found.
            ProductApplyDetails5Info info = null;
			// Declared outside the try block so that finally can close it. It stays null if
			// ExecuteReader throws, which is why the finally block checks for null.
			SqlDataReaderDecorator sqldr = null;
			
			List<SqlParameter> parameters = new List<SqlParameter>();
			SqlParameter param_productdetailid = new SqlParameter("@productdetailid", SqlDbType.Int, 4);
			param_productdetailid.Value = productdetailid;
			parameters.Add(param_productdetailid);
			
			try
			{
                string spName = "productapplydetails5_getbyid";

				sqldr = new SqlDataReaderDecorator(DBHelper.ExecuteReader(spName,parameters.ToArray()));
				// Only the first row is mapped, and any further rows from the procedure are
				// ignored.
				if (sqldr.Read())
				{
                    info = (ProductApplyDetails5Info)NewEntityFromReader(sqldr);
				}
			}
			catch (SqlException e)
			{
				// Uses the same error mapping as Delete, except that nothing is passed to
				// ShowDebugDialog here.
				throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
			}
			catch (Exception e)
			{
				throw new ProjectException(StackTraceUtil.getStackTrace(e));
			}
			finally
			{
				// Closing in finally releases the reader even when reading or mapping a row
				// throws.
				if (sqldr != null) sqldr.Close();
			}
			
            return info;
		}

        /// <summary>
        /// 根据模糊信息，组织条件查询知识产权收集相关信息(辅助表)信息集，内容按修改时间DESC排序
        /// </summary>
        /// <param name="info">知识产权收集相关信息(辅助表)模糊信息</param>
        /// <param name="pageIndex">页编号(0-index)，小于0则不分页</param>
        /// <param name="pageSize">每页大小，小于0则不分页</param>
        /// <returns>知识产权收集相关信息(辅助表)信息集</returns>
		public List<ProductApplyDetails5Info> FuzzySearch(ProductApplyDetails5FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The procedure name comes from the info object's prefix plus "fuzzysearch".
            // GetFuzzyCount resolves the same name, so the list and its count share one filter
            // definition.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            // SearchHelp appends its paging and sort parameters to this freshly built list.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        } 

        /// <summary>
        /// 根据条件，组织条件查询知识产权收集相关信息(辅助表)信息集，内容按修改时间DESC排序
        /// </summary>
        /// <param name="info">知识产权收集相关信息(辅助表)信息</param>
        /// <param name="pageIndex">页编号(0-index)，小于0则不分页</param>
        /// <param name="pageSize">每页大小，小于0则不分页</param>
        /// <returns>知识产权收集相关信息(辅助表)信息集</returns>
		public List<ProductApplyDetails5Info> Search(ProductApplyDetails5Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
            // Same flow as FuzzySearch, but it takes a plain ProductApplyDetails5Info and resolves
            // the "search" procedure, which GetCount also uses.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// 根据存储过程与组合好的完整的条件参数，组织条件查询知识产权收集相关信息(辅助表)信息集
        /// </summary>
        /// <param name="SPName">存储过程名称</param>
        /// <param name="lstParams">条件参数</param>
        /// <param name="pageIndex">页编号(0-index)，小于0则不分页</param>
        /// <param name="pageSize">每页大小，小于0则不分页</param>
        /// <returns>知识产权收集相关信息(辅助表)信息集</returns>
        public List<ProductApplyDetails5Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // Starts empty, so a query with no matching rows returns an empty list rather than
            // null.
            List<ProductApplyDetails5Info> lst = new List<ProductApplyDetails5Info>();

            // The paging, sort and role parameters are added to the caller's list, so that list is
            // changed. Passing one list to two calls would send @pageindex and the others twice.
            SqlParameter param_pageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            param_pageIndex.Value = pageIndex;
            lstParams.Add(param_pageIndex);

            SqlParameter param_pageSize  = new SqlParameter("@pagesize", SqlDbType.Int);
            param_pageSize.Value = pageSize;
            lstParams.Add(param_pageSize);

            // @orderby and @userrole are sent only when Validation.ValidateNull does not flag
            // them, so the procedure needs defaults for them. @pageindex, @pagesize and @desc are
            // always sent.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter param_orderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param_orderBy.Value = orderBy;
                lstParams.Add(param_orderBy);
            }

            SqlParameter param_isDesc = new SqlParameter("@desc", SqlDbType.Bit);
            param_isDesc.Value = isDesc;
            lstParams.Add(param_isDesc);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                param_userRole.Value = userRole;
                lstParams.Add(param_userRole);
            }

            // The list becomes an array only after every parameter has been added, so nothing
            // added later reaches this call.
            SqlParameter[] procParam = lstParams.ToArray();
            SqlDataReaderDecorator sqldr = null;

            try
            {
                sqldr = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, procParam));
                // Rows are added in the order the procedure returns them. The requested sort is
                // applied by the procedure through @orderby and @desc, not here.
                while (sqldr.Read())
                {
                    Entity entity = NewEntityFromReader(sqldr);
                    lst.Add((ProductApplyDetails5Info)entity);
                }
            }
            catch (SqlException e)
            {
                // As in GetByID, errors are wrapped without ShowDebugDialog, and SQL error number
                // N becomes code 100000 + N.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // Closes the reader in every outcome, including a failed cast or read inside the
                // loop.
                if (sqldr != null) sqldr.Close();
            }

            return lst;
        }

        /// <summary>
        /// 根据模糊信息，组织条件查询知识产权收集相关信息(辅助表)信息浏览数
        /// </summary>
        /// <param name="info">知识产权收集相关信息(辅助表)模糊信息</param>
        /// <returns>知识产权收集相关信息(辅助表)信息浏览数</returns>
        public int GetFuzzyCount(ProductApplyDetails5FuzzyInfo info, string userRole)
        {
            // Resolves the same fuzzysearch procedure as FuzzySearch. GetCountHelp then asks it
            // for a count instead of rows.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 根据模糊信息，组织条件查询知识产权收集相关信息(辅助表)信息浏览数
        /// </summary>
        /// <param name="info">知识产权收集相关信息(辅助表)模糊信息</param>
        /// <returns>知识产权收集相关信息(辅助表)信息浏览数</returns>
        public int GetCount(ProductApplyDetails5Info info, string userRole)
        {
            // Count counterpart of Search, using the "search" procedure name and the plain info
            // object.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        /// <summary>
        /// 根据模糊信息，组织条件查询知识产权收集相关信息(辅助表)信息浏览数
        /// </summary>
        /// <param name="info">知识产权收集相关信息(辅助表)模糊信息</param>
        /// <returns>知识产权收集相关信息(辅助表)信息浏览数</returns>
        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            // Stays 0 when the procedure returns no rows, or only NULL in its first column.
            int result = 0;

            // Sending @docount as true is what separates this call from SearchHelp. No @pageindex,
            // @pagesize, @orderby or @desc are sent, so the count covers the whole filtered set.
            SqlParameter param_doCount = new SqlParameter("@docount", SqlDbType.Bit);
            param_doCount.Value = true;
            lstParams.Add(param_doCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter param_userRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param_userRole.Value = userRole;
                lstParams.Add(param_userRole);
            }

            SqlParameter[] procParam = lstParams.ToArray();
            SqlDataReaderDecorator sqldr = null;

            try
            {
                sqldr = new SqlDataReaderDecorator(DBHelper.ExecuteReader(SPName, procParam));
                // Every row is read, and each non-NULL first column overwrites result, so the last
                // row wins. For example, rows holding 12 and then 5 return 5.
                while (sqldr.Read())
                {
                    if(!sqldr.IsDBNull(0)) result = sqldr.GetInt32(0);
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
                // The reader is closed even when the count column cannot be read as Int32.
                if (sqldr != null) sqldr.Close();
            }

            return result;
        }

        //单例模式
        private static DBProductApplyDetails5 instance = new DBProductApplyDetails5();
    }
}

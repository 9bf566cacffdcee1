/*
 * Reads and writes ProjectApplyMajorDetails3 rows through named database procedures called via
 * DBHelper, and maps each result row to a ProjectApplyMajorDetails3Info in NewEntityFromReader.
 * All access goes through the single static object from GetInstance. Insert and Update defer to
 * DBBase, and Delete and GetByID use fixed procedure names keyed by detailsid. Search, FuzzySearch
 * and the two count methods derive a procedure name from the query object's prefix and send its
 * parameters through SearchHelp or GetCountHelp. Those helpers append their own parameters before
 * executing, and any failure is rethrown as ProjectException.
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
    public class DBProjectApplyMajorDetails3 : DBBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DBProjectApplyMajorDetails3()
            : base()
        { }

        /// <summary>
        /// 取得DBProjectApplyMajorDetails3对象引用
        /// </summary>
        public static DBProjectApplyMajorDetails3 GetInstance()
        {
            // Returns the object made by the static initializer of instance, which runs before
            // first use, so the result is not null.
            return instance;
        }

        /// <summary>
        /// 属性设置
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            // Mapping is positional: DetailsID, ProjectID, ProXm, ProAge, ProZwZc, ProFg,
            // ProSunit, ProSign must come back as columns 0 to 7 in this order.
            ProjectApplyMajorDetails3Info info = new ProjectApplyMajorDetails3Info();

            // Column 0 has no null check, so a NULL key throws here, and the caller turns that
            // into ProjectException.
            info.DetailsID = dataReader.GetInt32(0);
        
            // ProjectID is the only other integer column; like the strings below, a NULL leaves it
            // at the value the new object holds.
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
        
            if (!dataReader.IsDBNull(2))
                info.ProXm = dataReader.GetString(2);
        
            if (!dataReader.IsDBNull(3))
                info.ProAge = dataReader.GetString(3);
        
            if (!dataReader.IsDBNull(4))
                info.ProZwZc = dataReader.GetString(4);
        
            if (!dataReader.IsDBNull(5))
                info.ProFg = dataReader.GetString(5);
        
            if (!dataReader.IsDBNull(6))
                info.ProSunit = dataReader.GetString(6);
        
            if (!dataReader.IsDBNull(7))
                info.ProSign = dataReader.GetString(7);
        
            return info;
        }

        /// <summary>
        /// 插入数据表ProjectApplyMajorDetails3的一条数据
        /// </summary>
        /// <param name="info">数据层实体</param>
        /// <returns></returns>
        public int Insert(ProjectApplyMajorDetails3Info info)
        {
            // Passes the entity to DBBase.Insert and returns that int unchanged.
            return base.Insert(info);
        }

        /// <summary>
        /// 更新数据表ProjectApplyMajorDetails3的一条数据
        /// </summary>
        /// <param name="info">数据层实体</param>
        public void Update(ProjectApplyMajorDetails3Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除数据表ProjectApplyMajorDetails3的一条数据
        /// </summary>
        /// <param name="detailsid">数据表ProjectApplyMajorDetails3的关键字</param>

        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
		SqlParameter param;


            // A single 4-byte int parameter named @detailsid identifies the row to delete.
            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            lstParams.Add(param);

            try
            {
                string SPName = "projectapplymajordetails3_delete";
                // ExecuteNonQuery receives the list directly, while GetByID converts its list to
                // an array first.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException sqlExp)
            {
                // The debug dialog is shown only on this delete path before the wrap.
                ApplicationLog.ShowDebugDialog(sqlExp);
                // The code passed on is 100000 plus the SQL error number, so error 208 becomes
                // 100208, and the SqlException rides along as the inner exception. It must precede
                // the general catch, or the compiler rejects it as unreachable.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlExp), 100000 + sqlExp.Number, sqlExp);
            }
            catch (Exception exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // This path keeps only the stack trace text and attaches no inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
        }

        /// <summary>
        /// 获取指定关键字的数据表ProjectApplyMajorDetails3的单条数据
        /// </summary>
        /// <param name="detailsid">数据表ProjectApplyMajorDetails3的关键字</param>

        public ProjectApplyMajorDetails3Info GetByID(int detailsid)
        {
            // Returned as null when no row matches detailsid.
            ProjectApplyMajorDetails3Info info = null;


            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
		SqlParameter param;

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;

            lstParams.Add(param);
            SqlDataReader rawReader;
            try
            {
                string SPName = "projectapplymajordetails3_getbyid";
                rawReader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());
                dataReader = new SqlDataReaderDecorator(rawReader);

                // Only the first row becomes an entity; extra rows are not read.
                if (dataReader.Read())
                    info = (ProjectApplyMajorDetails3Info)NewEntityFromReader(dataReader);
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
                // The null check covers a failure inside ExecuteReader, before the decorator
                // existed; in every other case the reader is closed here.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// 数据表ProjectApplyMajorDetails3的单条数据模糊查询分页
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>

        public List<ProjectApplyMajorDetails3Info> FuzzySearch(ProjectApplyMajorDetails3FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // The procedure name is the fuzzy query's prefix joined with fuzzysearch by GetSPName.
            string str = info.GetSPPrefix();
            string SPName = GetSPName(str, "fuzzysearch");
            // SearchHelp will add paging parameters to this same list, so it should be a fresh one
            // for each call.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        /// <summary>
        /// 数据表ProjectApplyMajorDetails3的单条数据查询分页
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public List<ProjectApplyMajorDetails3Info> Search(ProjectApplyMajorDetails3Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string str = info.GetSPPrefix();
            // GetCount derives the identical name, which keeps page contents and totals on the
            // same filter.
            string SPName = GetSPName(str, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        ///数据表ProjectApplyMajorDetails3的单条数据查询分页
        /// </summary>
        /// <param name="SPName">存储过程名</param>
        /// <param name="lstParams">参数化查询变量</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="isDesc">是否为降序</param>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public List<ProjectApplyMajorDetails3Info> SearchHelp(
            string SPName,
            List<SqlParameter> lstParams,
			int pageIndex,
			int pageSize,
			string orderBy,
			bool isDesc,
            string userRole)
        {
            // Callers get an empty list rather than null when nothing matches.
            List<ProjectApplyMajorDetails3Info> lstInfo = new List<ProjectApplyMajorDetails3Info>();

			// Paging parameters are appended after the filter ones, and each new entry is given
			// its value through the last index of the list.
			lstParams.Add(new SqlParameter("@pageindex",SqlDbType.Int));
            lstParams[lstParams.Count - 1].Value = pageIndex;

			lstParams.Add(new SqlParameter("@pagesize",SqlDbType.Int));
            lstParams[lstParams.Count - 1].Value = pageSize;

            // @orderby (varchar 100) is only sent when Validation.ValidateNull(orderBy) returns
            // false.
            if (!Validation.ValidateNull(orderBy))
            {
				lstParams.Add(new SqlParameter("@orderby",SqlDbType.VarChar,100));
                lstParams[lstParams.Count - 1].Value = orderBy;
			}

			// The sort direction goes in regardless of whether @orderby was sent.
			lstParams.Add(new SqlParameter("@desc",SqlDbType.Bit));
            lstParams[lstParams.Count - 1].Value = isDesc;

            // @userrole (varchar 4000) uses the same ValidateNull test as @orderby.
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

                // Every returned row is mapped and added in the order the procedure yields it.
                while (dataReader.Read())
                {
                    ProjectApplyMajorDetails3Info objInfo = (ProjectApplyMajorDetails3Info)NewEntityFromReader(dataReader);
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
        /// 数据表ProjectApplyMajorDetails3的单条数据模糊查询总数
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public int GetFuzzyCount(ProjectApplyMajorDetails3FuzzyInfo info, string userRole)
        {
            string str = info.GetSPPrefix();
            // Shares the fuzzysearch procedure with FuzzySearch, switched to counting by the
            // @docount parameter that GetCountHelp adds.
            string SPName = GetSPName(str, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);

        }

        /// <summary>
        /// 数据表ProjectApplyMajorDetails3的单条数据查询总数
        /// </summary>
        /// <param name="userRole">权限管理-只读权限及组合SQL</param>
        public int GetCount(ProjectApplyMajorDetails3Info info, string userRole)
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

            // @docount is appended right after the filter parameters and before the optional
            // @userrole.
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

                // All rows are read and the last non-null value in column 0 is kept; the result is
                // 0 when nothing usable comes back.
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
        /// The one shared object, built at class initialisation and handed out by GetInstance.
        /// </summary>
        private static DBProjectApplyMajorDetails3 instance = new DBProjectApplyMajorDetails3();
    }
}

/*
 * Gives stored-procedure access to ProjectApplyMajorDetails2 records and maps each 44-column
 * result row into a ProjectApplyMajorDetails2Info. It has the same shape as DBProductAttach: one
 * shared instance from GetInstance, Insert and Update handed to DBBase, a keyed Delete and
 * GetByID, and search and count pairs that differ only in procedure suffix and criteria type.
 * Searches go through SearchHelp and counts through GetCountHelp. Both helpers add their own
 * parameters to the criteria list before calling DBHelper.ExecuteReader. Delete, GetByID and both
 * helpers rethrow failures as ProjectException, and SQL errors carry 100000 plus the server error
 * number.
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


    public class DBProjectApplyMajorDetails2 : DBBase
    {
        //到目前为止这个"参数"类的实例会一旦创建就不会被改变
        static DBProjectApplyMajorDetails2 instance = new DBProjectApplyMajorDetails2();

        //禁止直接构造实体对象,需要调用工厂函数"GetInstance()"
        protected DBProjectApplyMajorDetails2() { }
        //工厂函数
        public static DBProjectApplyMajorDetails2 GetInstance()
        {
            // The static instance is built during type initialisation, so every call returns the
            // same object. The protected constructor still lets derived classes create their own
            // instances.
            return instance;
        }
        /// <summary>
        /// Reads all 44 columns by ordinal. Any change to the column order in the procedures'
        /// select lists would shift values between properties or make a typed Get call throw.
        /// Column 0, DetailsID, is read without a null check. Every other column is copied only
        /// when it is not DB NULL, so a NULL leaves the property at its default.
        /// </summary>
        protected override com.solletra.project.module.bases.Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyMajorDetails2Info info = new ProjectApplyMajorDetails2Info();

            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2))
                info.ProState = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3))
                info.ProStep = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4))
                info.ProTlavel = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5))
                info.ProTsource = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6))
                info.ProArea = dataReader.GetString(6);
            // Columns 7 to 13, ProApplyNum through ProSoftNum, are read as Int32 along with
            // columns 0 and 1. A column holding another SQL type would make GetInt32 throw here.
            if (!dataReader.IsDBNull(7))
                info.ProApplyNum = dataReader.GetInt32(7);
            if (!dataReader.IsDBNull(8))
                info.ProGrantNum = dataReader.GetInt32(8);
            if (!dataReader.IsDBNull(9))
                info.ProFapplyNum = dataReader.GetInt32(9);
            if (!dataReader.IsDBNull(10))
                info.ProFgrantNum = dataReader.GetInt32(10);
            if (!dataReader.IsDBNull(11))
                info.ProNapplyNum = dataReader.GetInt32(11);
            if (!dataReader.IsDBNull(12))
                info.ProNgrantNum = dataReader.GetInt32(12);
            if (!dataReader.IsDBNull(13))
                info.ProSoftNum = dataReader.GetInt32(13);
            if (!dataReader.IsDBNull(14))
                info.ProQuestion = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15))
                info.ProName1 = dataReader.GetString(15);
            if (!dataReader.IsDBNull(16))
                info.ProSex = dataReader.GetString(16);
            // Columns 17, 30, 34, 42 and 43 are the only ones read with GetDateTime. Every column
            // other than these and the Int32 ones is read as a string.
            if (!dataReader.IsDBNull(17))
                info.ProBirth = dataReader.GetDateTime(17);
            if (!dataReader.IsDBNull(18))
                info.ProBest = dataReader.GetString(18);
            if (!dataReader.IsDBNull(19))
                info.ProXw = dataReader.GetString(19);
            if (!dataReader.IsDBNull(20))
                info.ProZw = dataReader.GetString(20);
            if (!dataReader.IsDBNull(21))
                info.ProZc = dataReader.GetString(21);
            if (!dataReader.IsDBNull(22))
                info.ProEmiall = dataReader.GetString(22);
            if (!dataReader.IsDBNull(23))
                info.ProPhone = dataReader.GetString(23);
            if (!dataReader.IsDBNull(24))
                info.ProCer1 = dataReader.GetString(24);
            if (!dataReader.IsDBNull(25))
                info.ProID1 = dataReader.GetString(25);
            if (!dataReader.IsDBNull(26))
                info.ProZy = dataReader.GetString(26);
            // The groups headed by ProName1, ProName2 and ProName3 differ in size, covering
            // columns 15 to 26, 27 to 30 and 31 to 34. So they cannot be mapped with one shared
            // offset.
            if (!dataReader.IsDBNull(27))
                info.ProName2 = dataReader.GetString(27);
            if (!dataReader.IsDBNull(28))
                info.ProCer2 = dataReader.GetString(28);
            if (!dataReader.IsDBNull(29))
                info.ProID2 = dataReader.GetString(29);
            if (!dataReader.IsDBNull(30))
                info.ProBirth2 = dataReader.GetDateTime(30);
            if (!dataReader.IsDBNull(31))
                info.ProName3 = dataReader.GetString(31);
            if (!dataReader.IsDBNull(32))
                info.ProCer3 = dataReader.GetString(32);
            if (!dataReader.IsDBNull(33))
                info.ProID3 = dataReader.GetString(33);
            if (!dataReader.IsDBNull(34))
                info.ProBirth3 = dataReader.GetDateTime(34);
            if (!dataReader.IsDBNull(35))
                info.ProjectLink = dataReader.GetString(35);
            if (!dataReader.IsDBNull(36))
                info.ProjectTitle = dataReader.GetString(36);
            if (!dataReader.IsDBNull(37))
                info.ProjectTel = dataReader.GetString(37);
            if (!dataReader.IsDBNull(38))
                info.ProjectPhone = dataReader.GetString(38);
            if (!dataReader.IsDBNull(39))
                info.ProMain = dataReader.GetString(39);
            if (!dataReader.IsDBNull(40))
                info.ProFinished = dataReader.GetString(40);
            if (!dataReader.IsDBNull(41))
                info.ProFw = dataReader.GetString(41);
            if (!dataReader.IsDBNull(42))
                info.ProStart = dataReader.GetDateTime(42);
            if (!dataReader.IsDBNull(43))
                info.ProEnd = dataReader.GetDateTime(43);
            // The entity is returned typed as the base Entity, and the callers in this class cast
            // it back to ProjectApplyMajorDetails2Info.
            return info;
        }
        //实现属于该实体类的数据库访问操作
        #region BASE CURD

        public Int32 Insert(ProjectApplyMajorDetails2Info info)
        {
            // Passes the whole entity to DBBase.Insert and returns its Int32 result unchanged.
            return base.Insert(info);
        }

        public void Update(ProjectApplyMajorDetails2Info info)
        {
            // Delegates to DBBase.Update with the whole entity and returns nothing.
            base.Update(info);
        }
        #endregion

        #region BASE SEARCH CURD
        public void Delete(Int32 detailsid)
        {
            //获得存储过程名称并设定参数
            SqlParameter param;
            List<SqlParameter> parms = new List<SqlParameter>();

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            parms.Add(param);


            //执行存储过程
            try
            {
                string SQLString = @"projectapplymajordetails2_delete";

                // Passes the parameter list itself, whereas the reading methods below pass an
                // array.
                DBHelper.ExecuteNonQuery(SQLString, parms);
            }
            catch (SqlException e)
            {
                // Shows the debug dialog before wrapping, so a failed delete is surfaced both
                // there and through the ProjectException.
                ApplicationLog.ShowDebugDialog(e);
                // The code is 100000 plus the SQL Server error number, so error 547 becomes
                // 100547. The original exception is kept as the inner one.
                throw new ProjectException(StackTraceUtil.getStackTrace(e), 100000 + e.Number, e);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }

        }

        /// <summary>
        /// Returns null when the procedure yields no row; any rows after the first are ignored.
        /// </summary>
        public ProjectApplyMajorDetails2Info GetByID(Int32 detailsid)
        {
            ProjectApplyMajorDetails2Info entity = null;
            SqlDataReaderDecorator reader = null;
            List<SqlParameter> parms = new List<SqlParameter>();

            #region Private Filed
            SqlParameter param;

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            parms.Add(param);

            #endregion
            try
            {

                SqlDataReader dr = DBHelper.ExecuteReader(@"projectapplymajordetails2_getbyid", parms.ToArray());
                reader = new SqlDataReaderDecorator(dr);

                if (reader.Read())
                    entity = (ProjectApplyMajorDetails2Info)NewEntityFromReader(reader);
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
                // The reader is null when ExecuteReader failed before the decorator was built.
                // Otherwise it is closed whether mapping succeeded or threw.
                if (reader != null)
                    reader.Close();
            }
            return entity;
        }

        public List<ProjectApplyMajorDetails2Info> FuzzySearch(ProjectApplyMajorDetails2FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            // GetSPName combines the criteria object's prefix with fuzzysearch. Search below uses
            // search with a ProjectApplyMajorDetails2Info instead.
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);

        }
        public List<ProjectApplyMajorDetails2Info> Search(ProjectApplyMajorDetails2Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProjectApplyMajorDetails2Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyMajorDetails2Info> lstResults = new List<ProjectApplyMajorDetails2Info>();
            SqlParameter param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            if (!Validation.ValidateNull(orderBy))
            {
                // @orderby is declared as VarChar of size 100 and @userrole as size 4000. Longer
                // strings are cut to those sizes when sent.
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
                // One entity per row in the order returned; with no rows the result is an empty
                // list.
                while (reader.Read())
                {
                    Entity info = NewEntityFromReader(reader);
                    lstResults.Add((ProjectApplyMajorDetails2Info)info);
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
        /// Uses the same fuzzysearch procedure as FuzzySearch, so it counts under the same criteria
        /// but without paging.
        /// </summary>
        public Int32 GetFuzzyCount(ProjectApplyMajorDetails2FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(spName, lstParams, userRole);
        }
        public Int32 GetCount(ProjectApplyMajorDetails2Info info, string userRole)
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
            // The result is zero both when nothing was returned and when every returned count was
            // NULL.
            return recordCount;

        }
        #endregion
    }
}

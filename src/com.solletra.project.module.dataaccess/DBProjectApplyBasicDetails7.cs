/*
 * Reads and writes one kind of project application detail record through stored procedures, using
 * a single shared data-access object built on DBBase. Insert and Update hand the entity to the
 * base class. Delete, GetByID and the search and count methods build SqlParameter lists, call
 * DBHelper with either a fixed procedure name or one from GetSPName, and wrap any failure in
 * ProjectException. Every row read goes through NewEntityFromReader, which maps columns by
 * position, so each row-returning procedure must return the same 25 columns in the same order.
 * Search and FuzzySearch share SearchHelp, and the two count methods share GetCountHelp, which
 * sends @docount in place of paging parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using com.solletra.project.module.utility;
using com.solletra.project.module.bases;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// Callers get the object only through GetInstance, because the protected constructor stops
    /// outside code from creating more (subclasses still can).
    /// </summary>
    public class DBProjectApplyBasicDetails7 : DBBase
    {
        #region 构造方法

        protected DBProjectApplyBasicDetails7()
        {
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Returns the one instance created when the type is initialised, so every caller shares
        /// the same object.
        /// </summary>
        public static DBProjectApplyBasicDetails7 GetInstance()
        {
            return DBProjectApplyBasicDetails7.instance;
        }

        /// <summary>
        /// Maps the current row to an entity by column position, not by name. Column 0 is read with
        /// no null check, so the procedure must never return NULL there. Every other column is
        /// copied only when it is not NULL, and otherwise the property keeps its default. Columns 1
        /// and 15 to 24 are read as Int32 and the rest as strings, so a type change in the
        /// procedure fails here with a cast error.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyBasicDetails7Info info = new ProjectApplyBasicDetails7Info();
            info.DetailsID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1)) info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) info.ProImport = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) info.ProTrend = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) info.Propect = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) info.ProAim = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) info.ProCentent = dataReader.GetString(6);
            if (!dataReader.IsDBNull(7)) info.ProSolution = dataReader.GetString(7);
            if (!dataReader.IsDBNull(8)) info.ProFeature = dataReader.GetString(8);
            if (!dataReader.IsDBNull(9)) info.Process = dataReader.GetString(9);
            if (!dataReader.IsDBNull(10)) info.ProForm = dataReader.GetString(10);
            if (!dataReader.IsDBNull(11)) info.ProIndex = dataReader.GetString(11);
            if (!dataReader.IsDBNull(12)) info.ProJJ = dataReader.GetString(12);
            if (!dataReader.IsDBNull(13)) info.ProScope = dataReader.GetString(13);
            if (!dataReader.IsDBNull(14)) info.ProKH = dataReader.GetString(14);
            if (!dataReader.IsDBNull(15)) info.ProKH1 = dataReader.GetInt32(15);
            if (!dataReader.IsDBNull(16)) info.ProKH2 = dataReader.GetInt32(16);
            if (!dataReader.IsDBNull(17)) info.ProKH3 = dataReader.GetInt32(17);
            if (!dataReader.IsDBNull(18)) info.ProKH4 = dataReader.GetInt32(18);
            if (!dataReader.IsDBNull(19)) info.ProKH5 = dataReader.GetInt32(19);
            if (!dataReader.IsDBNull(20)) info.ProKH6 = dataReader.GetInt32(20);
            if (!dataReader.IsDBNull(21)) info.ProKH7 = dataReader.GetInt32(21);
            if (!dataReader.IsDBNull(22)) info.ProKH8 = dataReader.GetInt32(22);
            if (!dataReader.IsDBNull(23)) info.ProKH9 = dataReader.GetInt32(23);
            if (!dataReader.IsDBNull(24)) info.ProKH10 = dataReader.GetInt32(24);
            return info;
        }

        #region 增删改基本方法

        /// <summary>
        /// The returned int comes straight from DBBase.Insert.
        /// </summary>
        public int Insert(ProjectApplyBasicDetails7Info info)
        {
			return base.Insert(info);
        }

        public void Update(ProjectApplyBasicDetails7Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes by key through a fixed procedure name. Unlike the read methods, both catch
        /// blocks call ApplicationLog.ShowDebugDialog before rethrowing.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            lstParams.Add(param);
            try
            {
                string SPName = "projectapplybasicdetails7_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (SqlException e1)
            {
                ApplicationLog.ShowDebugDialog(e1);
                // The code is 100000 plus the server error number, so error 50000 becomes 150000,
                // and the SqlException is kept as the inner exception. This catch must stay above
                // the general one, because C# rejects a specific catch placed after catch
                // (Exception).
                throw new ProjectException(StackTraceUtil.getStackTrace(e1), 100000 + e1.Number, e1);
            }
            catch (Exception e)
            {
                ApplicationLog.ShowDebugDialog(e);
                // Other failures carry only the stack trace text, with no error code and no inner
                // exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(e));
            }
        }
        #endregion

        /// <summary>
        /// Returns an entity built from the first row only, or null when the procedure returns no
        /// rows. Any further rows are ignored.
        /// </summary>
        public ProjectApplyBasicDetails7Info GetByID(int detailsid)
        {
            ProjectApplyBasicDetails7Info info = null;
            SqlDataReaderDecorator reader = null;
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param;
            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            lstParams.Add(param);
            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader("projectapplybasicdetails7_getbyid", lstParams.ToArray());
                reader = new SqlDataReaderDecorator(dataReader);
                if (reader.Read())
                {
                    info = (ProjectApplyBasicDetails7Info)NewEntityFromReader(reader);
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
                // reader is still null when ExecuteReader throws, which is why it is checked.
                // Closing it here runs on both success and failure.
                if (reader != null) reader.Close();
            }
            return info;
        }

        #region 查询

        /// <summary>
        /// The procedure name comes from the criteria object's prefix plus the fuzzysearch suffix,
        /// so fuzzy and exact criteria can target different procedures while sharing SearchHelp.
        /// </summary>
        public List<ProjectApplyBasicDetails7Info> FuzzySearch(ProjectApplyBasicDetails7FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyBasicDetails7Info> Search(ProjectApplyBasicDetails7Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }
        public List<ProjectApplyBasicDetails7Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyBasicDetails7Info> result = new List<ProjectApplyBasicDetails7Info>();
            SqlParameter param;
            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);
            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);
            // @orderby is added only when ValidateNull returns false for it. Otherwise the
            // parameter is left out of the call rather than sent empty.
            if (!Validation.ValidateNull(orderBy))
            {
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            // @userrole follows the same rule and allows up to 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] aryParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, aryParams);
                reader = new SqlDataReaderDecorator(dataReader);
                // Each row becomes one entity. An empty result gives an empty list, never null.
                while (reader.Read())
                {
                    Entity info1 = NewEntityFromReader(reader);
                    result.Add((ProjectApplyBasicDetails7Info)info1);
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
                if (reader != null) reader.Close();
            }
            return result;
        }

        public int GetFuzzyCount(ProjectApplyBasicDetails7FuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyBasicDetails7Info info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);
            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }
            SqlParameter[] aryParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;
            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, aryParams);
                reader = new SqlDataReaderDecorator(dataReader);
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0)) count = reader.GetInt32(0);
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
                if (reader != null) reader.Close();
            }
            return count;
        }
        #endregion


        #endregion

        #region 内部数据

        /// <summary>
        /// Created once at type initialisation and returned by every GetInstance call.
        /// </summary>
        static DBProjectApplyBasicDetails7 instance = new DBProjectApplyBasicDetails7();

        #endregion
    }
}

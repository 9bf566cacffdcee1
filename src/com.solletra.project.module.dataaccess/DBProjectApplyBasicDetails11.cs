/*
 * Reads and writes one kind of project record through SQL Server stored procedures, exposed as a
 * single shared instance. Lookup, delete and search each build a SqlParameter list and call a
 * procedure through DBHelper. Each returned row becomes a ProjectApplyBasicDetails11Info through
 * NewEntityFromReader, whose fixed column order every result set must follow. A search and its
 * count call the same procedure, and the count path adds @docount so the procedure returns a total
 * instead of rows. Failures in delete, lookup, search and count are rethrown as ProjectException.
 */
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace com.solletra.project.module.dataaccess
{
    public class DBProjectApplyBasicDetails11 : DBBase
    {
        protected DBProjectApplyBasicDetails11()
        {
        }

        /// <summary>
        /// Created once, when the type is first initialized, and handed out by GetInstance. The
        /// protected constructor stops outside code from building more instances, though a subclass
        /// still could.
        /// </summary>
        private static DBProjectApplyBasicDetails11 instance = new DBProjectApplyBasicDetails11();

        public static DBProjectApplyBasicDetails11 GetInstance()
        {
            return DBProjectApplyBasicDetails11.instance;
        }

        /// <summary>
        /// Maps the current row by ordinal, not by name. Column 0 is the key and is read with no
        /// NULL check, so every procedure that feeds this method must return a non-null int there,
        /// then columns 1–6 in this order and with these types. A NULL in columns 1–6 skips that
        /// assignment, and the property keeps the value the new object started with.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyBasicDetails11Info projectapplybasicdetails11Info = new ProjectApplyBasicDetails11Info();

            projectapplybasicdetails11Info.DetailsID = dataReader.GetInt32(0); 
            if (!dataReader.IsDBNull(1)) projectapplybasicdetails11Info.ProjectID = dataReader.GetInt32(1);
            if (!dataReader.IsDBNull(2)) projectapplybasicdetails11Info.ProLname = dataReader.GetString(2);
            if (!dataReader.IsDBNull(3)) projectapplybasicdetails11Info.ProKanwu = dataReader.GetString(3);
            if (!dataReader.IsDBNull(4)) projectapplybasicdetails11Info.ProjectYear = dataReader.GetString(4);
            if (!dataReader.IsDBNull(5)) projectapplybasicdetails11Info.Authior = dataReader.GetString(5);
            if (!dataReader.IsDBNull(6)) projectapplybasicdetails11Info.ProPaiming = dataReader.GetString(6);
            return projectapplybasicdetails11Info;
        }

        /// <summary>
        /// Insert and Update pass the work to DBBase unchanged. The int that Insert returns is
        /// whatever base.Insert returns.
        /// </summary>
        public int Insert(ProjectApplyBasicDetails11Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyBasicDetails11Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes one row by key through a fixed procedure name. Unlike the read paths, both catch
        /// blocks call ApplicationLog.ShowDebugDialog before rethrowing. Nothing is returned, so
        /// this method does not report a key that matches no row.
        /// </summary>
        public void Delete(int detailsid)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter param;

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            paramList.Add(param);

            try
            {
                String spName = "projectapplybasicdetails11_delete";
                DBHelper.ExecuteNonQuery(spName, paramList);
            }
            catch (SqlException sqlex)
            {
                ApplicationLog.ShowDebugDialog(sqlex);
                // A SqlException is wrapped with code 100000 plus the server error number, so
                // Number 50000 becomes 150000. Any other exception uses the message-only
                // constructor.
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Returns the entity for the first row, or null when the procedure returns no rows. Any
        /// further rows are ignored.
        /// </summary>
        public ProjectApplyBasicDetails11Info GetByID(int detailsid)
        {
            ProjectApplyBasicDetails11Info info = null;
            SqlDataReaderDecorator dataReader = null;
            List<SqlParameter> paramList = new List<SqlParameter>();
            SqlParameter param;

            param = new SqlParameter("@detailsid", SqlDbType.Int, 4);
            param.Value = detailsid;
            paramList.Add(param);

            try
            {
                SqlDataReader sqlDataReader = DBHelper.ExecuteReader("projectapplybasicdetails11_getbyid", paramList.ToArray());
                dataReader = new SqlDataReaderDecorator(sqlDataReader);
                if (dataReader.Read())
                    info = (ProjectApplyBasicDetails11Info)NewEntityFromReader(dataReader);
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                // Closing in finally releases the reader even when the mapping throws. dataReader
                // is still null if ExecuteReader itself failed, hence the check.
                if (dataReader != null)
                    dataReader.Close();
            }
            return info;
        }

        /// <summary>
        /// FuzzySearch and Search differ only in the filter type and the procedure suffix passed to
        /// GetSPName. The filter object supplies both the procedure prefix and its own parameters,
        /// and SearchHelp does the rest.
        /// </summary>
        public List<ProjectApplyBasicDetails11Info> FuzzySearch(ProjectApplyBasicDetails11FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(spName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyBasicDetails11Info> Search(ProjectApplyBasicDetails11Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return SearchHelp(spName, paramList, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ProjectApplyBasicDetails11Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyBasicDetails11Info> list = new List<ProjectApplyBasicDetails11Info>();
            SqlParameter param;

            param = new SqlParameter("@pageindex", SqlDbType.Int);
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

            SqlParameter[] paramList = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramList);
                dataReader = new SqlDataReaderDecorator(reader);
                // Every row is mapped, so an empty result gives an empty list and never null.
                while (dataReader.Read())
                {
                    ProjectApplyBasicDetails11Info entity = (ProjectApplyBasicDetails11Info)NewEntityFromReader(dataReader);
                    list.Add(entity);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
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
            return list;
        }

        /// <summary>
        /// Counts call the same procedure as the matching search, built from the same filter
        /// parameters, so the filters match between a page and its total.
        /// </summary>
        public int GetFuzzyCount(ProjectApplyBasicDetails11FuzzyInfo info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "fuzzysearch");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(spName, paramList, userRole);
        }

        public int GetCount(ProjectApplyBasicDetails11Info info, string userRole)
        {
            string spPrefix = info.GetSPPrefix();
            string spName = GetSPName(spPrefix, "search");

            List<SqlParameter> paramList = info.GetSqlParameters(false);
            return GetCountHelp(spName, paramList, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int iCount = 0;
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

            SqlParameter[] paramList = lstParams.ToArray();
            SqlDataReaderDecorator dataReader = null; 
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paramList);
                dataReader = new SqlDataReaderDecorator(reader);
                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        iCount = dataReader.GetInt32(0);
                }
            }
            catch (SqlException sqlex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlex), 100000 + sqlex.Number, sqlex);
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
            return iCount;
        }
    }
}

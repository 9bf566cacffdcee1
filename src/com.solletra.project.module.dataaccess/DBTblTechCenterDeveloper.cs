/*
 * Maps rows of a developer table to TblTechCenterDeveloperInfo objects and runs stored procedures
 * that delete one record by id, fetch one by id, list a page of matches and count matches. It
 * follows the same pattern as the product application access class. One static instance is shared,
 * each call builds its own parameter list, readers are closed in finally, and failures are
 * rethrown as ProjectException. Search and GetCount both build the procedure name from the
 * criteria prefix plus "search", so one procedure returns both rows and counts, and @docount tells
 * it which to do.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    /// <summary>
    /// 技术中心开发人员 - 数据库访问层
    /// </summary>
    public class DBTblTechCenterDeveloper : DBBase
    {
        /// <summary>
        /// Built once at class load; the protected constructor leaves GetInstance as the public way
        /// in.
        /// </summary>
        private static DBTblTechCenterDeveloper instance = new DBTblTechCenterDeveloper();

        protected DBTblTechCenterDeveloper()
        {
        }

        public static DBTblTechCenterDeveloper GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Reads seven columns by position in this order: developer id, project id, name, age,
        /// duty, title, school age. The id in column 0 is read without a null check. Every other
        /// column is copied only when not NULL, so a NULL age leaves Age at its default. Columns 1
        /// and 3 must be integers and the others strings.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            TblTechCenterDeveloperInfo entity = new TblTechCenterDeveloperInfo();
            entity.DevID = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
            {
                entity.ProID = dataReader.GetInt32(1);
            }
            if (!dataReader.IsDBNull(2))
            {
                entity.DevName = dataReader.GetString(2);
            }
            if (!dataReader.IsDBNull(3))
            {
                entity.Age = dataReader.GetInt32(3);
            }
            if (!dataReader.IsDBNull(4))
            {
                entity.Duty = dataReader.GetString(4);
            }
            if (!dataReader.IsDBNull(5))
            {
                entity.Title = dataReader.GetString(5);
            }
            if (!dataReader.IsDBNull(6))
            {
                entity.SchoolAge = dataReader.GetString(6);
            }
            return entity;
        }

        /// <summary>
        /// Delegates to the base class insert and returns its int result.
        /// </summary>
        public int Insert(TblTechCenterDeveloperInfo info)
        {
            return base.Insert(info);
        }

        public void Update(TblTechCenterDeveloperInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Runs tbltechcenterdeveloper_delete with the id as a 4-byte int parameter and discards
        /// any result.
        /// </summary>
        public void Delete(int devid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter p0 = new SqlParameter("@devid", SqlDbType.Int, 4);
            p0.Value = devid;
            lstParams.Add(p0);
            try
            {
                string sSPName = "tbltechcenterdeveloper_delete";
                DBHelper.ExecuteNonQuery(sSPName, lstParams);
            }
            catch (SqlException sqlEx)
            {
                // The SQL error number is offset by 100000 in the wrapped exception, so error 2627
                // surfaces as 100627, and the original is kept as the inner exception.
                ApplicationLog.ShowDebugDialog(sqlEx);
                throw new ProjectException(StackTraceUtil.getStackTrace(sqlEx), 100000 + sqlEx.Number, sqlEx);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
        }

        /// <summary>
        /// Yields null when no row matches. If more than one row comes back, the rows after the
        /// first are ignored.
        /// </summary>
        public TblTechCenterDeveloperInfo GetByID(int devid)
        {
            TblTechCenterDeveloperInfo entity = null;
            SqlDataReaderDecorator drd = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter p0 = new SqlParameter("@devid", SqlDbType.Int, 4);
            p0.Value = devid;
            lstParams.Add(p0);

            try
            {
                string sSPName = "tbltechcenterdeveloper_getbyid";
                SqlDataReader dr = DBHelper.ExecuteReader(sSPName, lstParams.ToArray());
                drd = new SqlDataReaderDecorator(dr);
                if (drd.Read())
                {
                    entity = (TblTechCenterDeveloperInfo)NewEntityFromReader(drd);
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
                if (drd != null) drd.Close();
            }
            return entity;
        }

        /// <summary>
        /// Criteria fields become parameters through GetSqlParameters(false), and SearchHelp then
        /// adds paging and sort settings.
        /// </summary>
        public List<TblTechCenterDeveloperInfo> Search(TblTechCenterDeveloperInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> parameterlist = info.GetSqlParameters(false);

            return SearchHelp(spName, parameterlist, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<TblTechCenterDeveloperInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<TblTechCenterDeveloperInfo> lstInfo = new List<TblTechCenterDeveloperInfo>();
            SqlParameter p1 = new SqlParameter("@pageindex", SqlDbType.Int);
            p1.Value = pageIndex;
            lstParams.Add(p1);
            SqlParameter p2 = new SqlParameter("@pagesize", SqlDbType.Int);
            p2.Value = pageSize;
            lstParams.Add(p2);
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter p3 = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                p3.Value = orderBy;
                lstParams.Add(p3);
            }
            SqlParameter p4 = new SqlParameter("@desc", SqlDbType.Bit);
            p4.Value = isDesc;
            lstParams.Add(p4);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter p5 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p5.Value = userRole;
                lstParams.Add(p5);
            }

            SqlParameter[] parameter = lstParams.ToArray();

            SqlDataReaderDecorator drd = null;

            try
            {
                SqlDataReader dr = DBHelper.ExecuteReader(SPName, parameter);
                drd = new SqlDataReaderDecorator(dr);
                // Each returned row must match the seven-column layout that NewEntityFromReader
                // reads.
                while (drd.Read())
                {
                    Entity entity = NewEntityFromReader(drd);
                    lstInfo.Add((TblTechCenterDeveloperInfo)entity);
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
                if (drd != null) drd.Close();
            }
            return lstInfo;
        }

        public int GetCount(TblTechCenterDeveloperInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> parameterlist = info.GetSqlParameters(false);

            return GetCountHelp(spName, parameterlist, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter p1 = new SqlParameter("@docount", SqlDbType.Bit);
            p1.Value = true;
            lstParams.Add(p1);
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter p2 = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                p2.Value = userRole;
                lstParams.Add(p2);
            }

            SqlParameter[] parameter = lstParams.ToArray();

            SqlDataReaderDecorator drd = null;

            try
            {
                SqlDataReader dr = DBHelper.ExecuteReader(SPName, parameter);
                drd = new SqlDataReaderDecorator(dr);
                while (drd.Read())
                {
                    // The last non-NULL first-column value read wins. If no rows come back, 0 is
                    // returned.
                    if (!drd.IsDBNull(0)) count = drd.GetInt32(0);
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
                if (drd != null) drd.Close();
            }
            return count;
        }
    }
}

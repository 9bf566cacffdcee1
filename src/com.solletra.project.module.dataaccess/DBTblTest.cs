/*
 * Maps rows of a table holding an id, a name and a content to TblTestInfo objects through stored
 * procedures, using one shared instance from GetInstance. NewEntityFromReader turns each reader
 * row into an entity by column position, for both GetByID and SearchHelp. Those methods and the
 * count helper each open a reader, wrap it in SqlDataReaderDecorator and close it in a finally
 * block. Search and GetCount resolve the same procedure name from the info object's prefix. They
 * differ only in the extra parameters: paging and sorting for the search, @docount for the count.
 * Failures are rethrown as ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
    public class DBTblTest : DBBase
    {
        /// <summary>
        /// Built once at type initialisation. The protected constructor leaves GetInstance as the
        /// way in for code outside the class and its subclasses.
        /// </summary>
        private static DBTblTest instance = new DBTblTest();
        protected DBTblTest()
        {
        }

        public static DBTblTest GetInstance()
        {
            return instance;
        }


        /// <summary>
        /// The procedures must return the id, name and content in columns 0, 1 and 2. The id is
        /// read with no null check and must not be NULL. A NULL name or content leaves that
        /// property unset.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            TblTestInfo info = new TblTestInfo();
            info.Tid = dataReader.GetInt32(0);
            if (!dataReader.IsDBNull(1))
                info.TName = dataReader.GetString(1);
            if (!dataReader.IsDBNull(2))
                info.TContent = dataReader.GetString(2);
            return info;
        }

        /// <summary>
        /// 插入一条新信息
        /// </summary>
        /// <param name="info">信息</param>
        public int Insert(TblTestInfo info)
        {
            // Insert and Update hand the entity unchanged to the DBBase implementations.
            return base.Insert(info);
        }

        public void Update(TblTestInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="tid"></param>
        public void Delete(int tid)
        {
            //sqlParameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            SqlParameter parameter;
            parameter = new SqlParameter("@tid", SqlDbType.Int, 4);
            parameter.Value = tid;
            parameters.Add(parameter);
            try
            {
                // Delete calls this fixed procedure name directly and does not build one with
                // GetSPName. It passes the parameter List itself rather than an array.
                string spName = "tbltest_delete";

                DBHelper.ExecuteNonQuery(spName, parameters);
            }
            catch (SqlException e)
            {
                // Only Delete shows the debug dialog before wrapping the exception. The read
                // methods rethrow without it.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(e);
                // The SQL error number plus 100000 goes into the ProjectException, so error 1234
                // surfaces as 101234. The SqlException is kept as the inner exception.
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                // Non-SQL failures keep only the stack trace text, without a number or inner
                // exception. This catch must stay after the SqlException one, because C# rejects a
                // base-type catch placed first.
                com.solletra.project.module.utility.ApplicationLog.ShowDebugDialog(e);
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
        }

        /// <summary>
        /// Returns null when no row comes back. Any rows after the first are ignored.
        /// </summary>
        public TblTestInfo GetByID(int tid)
        {
            TblTestInfo info = null;
            SqlDataReaderDecorator dataReaderDecorator = null;

            //sqlParameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            SqlParameter parameter;
            parameter = new SqlParameter("@tid", SqlDbType.Int, 4);
            parameter.Value = tid;
            parameters.Add(parameter);
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader("tbltest_getbyid", parameters.ToArray());
                dataReaderDecorator = new SqlDataReaderDecorator(reader);
                if (dataReaderDecorator.Read())
                    info = (TblTestInfo)NewEntityFromReader(dataReaderDecorator);
            }
            catch (SqlException e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                // The decorator stays null when ExecuteReader throws, so Close is skipped in that
                // case.
                if (dataReaderDecorator != null)
                    dataReaderDecorator.Close();
            }
            return info;
        }

        public List<TblTestInfo> Search(TblTestInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(spName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }


        /// <summary>
        /// The paging, sort and role parameters are added to the list passed in, not to a copy, so
        /// reusing that list for another call would send them twice. Every row the procedure
        /// returns is mapped, so how many rows a page holds is decided by the procedure.
        /// </summary>
        public List<TblTestInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<TblTestInfo> infos = new List<TblTestInfo>();
         

            SqlParameter parameter = new SqlParameter("@pageindex", SqlDbType.Int);
            parameter.Value = pageIndex;
            lstParams.Add(parameter);
            parameter = new SqlParameter("@pagesize", SqlDbType.Int);
            parameter.Value = pageSize;
            lstParams.Add(parameter);

            // @orderby and @userrole are dropped from the call when ValidateNull returns true for
            // them. @pageindex, @pagesize and @desc are always sent.
            if (!utility.Validation.ValidateNull(orderBy))
            {
                parameter = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                parameter.Value = orderBy;
                lstParams.Add(parameter);
            }
            parameter = new SqlParameter("@desc", SqlDbType.Bit);
            parameter.Value = isDesc;
            lstParams.Add(parameter);
            if (!utility.Validation.ValidateNull(userRole))
            {
                parameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameter.Value = userRole;
                lstParams.Add(parameter);
            }

            SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator dataReaderDecorator = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReaderDecorator = new SqlDataReaderDecorator(reader);
                while (dataReaderDecorator.Read())
                {
                    // A row of the wrong shape fails here or at the cast, and the general catch
                    // below wraps that failure.
                    Entity entity = NewEntityFromReader(dataReaderDecorator);
                    infos.Add((TblTestInfo)entity);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReaderDecorator != null)
                    dataReaderDecorator.Close();
            }
            return infos;

        }


        public int GetCount(TblTestInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string spName = GetSPName(prefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(spName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;
            SqlParameter parameter = new SqlParameter("@docount", SqlDbType.Bit);
            parameter.Value = true;
            lstParams.Add(parameter);

            if (!utility.Validation.ValidateNull(userRole))
            {
                parameter = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                parameter.Value = userRole;
                lstParams.Add(parameter);
            }
            SqlParameter[] param = lstParams.ToArray();
            SqlDataReaderDecorator dataReaderDecorator = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, param);
                dataReaderDecorator = new SqlDataReaderDecorator(reader);
                while (dataReaderDecorator.Read())
                {
                    if (!dataReaderDecorator.IsDBNull(0))
                        count = dataReaderDecorator.GetInt32(0);
                }
            }
            catch (SqlException e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e),
                e.Number + 100000, e);
            }
            catch (Exception e)
            {
                throw new ProjectException(
                com.solletra.project.module.utility.StackTraceUtil.getStackTrace(e));
            }
            finally
            {
                if (dataReaderDecorator != null)
                    dataReaderDecorator.Close();
            }
            return count;
        }


    }
}

/*
 * Moves ModuleInfo objects to and from stored procedures through one shared DBModule object. Reads
 * run a procedure through DBHelper.ExecuteReader, wrap the reader in a SqlDataReaderDecorator and
 * turn each row into a ModuleInfo with NewEntityFromReader, so every row-returning procedure must
 * put its columns in the order that method expects. Search and count calls start from the
 * parameter list the criteria object builds for itself, and the helpers append paging, ordering,
 * count and role parameters to that same list. Failures are rethrown as ProjectException, with the
 * number of a SqlException shifted by 100000 into the exception's code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.solletra.project.module.bases;
using System.Data;
using System.Data.SqlClient;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

/// <summary>
/// Table Module DB Access
/// </summary>

namespace com.solletra.project.module.dataaccess
{
    public class DBModule : DBBase
    {
        #region instance
        /// <summary>
        /// Protected, so outside code cannot create instances and gets the shared one from
        /// GetInstance, while derived classes can still construct.
        /// </summary>
        protected DBModule()
        {
        }

        /// <summary>
        /// Built once when the type is initialized and never reassigned in this class, so every
        /// GetInstance caller receives this same object.
        /// </summary>
        private static DBModule instance = new DBModule();

        public static DBModule GetInstance()
        {
            return instance;
        }
        #endregion
        #region entity

        /// <summary>
        /// Reads by column position, not by name. Column 0 is the ID and is read with no null
        /// check; columns 1 to 4 fill name, parent ID, URL and memo. A DBNull column leaves its
        /// property at whatever a new ModuleInfo holds, so callers cannot tell a null parent ID
        /// from an unset one.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader) 
        {
            ModuleInfo info = new ModuleInfo();
            info.ModuleID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1)) info.ModuleName = dataReader.GetString(1);
			if (!dataReader.IsDBNull(2)) info.ParentModuleID = dataReader.GetInt32(2);
			if (!dataReader.IsDBNull(3)) info.Url = dataReader.GetString(3);
			if (!dataReader.IsDBNull(4)) info.Memo = dataReader.GetString(4);
            return info;
        }
        
        #endregion
        #region C

        /// <summary>
        /// Hands the object to DBBase.Insert and passes its int result back unchanged.
        /// </summary>
        public int Insert(ModuleInfo info)
        {
            return base.Insert(info);
        }
        #endregion
        #region U

        public void Update(ModuleInfo info)
        {
            base.Update(info);
        }
        #endregion
        #region D

        /// <summary>
        /// Deletes by ID through the module_delete procedure. Unlike the read methods, both catch
        /// blocks here call ApplicationLog.ShowDebugDialog before wrapping the error.
        /// </summary>
        public void Delete(System.Int32 moduleid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = null;

            // Declared as Int with size 4, the width of a SQL int.
            param = new SqlParameter("@moduleid", SqlDbType.Int, 4);
            param.Value = moduleid;
            lstParams.Add(param);

            try
            {
                string SPName = "module_delete";
                // The list itself is passed here, while the read methods pass an array.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // The SQL error number becomes part of the code: error 547 gives 100000 + 547 =
                // 100547, and the SqlException is kept as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // Any other failure is wrapped with only the stack trace text, and the original
                // exception object is not attached.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
        }

        #endregion
        #region R

        /// <summary>
        /// Returns null when the procedure yields no row; if it yields several, only the first is
        /// mapped.
        /// </summary>
        public ModuleInfo GetByID(System.Int32 moduleid)
        {
            ModuleInfo info = null;
            // Declared before the try so the finally block can reach it; it stays null if
            // ExecuteReader throws, which is why the close is guarded.
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = null;

            param = new SqlParameter("@moduleid", SqlDbType.Int, 4);
            param.Value = moduleid;
            lstParams.Add(param);

            try
            {
                string SPName = "module_getbyid";
                SqlDataReader reader =
                    DBHelper.ExecuteReader(SPName, lstParams.ToArray());

                dataReader = new SqlDataReaderDecorator(reader);

                if (dataReader.Read())
                {
                    info = (ModuleInfo)NewEntityFromReader(dataReader);
                }
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
            finally
            {
                // Runs on success and on failure, so the reader is closed before the result
                // returns or the wrapped exception leaves.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// The procedure name comes from GetSPName joining the criteria object's prefix with
        /// "fuzzysearch"; Search differs only in the suffix and the criteria type.
        /// </summary>
        public List<ModuleInfo> FuzzySearch(ModuleFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");

            // SearchHelp adds its paging parameters to this list in place.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<ModuleInfo> Search(ModuleInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Public, so it can run any row-returning procedure whose columns fit NewEntityFromReader.
        /// After the criteria it appends, in order: page index, page size, ordering text, the
        /// descending flag, then role text. Each row becomes one ModuleInfo; a procedure that
        /// returns no rows yields an empty list, not null.
        /// </summary>
        public List<ModuleInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ModuleInfo> lstInfo = new List<ModuleInfo>();

            SqlParameter param = null;

            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            // No @orderby parameter is sent at all when Validation.ValidateNull flags the text, so
            // the procedure falls back on its own default for it.
            if (!Validation.ValidateNull(orderBy))
            {
                // Size 100 is the most ordering text the parameter sends.
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            // The role follows the same rule: it is left out when flagged, and when sent it is
            // capped at 4000 characters.
            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] paras = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paras);

                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    Entity info = NewEntityFromReader(dataReader);
                    lstInfo.Add((ModuleInfo)info);
                }
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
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
        /// Uses the same procedure name as FuzzySearch, so a count and a page built from the same
        /// criteria and role run the same query.
        /// </summary>
        public int GetFuzzyCount(ModuleFuzzyInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "fuzzysearch");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ModuleInfo info, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");

            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter param = null;

            // Added after the criteria and before the optional role, so the order matches
            // SearchHelp apart from the paging block.
            param = new SqlParameter("@docount", SqlDbType.Bit);
            param.Value = true;
            lstParams.Add(param);

            if (!Validation.ValidateNull(userRole))
            {
                param = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                param.Value = userRole;
                lstParams.Add(param);
            }

            SqlParameter[] paras = lstParams.ToArray();

            SqlDataReaderDecorator dataReader = null;

            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, paras);

                dataReader = new SqlDataReaderDecorator(reader);

                while (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        count = dataReader.GetInt32(0);
                }
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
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

            return count;
        }
        #endregion
    }
}

/*
 * Reads, deletes and pages through rows behind the projectapplyteckdetails3 stored procedures,
 * turning each row into a ProjectApplyTeckDetails3Info through NewEntityFromReader. Callers reach
 * it through the single shared object from GetInstance. Search and count calls first get a
 * parameter list from the criteria object. SearchHelp or GetCountHelp then append paging, sort,
 * role or count parameters before running the procedure and reading its rows. Insert and Update
 * pass straight to the base class. The delete, lookup, search and count methods rethrow failures
 * as ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.utility;

namespace com.solletra.project.module.dataaccess
{
	/// <summary>
	/// DBProjectApplyTeckDetails3 的摘要说明。
	/// @Version:		1.0
	/// @Date:		2011/04/06
	/// </summary>
    public class DBProjectApplyTeckDetails3 : DBBase
    {
        /// <summary>
        /// The one shared instance, created with the class. The protected constructor keeps code
        /// outside this class and its subclasses from making others.
        /// </summary>
        private static DBProjectApplyTeckDetails3 instance = new DBProjectApplyTeckDetails3();
        
        protected DBProjectApplyTeckDetails3()
        { }

        /// <summary>
        /// Each method builds its parameters and reader locally, so the shared instance carries no
        /// state from one call to the next.
        /// </summary>
        public static DBProjectApplyTeckDetails3 GetInstance()
        {
            return DBProjectApplyTeckDetails3.instance;
        }

        #region 数据访问通用方法

        /// <summary>
        /// Maps the reader's current row by column position, so the procedures must return
        /// DetailsID at 0, ProjectID at 1 and the seven text fields at 2 to 8 in this order. Column
        /// 0 is read without a null check and must hold a non-null int. A null in any other column
        /// leaves that property at its default.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            ProjectApplyTeckDetails3Info projectapplyteckdetails3 = new ProjectApplyTeckDetails3Info();
            
                    projectapplyteckdetails3.DetailsID = dataReader.GetInt32(0);
        
                            if (!dataReader.IsDBNull(1))
    		            projectapplyteckdetails3.ProjectID = dataReader.GetInt32(1);
		    
                            if (!dataReader.IsDBNull(2))
    			                projectapplyteckdetails3.ProXm = dataReader.GetString(2);
		    
                            if (!dataReader.IsDBNull(3))
    			                projectapplyteckdetails3.ProAge = dataReader.GetString(3);
		    
                            if (!dataReader.IsDBNull(4))
    			                projectapplyteckdetails3.ProSF = dataReader.GetString(4);
		    
                            if (!dataReader.IsDBNull(5))
    			                projectapplyteckdetails3.ProZwZc = dataReader.GetString(5);
		    
                            if (!dataReader.IsDBNull(6))
    			                projectapplyteckdetails3.ProFg = dataReader.GetString(6);
		    
                            if (!dataReader.IsDBNull(7))
    			                projectapplyteckdetails3.ProSunit = dataReader.GetString(7);
		    
                            if (!dataReader.IsDBNull(8))
    			                projectapplyteckdetails3.ProSign = dataReader.GetString(8);
		    
            return projectapplyteckdetails3;
        }

        #endregion
        #region 数据访问通用方法 : Add, Update, Delete
        /// <summary>
        /// Returns whatever the base class Insert returns for this entity.
        /// </summary>
        public int Insert(ProjectApplyTeckDetails3Info info)
        {
            return base.Insert(info);
        }

        public void Update(ProjectApplyTeckDetails3Info info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes one row by key through projectapplyteckdetails3_delete. Unlike the lookup and
        /// search methods, it also passes each error to ApplicationLog.ShowDebugDialog before
        /// rethrowing.
        /// </summary>
        public void Delete(int detailsid)
        {
			List<SqlParameter> lstParams = new List<SqlParameter>();

			SqlParameter seDetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			seDetailsid.Value = detailsid;
            lstParams.Add(seDetailsid);

            try
            {
                string SPName = "projectapplyteckdetails3_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParams);

            }
            catch (SqlException ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                // The SqlException number is kept in the error code, offset by 100000, so number
                // 547 becomes code 100547.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                // Any other exception is rewrapped with only its stack trace text and no code.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex)); ;
            }
       }
        #endregion
        #region 数据访问处理方法 : GetByID, SearchHelp, etc
        /// <summary>
        /// Returns the entity for the first row of projectapplyteckdetails3_getbyid, or null when
        /// no row comes back. Any further rows are ignored.
        /// </summary>
        public ProjectApplyTeckDetails3Info GetByID(int detailsid)
        {
			ProjectApplyTeckDetails3Info info = null;
			SqlDataReaderDecorator reader = null;

			List<SqlParameter> lstParams = new List<SqlParameter>();

			SqlParameter seDetailsid = new SqlParameter("@detailsid", SqlDbType.Int, 4);
			seDetailsid.Value = detailsid;
            lstParams.Add(seDetailsid);

            try
            {
                string SPName = "projectapplyteckdetails3_getbyid";
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());


                reader = new SqlDataReaderDecorator(dataReader);
                if (reader.Read())
                    info = (ProjectApplyTeckDetails3Info)NewEntityFromReader(reader);
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex)); ;
            }
            finally
            {
                // Closing in finally releases the reader on both success and failure. The reader
                // stays null, and nothing is closed, when ExecuteReader itself throws.
                if (reader != null) reader.Close();
            }
            return info;
        }

        /// <summary>
        /// The procedure name comes from the criteria's prefix and the fuzzysearch suffix. The
        /// criteria's own parameters are then handed on to SearchHelp.
        /// </summary>
        public List<ProjectApplyTeckDetails3Info> FuzzySearch(ProjectApplyTeckDetails3FuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Same path as FuzzySearch, but with exact criteria and the search suffix.
        /// </summary>
        public List<ProjectApplyTeckDetails3Info> Search(ProjectApplyTeckDetails3Info info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sort and role parameters to the caller's list in place, runs the
        /// procedure, and maps every returned row. Because the list itself is changed, passing the
        /// same list twice would send each added parameter twice.
        /// </summary>
        public List<ProjectApplyTeckDetails3Info> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<ProjectApplyTeckDetails3Info> lstInfo = new List<ProjectApplyTeckDetails3Info>();

            SqlParameter sePageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            sePageIndex.Value = pageIndex;
            lstParams.Add(sePageIndex);

            SqlParameter sePageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            sePageSize.Value = pageSize;
            lstParams.Add(sePageSize);
            
            // @orderby is sent only when Validation.ValidateNull does not flag orderBy. Otherwise
            // the parameter is left out entirely.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter seOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                seOrderBy.Value = orderBy;
                lstParams.Add(seOrderBy);
            }

            SqlParameter seDesc = new SqlParameter("@desc", SqlDbType.Bit);
            seDesc.Value = isDesc;
            lstParams.Add(seDesc);

            // @userrole follows the same rule, so a flagged role sends no role parameter at all.
            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter seUserRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                seUserRole.Value = userRole;
                lstParams.Add(seUserRole);
            }

            SqlParameter[] teckdetailsrame = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, teckdetailsrame);

                reader = new SqlDataReaderDecorator(dataReader);
                // Each row becomes one entity. A procedure that returns no rows yields an empty
                // list, not null.
                while (reader.Read())
                {
					Entity info = NewEntityFromReader(reader);
                    lstInfo.Add((ProjectApplyTeckDetails3Info)info);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return lstInfo;
        }

        public int GetFuzzyCount(ProjectApplyTeckDetails3FuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(ProjectApplyTeckDetails3Info info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
        {
            int count = 0;

            SqlParameter seDoCount = new SqlParameter("@docount", SqlDbType.Bit);
            seDoCount.Value = true;
            lstParams.Add(seDoCount);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter seUserRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
                seUserRole.Value = userRole;
                lstParams.Add(seUserRole);
            }

            SqlParameter[] teckdetailsParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, teckdetailsParams);

                reader = new SqlDataReaderDecorator(dataReader);
                // Reads every returned row, and the last non-null value in column 0 wins. With no
                // rows, or only nulls, the count stays 0.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0)) 
                        count = reader.GetInt32(0);
                }
            }
            catch (SqlException ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex));
            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return count;
        }
        #endregion
    }
}

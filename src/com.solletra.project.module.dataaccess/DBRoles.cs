/*
 * Reads, deletes and pages through role rows behind the roles stored procedures.
 * NewEntityFromReader turns each row into a RolesInfo. Callers reach it through the single shared
 * object from GetInstance. Search and count calls start from the criteria object's parameter list,
 * which SearchHelp or GetCountHelp extend with paging, sort, role or count parameters before
 * running the procedure. Insert and Update go straight to the base class. The delete, lookup,
 * search and count methods rethrow failures as ProjectException.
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
	/// DBRoles 的摘要说明。
	/// @Depiction:	系统角色表
	/// @Version:		1.0
	/// @Date:		2009/09/28
	/// </summary>
    public class DBRoles : DBBase
    {
        /// <summary>
        /// The one shared instance, created with the class. The protected constructor keeps code
        /// outside this class and its subclasses from making others.
        /// </summary>
        private static DBRoles instance = new DBRoles();
        
        protected DBRoles()
        { }

        public static DBRoles GetInstance()
        {
            return DBRoles.instance;
        }

        #region 数据访问通用方法

        /// <summary>
        /// Maps the current row by position: RoleID at 0, Name at 1, ParentRoleID at 2 and
        /// HasCreateRole at 3. Column 0 must be a non-null int because it is read without a check.
        /// A null in any other column leaves that property at its default.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
        {
            RolesInfo roles = new RolesInfo();
            
                    roles.RoleID = dataReader.GetInt32(0);
        
                            if (!dataReader.IsDBNull(1))
    			                roles.Name = dataReader.GetString(1);
		    
                            if (!dataReader.IsDBNull(2))
    		            roles.ParentRoleID = dataReader.GetInt32(2);
		    
                            if (!dataReader.IsDBNull(3))
    			                roles.HasCreateRole = dataReader.GetString(3);
		    
            return roles;
        }

        #endregion
        #region 数据访问通用方法 : Add, Update, Delete
        public int Insert(RolesInfo info)
        {
            return base.Insert(info);
        }

        public void Update(RolesInfo info)
        {
            base.Update(info);
        }

        /// <summary>
        /// Deletes one role by key through roles_delete. This delete, unlike the lookup, rethrows
        /// without showing a debug dialog.
        /// </summary>
        public void Delete(int roleid)
        {
			List<SqlParameter> lstParams = new List<SqlParameter>();

			SqlParameter seRoleID = new SqlParameter("@roleid", SqlDbType.Int, 4);
			seRoleID.Value = roleid;
            lstParams.Add(seRoleID);

            try
            {
                string SPName = "roles_delete";
                DBHelper.ExecuteNonQuery(SPName, lstParams);

            }
            catch (SqlException ex)
            {
                // The SqlException number is kept in the error code, offset by 100000, so number
                // 547 becomes 100547.
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                throw new ProjectException(StackTraceUtil.getStackTrace(ex)); ;
            }
       }
        #endregion
        #region 数据访问处理方法 : GetByID, SearchHelp, etc
        /// <summary>
        /// Returns the role from the first row of roles_getbyid, or null when no row comes back.
        /// Any further rows are ignored.
        /// </summary>
        public RolesInfo GetByID(int roleid)
        {
			RolesInfo info = null;
			SqlDataReaderDecorator reader = null;

			List<SqlParameter> lstParams = new List<SqlParameter>();

			SqlParameter seRoleID = new SqlParameter("@roleid", SqlDbType.Int, 4);
			seRoleID.Value = roleid;
            lstParams.Add(seRoleID);

            try
            {
                string SPName = "roles_getbyid";
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, lstParams.ToArray());


                reader = new SqlDataReaderDecorator(dataReader);
                if (reader.Read())
                    info = (RolesInfo)NewEntityFromReader(reader);
            }
            catch (SqlException ex)
            {
                // Errors in this lookup are shown through ApplicationLog.ShowDebugDialog before
                // being wrapped and rethrown.
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
            }
            catch (Exception ex)
            {
                ApplicationLog.ShowDebugDialog(ex);
                throw new ProjectException(StackTraceUtil.getStackTrace(ex)); ;
            }
            finally
            {
                // Closes the reader whether the read succeeded or threw. The reader is still null
                // when ExecuteReader itself failed.
                if (reader != null) reader.Close();
            }
            return info;
        }

        /// <summary>
        /// The procedure name comes from the criteria's prefix and the fuzzysearch suffix, and the
        /// criteria supply the starting parameters.
        /// </summary>
        public List<RolesInfo> FuzzySearch(RolesFuzzyInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        public List<RolesInfo> Search(RolesInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "search");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Appends paging, sort and role parameters directly to the caller's list, runs the
        /// procedure, and maps each row into a RolesInfo. Since the list is changed in place,
        /// reusing it for another call would repeat these parameters.
        /// </summary>
        public List<RolesInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<RolesInfo> lstInfo = new List<RolesInfo>();

            SqlParameter sePageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
            sePageIndex.Value = pageIndex;
            lstParams.Add(sePageIndex);

            SqlParameter sePageSize = new SqlParameter("@pagesize", SqlDbType.Int);
            sePageSize.Value = pageSize;
            lstParams.Add(sePageSize);
            
            // @orderby and, below, @userrole are sent only when Validation.ValidateNull does not
            // flag the value. Otherwise they are omitted, not sent as null.
            if (!Validation.ValidateNull(orderBy))
            {
                SqlParameter seOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                seOrderBy.Value = orderBy;
                lstParams.Add(seOrderBy);
            }

            SqlParameter seDesc = new SqlParameter("@desc", SqlDbType.Bit);
            seDesc.Value = isDesc;
            lstParams.Add(seDesc);

            if (!Validation.ValidateNull(userRole))
            {
                SqlParameter seUserRole = new SqlParameter("@userrole", SqlDbType.VarChar,4000);
                seUserRole.Value = userRole;
                lstParams.Add(seUserRole);
            }

            SqlParameter[] roleParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, roleParams);

                reader = new SqlDataReaderDecorator(dataReader);
                // Each returned row becomes one role. No rows gives an empty list, never null.
                while (reader.Read())
                {
					Entity info = NewEntityFromReader(reader);
                    lstInfo.Add((RolesInfo)info);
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

        /// <summary>
        /// Counts with the same fuzzysearch procedure as FuzzySearch, so the total matches the rows
        /// the paged search would list.
        /// </summary>
        public int GetFuzzyCount(RolesFuzzyInfo info, string userRole)
        {
            string SPPrefix = info.GetSPPrefix();
            string SPName = GetSPName(SPPrefix, "fuzzysearch");
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return GetCountHelp(SPName, lstParams, userRole);
        }

        public int GetCount(RolesInfo info, string userRole)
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

            SqlParameter[] roleParams = lstParams.ToArray();

            SqlDataReaderDecorator reader = null;

            try
            {
                SqlDataReader dataReader = DBHelper.ExecuteReader(SPName, roleParams);

                reader = new SqlDataReaderDecorator(dataReader);
                // The last non-null value in column 0 across all rows becomes the count. No rows,
                // or only nulls, leaves 0.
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

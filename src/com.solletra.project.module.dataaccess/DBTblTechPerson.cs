/*
 * Maps the results of the tbltechperson stored procedures to TblTechPersonInfo objects through one
 * shared instance. Insert and Update are handed to the base class, and Delete and GetByID call
 * procedure names built from the table name. Search builds its procedure name from the entity's
 * prefix, and SearchHelp then adds the paging, sorting and role parameters. GetCount runs the same
 * search procedure with a count flag, so a page and its total use one filter. Readers are closed
 * in finally blocks, and errors from the procedure calls are rethrown as ProjectException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{

	public class DBTblTechPerson : DBBase
	{
		#region Singleton Pattern
		/// <summary>
		/// Created once when the class is first used and shared by every caller of GetInstance. The
		/// class keeps no other fields, so calls do not share query state.
		/// </summary>
		private static DBTblTechPerson instance = new DBTblTechPerson();
		
		//这里定义成protected，主要为了使外部无法直接创建实例。
		protected DBTblTechPerson()
		{
			
		}

		public static DBTblTechPerson GetInstance()
		{
			return instance;
		}
		#endregion

		/// <summary>
		/// Reads columns by position, so the procedures must return TechID, ProID, TechName,
		/// TechAge, TechDuty, TechTitle and TechSchoolAge in that order. TechAge is read as an
		/// integer and TechSchoolAge as a string. Only column 0 is read without a null check.
		/// </summary>
		protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader)
		{
			TblTechPersonInfo info = new TblTechPersonInfo();
			info.TechID = dataReader.GetInt32(0);
			if(!dataReader.IsDBNull(1))
				info.ProID = dataReader.GetInt32(1);
			if(!dataReader.IsDBNull(2))
				info.TechName = dataReader.GetString(2);
			if(!dataReader.IsDBNull(3))
				info.TechAge = dataReader.GetInt32(3);
			if(!dataReader.IsDBNull(4))
				info.TechDuty = dataReader.GetString(4);
			if(!dataReader.IsDBNull(5))
				info.TechTitle = dataReader.GetString(5);
			if(!dataReader.IsDBNull(6))
				info.TechSchoolAge = dataReader.GetString(6);
			return info;
		}
		
		
		public int Insert(TblTechPersonInfo info)
		{
			return base.Insert(info);
		}
		
		public void Update(TblTechPersonInfo info)
		{
			base.Update(info);
		}
		
		/// <summary>
		/// Shows the error through ApplicationLog.ShowDebugDialog and then wraps it. A SqlException
		/// with Number 50000 is rethrown with code 100000 + 50000 = 150000.
		/// </summary>
		public void Delete(int techid)
		{
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter para = new SqlParameter("@techid", SqlDbType.Int, 4);
			para.Value = techid;
			lstParams.Add(para);
			try
			{
				string strSPName = "tbltechperson" + "_delete";
				DBHelper.ExecuteNonQuery(strSPName, lstParams);
			}
			catch (SqlException ex)
			{			
				ApplicationLog.ShowDebugDialog(ex);
				throw new ProjectException(StackTraceUtil.getStackTrace(ex), 100000 + ex.Number, ex);
			}			
			catch (Exception ex)
			{			
				ApplicationLog.ShowDebugDialog(ex);					
				throw new ProjectException(StackTraceUtil.getStackTrace(ex));
			}
		}
		
		/// <summary>
		/// Returns null when no row matches the id, and maps only the first row if the procedure
		/// returns several.
		/// </summary>
		public TblTechPersonInfo GetByID(int techid)
		{
			TblTechPersonInfo info = null;
            SqlDataReaderDecorator dataReader = null;
			List<SqlParameter> lstParams = new List<SqlParameter>();
			SqlParameter para = new SqlParameter("@techid", SqlDbType.Int, 4);
			para.Value = techid;
			lstParams.Add(para);
            try
            {
                string strSPName = "tbltechperson" + "_getbyid";                
				SqlDataReader reader = DBHelper.ExecuteReader(strSPName, lstParams.ToArray());
				dataReader = new SqlDataReaderDecorator(reader);
                if (dataReader.Read())
                {
                    info = (TblTechPersonInfo)NewEntityFromReader(dataReader);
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
                if (dataReader != null)
                    dataReader.Close();
            }
			return info;			
		}		
		
		/// <summary>
		/// The procedure name comes from GetSPName with the entity's prefix and "search", and the
		/// filter values come from GetSqlParameters(false). SearchHelp then extends that same list.
		/// </summary>
		public List<TblTechPersonInfo> Search(TblTechPersonInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			string Prefix = info.GetSPPrefix();
			string strSPName = GetSPName(Prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return SearchHelp(strSPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
		}
		
		/// <summary>
		/// Adds its parameters directly to lstParams, so the list passed in is changed by the call.
		/// </summary>
		public List<TblTechPersonInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
		{
			List<TblTechPersonInfo> result = new List<TblTechPersonInfo>();

			SqlParameter paraPageIndex = new SqlParameter("@pageindex", SqlDbType.Int);
			paraPageIndex.Value = pageIndex;
			lstParams.Add(paraPageIndex);
			
			SqlParameter paraPageSize = new SqlParameter("@pagesize", SqlDbType.Int);
			paraPageSize.Value = pageSize;
			lstParams.Add(paraPageSize);			
			
			// A sort column is passed only when Validation.ValidateNull returns false for orderBy.
			// The @desc bit is sent either way.
			if(!Validation.ValidateNull(orderBy))
			{
				SqlParameter paraOrderBy = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
				paraOrderBy.Value = orderBy;
				lstParams.Add(paraOrderBy);
			}
			
			SqlParameter paraIsDesc = new SqlParameter("@desc", SqlDbType.Bit);
			paraIsDesc.Value = isDesc;
			lstParams.Add(paraIsDesc);
			
			// The role filter is optional and is sent only when userRole is given.
			if(!Validation.ValidateNull(userRole))
			{
				SqlParameter paraRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				paraRole.Value = userRole;
				lstParams.Add(paraRole);
			}			
			SqlParameter[] sqlparams = lstParams.ToArray();
			
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlparams);
				dataReader = new SqlDataReaderDecorator(reader);				
                // Each row becomes one entity, kept in the order the procedure returns it. If no
                // rows come back, the result is an empty list.
                while (dataReader.Read())
                {
                    TblTechPersonInfo info = (TblTechPersonInfo)NewEntityFromReader(dataReader);
                    result.Add(info);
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
                if(dataReader !=null)
                {
                    dataReader.Close();                    
                }    
            }
			return result;
		}	
		
		/// <summary>
		/// Pairs with Search: it uses the same procedure and filter parameters, so the total is
		/// counted under the same filter as the pages.
		/// </summary>
		public int GetCount(TblTechPersonInfo info, string userRole)
		{
			string Prefix = info.GetSPPrefix();
			string strSPName = GetSPName(Prefix, "search");
			List<SqlParameter> lstParams = info.GetSqlParameters(false);
			return GetCountHelp(strSPName, lstParams, userRole);
		}
		
		private int GetCountHelp(string SPName, List<SqlParameter> lstParams, string userRole)
		{
			int result = 0;
			
			// The variable is named paraIsDesc but holds @docount, which asks the procedure for a
			// count instead of rows.
			SqlParameter paraIsDesc = new SqlParameter("@docount", SqlDbType.Bit);
			paraIsDesc.Value = true;
			lstParams.Add(paraIsDesc);
						
			if(!Validation.ValidateNull(userRole))
			{
				SqlParameter paraRole = new SqlParameter("@userrole", SqlDbType.VarChar, 4000);
				paraRole.Value = userRole;
				lstParams.Add(paraRole);
			}			
			SqlParameter[] sqlparams = lstParams.ToArray();
			
            SqlDataReaderDecorator dataReader = null;
            try
            {
                SqlDataReader reader = DBHelper.ExecuteReader(SPName, sqlparams);
				dataReader = new SqlDataReaderDecorator(reader);
                // Keeps the last non-null value in column 0. If there are no rows or the value is
                // NULL, the result stays 0.
                while (dataReader.Read())
                {
                    if(!dataReader.IsDBNull(0))
                    	result = dataReader.GetInt32(0);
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
                if(dataReader !=null)
                {
                    dataReader.Close();
                }    
            }
			return result;
		}		
	}
}

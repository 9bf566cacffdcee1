/*
 * Maps TblTechCenterPast3YearNewProductInfo objects onto stored procedures through a single shared
 * DBTblTechCenterPast3YearNewProduct object. Rows read through DBHelper.ExecuteReader are wrapped
 * in a SqlDataReaderDecorator and built by NewEntityFromReader, which depends on a fixed column
 * order. Search and GetCount both call the procedure named from the criteria prefix and "search",
 * starting from the criteria object's parameters and appending paging or count parameters to that
 * list. Failures surface as ProjectException, and a SqlException's number is offset by 100000.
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
/// Table TblTechCenterPast3YearNewProduct DB Access
/// </summary>

namespace com.solletra.project.module.dataaccess
{
    public class DBTblTechCenterPast3YearNewProduct : DBBase
    {
        #region instance
        /// <summary>
        /// Protected: only this class and derived classes can construct, so other code obtains the
        /// object through GetInstance.
        /// </summary>
        protected DBTblTechCenterPast3YearNewProduct()
        {
        }

        /// <summary>
        /// Created during type initialization and not reassigned in this class, so GetInstance
        /// hands out this one object.
        /// </summary>
        private static DBTblTechCenterPast3YearNewProduct instance = new DBTblTechCenterPast3YearNewProduct();

        public static DBTblTechCenterPast3YearNewProduct GetInstance()
        {
            return instance;
        }
        #endregion
        #region entity

        /// <summary>
        /// Reads columns by position. Column 0 is the product ID and is read without a null test.
        /// Columns 1 to 4 are a second ID, the name, the department text and the year. Null columns
        /// leave those properties as a new object has them.
        /// </summary>
        protected override Entity NewEntityFromReader(SqlDataReaderDecorator dataReader) 
        {
            TblTechCenterPast3YearNewProductInfo info = new TblTechCenterPast3YearNewProductInfo();
            info.PdtID = dataReader.GetInt32(0);
			if (!dataReader.IsDBNull(1)) info.ProID = dataReader.GetInt32(1);
			if (!dataReader.IsDBNull(2)) info.PdtName = dataReader.GetString(2);
			if (!dataReader.IsDBNull(3)) info.PassDepartment = dataReader.GetString(3);
			if (!dataReader.IsDBNull(4)) info.PassYear = dataReader.GetInt32(4);
            return info;
        }
        
        #endregion
        #region C

        /// <summary>
        /// Returns whatever int DBBase.Insert returns for this object.
        /// </summary>
        public int Insert(TblTechCenterPast3YearNewProductInfo info)
        {
            return base.Insert(info);
        }
        #endregion
        #region U

        public void Update(TblTechCenterPast3YearNewProductInfo info)
        {
            base.Update(info);
        }
        #endregion
        #region D

        /// <summary>
        /// Calls tbltechcenterpast3yearnewproduct_delete with a single ID. Its catch blocks call
        /// ApplicationLog.ShowDebugDialog first, which the read methods do not.
        /// </summary>
        public void Delete(System.Int32 pdtid)
        {
            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = null;

            // Int with size 4, matching a SQL int.
            param = new SqlParameter("@pdtid", SqlDbType.Int, 4);
            param.Value = pdtid;
            lstParams.Add(param);

            try
            {
                string SPName = "tbltechcenterpast3yearnewproduct_delete";
                // The delete passes the list; the readers pass arrays.
                DBHelper.ExecuteNonQuery(SPName, lstParams);
            }
            catch (System.Data.SqlClient.SqlException exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // Error number 515, for example, becomes code 100515, and the SqlException stays
                // attached as the inner exception.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp), 100000 + exp.Number, exp);
            }
            catch (Exception exp)
            {
                ApplicationLog.ShowDebugDialog(exp);
                // Anything else is wrapped with only its stack trace text.
                throw new ProjectException(StackTraceUtil.getStackTrace(exp));
            }
        }

        #endregion
        #region R

        /// <summary>
        /// Gives null when nothing matches and maps only the first row if more arrive.
        /// </summary>
        public TblTechCenterPast3YearNewProductInfo GetByID(System.Int32 pdtid)
        {
            TblTechCenterPast3YearNewProductInfo info = null;
            // Lives outside the try for the finally block; stays null when ExecuteReader throws,
            // so Close is guarded.
            SqlDataReaderDecorator dataReader = null;

            List<SqlParameter> lstParams = new List<SqlParameter>();
            SqlParameter param = null;

            param = new SqlParameter("@pdtid", SqlDbType.Int, 4);
            param.Value = pdtid;
            lstParams.Add(param);

            try
            {
                string SPName = "tbltechcenterpast3yearnewproduct_getbyid";
                SqlDataReader reader =
                    DBHelper.ExecuteReader(SPName, lstParams.ToArray());

                dataReader = new SqlDataReaderDecorator(reader);

                if (dataReader.Read())
                {
                    info = (TblTechCenterPast3YearNewProductInfo)NewEntityFromReader(dataReader);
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
                // Closes the reader on both the normal and the exception path.
                if (dataReader != null)
                    dataReader.Close();
            }

            return info;
        }

        /// <summary>
        /// The procedure name is the criteria prefix joined with "search" by GetSPName.
        /// </summary>
        public List<TblTechCenterPast3YearNewProductInfo> Search(TblTechCenterPast3YearNewProductInfo info, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            string prefix = info.GetSPPrefix();
            string SPName = GetSPName(prefix, "search");

            // This list is later extended in place by SearchHelp.
            List<SqlParameter> lstParams = info.GetSqlParameters(false);

            return SearchHelp(SPName, lstParams, pageIndex, pageSize, orderBy, isDesc, userRole);
        }

        /// <summary>
        /// Public, so any procedure whose columns fit NewEntityFromReader can be run through it.
        /// The parameter order after the criteria is page index, page size, optional ordering text,
        /// descending flag, optional role text. No rows returns an empty list rather than null.
        /// </summary>
        public List<TblTechCenterPast3YearNewProductInfo> SearchHelp(string SPName, List<SqlParameter> lstParams, int pageIndex, int pageSize, string orderBy, bool isDesc, string userRole)
        {
            List<TblTechCenterPast3YearNewProductInfo> lstInfo = new List<TblTechCenterPast3YearNewProductInfo>();

            SqlParameter param = null;

            param = new SqlParameter("@pageindex", SqlDbType.Int);
            param.Value = pageIndex;
            lstParams.Add(param);

            param = new SqlParameter("@pagesize", SqlDbType.Int);
            param.Value = pageSize;
            lstParams.Add(param);

            // If Validation.ValidateNull flags the ordering text, @orderby is not sent, leaving
            // the procedure to its default.
            if (!Validation.ValidateNull(orderBy))
            {
                // At most 100 characters of ordering text go out.
                param = new SqlParameter("@orderby", SqlDbType.VarChar, 100);
                param.Value = orderBy;
                lstParams.Add(param);
            }

            param = new SqlParameter("@desc", SqlDbType.Bit);
            param.Value = isDesc;
            lstParams.Add(param);

            // Role text is omitted on the same test and limited to 4000 characters when sent.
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
                    lstInfo.Add((TblTechCenterPast3YearNewProductInfo)info);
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
        /// Uses the same procedure and criteria as Search, so with the same role the count matches
        /// the rows Search pages through.
        /// </summary>
        public int GetCount(TblTechCenterPast3YearNewProductInfo info, string userRole)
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

            // Placed after the criteria, where SearchHelp puts its paging block.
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

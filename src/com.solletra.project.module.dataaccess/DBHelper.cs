/*
 * Wraps ADO.NET calls against one SQL Server database whose connection string is read once, and
 * decrypted, when the class is first used. Each execute method builds its own SqlConnection and
 * SqlCommand, runs a stored procedure (or, for one ExecuteScalar overload, raw SQL text) and
 * closes the connection before returning. ExecuteReader is the exception: it hands the open
 * connection to the returned reader. The non-query and scalar methods turn every failure into a
 * ProjectException carrying the original exception's text, while ExecuteReader and ExecuteDataSet
 * let exceptions pass through unchanged. A string helper for cutting text between two markers sits
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using com.solletra.project.module.utility;
using com.solletra.project.module.plugin;

namespace com.solletra.project.module.dataaccess
{  
    /// <summary>
    /// 扶贫济困基本数据访问层
    /// </summary>
    public class DBHelper
    {        
        //数据库连接属性
        private static string m_ConnectionString = DBHelper.GetConnectionString();

        #region 属性
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnectionString
        {
            get { return m_ConnectionString; }
            // Replacing the value affects every later call in the process, since all methods read
            // this one static field when they open a connection.
            set { m_ConnectionString = value; }
        }
        #endregion

        #region 获取起始结束字符串之间的字符
        /// <summary>
        /// 获取起始结束字符串之间的字符
        /// </summary>
        /// <param name="text">整个字符串</param>
        /// <param name="from">开始字符串</param>
        /// <param name="end">结束字符串</param>
        /// <returns></returns>
        public static string GetMidStrByStartAndEndStr(string text, string from, string end)
        {
            // Returns the text after the first occurrence of from, up to the next occurrence of
            // end. For example, text "a[b]c" with from "[" and end "]" gives idxOf 1+1=2 and
            // rtnVal 3, so Substring(2, 1) yields "b".
            int idxOf = 0, rtnVal = 0;
            if (null == text)
                return null;
            // Null markers mean no cutting at all, so the whole text comes back unchanged, whereas
            // a null text returns null.
            if (from == null || end == null)
                return text;
            idxOf = text.IndexOf(from);
            rtnVal = 0;
            // When from is missing, idxOf stays -1 and rtnVal stays 0, so the method falls through
            // to return null.
            if (idxOf >= 0)
            {
                idxOf += from.Length;
            }
            // idxOf can equal text.Length when from ends the string; IndexOf accepts that start
            // index and then finds nothing, giving -1.
            if (idxOf >= 0 && idxOf <= text.Length)
            {
                rtnVal = text.IndexOf(end, idxOf);
            }

            // The strict comparison means an empty span also yields null: "a[]c" gives idxOf 2 and
            // rtnVal 2. A missing end (rtnVal -1) likewise returns null.
            if (idxOf != -1 && idxOf < rtnVal)
                return text.Substring(idxOf, rtnVal - idxOf);
            
            return null;
        }
        #endregion
        
        #region 获取数据库连接字符串
        /// <summary>
        /// Reads the ProjectConnectionString app setting and decrypts it with EncryptionWebConfig.
        /// It runs during static initialisation of m_ConnectionString, so a failure here reaches
        /// callers as a TypeInitializationException wrapping the ProjectException, and the class
        /// stays unusable for the rest of the process.
        /// </summary>
        private static string GetConnectionString()
        {
            string databasesString = "";
            try
            {
				EncryptionWebConfig wc = new EncryptionWebConfig(); 
                databasesString = wc.Decrypt(System.Configuration.ConfigurationSettings.AppSettings["ProjectConnectionString"]);
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is kept; its type and stack trace are
                // dropped.
                throw new com.solletra.project.module.utility.ProjectException("找不到要连接的数据源" + ex.Message);
            }
            return databasesString;
        }
        #endregion

        #region 基本静态方法

        #region static void ExecuteNonQuery(string spName, List<SqlParameter> infos)
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="infos"></param>
        public static void ExecuteNonQuery(string spName, List<SqlParameter> infos)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = spName;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // infos must not be null: ToArray would throw NullReferenceException, which
                    // the general catch turns into a ProjectException. The SqlParameter instances
                    // now belong to this command's collection, so they cannot be added to another
                    // command without being removed first.
                    cmd.Parameters.AddRange(infos.ToArray());

                    cmd.ExecuteNonQuery();                   
                }
                catch (SqlException ex)
                {
                    // Both catch branches build the same ProjectException from the full ToString
                    // text, so callers never see a SqlException from this method.
                    throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
                }
                catch (Exception ex)
                {
                    throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion

        #region static void ExecuteNonQueryTrans(string spName, List<SqlParameter> infos)
        /// <summary>
        /// 在事务中执行存储过程
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="infos"></param>
        public static void ExecuteNonQueryTrans(string spName, List<SqlParameter> infos)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                SqlTransaction sqlTran = null;                
                
                try
                {
                    conn.Open();
                    // The transaction must also be assigned to the command; SqlClient rejects a
                    // command on a connection with a pending transaction unless cmd.Transaction is
                    // set.
                    sqlTran = conn.BeginTransaction();
                   
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = spName;
                    cmd.Transaction = sqlTran;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    SqlParameterCollection lstParams=cmd.Parameters ;
                    lstParams.AddRange(infos.ToArray());                   

                    cmd.ExecuteNonQuery();
                    // Commit runs only after the procedure succeeds. On an exception, control
                    // leaves before Commit, and closing the connection with an uncommitted
                    // transaction rolls it back on the server.
                    sqlTran.Commit();
                }
                catch (SqlException ex)
                {
                    throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
                }
                catch (Exception ex)
                {
                    throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion

        #region 执行存储过程,返回Reader

        /// <summary>
        /// 执行存储过程,返回Reader
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        public static SqlDataReader ExecuteReader(string spName, SqlParameter[] infos)
        {
            // The connection is opened here and not closed by this method on success. The reader
            // gets CommandBehavior.CloseConnection, so the caller must close the reader to release
            // the connection.
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = spName;
            // Unlike the List overloads, a null array is allowed and simply means no parameters.
            if (infos != null)
                cmd.Parameters.AddRange(infos);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            cmd.Connection = conn;
            try
            {
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                return reader;
            }
            catch
            {
                // If execution fails, no reader exists to own the connection, so it is closed here
                // and the original exception is rethrown unwrapped.
                conn.Close();
                throw;
            }
        }
        #endregion

        #region 执行存储过程,返回Data Set
        /// <summary>
        /// 执行存储过程,返回Data Set
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string spName, List<SqlParameter> parameters)
        {
            // The connection is opened only around Fill and is closed in finally. Exceptions are
            // not wrapped, so callers receive raw SqlException instances.
            SqlConnection conn = new SqlConnection(ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = spName;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;

            // A null list runs the procedure without parameters.
            if (parameters != null)
            {
                foreach (SqlParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
            }

            SqlDataAdapter sda = new SqlDataAdapter(cmd);

            DataSet ds = new DataSet();

            try
            {
                conn.Open();
                // Fill adds one DataTable for each result set the procedure returns, named Table,
                // Table1 and so on.
                sda.Fill(ds);
            }
            finally
            {
                conn.Close();
            }

            return ds;
        }
        #endregion
	    
		
		#region static object ExecuteScalarTrans(string spName, List<SqlParameter> infos)
		/// <summary>
		/// 在事务中执行存储过程,返回首行首列
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="infos"></param>
		public static object ExecuteScalarTrans(string spName, List<SqlParameter> infos)
		{
			using (SqlConnection conn = new SqlConnection(ConnectionString))
			{
				SqlTransaction sqlTran = null;
				// returnValue is declared outside try so that the committed value can be returned
				// after the finally block has closed the connection.
				object returnValue = null;
				try
				{
					conn.Open();
					sqlTran = conn.BeginTransaction();

					SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;
					cmd.CommandText = spName;
					cmd.Transaction = sqlTran;
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					SqlParameterCollection lstParams = cmd.Parameters;
					lstParams.AddRange(infos.ToArray());

					// ExecuteScalar yields the first column of the first row, or null when no rows
					// come back; a SQL NULL in that cell arrives as DBNull.Value.
					returnValue = cmd.ExecuteScalar();
					// The result is read before Commit, so a failed commit discards it and raises
					// a ProjectException instead.
					sqlTran.Commit();
				}
				catch (SqlException ex)
				{
					throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
				}
				catch (Exception ex)
				{
					throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
				}
				finally
				{
					conn.Close();
				}
				return returnValue;
			}
		}
		#endregion
		
		#region static object ExecuteScalar(string spName, List<SqlParameter> infos)
		/// <summary>
		/// 执行存储过程,返回首行首列
		/// </summary>
		/// <param name="spName"></param>
		/// <param name="infos"></param>
		public static object ExecuteScalar(string spName, List<SqlParameter> infos)
		{
			// Same flow as ExecuteScalarTrans but without a transaction; a null infos list fails
			// inside the try and surfaces as a ProjectException.
			object returnValue = null;
			using (SqlConnection conn = new SqlConnection(ConnectionString))
			{
				try
				{
					conn.Open();
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;
					cmd.CommandText = spName;
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.Parameters.AddRange(infos.ToArray());

					returnValue = cmd.ExecuteScalar();
				}
				catch (SqlException ex)
				{
					throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
				}
				catch (Exception ex)
				{
					throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
				}
				finally
				{
					conn.Close();
				}				
			}
			return returnValue;
		}
		#endregion
		
		#region static object ExecuteScalar(string sql)
		/// <summary>
		/// 执行SQL语句,返回首行首列
		/// </summary>
		/// <param name="sql"></param>
		public static object ExecuteScalar(string sql)
		{
			object returnValue = null;
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
			{
				try
				{
					conn.Open();
					System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;
					// The string is sent as-is with CommandType.Text and no parameters, so any
					// values must already be part of the SQL text.
					cmd.CommandText = sql;
					cmd.CommandType = System.Data.CommandType.Text;

					returnValue = cmd.ExecuteScalar();
				}
				catch (System.Data.SqlClient.SqlException ex)
				{
					throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
				}
				catch (System.Exception ex)
				{
					throw new com.solletra.project.module.utility.ProjectException(ex.ToString());
				}
				finally
				{
					conn.Close();
				}
			}
			return returnValue;
		}
		#endregion		
        #endregion
    }
}

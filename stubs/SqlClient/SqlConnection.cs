// Stand-in for SQL Server: a System.Data.SqlClient connection that opens a MariaDB connection
// through MySqlConnector, with the connection string as it is.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        public void Close()
        {
            Inner.Close();
        }

        public SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(Inner.BeginTransaction());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}

// Stand-in for SQL Server: a System.Data.SqlClient transaction held by a MariaDB transaction.
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlTransaction
    {
        internal readonly MySqlTransaction Inner;

        internal SqlTransaction(MySqlTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }
    }
}

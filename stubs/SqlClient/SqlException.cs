// Stand-in for SQL Server: the System.Data.SqlClient error, carrying MariaDB's error number.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlException : Exception
    {
        internal SqlException(MySqlException inner)
            : base(inner.Message, inner)
        {
            Number = inner.Number;
        }

        internal SqlException(string message, int number)
            : base(message)
        {
            Number = number;
        }

        public int Number { get; private set; }
    }
}

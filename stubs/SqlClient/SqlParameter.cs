// Stand-in for SQL Server: a System.Data.SqlClient parameter, handed to MariaDB by its name.
namespace System.Data.SqlClient
{
    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        /// <summary>
        /// The size argument is ignored in this stub; SqlClient stores it in the Size property,
        /// which is missing here.
        /// </summary>
        public SqlParameter(string parameterName, SqlDbType dbType, int size)
            : this(parameterName, dbType)
        {
        }

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public SqlDbType SqlDbType { get; set; }

        public object Value { get; set; }
    }
}

// Stand-in for SQL Server: the parameters of a System.Data.SqlClient command.
using System.Collections.Generic;

namespace System.Data.SqlClient
{
    public sealed class SqlParameterCollection
    {
        internal readonly List<SqlParameter> Items = new List<SqlParameter>();

        public SqlParameter Add(SqlParameter value)
        {
            Items.Add(value);
            return value;
        }

        public void AddRange(SqlParameter[] values)
        {
            Items.AddRange(values);
        }
    }
}

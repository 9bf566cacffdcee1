// Stand-in for SQL Server: a System.Data.SqlClient adapter that fills a DataSet with every result
// set that MariaDB returns, one DataTable each.
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter
    {
        private readonly SqlCommand command;

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            return command.Run(built => new MySqlDataAdapter(built).Fill(dataSet));
        }
    }
}

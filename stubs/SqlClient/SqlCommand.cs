// Stand-in for SQL Server: a System.Data.SqlClient command run on MariaDB. A stored procedure is
// called with its declared parameters in order: each is bound to the supplied @name (case ignored),
// or is NULL when the call does not supply it; a supplied name that the procedure does not declare
// is refused as SQL Server refuses it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand
    {
        private static readonly ConcurrentDictionary<string, List<string>> declaredParameters =
            new ConcurrentDictionary<string, List<string>>();

        public SqlCommand()
        {
            CommandType = CommandType.Text;
            Parameters = new SqlParameterCollection();
        }

        public SqlConnection Connection { get; set; }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public SqlTransaction Transaction { get; set; }

        public SqlParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            return Run(command => command.ExecuteScalar());
        }

        public SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlDataReader(Run(command => command.ExecuteReader(behavior)));
        }

        /// <summary>
        /// Nothing is copied back into the parameters after the call, so output and return-value
        /// parameters keep their values, unlike SqlClient, which fills them.
        /// </summary>
        internal T Run<T>(Func<MySqlCommand, T> action)
        {
            try
            {
                return action(Build());
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        internal MySqlCommand Build()
        {
            MySqlCommand command = new MySqlCommand();
            command.Connection = Connection.Inner;
            command.Transaction = Transaction == null ? null : Transaction.Inner;

            if (CommandType != CommandType.StoredProcedure)
            {
                command.CommandText = CommandText;
                foreach (SqlParameter parameter in Parameters.Items)
                    command.Parameters.AddWithValue(parameter.ParameterName, ValueOf(parameter));
                return command;
            }

            List<string> declared = GetDeclaredParameters(command);
            if (declared == null)
            {
                command.CommandText = "CALL `" + CommandText + "`()";
                return command;
            }
            Dictionary<string, SqlParameter> supplied = new Dictionary<string, SqlParameter>();
            foreach (SqlParameter parameter in Parameters.Items)
            {
                string name = parameter.ParameterName.TrimStart('@').ToLowerInvariant();
                if (!declared.Contains(name))
                    throw new SqlException("@" + name + " is not a parameter for procedure " + CommandText + ".", 8145);
                supplied[name] = parameter;
            }

            List<string> arguments = new List<string>();
            foreach (string name in declared)
            {
                if (supplied.ContainsKey(name))
                {
                    arguments.Add("@" + name);
                    command.Parameters.AddWithValue("@" + name, ValueOf(supplied[name]));
                }
                else
                {
                    // A missing parameter becomes NULL even when the procedure declares a default,
                    // whereas SQL Server uses the default, or raises an error when there is none.
                    arguments.Add("NULL");
                }
            }
            command.CommandText = "CALL `" + CommandText + "`(" + string.Join(", ", arguments) + ")";
            return command;
        }

        private List<string> GetDeclaredParameters(MySqlCommand command)
        {
            string key = command.Connection.Database + "." + CommandText.ToLowerInvariant();
            List<string> names;
            if (declaredParameters.TryGetValue(key, out names))
                return names;

            // no row: no such procedure, and MariaDB itself says so when it is called
            List<string> found = null;
            using (MySqlCommand lookup = new MySqlCommand(
                "SELECT p.PARAMETER_NAME FROM information_schema.ROUTINES r LEFT JOIN information_schema.PARAMETERS p " +
                "ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.ROUTINE_NAME " +
                "WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_NAME = @name AND r.ROUTINE_TYPE = 'PROCEDURE' " +
                "ORDER BY p.ORDINAL_POSITION",
                command.Connection, command.Transaction))
            {
                lookup.Parameters.AddWithValue("@name", CommandText);
                using (MySqlDataReader reader = lookup.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        found = found ?? new List<string>();
                        if (!reader.IsDBNull(0))
                            found.Add(reader.GetString(0).ToLowerInvariant());
                    }
                }
            }
            if (found != null)
                declaredParameters[key] = found;
            return found;
        }

        private static object ValueOf(SqlParameter parameter)
        {
            // A parameter whose Value is null is sent as NULL here, whereas SqlClient treats a
            // null Value as not supplied.
            return parameter.Value ?? DBNull.Value;
        }
    }
}

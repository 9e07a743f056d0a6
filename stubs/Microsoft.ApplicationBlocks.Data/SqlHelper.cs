// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper: runs a stored procedure (CALL name(@p0, ...), values
// by position) or a text command on MariaDB, the stand-in for SQL Server, through MySqlConnector.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MySqlConnector;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper()
        {
        }

        public static DataSet ExecuteDataset(string connectionString, string spName, params object[] parameterValues)
        {
            return Dataset(connectionString, Procedure(spName, parameterValues));
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Dataset(connectionString, Text(commandType, commandText, commandParameters));
        }

        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            return Run(connectionString, Procedure(spName, parameterValues), command => command.ExecuteNonQuery());
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Run(connectionString, Text(commandType, commandText, commandParameters), command => command.ExecuteNonQuery());
        }

        public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
        {
            return Run(connectionString, Procedure(spName, parameterValues), command => command.ExecuteScalar());
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Run(connectionString, Text(commandType, commandText, commandParameters), command => command.ExecuteScalar());
        }

        /// <summary>The reader owns its connection and closes it when it is closed.</summary>
        public static IDataReader ExecuteReader(string connectionString, string spName, params object[] parameterValues)
        {
            return Reader(connectionString, Procedure(spName, parameterValues));
        }

        public static IDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Reader(connectionString, Text(commandType, commandText, commandParameters));
        }

        /// <summary>
        /// The Application Block looks up the procedure's parameters on SQL Server and assigns the
        /// values to them in order; here nothing is looked up, so a wrong count fails only in
        /// MariaDB.
        /// </summary>
        private static MySqlCommand Procedure(string spName, object[] values)
        {
            values = values ?? new object[0];
            var command = new MySqlCommand("CALL " + spName + "(" + string.Join(",", values.Select((v, i) => "@p" + i)) + ")");
            for (var i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        private static MySqlCommand Text(CommandType commandType, string commandText, SqlParameter[] parameters)
        {
            if (commandType == CommandType.StoredProcedure)
            {
                // Only the values are kept, in array order, and their names are dropped; the
                // Application Block binds SqlParameters by name, so here their order must match
                // the procedure's.
                return Procedure(commandText, (parameters ?? new SqlParameter[0]).Select(p => p.Value).ToArray());
            }
            // Given text SQL is SQL Server's: it runs in MariaDB's MSSQL mode ([name] quoting) for its session.
            var command = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',MSSQL'); " + commandText);
            foreach (var parameter in parameters ?? new SqlParameter[0])
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            }
            return command;
        }

        private static T Run<T>(string connectionString, MySqlCommand command, Func<MySqlCommand, T> action)
        {
            using (var connection = new MySqlConnection(connectionString))
            using (command)
            {
                connection.Open();
                command.Connection = connection;
                return action(command);
            }
        }

        private static DataSet Dataset(string connectionString, MySqlCommand command)
        {
            return Run(connectionString, command, c =>
            {
                var dataSet = new DataSet();
                using (var adapter = new MySqlDataAdapter(c))
                {
                    adapter.Fill(dataSet);
                }
                return dataSet;
            });
        }

        private static IDataReader Reader(string connectionString, MySqlCommand command)
        {
            var connection = new MySqlConnection(connectionString);
            try
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }
    }
}

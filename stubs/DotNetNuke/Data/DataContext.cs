// Stand-in for DotNetNuke (DotNetNuke.Data, DAL2): runs the modules' queries on MariaDB, the stand-in for SQL Server.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Framework.Providers;
using MySqlConnector;

namespace DotNetNuke.Data
{
    public interface IDataContext : IDisposable
    {
        IEnumerable<T> ExecuteQuery<T>(CommandType type, string sql, params object[] args);

        T ExecuteSingleOrDefault<T>(CommandType type, string sql, params object[] args);
    }

    /// <summary>Opens the site's database; a stored procedure runs as CALL name(@p0, ...), values by position.</summary>
    public class DataContext : IDataContext
    {
        private readonly MySqlConnection connection;

        private DataContext(string connectionString)
        {
            connection = new MySqlConnection(connectionString);
            connection.Open();
        }

        public static IDataContext Instance()
        {
            return new DataContext(ConnectionString);
        }

        /// <summary>The connection string that the "data" provider names (SiteSqlServer).</summary>
        public static string ConnectionString
        {
            get
            {
                var config = ProviderConfiguration.GetProviderConfiguration("data");
                var provider = (Provider)config?.Providers[config.DefaultProvider];
                var name = provider?.Attributes["connectionStringName"];
                return ConfigurationManager.ConnectionStrings[string.IsNullOrEmpty(name) ? "SiteSqlServer" : name].ConnectionString;
            }
        }

        public IEnumerable<T> ExecuteQuery<T>(CommandType type, string sql, params object[] args)
        {
            using (var command = CreateCommand(connection, type, sql, args))
            {
                return CBO.FillCollection<T>(command.ExecuteReader());
            }
        }

        public T ExecuteSingleOrDefault<T>(CommandType type, string sql, params object[] args)
        {
            return ExecuteQuery<T>(type, sql, args).FirstOrDefault();
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>Given text SQL is SQL Server's: it runs in MariaDB's MSSQL mode ([name] quoting) for its session.</summary>
        internal const string MssqlMode = "SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',MSSQL'); ";

        /// <summary>A procedure call takes its values by position as @p0..; text takes them as @0.. as DAL2 numbers them.</summary>
        internal static MySqlCommand CreateCommand(MySqlConnection connection, CommandType type, string sql, object[] args)
        {
            args = args ?? new object[0];
            var command = connection.CreateCommand();
            var prefix = type == CommandType.StoredProcedure ? "@p" : "@";
            command.CommandText = type == CommandType.StoredProcedure
                ? "CALL " + sql + "(" + string.Join(",", args.Select((a, i) => prefix + i)) + ")"
                : MssqlMode + sql;
            for (var i = 0; i < args.Length; i++)
            {
                command.Parameters.AddWithValue(prefix + i, args[i] ?? DBNull.Value);
            }
            return command;
        }
    }
}

// Stand-in for DotNetNuke: the host's own queries on its tables (portals, tabs, modules, settings, users, roles).
using System.Collections.Generic;
using System.Data;
using DotNetNuke.Common.Utilities;
using MySqlConnector;

namespace DotNetNuke.Data
{
    internal static class HostData
    {
        public static List<T> Query<T>(string sql, params object[] args)
        {
            using (var connection = Open())
            using (var command = DataContext.CreateCommand(connection, CommandType.Text, sql, args))
            {
                return CBO.FillCollection<T>(command.ExecuteReader());
            }
        }

        public static T Single<T>(string sql, params object[] args)
        {
            var list = Query<T>(sql, args);
            return list.Count > 0 ? list[0] : default(T);
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var connection = Open())
            using (var command = DataContext.CreateCommand(connection, CommandType.Text, sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static Dictionary<string, string> Settings(string table, string key, int id)
        {
            var settings = new Dictionary<string, string>();
            using (var connection = Open())
            using (var command = DataContext.CreateCommand(connection, CommandType.Text, "SELECT SettingName, SettingValue FROM " + table + " WHERE " + key + " = @0", new object[] { id }))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read()) settings[reader.GetString(0)] = reader.IsDBNull(1) ? "" : reader.GetString(1);
            }
            return settings;
        }

        private static MySqlConnection Open()
        {
            var connection = new MySqlConnection(DataContext.ConnectionString);
            connection.Open();
            return connection;
        }
    }
}

/*
 * Runs SQL against the Panoramic connection. CreateCommand opens a fresh connection and binds
 * positional values, and each public method disposes both the command and that connection once it
 * has run.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace EvreTix.Common
{
    /// <summary>
    /// 数据库访问：web.config 中名为 Panoramic 的连接字符串，参数依次名为 @p0、@p1……
    /// </summary>
    public static class DBHelper
    {
        private static DbCommand CreateCommand(string sql, params object[] values)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["Panoramic"];
            // The provider comes from the ProviderName in config, so the same code serves any
            // registered database; a missing Panoramic entry leaves setting null and throws here.
            DbConnection conn = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            conn.ConnectionString = setting.ConnectionString;
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Values bind by position: ExecuteNonQuery(sql, 5, "a") gives @p0 = 5 and @p1 = "a".
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = "@p" + i;
                param.Value = values[i];
                cmd.Parameters.Add(param);
            }
            return cmd;
        }
        public static DataTable ExecuteTable(string sql)
        {
            // No values are passed, so this query cannot use @p parameters.
            using (DbCommand cmd = CreateCommand(sql))
            using (cmd.Connection)
            {
                DataTable table = new DataTable();
                table.Load(cmd.ExecuteReader());
                return table;
            }
        }
        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (DbCommand cmd = CreateCommand(sql, values))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}

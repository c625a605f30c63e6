/*
 * Opens SQLite connections from the BARTENDERPRINT_DB environment variable, or from a local
 * default file when it is not set, and runs parameterised scalar and table queries. Each query
 * runs on a fresh connection that is disposed before the method returns.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace Zenrolor.Compressor.Data.DB
{
    /// <summary>
    /// 数据库连接与查询
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 打开连接：环境变量BARTENDERPRINT_DB，否则为Data Source=BarTenderPrint.db
        /// </summary>
        public static SqliteConnection Open()
        {
            string connString = Environment.GetEnvironmentVariable("BARTENDERPRINT_DB");
            // An empty variable counts as unset. With its default create mode, SQLite creates the
            // file if it is absent, and Program relies on this to build the sample database.
            SqliteConnection conn = new SqliteConnection(string.IsNullOrEmpty(connString) ? "Data Source=BarTenderPrint.db" : connString);
            // The connection is returned already open, and the caller owns it and must dispose it.
            conn.Open();
            return conn;
        }

        public static object ExecuteScalar(string sql, params SqliteParameter[] paras)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(paras);
                // ExecuteScalar returns the first column of the first row, or null when no row
                // matches.
                return cmd.ExecuteScalar();
            }
        }

        public static DataTable ExecuteTable(string sql, params SqliteParameter[] paras)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(paras);
                DataTable dt = new DataTable();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    // DataTable.Load reads every row before the reader and the connection are
                    // disposed, so the returned table stays usable after the connection closes.
                    dt.Load(reader);
                }
                return dt;
            }
        }
    }
}

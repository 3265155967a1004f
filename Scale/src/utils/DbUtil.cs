/*
 * Gives the program short-lived access to its SQLite file. Each public call opens a new
 * connection, runs a single command and disposes both the command and the connection before
 * returning. The first open on a machine without scale.db creates the file and runs schema.sql on
 * it. Parameters are optional and are attached to the command as given.
 */
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Scale.utils
{
    /// <summary>
    /// 本地数据库: the SQLite file scale.db beside the program; schema.sql is applied when the
    /// file is missing.
    /// </summary>
    public static class DbUtil
    {
        /// <summary>
        /// Based on the program folder, so the database and schema are found there whatever the
        /// current directory is.
        /// </summary>
        private static readonly String basePath = AppDomain.CurrentDomain.BaseDirectory;

        private static SqliteConnection Open()
        {
            String dbFile = Path.Combine(basePath, "scale.db");
            // The check comes before Open because opening creates the missing file, which would
            // make it look like an existing file.
            bool isNew = !File.Exists(dbFile);
            SqliteConnection conn = new SqliteConnection("Data Source=" + dbFile);
            conn.Open();
            if (isNew)
            {
                // The whole schema script runs as one command, so every statement in it is
                // executed.
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(basePath, "schema.sql")), conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return conn;
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, String sql, SqliteParameter[] parameters)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            // A null array means the SQL has no parameters.
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }
            return cmd;
        }

        public static int ExecuteNonQuery(String sql, SqliteParameter[] parameters)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = CreateCommand(conn, sql, parameters))
            {
                // Returns the number of rows the statement changed.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills table with the rows of the query and returns their number.
        /// </summary>
        public static int Fill(DataTable table, String sql, SqliteParameter[] parameters)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = CreateCommand(conn, sql, parameters))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                // Returns the number of rows added; the connection is closed before the caller
                // uses the table.
                return adapter.Fill(table);
            }
        }
    }
}

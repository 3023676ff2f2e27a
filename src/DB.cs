/*
 * Runs SQL against a SQLite file at Cdb.DbPath, opening a new unpooled connection for each
 * statement and closing it when the statement ends. The first connection to a path with no file
 * builds every table from the embedded schema.sql script. Insert turns column and value lists into
 * a parameterised insert and records it in a caller's dictionary. AddLog and GlobalUpdate are both
 * inserts, into the logs and globalupdate tables.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FentaTec
{
    public static class DB
    {
        // The last statement run and its values, as Query_execute and Insert record them for AddLog.
        public static Dictionary<string, object> MyDictionary = new Dictionary<string, object>();

        /// <summary>
        /// Returns an open connection that the caller owns and must dispose.
        /// </summary>
        internal static SqliteConnection Open()
        {
            // Read before Open, because opening a SQLite file that does not exist creates it, and
            // the schema step would then be skipped.
            bool isNew = !File.Exists(Cdb.DbPath);
            // With pooling off, disposing the connection releases the file, so it can be deleted
            // straight afterwards, as the tests do.
            var con = new SqliteConnection("Data Source=" + Cdb.DbPath + ";Pooling=False");
            con.Open();
            if (isNew)
            {
                using (var schema = new StreamReader(typeof(DB).Assembly.GetManifestResourceStream("schema.sql")))
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = schema.ReadToEnd();
                    cmd.ExecuteNonQuery();
                }
            }
            return con;
        }

        private static int Execute(string sql, List<string> columns, List<object> values)
        {
            using (var con = Open())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < columns.Count; i++)
                    cmd.Parameters.AddWithValue("@" + columns[i], values[i] ?? DBNull.Value);
                return cmd.ExecuteNonQuery();
            }
        }

        // Throws when the statement fails.
        public static int Query_execute(string sql)
        {
            // Recorded before the statement runs, so a failing statement still leaves its text
            // here.
            MyDictionary.Clear();
            MyDictionary["sql"] = sql;
            return Execute(sql, new List<string>(), new List<object>());
        }

        public static void AddLog(Dictionary<string, object> dictionary)
        {
            // Format "s" gives local time as yyyy-MM-ddTHH:mm:ss, and the pairs become "key=value;
            // key=value". A fresh dictionary is passed so that logging does not clear the entry
            // being logged.
            Insert("logs", new Dictionary<string, object>(),
                new List<string> { "date", "action" },
                new List<object> { DateTime.Now.ToString("s"), string.Join("; ", dictionary.Select(p => p.Key + "=" + p.Value)) });
        }

        public static void Insert(string table, Dictionary<string, object> dictionary, List<string> columns, List<object> values)
        {
            // Example: table logs with columns date and action gives "insert into logs (date,
            // action) values (@date, @action)". Only the values are parameters.
            string sql = "insert into " + table + " (" + string.Join(", ", columns) + ") values (@" + string.Join(", @", columns) + ")";
            dictionary.Clear();
            dictionary["sql"] = sql;
            for (int i = 0; i < columns.Count; i++)
                dictionary[columns[i]] = values[i];
            Execute(sql, columns, values);
        }

        // Records that the table was updated in these columns.
        public static void GlobalUpdate(string table, List<string> columns, int n)
        {
            Insert("globalupdate", new Dictionary<string, object>(),
                new List<string> { "tablename", "columns", "n" },
                new List<object> { table, string.Join(",", columns), n });
        }
    }
}

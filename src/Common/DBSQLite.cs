/*
 * Runs the callers' SQL against a SQLite file, opening a new connection through Open on each call
 * and disposing it, so calls share no connection. Reads return a filled DataTable. Writes run
 * either one statement, or a list of statements inside one transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DralaVex.Common
{
    /// <summary>
    /// The program's SQLite file, named by Resources.DBConnectionString. The SQL comes from the callers.
    /// </summary>
    public class DBSQLite
    {
        private static SQLiteConnection Open(string db)
        {
            // With pooling off, disposing the connection closes the file. The busy timeout lets a
            // call wait for a lock held by another connection rather than fail at once.
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + db + ";Version=3;Pooling=False;BusyTimeout=5000");
            conn.Open();
            return conn;
        }

        public void CreateSQLiteDatabase(string db)
        {
            // An existing file is kept, since CreateFile would replace it with an empty one.
            if (!File.Exists(db))
                SQLiteConnection.CreateFile(db);
        }

        public void CreateSQLiteTable(string db, string sql)
        {
            SQLiteInsertUpdateDelete(db, sql);
        }

        public DataTable GetDataTable(string db, string sql, params SQLiteParameter[] parameters)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = Open(db))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, conn))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                adapter.Fill(dt);
            }
            return dt;
        }

        public void SQLiteInsertUpdateDelete(string db, string sql)
        {
            using (SQLiteConnection conn = Open(db))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public void SQLiteMultipleInsertUpdate(string db, List<string> sqls)
        {
            using (SQLiteConnection conn = Open(db))
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                foreach (string sql in sqls)
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, tran))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                // Commit is reached only after every statement succeeds. If one throws, disposing
                // the uncommitted transaction rolls back all of them.
                tran.Commit();
            }
        }
    }
}

// Stand-in for the SqlCipher4Unity3D library (SQLCipher-encrypted SQLite for Unity) and its
// SQLite.Attribute namespace. It hands on to sqlite-net-pcl (namespace SQLite) running on the
// SQLite3 Multiple Ciphers native library (SQLite3MC.PCLRaw.bundle) with the SQLCipher 4 scheme.

namespace SqlCipher4Unity3D
{
    using System;
    using System.Runtime.CompilerServices;

    public class SQLiteConnection
    {
        private readonly SQLite.SQLiteConnection _db;

        static SQLiteConnection()
        {
            // sqlite-net's static constructor sets its own e_sqlite3 provider; run it first so that
            // it cannot replace the SQLite3 Multiple Ciphers provider set here.
            RuntimeHelpers.RunClassConstructor(typeof(SQLite.SQLiteConnection).TypeHandle);
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3mc());
        }

        /// <summary>
        /// Opens (or creates) the database at path; password is the SQLCipher key. A wrong key shows
        /// at the first query as "file is not a database".
        /// </summary>
        public SQLiteConnection(string path, string password, bool storeDateTimeAsTicks)
        {
            var options = new SQLite.SQLiteConnectionString(path, storeDateTimeAsTicks, password,
                preKeyAction: db =>
                {
                    db.ExecuteScalar<string>("PRAGMA cipher = 'sqlcipher'");
                    db.ExecuteScalar<string>("PRAGMA legacy = 4");
                });
            _db = new SQLite.SQLiteConnection(options);
        }

        /// <summary>All rows of the table named like T, mapped to T's properties by column name.</summary>
        public SQLite.TableQuery<T> Table<T>() where T : new()
        {
            return _db.Table<T>();
        }

        /// <summary>Runs sql with positional ? arguments; returns the number of rows changed.</summary>
        public int Execute(string sql, params object[] args)
        {
            return _db.Execute(sql, args);
        }
    }
}

namespace SQLite.Attribute
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class PrimaryKeyAttribute : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class AutoIncrementAttribute : System.Attribute
    {
    }
}

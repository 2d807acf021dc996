// Stand-in for the Access engine (System.Data.OleDb with the ACE provider), which Mono does not have:
// only the members that the service calls, handing the code's Access SQL on to SQLite (Mono.Data.Sqlite)
// on the file that the connection string's Data Source names. IsNull(x) and the column Index are
// rewritten for SQLite; Now() and DateDiff('s' or 'h', a, b) are registered as SQLite functions.
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection sqlite;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(Now));
            SqliteFunction.RegisterFunction(typeof(DateDiff));
        }

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            sqlite = new SqliteConnection("Data Source=" + builder["Data Source"] + ";FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }

        [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
        class Now : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>Access's DateDiff: the number of second ('s') or hour ('h') boundaries from a to b.</summary>
        [SqliteFunction(Name = "DateDiff", Arguments = 3, FuncType = FunctionType.Scalar)]
        class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime von = DateTime.Parse(Convert.ToString(args[1]), CultureInfo.InvariantCulture);
                DateTime bis = DateTime.Parse(Convert.ToString(args[2]), CultureInfo.InvariantCulture);
                switch (Convert.ToString(args[0]))
                {
                    case "s":
                        return (long)(bis - von).TotalSeconds;
                    case "h":
                        return (long)(bis.Date.AddHours(bis.Hour) - von.Date.AddHours(von.Hour)).TotalHours;
                }
                throw new NotSupportedException("DateDiff interval " + args[0]);
            }
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        readonly SqliteCommand sqlite = new SqliteCommand();

        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection(sqlite);
        }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Prepare().ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Prepare().ExecuteReader());
        }

        /// <summary>Access SQL to SQLite: IsNull is an operator there and Index a keyword.</summary>
        SqliteCommand Prepare()
        {
            string sql = Regex.Replace(CommandText, @"\bIsNull\s*\(\s*([^()]+?)\s*\)", "($1 IS NULL)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(?<![\[\w])Index(?![\]\w])", "[Index]", RegexOptions.IgnoreCase);
            sqlite.CommandText = sql;
            sqlite.Connection = Connection.sqlite;
            return sqlite;
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }

    public sealed class OleDbParameterCollection
    {
        readonly SqliteCommand sqlite;

        internal OleDbParameterCollection(SqliteCommand sqlite)
        {
            this.sqlite = sqlite;
        }

        /// <summary>OLE DB binds each ? by its position, whatever the name.</summary>
        public void AddWithValue(string parameterName, object value)
        {
            SqliteParameter parameter = new SqliteParameter();
            parameter.Value = value;
            sqlite.Parameters.Add(parameter);
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader sqlite;

        internal OleDbDataReader(SqliteDataReader sqlite)
        {
            this.sqlite = sqlite;
        }

        public object this[int i]
        {
            get { return sqlite[i]; }
        }

        public bool Read()
        {
            return sqlite.Read();
        }

        public string GetString(int i)
        {
            return sqlite.GetString(i);
        }

        public double GetDouble(int i)
        {
            return sqlite.GetDouble(i);
        }

        public int GetInt32(int i)
        {
            return sqlite.GetInt32(i);
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }
}

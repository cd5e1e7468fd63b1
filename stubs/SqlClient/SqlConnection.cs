// Stands in for System.Data.SqlClient.SqlConnection. It accepts the program's SQL Server
// connection string (Data Source, Initial Catalog, Integrated Security, User id, Password, ...)
// but never calls the server named there: it connects to the local MariaDB given by
// SAM_DB_HOST / SAM_DB_PORT / SAM_DB_USER / SAM_DB_PASSWORD (defaults 127.0.0.1, 3307, root,
// empty), default database dbo. Inside a System.Transactions transaction every connection
// uses that transaction's one MariaDB session (SharedSession), as SQL Server would put them
// in one transaction.
using System;
using System.Data;
using System.Data.Common;
using System.Transactions;
using MySqlConnector;
using IsolationLevel = System.Data.IsolationLevel;

namespace SqlClient.Stub
{
    public sealed class SqlConnection : DbConnection
    {
        private string connectionString = "";
        private string dataSource = "";
        private string catalog;
        private ConnectionState state = ConnectionState.Closed;
        private MySqlConnection own;
        private SharedSession session;

        public SqlConnection() { }

        public SqlConnection(string connectionString) => ConnectionString = connectionString;

        /// <summary>The MariaDB server and account every connection really uses.</summary>
        internal static string Target(bool pooling)
        {
            static string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;
            return new MySqlConnectionStringBuilder
            {
                Server = Env("SAM_DB_HOST", "127.0.0.1"),
                Port = uint.Parse(Env("SAM_DB_PORT", "3307")),
                UserID = Env("SAM_DB_USER", "root"),
                Password = Env("SAM_DB_PASSWORD", ""),
                Database = "dbo",
                SslMode = MySqlSslMode.None,
                AutoEnlist = false,          // System.Transactions is handled by SharedSession
                Pooling = pooling,
            }.ConnectionString;
        }

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                if (state != ConnectionState.Closed)
                    throw new InvalidOperationException("The ConnectionString property cannot be changed while the connection is open.");
                var builder = new DbConnectionStringBuilder { ConnectionString = value ?? "" };
                connectionString = value ?? "";
                dataSource = builder.TryGetValue("Data Source", out var ds) || builder.TryGetValue("Server", out ds) ? Convert.ToString(ds) : "";
                catalog = builder.TryGetValue("Initial Catalog", out var db) || builder.TryGetValue("Database", out db) ? Convert.ToString(db) : null;
            }
        }

        /// <summary>The SQL Server database the connection string names (all of them are the one MariaDB here).</summary>
        public override string Database => string.IsNullOrEmpty(catalog) ? "dbo" : catalog;

        public override string DataSource => dataSource;

        public override string ServerVersion => Physical.ServerVersion;

        public override ConnectionState State => state;

        protected override DbProviderFactory DbProviderFactory => SqlClientFactory.Instance;

        public override void ChangeDatabase(string databaseName) => catalog = databaseName;

        public override void Open()
        {
            if (state == ConnectionState.Open)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            var current = Transaction.Current;
            if (current != null) session = SharedSession.For(current);
            else OpenOwn();
            state = ConnectionState.Open;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            session = null;
            own?.Close();
            if (state == ConnectionState.Closed) return;
            state = ConnectionState.Closed;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        /// <summary>LINQ to SQL calls this with Transaction.Current after opening the connection.</summary>
        public override void EnlistTransaction(Transaction transaction)
        {
            if (state != ConnectionState.Open)
                throw new InvalidOperationException("The connection is closed.");
            if (transaction == null) { session = null; return; }
            var s = SharedSession.For(transaction);
            if (s == session) return;
            session = s;
            own?.Close();   // back to the pool; opened again if used after the transaction
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (InSession)
                throw new InvalidOperationException("The connection is enlisted in a System.Transactions transaction; it cannot begin a local transaction.");
            return new SqlTransaction(this, Physical.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() => new SqlCommand { Connection = this };

        internal bool InSession => session != null && !session.Done;

        /// <summary>The MariaDB connection commands run on: the transaction's session, or the connection's own.</summary>
        internal MySqlConnection Physical
        {
            get
            {
                if (state != ConnectionState.Open)
                    throw new InvalidOperationException("The connection's current state is closed.");
                if (session != null)
                {
                    if (!session.Done) return session.Connection;
                    session = null;   // the transaction is over: back to autocommit on the own connection
                }
                OpenOwn();
                return own;
            }
        }

        private void OpenOwn()
        {
            own ??= new MySqlConnection(Target(pooling: true));
            if (own.State == ConnectionState.Open) return;
            own.Open();
            SharedSession.Setup(own);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                own?.Dispose();
                own = null;
            }
            base.Dispose(disposing);
        }
    }
}

// Stands in for System.Data.SqlClient.SqlCommand. The T-SQL it is given (by LINQ to SQL or
// the program's raw SQL) is rewritten for MariaDB (TSqlRewriter) and run through MySqlConnector
// on the connection's MariaDB session. Parameters are MySqlConnector's (@name).
// CommandType.StoredProcedure runs as CALL name(@inputs...); output parameters are not read back.
// SQL Server's RESTORE is carried out on the backups dbo.sp_BackupDB writes (db/95-backup.sql).
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlClient.Stub
{
    public sealed class SqlCommand : DbCommand
    {
        private static readonly ConcurrentDictionary<string, int> ProcedureArity = new ConcurrentDictionary<string, int>();
        private static readonly bool Trace = Environment.GetEnvironmentVariable("SAM_DB_TRACE") == "1";
        private static readonly Regex Restore = new Regex(@"^\s*RESTORE\s+(DATABASE|FILELISTONLY)\b[^=]*?\bFROM\s+DISK\s*=\s*(?:N?'(?<path>(?:[^']|'')*)'|(?<param>@\w+))",
            RegexOptions.IgnoreCase | RegexOptions.Multiline);

        private readonly MySqlCommand inner = new MySqlCommand();
        private SqlConnection connection;
        private SqlTransaction transaction;

        public SqlCommand() { }

        public SqlCommand(string commandText, SqlConnection connection = null)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; } = "";

        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get => connection;
            set => connection = (SqlConnection)value;
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set => transaction = (SqlTransaction)value;
        }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        public override void Cancel() => inner.Cancel();

        public override void Prepare() { }

        public override int ExecuteNonQuery() => Ready().ExecuteNonQuery();

        public override object ExecuteScalar() => Ready().ExecuteScalar();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Ready().ExecuteReader(behavior);

        /// <summary>Puts the MariaDB form of the command on the connection's session.</summary>
        private MySqlCommand Ready()
        {
            if (connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            var physical = connection.Physical;
            inner.Connection = physical;
            inner.Transaction = connection.InSession ? null : transaction?.Inner;
            inner.CommandType = CommandType.Text;

            foreach (MySqlParameter p in inner.Parameters)
                if (p.Direction == ParameterDirection.ReturnValue) p.Value = 0;   // a procedure's RETURN, 0 on SQL Server when none

            var text = CommandType == CommandType.StoredProcedure
                ? "EXEC " + CommandText + " " + string.Join(", ", inner.Parameters.Cast<MySqlParameter>()
                    .Where(p => p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                    .Select(p => p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName))
                : CommandText;
            var restore = Restore.Match(text);
            inner.CommandText = restore.Success ? RestoreSql(physical, restore)
                : TSqlRewriter.Rewrite(text, IsStringParameter, (schema, name) => Arity(physical, schema, name));
            if (Trace) Console.Error.WriteLine("[SqlClient.Stub] " + inner.CommandText);
            return inner;
        }

        /// <summary>
        /// RESTORE DATABASE runs the script of the backup (the rest of its batch, single-user mode and the
        /// re-mapping of logins, has nothing to do on MariaDB); RESTORE FILELISTONLY lists the backup's files.
        /// The backup is read by the server, from its disk, as SQL Server reads it.
        /// </summary>
        private string RestoreSql(MySqlConnection physical, Match restore)
        {
            var path = restore.Groups["param"].Success ? Convert.ToString(inner.Parameters[restore.Groups["param"].Value].Value)
                : restore.Groups["path"].Value.Replace("''", "'");
            using var read = new MySqlCommand("SELECT CONVERT(LOAD_FILE(@path) USING utf8mb4)", physical) { Transaction = inner.Transaction };
            read.Parameters.AddWithValue("@path", path);
            var script = read.ExecuteScalar() as string ?? throw new InvalidOperationException($"Cannot open backup device '{path}'.");
            if (restore.Groups[1].Value.Equals("DATABASE", StringComparison.OrdinalIgnoreCase)) return script;
            var files = new[] { path }.Concat(Regex.Matches(script, @"INFILE '([^']*)'").Cast<Match>().Select(m => m.Groups[1].Value));
            return string.Join(" UNION ALL ", files.Select(f => "SELECT '" + f.Replace("'", "''") + "'"));
        }

        private bool IsStringParameter(string name)
        {
            var i = inner.Parameters.IndexOf(name);
            if (i < 0) i = inner.Parameters.IndexOf(name.TrimStart('@'));
            if (i < 0) return false;
            var value = inner.Parameters[i].Value;
            return value is string || value is char;
        }

        /// <summary>How many parameters a MariaDB procedure declares (T-SQL callers may leave defaulted ones out).</summary>
        private static int Arity(MySqlConnection physical, string schema, string name)
        {
            var key = (schema ?? physical.Database) + "." + name;
            if (ProcedureArity.TryGetValue(key.ToLowerInvariant(), out var n)) return n;
            using var command = new MySqlCommand(
                "SELECT COUNT(*) FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = COALESCE(@s, DATABASE()) " +
                "AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0", physical);
            command.Parameters.AddWithValue("@s", (object)schema ?? DBNull.Value);
            command.Parameters.AddWithValue("@n", name);
            n = Convert.ToInt32(command.ExecuteScalar());
            if (n > 0) ProcedureArity[key.ToLowerInvariant()] = n;
            return n;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

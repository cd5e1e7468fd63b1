// Stands in for System.Data.SqlClient.SqlTransaction: a local transaction begun with
// SqlConnection.BeginTransaction (LINQ to SQL's SubmitChanges outside a TransactionScope).
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlClient.Stub
{
    public sealed class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;

        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal MySqlTransaction Inner { get; }

        /// <summary>
        /// This stub keeps returning the connection after Commit or Rollback, whereas SqlClient's
        /// Connection then returns null.
        /// </summary>
        protected override DbConnection DbConnection => connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit() => Inner.Commit();

        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

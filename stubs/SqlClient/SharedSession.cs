// Stands in for SQL Server's enlistment of connections in a System.Transactions transaction:
// all connections opened inside one transaction share one MariaDB session, started with
// START TRANSACTION on first use and ended with COMMIT or ROLLBACK when the transaction
// completes (a volatile resource manager of the transaction).
using System;
using System.Collections.Generic;
using System.Transactions;
using MySqlConnector;
using IsolationLevel = System.Transactions.IsolationLevel;

namespace SqlClient.Stub
{
    internal sealed class SharedSession : IEnlistmentNotification
    {
        /// <summary>What every MariaDB session runs first: T-SQL-like parsing ([brackets], N'', ||).</summary>
        private const string SessionSetup =
            "SET SESSION sql_mode = 'MSSQL,STRICT_TRANS_TABLES,ERROR_FOR_DIVISION_BY_ZERO,NO_ENGINE_SUBSTITUTION'";

        private static readonly Dictionary<string, SharedSession> Sessions = new Dictionary<string, SharedSession>();

        private readonly string key;
        private bool committed;

        private SharedSession(string key, MySqlConnection connection)
        {
            this.key = key;
            Connection = connection;
        }

        public MySqlConnection Connection { get; }

        /// <summary>True once the transaction is over; connections then go back to their own sessions.</summary>
        public bool Done { get; private set; }

        public static void Setup(MySqlConnection connection) => Run(connection, SessionSetup);

        /// <summary>The session of <paramref name="transaction"/>, started on first use.</summary>
        public static SharedSession For(Transaction transaction)
        {
            var key = transaction.TransactionInformation.LocalIdentifier;
            lock (Sessions)
            {
                if (Sessions.TryGetValue(key, out var existing)) return existing;
                if (transaction.TransactionInformation.Status != TransactionStatus.Active)
                    throw new TransactionException("The transaction is not active.");

                // A session of its own (no pooling): closing it ends whatever it left open.
                var connection = new MySqlConnection(SqlConnection.Target(pooling: false));
                connection.Open();
                try
                {
                    Setup(connection);
                    Run(connection, "SET TRANSACTION ISOLATION LEVEL " + Level(transaction.IsolationLevel));
                    Run(connection, "START TRANSACTION");
                    var session = new SharedSession(key, connection);
                    transaction.EnlistVolatile(session, EnlistmentOptions.None);
                    Sessions.Add(key, session);
                    return session;
                }
                catch
                {
                    connection.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Snapshot runs here as REPEATABLE READ, while SQL Server has a SNAPSHOT isolation level
        /// of its own.
        /// </summary>
        private static string Level(IsolationLevel level) => level switch
        {
            IsolationLevel.Serializable => "SERIALIZABLE",
            IsolationLevel.ReadCommitted => "READ COMMITTED",
            IsolationLevel.ReadUncommitted => "READ UNCOMMITTED",
            _ => "REPEATABLE READ",   // RepeatableRead, Snapshot (InnoDB's consistent read)
        };

        private static void Run(MySqlConnection connection, string sql)
        {
            using var command = new MySqlCommand(sql, connection);
            command.ExecuteNonQuery();
        }

        // The one resource of the transaction: commit in the prepare phase so that a failing
        // COMMIT aborts the transaction (TransactionScope.Dispose then throws).
        void IEnlistmentNotification.Prepare(PreparingEnlistment preparingEnlistment)
        {
            try
            {
                Run(Connection, "COMMIT");
                committed = true;
                preparingEnlistment.Prepared();
            }
            catch (Exception e)
            {
                End();
                preparingEnlistment.ForceRollback(e);
            }
        }

        void IEnlistmentNotification.Commit(Enlistment enlistment)
        {
            End();
            enlistment.Done();
        }

        void IEnlistmentNotification.Rollback(Enlistment enlistment)
        {
            if (!committed && !Done)
            {
                try { Run(Connection, "ROLLBACK"); }
                catch (Exception) { /* closing the session below rolls back as well */ }
            }
            End();
            enlistment.Done();
        }

        void IEnlistmentNotification.InDoubt(Enlistment enlistment)
        {
            End();
            enlistment.Done();
        }

        private void End()
        {
            lock (Sessions)
            {
                if (Done) return;
                Done = true;
                Sessions.Remove(key);
            }
            Connection.Dispose();
        }
    }
}

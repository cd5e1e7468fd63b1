// Stands in for System.Data.SqlClient.SqlClientFactory, the provider factory that
// DbProviderFactories.GetFactory("System.Data.SqlClient") returns. .NET Framework and Mono
// always list their built-in SqlClient first and skip an App.config <DbProviderFactories>
// entry with the same invariant name, so a program that runs here calls Register() once at start.
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using MySqlConnector;

namespace SqlClient.Stub
{
    public sealed class SqlClientFactory : DbProviderFactory
    {
        /// <summary>The instance DbProviderFactories looks for.</summary>
        public static readonly SqlClientFactory Instance = new SqlClientFactory();

        private SqlClientFactory() { }

        /// <summary>Makes DbProviderFactories.GetFactory("System.Data.SqlClient") return this factory.</summary>
        public static void Register()
        {
            const string invariant = "System.Data.SqlClient";
            DbProviderFactories.GetFactoryClasses();   // loads the provider table
            var field = typeof(DbProviderFactories).GetField("_providerTable", BindingFlags.NonPublic | BindingFlags.Static)
                        ?? throw new InvalidOperationException("DbProviderFactories has no provider table to register in.");
            var table = (DataTable)field.GetValue(null);
            lock (table)
            {
                var row = table.Rows.Find(invariant);
                if (row == null)
                {
                    row = table.NewRow();
                    row["InvariantName"] = invariant;
                    table.Rows.Add(row);
                }
                foreach (DataColumn column in table.Columns) column.ReadOnly = false;
                row["Name"] = "SqlClient Data Provider";
                row["Description"] = "Stand-in for SqlClient over MariaDB (stubs/SqlClient)";
                row["AssemblyQualifiedName"] = typeof(SqlClientFactory).AssemblyQualifiedName;
            }
        }

        public override DbConnection CreateConnection() => new SqlConnection();

        public override DbCommand CreateCommand() => new SqlCommand();

        public override DbParameter CreateParameter() => new MySqlParameter();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }
}

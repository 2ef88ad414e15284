/*
 * Resets the database for every test. xUnit builds a new test-class instance per test, so this
 * base constructor deletes the SQLite file named by Data Source in mainConnection and reopens it,
 * which creates the file again. It then runs schema.sql from the output directory. Parallel runs
 * are turned off because all tests share that one file.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    // Each test starts on a fresh SQLite file made from 002_DataAccess/schema.sql.
    public abstract class DbTest {
        protected DbTest() {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["mainConnection"];
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
            // File.Delete does not throw when the file is absent, so the first run works too.
            File.Delete((string)builder["Data Source"]);
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection()) {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                // The whole script is sent as a single command.
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
                command.ExecuteNonQuery();
            }
        }
    }
}

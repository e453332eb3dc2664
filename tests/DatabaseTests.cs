/*
 * Runs DatabaseAccess against the three test databases. It checks which schema handler each server
 * gets and what structure loads, and runs queries inside and outside transactions. It also cancels
 * a running statement and executes the scripts that schema objects generate. Tests that change
 * rows put them back, since other tests count the three customers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;
using Xunit;

namespace QUAVAREL.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from the three saved
        /// test connections.
        /// </summary>
        public DatabaseTests()
        {
            Saved.Reset();
        }

        /// <summary>
        /// Null when no table has that name.
        /// </summary>
        static DBTable Table(DBStructure s, string name)
        {
            return s.Tables.Find(t => t.Name == name);
        }

        [Theory]
        [InlineData(Saved.PG, DatabaseType.POSTGRE, typeof(DBSchema_POSTGRE))]
        [InlineData(Saved.Maria, DatabaseType.MYSQL, typeof(DBSchema_MySQL))]
        [InlineData(Saved.SQLite, DatabaseType.UNKNOWN, typeof(DBSchema_GENERIC))]
        public void StructureLoadsThroughTheHandlerTheDatabaseNames(string cxn, DatabaseType type, Type handler)
        {
            DBStructure s = new DatabaseAccess(cxn).GetDatabaseStructure();
            Assert.Equal(cxn, s.Name);
            Assert.Equal(type, s.DBType);
            Assert.Equal(handler, s.IDBSchema_Object.GetType());

            DBTable customer = Table(s, "customer");
            // Columns must come in the table's own order, with only id marked as primary key.
            Assert.Equal(new[] { "id", "name", "city", "created" }, customer.Columns.ConvertAll(c => c.Name).ToArray());
            Assert.True(customer.Columns[0].IsPK);
            Assert.False(customer.Columns[1].IsPK);
            Assert.Contains(customer.Indexes, i => i.Name == "ix_customer_name" && i.Columns.Contains("name") && !i.IsUnique);
            Assert.Contains(s.Views, v => v.Name == "customer_city");
            if (cxn == Saved.Maria)
            {
                Assert.Contains(s.Procedures, p => p.Name == "add_customer");
                Assert.Contains(s.Functions, p => p.Name == "customer_count");
            }
        }

        [Fact]
        public void StatementsRunInAndOutOfTransactions()
        {
            DatabaseAccess da = new DatabaseAccess(Saved.PG);
            // Two statements in one text give two result tables.
            Assert.Equal(2, da.GetDataset("SELECT 1 AS a; SELECT 2 AS b, 3 AS c").Tables.Count);
            Assert.Equal(3, da.GetDatatable("SELECT * FROM customer ORDER BY id").Rows.Count);
            // Changes a row that the last line sets back to NULL.
            Assert.Equal(1, da.ExecuteNonQuery("UPDATE customer SET city = 'Paris' WHERE id = 3"));

            da.StartTransaction();
            Assert.Equal(1, da.ExecuteNonQuery("INSERT INTO customer (id, name) VALUES (99, 'Rolled back')"));
            // The uncommitted insert is visible inside the transaction, giving 3 + 1 = 4 rows;
            // after the rollback the count is 3 again. Convert keeps the check independent of the
            // integer type the driver returns.
            Assert.Equal(4L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM customer")));
            da.RollbackTransaction();
            Assert.Equal(3L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM customer")));
            da.ExecuteNonQuery("UPDATE customer SET city = NULL WHERE id = 3");
        }

        [Fact]
        public void CancelStopsALongStatementAndTheConnectionGoesOn()
        {
            DatabaseAccess da = new DatabaseAccess(Saved.PG);
            da.OpenConnection();
            Exception error = null;
            Stopwatch watch = Stopwatch.StartNew();
            // The exception is caught on the worker, because one left unhandled on a thread ends
            // the process.
            Thread worker = new Thread(() => { try { da.ExecuteScalar("SELECT pg_sleep(30)"); } catch (Exception ex) { error = ex; } });
            worker.Start();
            // Gives the 30-second sleep time to start before it is cancelled.
            Thread.Sleep(1500);
            da.Cancel();
            Assert.True(worker.Join(10000));
            Assert.NotNull(error);
            // Well under 30 seconds, so the statement was stopped rather than finished; the same
            // object must still run a query afterwards.
            Assert.True(watch.Elapsed.TotalSeconds < 15);
            Assert.Equal(1, Convert.ToInt32(da.ExecuteScalar("SELECT 1")));
        }

        [Fact]
        public void GeneratedScriptsRunOnceThePlaceholdersAreFilled()
        {
            DatabaseAccess da = new DatabaseAccess(Saved.Maria);
            DBStructure s = da.GetDatabaseStructure();
            DBTable customer = Table(s, "customer");
            DBView view = s.Views.Find(v => v.Name == "customer_city");

            Assert.Equal(4, da.GetDatatable(customer.GenerateSelect()).Columns.Count);
            Assert.Equal(new[] { "id", "name", "city" }, ColumnNames(da.GetDatatable(view.GenerateSelect())));
            Dictionary<string, string> values = new Dictionary<string, string>
                { { "<id>", "50" }, { "<name>", "'Script'" }, { "<city>", "'Rome'" }, { "<created>", "'2020-02-02'" }, { "<Search Conditions>", "id = 50" } };
            Assert.Equal(1, da.ExecuteNonQuery(Fill(customer.GenerateInsert(), values)));
            // The filled update is changed to set Milan instead of Rome, so the value read back
            // shows that it ran.
            Assert.Equal(1, da.ExecuteNonQuery(Fill(customer.GenerateUpdate(), values).Replace("'Rome'", "'Milan'")));
            Assert.Equal("Milan", da.ExecuteScalar("SELECT city FROM customer WHERE id = 50"));
            // Deleting through the view's script removes row 50 from customer, and the count
            // returns to three.
            Assert.Equal(1, da.ExecuteNonQuery(Fill(view.GenerateDelete(), values)));
            Assert.Equal(3L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM customer")));
        }

        static string[] ColumnNames(DataTable dt)
        {
            List<string> names = new List<string>();
            foreach (DataColumn c in dt.Columns) names.Add(c.ColumnName);
            return names.ToArray();
        }

        /// <summary>
        /// Replaces every occurrence of each key; no key here contains another, so the order of the
        /// pairs does not change the result.
        /// </summary>
        static string Fill(string script, Dictionary<string, string> values)
        {
            foreach (KeyValuePair<string, string> kv in values) script = script.Replace(kv.Key, kv.Value);
            return script;
        }
    }
}

/*
 * Checks the MySQL schema handler against the MariaDB test database: which objects load and under
 * which schema, and whether the scripts it builds run there. These scripts create, alter, rename,
 * call and change objects. Each test gets a freshly written connection file and a new
 * DatabaseAccess, and takes the handler from that access object. Exists queries information_schema
 * to see what a script left behind. Tests that drop, rename or add objects undo the change by
 * recreating, renaming back or dropping, so later tests find the same database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;
using Xunit;

namespace QUAVAREL.Tests
{
    /// <summary>
    /// The MySQL handler on MariaDB, as the connection picks it: MariaDB's driver names the server
    /// "MariaDB".
    /// </summary>
    public class MariaDbTests
    {
        readonly DatabaseAccess da;
        /// <summary>
        /// The handler the connection picked, cast so its MySQL script methods can be called; the
        /// cast throws if another handler was chosen.
        /// </summary>
        readonly DBSchema_MySQL my;

        public MariaDbTests()
        {
            Saved.Reset();
            da = new DatabaseAccess(Saved.Maria);
            my = (DBSchema_MySQL)da.ISchema;
        }

        /// <summary>
        /// Counts rows in information_schema for the current database. Tables and views share one
        /// table, and any kind not listed, here function or procedure, is looked up among routines.
        /// The name goes into a quoted literal as it is, so it must be bare, e.g. "note" rather
        /// than "esql_test.note".
        /// </summary>
        bool Exists(string kind, string name)
        {
            string sql;
            switch (kind)
            {
                case "table": case "view": sql = "SELECT count(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = '{0}'"; break;
                case "index": sql = "SELECT count(*) FROM information_schema.statistics WHERE table_schema = DATABASE() AND index_name = '{0}'"; break;
                case "trigger": sql = "SELECT count(*) FROM information_schema.triggers WHERE trigger_schema = DATABASE() AND trigger_name = '{0}'"; break;
                default: sql = "SELECT count(*) FROM information_schema.routines WHERE routine_schema = DATABASE() AND routine_name = '{0}'"; break;
            }
            return Convert.ToInt64(da.ExecuteScalar(string.Format(sql, name))) > 0;
        }

        [Fact]
        public void ObjectsLoadWithTheirDatabaseAsSchema()
        {
            DBStructure s = da.GetDatabaseStructure();
            // Another database that the user sees holds a customer table and a view of its own.
            Assert.Equal(new[] { "esql_test.audit_log", "esql_test.customer", "esql_test.note", "esql_test.part", "esql_test.supplier" }, s.Tables.Select(t => t.FullName).OrderBy(n => n).ToArray());
            Assert.All(s.SystemTables, t => Assert.Equal("performance_schema", t.Schema));
            Assert.Equal("esql_test.customer_city", Assert.Single(s.Views).FullName);
            Assert.Equal("esql_test.add_customer", Assert.Single(s.Procedures).FullName);
            Assert.Equal("esql_test.customer_count", Assert.Single(s.Functions).FullName);
            DBTable customer = s.Tables.Single(t => t.Name == "customer");
            Assert.Equal("esql_test.tr_customer_insert", Assert.Single(customer.Triggers).FullName);
            Assert.Equal(new[] { "id", "name", "city", "created" }, customer.Columns.Select(c => c.Name).ToArray());
        }

        [Fact]
        public void CreateScriptsRecreateDroppedObjects()
        {
            // Every script is built before any drop runs, so each create text comes from the
            // untouched object. Each tuple holds kind, name, create script and drop script.
            var scripts = new[]
            {
                Tuple.Create("view", "customer_city", my.sqlViewDefinition("esql_test", "customer_city"), my.sqlViewDrop("esql_test.customer_city")),
                Tuple.Create("trigger", "tr_customer_insert", my.sqlTriggerDefinition("esql_test", "tr_customer_insert"), my.sqlTriggerDrop("esql_test", "tr_customer_insert")),
                Tuple.Create("index", "ix_customer_name", my.sqlIndexDefinition("ix_customer_name"), my.sqlIndexDrop("ix_customer_name")),
                Tuple.Create("function", "customer_count", my.sqlFunctionDefinition("esql_test", "customer_count"), my.sqlFunctionDrop("esql_test", "customer_count")),
                Tuple.Create("procedure", "add_customer", my.sqlProcedureDefinition("esql_test", "add_customer"), my.sqlProcedureDrop("esql_test", "add_customer")),
                Tuple.Create("table", "note", my.sqlTableDefinition("esql_test", "note"), my.sqlTableDrop("esql_test.note")),
            };
            // Each object is dropped, checked gone, recreated and checked back. The script text is
            // the assertion message, so a failure shows what ran.
            foreach (var script in scripts)
            {
                da.ExecuteNonQuery(script.Item4);
                Assert.False(Exists(script.Item1, script.Item2), script.Item4);
                da.ExecuteNonQuery(script.Item3);
                Assert.True(Exists(script.Item1, script.Item2), script.Item3);
            }
            // The index script qualifies the table with its database and ends with a newline.
            Assert.Equal("CREATE INDEX ix_customer_name ON esql_test.customer (name);" + Environment.NewLine, scripts[2].Item3);
        }

        [Fact]
        public void AlterScriptsLeaveObjectsAsTheyWere()
        {
            // Captured before the alters so the view's definition can be compared afterwards.
            string view = my.sqlViewDefinition("esql_test", "customer_city");
            foreach (string sql in new[] { my.sqlViewAlter("esql_test", "customer_city"), my.sqlFunctionAlter("esql_test", "customer_count"),
                my.sqlProcedureAlter("esql_test", "add_customer"), my.sqlTriggerAlter("esql_test", "tr_customer_insert") })
                da.ExecuteNonQuery(sql);
            Assert.Equal(view, my.sqlViewDefinition("esql_test", "customer_city"));
            // customer_count(1) still gives 3 for the three test customers, so the function works
            // after its alter.
            Assert.Equal(3L, Convert.ToInt64(da.ExecuteScalar("SELECT customer_count(1)")));
            Assert.True(Exists("trigger", "tr_customer_insert"));
        }

        [Fact]
        public void RenamesRunInOneTransactionAsTheNavigatorRunsThem()
        {
            // Each tuple holds the rename method, the old and new full names, and the kind that
            // Exists looks up.
            var renames = new[]
            {
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(my.sqlTableRename, "esql_test.note", "esql_test.memo", "table"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(my.sqlViewRename, "esql_test.customer_city", "esql_test.city_customer", "view"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(my.sqlFunctionRename, "esql_test.customer_count", "esql_test.count_customers", "function"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(my.sqlProcedureRename, "esql_test.add_customer", "esql_test.new_customer", "procedure"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(my.sqlTriggerRename, "esql_test.tr_customer_insert", "esql_test.tr_customer_added", "trigger"),
            };
            foreach (var r in renames)
                foreach (var pair in new[] { Tuple.Create(r.Item2, r.Item3), Tuple.Create(r.Item3, r.Item2) })
                {
                    // Runs the returned statements on a separate connection in one committed
                    // transaction.
                    Saved.RunInOneTransaction(Saved.Maria, r.Item1(pair.Item1, pair.Item2));
                    // Exists takes the bare name, so "esql_test.memo" becomes "memo".
                    Assert.True(Exists(r.Item4, pair.Item2.Split('.').Last()), pair.Item2);
                    Assert.False(Exists(r.Item4, pair.Item1.Split('.').Last()), pair.Item1);
                }
        }

        [Fact]
        public void ExecuteAndSelectRunWithTheirParametersFilledIn()
        {
            DBStructure s = da.GetDatabaseStructure();
            // MariaDB's driver reports no procedure parameters over ODBC, so the loaded routines have none.
            Assert.Empty(s.Procedures[0].Parameters);
            // With no parameters the call keeps empty parentheses.
            Assert.Equal("CALL esql_test.add_customer();" + Environment.NewLine, my.sqlProcedureExecute("esql_test", "add_customer", s.Procedures[0].Parameters));

            // With the parameters a MySQL driver reports, the text runs once values replace the placeholders.
            List<DBParameter> procParams = new List<DBParameter> { new DBParameter { Name = "new_id", DataType = "int", IsInput = true }, new DBParameter { Name = "new_name", DataType = "varchar", IsInput = true } };
            string call = my.sqlProcedureExecute("esql_test", "add_customer", procParams);
            // Each input parameter becomes a "<name,type>" placeholder, and the placeholders are
            // joined by a comma and a space.
            Assert.Equal("CALL esql_test.add_customer(<new_id,int>, <new_name,varchar>);" + Environment.NewLine, call);
            // Inserts customer 78, which the count below includes and the last line deletes.
            da.ExecuteNonQuery(call.Replace("<new_id,int>", "78").Replace("<new_name,varchar>", "'Called'"));
            List<DBParameter> funcParams = new List<DBParameter> { new DBParameter { Name = "Return", DataType = "int", IsReturn = true }, new DBParameter { Name = "min_id", DataType = "int", IsInput = true } };
            string select = my.sqlFunctionSelect("esql_test", "customer_count", funcParams);
            // Only "<min_id,int>" is replaced, so the Return parameter must add no placeholder for
            // the text to run. With min_id 1 the function counts the 3 test customers plus
            // customer 78, giving 4.
            Assert.Equal(4L, Convert.ToInt64(da.ExecuteScalar(select.Replace("<min_id,int>", "1"))));
            da.ExecuteNonQuery("DELETE FROM customer WHERE id = 78");
        }

        [Fact]
        public void TableBuilderStatementsChangeTheColumns()
        {
            DBColumn extra = new DBColumn { Name = "extra", DataTypeDisplay = "varchar(10)", IsNullable = true };
            // Add and modify each return a list of statements, run in order.
            foreach (string sql in my.sqlColumnAdd("esql_test.note", new[] { extra })) da.ExecuteNonQuery(sql);
            DBColumn modified = new DBColumn { Name = "extra", DataTypeDisplay = "varchar(30)", IsNullable = false };
            foreach (string sql in my.sqlColumnModify("esql_test.note", new[] { modified })) da.ExecuteNonQuery(sql);
            DataRow col = da.GetDatarow("SELECT character_maximum_length, is_nullable FROM information_schema.columns WHERE table_schema = DATABASE() AND table_name = 'note' AND column_name = 'extra'");
            // 30 and "NO" show that the modify applied both the new length and NOT NULL.
            Assert.Equal(30, Convert.ToInt32(col[0]));
            Assert.Equal("NO", col[1]);
            da.ExecuteNonQuery(my.sqlColumnRename("esql_test.note", modified, new DBColumn { Name = "renamed", DataTypeDisplay = "varchar(30)", IsNullable = false }));
            da.ExecuteNonQuery(my.sqlColumnDrop("esql_test.note", "renamed"));
            // After the rename and the drop neither name remains, so note is back to its own
            // columns.
            Assert.Equal(0L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM information_schema.columns WHERE table_schema = DATABASE() AND table_name = 'note' AND column_name IN ('extra', 'renamed')")));
        }

        [Fact]
        public void CreateTemplatesRunInMySqlOnceFilledIn()
        {
            // Besides the names, the choice lists in the templates are filled with AFTER and
            // INSERT. "[ UNIQUE ] " and the index's column options are removed, so the index
            // becomes a plain one.
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "<view_name>", "tmpl_view" }, { "<procedure_name>", "tmpl_proc" }, { "<function_name>", "tmpl_func" }, { "<trigger_name>", "tmpl_trigger" },
                { "<index_name>", "tmpl_index" }, { "<table_name>", "note" }, { "<columns>", "id" }, { "<column_name>", "added" },
                { "<param1>", "a" }, { "<param2>", "b" }, { "<data_type>", "int" }, { "<return_type>", "int" }, { "<value>", "a" },
                { "<BEFORE | AFTER>", "AFTER" }, { "<INSERT | UPDATE | DELETE>", "INSERT" }, { "[ UNIQUE ] ", "" }, { " [ ASC | DESC ] [ ,...n ]", "" },
            };
            // Each template is filled with every pair and run on its own.
            foreach (string template in new[] { my.sqlViewCreateTemplate(), my.sqlProcedureCreateTemplate(), my.sqlFunctionCreateTemplate(), my.sqlTriggerCreateTemplate(), my.sqlIndexCreateTemplate() })
            {
                string sql = template;
                foreach (var kv in values) sql = sql.Replace(kv.Key, kv.Value);
                da.ExecuteNonQuery(sql);
            }
            Assert.True(Exists("view", "tmpl_view") && Exists("procedure", "tmpl_proc") && Exists("function", "tmpl_func") && Exists("trigger", "tmpl_trigger") && Exists("index", "tmpl_index"));
            // Drops the five objects so later tests find the database as before; the index is
            // dropped ON note, the table its template was given.
            da.ExecuteNonQuery("DROP VIEW tmpl_view; DROP PROCEDURE tmpl_proc; DROP FUNCTION tmpl_func; DROP TRIGGER tmpl_trigger; DROP INDEX tmpl_index ON note;");
        }
    }
}

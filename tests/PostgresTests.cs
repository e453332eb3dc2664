/*
 * Runs the PostgreSQL schema handler against a live database: it loads the structure, executes the
 * handler's create, drop, alter, rename, call and column scripts, and checks the results in the
 * system catalogs. The constructor runs for each test; it calls Saved.Reset, opens a
 * DatabaseAccess on the saved PostgreSQL connection and takes the handler from its ISchema
 * property. Count puts name values into SQL text with string.Format and reads one scalar. Exists
 * uses Count to look an object up in the catalog that matches its kind. Tests that drop, rename or
 * add objects restore them before they end.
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
    /// The PostgreSQL handler, as DatabaseAccess picks it for a saved PostgreSQL connection.
    /// </summary>
    public class PostgresTests
    {
        readonly DatabaseAccess da;
        readonly IDBSchema pg;

        public PostgresTests()
        {
            Saved.Reset();
            da = new DatabaseAccess(Saved.PG);
            pg = da.ISchema;
        }

        long Count(string sql, params string[] values)
        {
            // count(*) comes back as a 64-bit value, so it is converted to long.
            return Convert.ToInt64(da.ExecuteScalar(string.Format(sql, values)));
        }

        /// <summary>
        /// The object is matched on its bare name across all schemas, and exactly one row is
        /// required, so a second object with the same name would make this false.
        /// </summary>
        bool Exists(string kind, string name)
        {
            switch (kind)
            {
                // Tables, views and indexes all live in pg_class, so one query serves all three.
                case "table": case "view": case "index": return Count("SELECT count(*) FROM pg_class WHERE relname = '{0}'", name) == 1;
                case "trigger": return Count("SELECT count(*) FROM pg_trigger WHERE tgname = '{0}'", name) == 1;
                // Any other kind, such as a function or procedure, is looked up in pg_proc.
                default: return Count("SELECT count(*) FROM pg_proc WHERE proname = '{0}'", name) == 1;
            }
        }

        [Fact]
        public void UserObjectsLoadIntoTheirOwnFolders()
        {
            DBStructure s = da.GetDatabaseStructure();
            Assert.IsType<DBSchema_POSTGRE>(pg);
            // Only the five user tables land in Tables; names are sorted because loading order is
            // not asserted.
            Assert.Equal(new[] { "audit_log", "customer", "note", "part", "supplier" }, s.Tables.Select(t => t.Name).OrderBy(n => n).ToArray());
            // System tables come only from pg_catalog and information_schema.
            Assert.All(s.SystemTables, t => Assert.Contains(t.Schema, new[] { "pg_catalog", "information_schema" }));
            Assert.Contains(s.SystemTables, t => t.FullName == "pg_catalog.pg_class");
            Assert.Equal("public.customer_city", Assert.Single(s.Views).FullName);
            Assert.DoesNotContain(s.SystemViews, v => v.Schema == "public");

            DBProcedure add = Assert.Single(s.Procedures);
            Assert.Equal(new[] { "new_id", "new_name" }, add.Parameters.Select(p => p.Name).ToArray());
            DBFunction count = s.Functions.Single(f => f.Name == "customer_count");
            // A function's return type is stored as a parameter flagged IsReturn.
            Assert.Equal("integer", count.Parameters.Single(p => p.IsReturn).DataType);
            Assert.True(count.Parameters.Single(p => p.Name == "min_id").IsInput);
            Assert.Equal("tr_customer_insert", Assert.Single(s.Tables.Single(t => t.Name == "customer").Triggers).Name);
        }

        [Fact]
        public void CreateScriptsRecreateDroppedObjects()
        {
            // Each tuple holds the kind, the bare name, the create script and the drop script. All
            // the create scripts are generated before anything is dropped, so they describe the
            // live objects.
            var scripts = new List<Tuple<string, string, string, string>>
            {
                Tuple.Create("view", "customer_city", pg.sqlViewDefinition("public", "customer_city"), pg.sqlViewDrop("public.customer_city")),
                Tuple.Create("trigger", "tr_customer_insert", pg.sqlTriggerDefinition("public", "tr_customer_insert"), pg.sqlTriggerDrop("public", "tr_customer_insert")),
                Tuple.Create("index", "ix_customer_name", pg.sqlIndexDefinition("ix_customer_name"), pg.sqlIndexDrop("ix_customer_name")),
                Tuple.Create("function", "customer_count", pg.sqlFunctionDefinition("public", "customer_count"), pg.sqlFunctionDrop("public", "customer_count")),
                Tuple.Create("procedure", "add_customer", pg.sqlProcedureDefinition("public", "add_customer"), pg.sqlProcedureDrop("public", "add_customer")),
                Tuple.Create("table", "note", pg.sqlTableDefinition("public", "note"), pg.sqlTableDrop("public.note")),
            };
            foreach (var script in scripts)
            {
                // Each object is dropped and then rebuilt from its generated script; the script
                // text is the failure message if a step fails.
                da.ExecuteNonQuery(script.Item4);
                Assert.False(Exists(script.Item1, script.Item2), script.Item4);
                da.ExecuteNonQuery(script.Item3);
                Assert.True(Exists(script.Item1, script.Item2), script.Item3);
            }
            // The table script keeps the column default, the NOT NULL rule and the primary key.
            Assert.Contains("body character varying(200) DEFAULT 'none'::character varying NOT NULL", scripts.Last().Item3);
            Assert.Contains("PRIMARY KEY (id)", scripts.Last().Item3);
            // The recreated function can still be called.
            Assert.Equal(2L, Count("SELECT customer_count(2)"));
        }

        [Fact]
        public void AlterScriptsLeaveObjectsAsTheyWere()
        {
            // Kept so the view definition can be compared after the alter scripts run.
            string view = pg.sqlViewDefinition("public", "customer_city");
            da.ExecuteNonQuery(pg.sqlViewAlter("public", "customer_city"));
            da.ExecuteNonQuery(pg.sqlFunctionAlter("public", "customer_count"));
            da.ExecuteNonQuery(pg.sqlProcedureAlter("public", "add_customer"));
            da.ExecuteNonQuery(pg.sqlTriggerAlter("public", "tr_customer_insert"));
            // Running the alter scripts unchanged leaves the view definition identical and the
            // function's result as it was.
            Assert.Equal(view, pg.sqlViewDefinition("public", "customer_city"));
            Assert.Equal(3L, Count("SELECT customer_count(1)"));
            Assert.True(Exists("trigger", "tr_customer_insert"));
        }

        [Fact]
        public void RenamesRunInOneTransactionAsTheNavigatorRunsThem()
        {
            // Each entry holds the handler's rename method, the old full name, the new name and
            // the kind. The method returns a list of statements, which are run together.
            var renames = new List<Tuple<Func<string, string, List<string>>, string, string, string>>
            {
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(pg.sqlTableRename, "public.note", "public.memo", "table"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(pg.sqlViewRename, "public.customer_city", "public.city_customer", "view"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(pg.sqlFunctionRename, "public.customer_count", "public.count_customers", "function"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(pg.sqlProcedureRename, "public.add_customer", "public.new_customer", "procedure"),
                Tuple.Create<Func<string, string, List<string>>, string, string, string>(pg.sqlTriggerRename, "public.tr_customer_insert", "tr_customer_added", "trigger"),
            };
            foreach (var r in renames)
            {
                // Every rename runs forward and then back, so the object ends under its original
                // name.
                foreach (var pair in new[] { Tuple.Create(r.Item2, r.Item3), Tuple.Create(r.Item3, r.Item2) })
                {
                    Saved.RunInOneTransaction(Saved.PG, r.Item1(pair.Item1, pair.Item2));
                    // Exists takes the bare name, for example "public.memo" gives "memo"; a name
                    // without a dot, such as the trigger's new name, stays as it is.
                    Assert.True(Exists(r.Item4, pair.Item2.Split('.').Last()), pair.Item2);
                    Assert.False(Exists(r.Item4, pair.Item1.Split('.').Last()), pair.Item1);
                }
            }
        }

        [Fact]
        public void ExecuteAndSelectRunWithTheirParametersFilledIn()
        {
            DBStructure s = da.GetDatabaseStructure();
            DBProcedure add = s.Procedures.Single();
            string call = pg.sqlProcedureExecute(add.Schema, add.Name, add.Parameters);
            // The CALL text marks each argument as a "<name,type>" placeholder and ends with a
            // newline.
            Assert.Equal("CALL public.add_customer(<new_id,integer>, <new_name,character varying>);" + Environment.NewLine, call);
            // The placeholders are replaced with literals so the call inserts customer 77.
            da.ExecuteNonQuery(call.Replace("<new_id,integer>", "77").Replace("<new_name,character varying>", "'Called'"));
            DBFunction count = s.Functions.Single(f => f.Name == "customer_count");
            string select = pg.sqlFunctionSelect(count.Schema, count.Name, count.Parameters);
            // With min_id 1 the count is 4, not the 3 seen in the alter test, because the CALL
            // above has just added a row.
            Assert.Equal(4L, Convert.ToInt64(da.ExecuteScalar(select.Replace("<min_id,integer>", "1"))));
            // Removes the row the call added.
            da.ExecuteNonQuery("DELETE FROM customer WHERE id = 77");
        }

        [Fact]
        public void TableBuilderStatementsChangeTheColumns()
        {
            DBColumn extra = new DBColumn { Name = "extra", DataTypeDisplay = "varchar(10)", IsNullable = true };
            // sqlColumnAdd and sqlColumnModify return statement lists, and each statement is run
            // in turn.
            foreach (string sql in pg.sqlColumnAdd("public.note", new[] { extra })) da.ExecuteNonQuery(sql);
            DBColumn modified = new DBColumn { Name = "extra", DataTypeDisplay = "varchar(30)", IsNullable = false };
            foreach (string sql in pg.sqlColumnModify("public.note", new[] { modified })) da.ExecuteNonQuery(sql);
            DataRow col = da.GetDatarow("SELECT character_maximum_length, is_nullable FROM information_schema.columns WHERE table_name = 'note' AND column_name = 'extra'");
            Assert.Equal(30, Convert.ToInt32(col[0]));
            // The modify statements changed both the length to 30 and the nullability to NOT NULL,
            // which information_schema reports as "NO".
            Assert.Equal("NO", col[1]);
            da.ExecuteNonQuery(pg.sqlColumnRename("public.note", modified, new DBColumn { Name = "renamed" }));
            da.ExecuteNonQuery(pg.sqlColumnDrop("public.note", "renamed"));
            // After the rename and the drop, neither the original nor the renamed column remains.
            Assert.Equal(0L, Count("SELECT count(*) FROM information_schema.columns WHERE table_name = 'note' AND column_name IN ('extra', 'renamed')"));
        }
    }
}

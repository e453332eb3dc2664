/*
 * Drives the table data view and the table builder through the main window on the saved test
 * connections, and reaches private controls and the builder's column table by field name. View
 * opens a table and returns only after the loader worker is idle and messages are pumped. The data
 * tests edit, add and delete rows through the grid and check each change with a separate
 * DatabaseAccess. They then delete the added row and set id 2's city back, so the shared customer
 * rows match what the other tests expect. Each builder test that creates a table drops it at the
 * end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using QUAVAREL.Database;
using QUAVAREL.EssentialSQL;
using QUAVAREL.EssentialSQL.Utils;
using Xunit;

namespace QUAVAREL.Tests
{
    /// <summary>
    /// The table data view and the table builder as the main window opens them.
    /// </summary>
    public class TableTests : MainWindowTests
    {
        TableView View(string cxn, string table)
        {
            main.OpenTableView(cxn, table);
            TableView tv = (TableView)ProgramTests.Documents(main).Last();
            // The view loads on a background worker, so reading the grid before it finishes would
            // see no rows.
            Assert.True(UI.WaitFor(() => !UI.Field<System.ComponentModel.BackgroundWorker>(tv, "bgWorker").IsBusy));
            Application.DoEvents();
            return tv;
        }

        [Theory]
        [InlineData(Saved.PG, "public.customer")]
        [InlineData(Saved.Maria, "customer")]
        [InlineData(Saved.SQLite, "customer")]
        public void TableRowsAreEditedAddedAndDeleted(string cxn, string table)
        {
            TableView tv = View(cxn, table);
            DataGridView grid = UI.Field<DataGridView>(tv, "dgvTable");
            // The grid is bound through a BindingSource whose items are DataRowViews.
            BindingSource rows = (BindingSource)grid.DataSource;
            // Three rows and the blank row where a new one is typed.
            Assert.Equal(4, rows.Count);
            // The record label counts only the 3 stored rows.
            Assert.Equal("of 3", UI.Field<ToolStripLabel>(tv, "tsLblRecords").Text);
            // customer has a key, so the view is editable, unlike the view in
            // ViewWithoutAKeyOpensReadOnly.
            Assert.False(UI.Field<ToolStripLabel>(tv, "tslReadOnly").Visible);

            // An edited row is written when the current row changes.
            rows.Position = 1;
            ((DataRowView)rows.Current)["city"] = "Turku";
            // Leaving row 1 makes the view write the changed city.
            rows.Position = 0;

            // A new row is typed into the blank row and written once the user leaves it.
            System.Drawing.Rectangle blank = grid.GetCellDisplayRectangle(0, 3, false);
            // This clicks into the first cell of the blank row at index 3, types id 20, tabs to
            // the name cell and types "Added".
            UI.ClickAt(grid, blank.X + 5, blank.Y + 5);
            UI.Type("20");
            UI.Keys("Tab");
            UI.Type("Added");
            UI.Keys("Return");
            System.Drawing.Rectangle first = grid.GetCellDisplayRectangle(1, 0, false);
            // Clicking a cell of row 0 leaves the new row so it is written; 4 stored rows plus the
            // blank row make 5.
            UI.ClickAt(grid, first.X + 5, first.Y + 5);
            Assert.Equal(5, rows.Count);

            DatabaseAccess da = new DatabaseAccess(cxn);
            Assert.Equal("Turku", da.ExecuteScalar("SELECT city FROM customer WHERE id = 2"));
            Assert.Equal("Added", da.ExecuteScalar("SELECT name FROM customer WHERE id = 20"));

            // The record box moves to a row number.
            ToolStripTextBox record = UI.Field<ToolStripTextBox>(tv, "tstbRecord");
            // The record number counts from 1, so "4" moves to row index 3, the added id 20.
            record.Text = "4";
            // The private KeyUp handler is invoked with Return, which is the key that triggers the
            // move.
            typeof(TableView).GetMethod("tstbRecord_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tv, new object[] { null, new KeyEventArgs(Keys.Return) });
            Assert.Equal(3, grid.CurrentCell.RowIndex);
            Assert.Equal(20, Convert.ToInt32(((DataRowView)grid.CurrentRow.DataBoundItem)["id"]));

            // Yes at the confirmation deletes the current row, id 20, from the database.
            Assert.Equal(new[] { "Are you sure you want to delete the selected row?" },
                UI.Answer(DialogResult.Yes, () => UI.Field<ToolStripButton>(tv, "tsbDelete").PerformClick()).ToArray());
            // The count goes through Convert.ToInt64 because providers return count(*) as
            // different integer types.
            Assert.Equal(0L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM customer WHERE id = 20")));
            // Sets id 2's city back for the other tests.
            da.ExecuteNonQuery("UPDATE customer SET city = 'Helsinki' WHERE id = 2");

            UI.Field<ToolStripButton>(tv, "tsbRefresh").PerformClick();
            Assert.True(UI.WaitFor(() => !UI.Field<System.ComponentModel.BackgroundWorker>(tv, "bgWorker").IsBusy));
            Application.DoEvents();
            // After Refresh, 3 stored rows plus the blank row give 4.
            Assert.Equal(4, ((BindingSource)grid.DataSource).Count);
        }

        [Fact]
        public void ARowTheDatabaseRefusesIsReported()
        {
            TableView tv = View(Saved.PG, "public.customer");
            BindingSource rows = (BindingSource)UI.Field<DataGridView>(tv, "dgvTable").DataSource;
            rows.Position = 1;
            ((DataRowView)rows.Current)["id"] = 1;
            // Leaving the row shows exactly one message, and that message is returned for the
            // check.
            string shown = Assert.Single(UI.Answer(DialogResult.OK, () => rows.Position = 0));
            Assert.StartsWith("Error Saving Row:", shown);
            // The refused row leaves id 2 unchanged in the database.
            Assert.Equal("Linus", new DatabaseAccess(Saved.PG).ExecuteScalar("SELECT name FROM customer WHERE id = 2"));
        }

        [Fact]
        public void CancelledLoadLeavesTheGridLayoutGoing()
        {
            DatabaseAccess da = new DatabaseAccess(Saved.PG);
            // The view sleeps 3 seconds whenever it is read, which keeps the loader busy long
            // enough to cancel after a pause of 1.
            da.ExecuteNonQuery("CREATE VIEW slow AS SELECT 1 AS n FROM pg_sleep(3)");
            try
            {
                main.OpenTableView(Saved.PG, "public.slow");
                TableView tv = (TableView)ProgramTests.Documents(main).Last();
                UI.WaitFor(() => false, 1);
                UI.Field<ToolStripButton>(tv, "tsbCancel").PerformClick();
                Assert.True(UI.WaitFor(() => !UI.Field<System.ComponentModel.BackgroundWorker>(tv, "bgWorker").IsBusy));
                Application.DoEvents();
                // The grid's private layout_suspended field must be back at 0, so the cancelled
                // load leaves no layout suspended.
                Assert.Equal(0, UI.Field<int>(UI.Field<DataGridView>(tv, "dgvTable"), "layout_suspended"));
            }
            finally { da.ExecuteNonQuery("DROP VIEW slow"); }
        }

        [Fact]
        public void ViewWithoutAKeyOpensReadOnly()
        {
            // customer_city has no key, so it opens read-only with no blank row for adding, and
            // its label counts its 2 rows.
            TableView tv = View(Saved.PG, "public.customer_city");
            DataGridView grid = UI.Field<DataGridView>(tv, "dgvTable");
            Assert.True(UI.Field<ToolStripLabel>(tv, "tslReadOnly").Visible);
            Assert.True(grid.ReadOnly);
            Assert.False(grid.AllowUserToAddRows);
            Assert.False(UI.Field<ToolStripButton>(tv, "tsbDelete").Enabled);
            Assert.Equal("of 2", UI.Field<ToolStripLabel>(tv, "tsLblRecords").Text);
        }

        /// <summary>
        /// Types columns into the builder's blank last row, as a user does: name, Tab, type, Tab,
        /// and a space that ticks Nullable; Tab goes on to the next blank row.
        /// </summary>
        static void TypeColumns(DataGridView grid, params string[] columns)
        {
            // The grid's last row is the blank row where the typing starts.
            System.Drawing.Rectangle blank = grid.GetCellDisplayRectangle(0, grid.Rows.Count - 1, false);
            UI.ClickAt(grid, blank.X + 5, blank.Y + 5);
            foreach (string column in columns)
            {
                // "label varchar(20) null" splits into three words, so the third word selects "Tab
                // space Tab"; a type must therefore contain no space.
                string[] parts = column.Split(' ');
                UI.Type(parts[0]);
                UI.Keys("Tab");
                UI.Type(parts[1]);
                UI.Keys(parts.Length > 2 ? "Tab space Tab" : "Tab Tab");
            }
        }

        static string Names(DataTable cols)
        {
            // The expected lists end in an empty name for the row left after the last typed
            // column.
            return string.Join("|", cols.Rows.Cast<DataRow>().Select(r => r["Name"]));
        }

        [Fact]
        public void NewTableIsCreatedFromTheBuildersColumns()
        {
            // A null table name opens the builder for a new table.
            main.OpenTableBuilder(Saved.PG, null);
            TableBuilder tb = (TableBuilder)ProgramTests.Documents(main).Last();
            Assert.Contains(UI.Field<ListBox>(tb, "lbTypes").Items.Cast<object>(), t => Convert.ToString(t).StartsWith("varchar("));
            UI.Field<TextBox>(tb, "tbTableName").Text = "public.built";
            DataTable cols = UI.Field<DataTable>(tb, "_ColTable");
            TypeColumns(UI.Field<DataGridView>(tb, "dgvTable"), "id integer", "label varchar(20) null");
            Assert.Equal("id|label|", Names(cols));

            // View SQL opens the statement in a new query window, which becomes the last document.
            UI.Click(tb, "btnViewSQL");
            SyntaxEditor editor = UI.Field<SyntaxEditor>(ProgramTests.Documents(main).Last(), "seQueryEditor");
            // Columns are tab-separated, id gets NOT NULL and label gets NULL, and the closing
            // parenthesis and semicolon follow on their own line.
            Assert.Equal("CREATE TABLE public.built (id\tinteger\tNOT NULL,\nlabel\tvarchar(20)\tNULL\n);", editor.Text.Replace("\r", "").Trim());

            // The builder is activated again before Save, because View SQL opened another window
            // on top of it.
            tb.Activate();
            Application.DoEvents();
            Assert.Equal(new[] { "Table Created/Altered. public.built" }, UI.Answer(DialogResult.OK, () => UI.Click(tb, "btnSave")).ToArray());
            DatabaseAccess da = new DatabaseAccess(Saved.PG);
            // information_schema reports the saved nullability in column order: NO then YES.
            Assert.Equal("NO|YES", string.Join("|", da.GetDatatable("SELECT is_nullable FROM information_schema.columns WHERE table_name = 'built' ORDER BY ordinal_position").Rows.Cast<DataRow>().Select(r => r[0])));
            da.ExecuteNonQuery("DROP TABLE public.built");
        }

        [Theory]
        [InlineData(Saved.PG, "int4|varchar(20)|")]
        [InlineData(Saved.Maria, "int(11)|varchar(20)|")]
        public void NewTableSavedUnderItsBareNameReloadsWithItsDeclaredTypes(string cxn, string types)
        {
            DatabaseAccess da = new DatabaseAccess(cxn);
            // Drops any table left by an earlier run, so the create does not fail.
            da.ExecuteNonQuery("DROP TABLE IF EXISTS typed_t");
            main.OpenTableBuilder(cxn, null);
            TableBuilder tb = (TableBuilder)ProgramTests.Documents(main).Last();
            UI.ClickAt(UI.Field<TextBox>(tb, "tbTableName"), 5, 5);
            // The bare name is typed with no schema, and the save message echoes it unchanged.
            UI.Type("typed_t");
            DataGridView grid = UI.Field<DataGridView>(tb, "dgvTable");
            TypeColumns(grid, "id integer", "label varchar(20) null");
            Assert.Equal(new[] { "Table Created/Altered. typed_t" }, UI.Answer(DialogResult.OK, () => UI.Click(tb, "btnSave")).ToArray());
            DataTable cols = UI.Field<DataTable>(tb, "_ColTable");
            // After the save the types read back as the server spells them: int4 on PostgreSQL,
            // int(11) on MariaDB.
            Assert.Equal(types, string.Join("|", cols.Rows.Cast<DataRow>().Select(r => r["DataType"])));

            // Only id's nullability changes: the next save keeps both declared types.
            System.Drawing.Rectangle nullable = grid.GetCellDisplayRectangle(2, 0, false);
            // Clicks the centre of row 0's Nullable cell in column 2 to tick it, and Tab then
            // commits the edit.
            UI.ClickAt(grid, nullable.X + nullable.Width / 2, nullable.Y + nullable.Height / 2);
            UI.Keys("Tab");
            Assert.Equal(new[] { "Table Created/Altered. typed_t" }, UI.Answer(DialogResult.OK, () => UI.Click(tb, "btnSave")).ToArray());
            // id is now nullable, and label keeps its length of 20.
            Assert.Equal("id:YES:|label:YES:20", string.Join("|", da.GetDatatable("SELECT column_name, is_nullable, character_maximum_length FROM information_schema.columns" +
                " WHERE table_name = 'typed_t' ORDER BY ordinal_position").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2])));
            da.ExecuteNonQuery("DROP TABLE typed_t");
        }

        [Theory]
        [InlineData(Saved.PG, "public.supplier")]
        [InlineData(Saved.Maria, "esql_test.supplier")]
        public void EditTableKeepsTheDeclaredTypeOfAColumnWhoseNullabilityChanges(string cxn, string table)
        {
            main.OpenTableBuilder(cxn, table);
            TableBuilder tb = (TableBuilder)ProgramTests.Documents(main).Last();
            // The row is edited directly in the builder's column table rather than through the
            // grid.
            DataRow name = UI.Field<DataTable>(tb, "_ColTable").Rows.Cast<DataRow>().Single(r => Convert.ToString(r["Name"]) == "name");
            Assert.Equal("varchar(40)", name["DataType"]);
            name["IsNullable"] = true;
            Assert.Equal(new[] { "Table Created/Altered. " + table }, UI.Answer(DialogResult.OK, () => UI.Click(tb, "btnSave")).ToArray());
            DatabaseAccess da = new DatabaseAccess(cxn);
            DataRow col = da.GetDatarow("SELECT character_maximum_length, is_nullable FROM information_schema.columns WHERE table_name = 'supplier' AND column_name = 'name'");
            // Making the column nullable keeps its varchar length of 40.
            Assert.Equal("40|YES", Convert.ToInt32(col[0]) + "|" + col[1]);
        }

        [Fact]
        public void EditTableChangesTheColumnsInOneTransaction()
        {
            DatabaseAccess da = new DatabaseAccess(Saved.PG);
            // The table is created here with a mix of nullable and NOT NULL columns for this test
            // to alter.
            da.ExecuteNonQuery("CREATE TABLE public.edited (id integer NOT NULL, a varchar(10), b integer NOT NULL, c integer)");
            main.OpenTableBuilder(Saved.PG, "public.edited");
            TableBuilder tb = (TableBuilder)ProgramTests.Documents(main).Last();
            DataGridView grid = UI.Field<DataGridView>(tb, "dgvTable");
            DataTable cols = UI.Field<DataTable>(tb, "_ColTable");
            // Finds a column row by its current Name.
            Func<string, DataRow> col = name => cols.Rows.Cast<DataRow>().Single(r => Convert.ToString(r["Name"]) == name);
            Assert.Equal("id|a|b|c|", Names(cols));

            // Sorted by name descending (id, c, b, a), the grid's rows no longer stand at their
            // table index.
            cols.DefaultView.Sort = "Name DESC";
            // Messages are pumped so the grid takes the new sort order.
            Application.DoEvents();
            // Finds a grid row by the value shown in colColumn and returns its first cell.
            Func<string, DataGridViewCell> cell = name => grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["colColumn"].Value) == name).Cells[0];
            grid.CurrentCell = cell("c");
            // Sorted, c stands at grid index 1 while table index 1 is a; the delete must still
            // remove c.
            UI.Field<ToolStripMenuItem>(tb, "deleteColumnToolStripMenuItem").PerformClick();
            Assert.Equal("id|a|b|", Names(cols));
            grid.CurrentCell = null;
            // The row is renamed first and then found under its new name to change its type.
            col("a")["Name"] = "alpha";
            col("alpha")["DataType"] = "varchar(30)";
            col("b")["IsNullable"] = true;
            cols.DefaultView.Sort = "";
            // A nullable date column is typed into the blank row.
            TypeColumns(grid, "added date null");
            Assert.Equal(new[] { "Table Created/Altered. public.edited" }, UI.Answer(DialogResult.OK, () => UI.Click(tb, "btnSave")).ToArray());
            // The single save drops c, renames a and widens it to 30, makes b nullable and appends
            // added.
            Assert.Equal("id:integer:NO|alpha:character varying:YES|b:integer:YES|added:date:YES", string.Join("|",
                da.GetDatatable("SELECT column_name, data_type, is_nullable FROM information_schema.columns WHERE table_name = 'edited' ORDER BY ordinal_position")
                    .Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2])));
            Assert.Equal(30, Convert.ToInt32(da.ExecuteScalar("SELECT character_maximum_length FROM information_schema.columns WHERE table_name = 'edited' AND column_name = 'alpha'")));

            // After the save the builder holds the table again; a column inserted above the current
            // row goes right before it in the table, whatever the grid's order.
            cols = UI.Field<DataTable>(tb, "_ColTable");
            cols.DefaultView.Sort = "Name DESC";
            Application.DoEvents();
            // Sorted descending as id, b, alpha, added, alpha is at grid index 2 but at table
            // index 1.
            grid.CurrentCell = cell("alpha");
            UI.Field<ToolStripMenuItem>(tb, "insertColumnToolStripMenuItem").PerformClick();
            // The row at alpha's table index minus 1 has a null OrigName, so it is the inserted
            // row.
            Assert.Equal(DBNull.Value, cols.Rows[cols.Rows.IndexOf(col("alpha")) - 1]["OrigName"]);
            // Drops the table this test created.
            da.ExecuteNonQuery("DROP TABLE public.edited");
        }
    }
}

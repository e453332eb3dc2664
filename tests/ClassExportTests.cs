/*
 * Drives the class generator and the export wizard through their controls, fetched by field name
 * with UI.Field, and checks generated source text and exported files against the saved
 * connections. The class generator is opened from the main window's menu, while each export wizard
 * is built here and shown with main as owner. The steps run in one order: pick the connection,
 * then the table, then its columns, then generate or export. Exported files go under one temp
 * folder that the constructor clears, and tests that add tables create them first and drop them in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;
using QUAVAREL.EssentialSQL;
using QUAVAREL.EssentialSQL.Utils;
using Xunit;

namespace QUAVAREL.Tests
{
    /// <summary>
    /// The class generator and the export wizard, opened from the main window, running as a trial.
    /// </summary>
    public class ClassExportTests : MainWindowTests
    {
        /// <summary>
        /// Every test uses the same scratch path. xUnit builds a new instance for each test, so the
        /// constructor empties this folder before every test.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "esql-export");

        public ClassExportTests()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Opens a new class generator from the menu and takes the last open document as that
        /// generator. The connection is picked before the table because the table list is filled
        /// from it. Single throws if the table is missing or listed twice.
        /// </summary>
        ClassBuilder Generator(string cxn, string table)
        {
            UI.Field<ToolStripMenuItem>(main, "miClassGenerator").PerformClick();
            ClassBuilder cb = (ClassBuilder)ProgramTests.Documents(main).Last();
            UI.Field<ToolStripComboBox>(cb, "tscbConnection").SelectedItem = cxn;
            ListView tables = UI.Field<ListView>(cb, "lvTables");
            tables.Items.Cast<ListViewItem>().Single(i => i.Text == table).Selected = true;
            return cb;
        }

        [Theory]
        [InlineData(Saved.PG, "public.customer")]
        [InlineData(Saved.Maria, "customer")]
        [InlineData(Saved.SQLite, "customer")]
        public void GeneratesClassesTypedFromTheDatabase(string cxn, string table)
        {
            ClassBuilder cb = Generator(cxn, table);
            SyntaxEditor result = UI.Field<SyntaxEditor>(cb, "seResults");
            UI.Field<Button>(cb, "btnGenerateClass").PerformClick();
            Assert.Contains("public class customer", result.Text);
            Assert.Contains("public DateTime? created", result.Text);
            Assert.Contains("public void Load(DataRow DR)", result.Text);

            // Switching the generator type to VB and generating again rewrites the same editor's
            // text, so the next assertion reads VB keywords.
            UI.Field<ToolStripComboBox>(cb, "tscbGenType").SelectedItem = "VB";
            UI.Field<Button>(cb, "btnGenerateClass").PerformClick();
            Assert.Contains("Public Class customer", result.Text);
        }

        [Theory]
        [InlineData(Saved.PG, "public.supplier")]
        [InlineData(Saved.Maria, "supplier")]
        public void GeneratedClassesListTheRowsThatReferToThem(string cxn, string table)
        {
            // A supplier class must carry a list of the part rows that refer to it, declared as
            // List<part> and created in its code.
            ClassBuilder cb = Generator(cxn, table);
            UI.Field<Button>(cb, "btnGenerateClass").PerformClick();
            string code = UI.Field<SyntaxEditor>(cb, "seResults").Text;
            Assert.Contains("public List<part> partList", code);
            Assert.Contains("_partList = new List<part>();", code);
        }

        [Fact]
        public void ColumnTypesFollowAChangeOfConnection()
        {
            ClassBuilder cb = Generator(Saved.PG, "public.customer");
            Button generate = UI.Field<Button>(cb, "btnGenerateClass");
            // Unlike the other tests, which set SelectedItem and call PerformClick, this one works
            // through UI.ClickAt, UI.ClickItem and UI.Keys. The connection change therefore
            // reaches the window as input on its controls.
            UI.ClickAt(generate, 10, 10);
            Assert.Contains("public DateTime? created", UI.Field<SyntaxEditor>(cb, "seResults").Text);

            // MariaDB chosen in the same window, below PostgreSQL in the list.
            ToolStripComboBox connection = UI.Field<ToolStripComboBox>(cb, "tscbConnection");
            UI.ClickItem(connection);
            // Return accepts the highlighted entry. The assertion after it fails if the saved
            // connections are listed in another order.
            UI.Keys("Down Return");
            Assert.Equal(Saved.Maria, connection.SelectedItem);
            ListView tables = UI.Field<ListView>(cb, "lvTables");
            System.Drawing.Rectangle supplier = tables.Items.Cast<ListViewItem>().Single(i => i.Text == "supplier").Bounds;
            // Clicks 30 pixels into the supplier item, halfway down its height. Its bounds are
            // read only after the table list has been refilled for the new connection.
            UI.ClickAt(tables, supplier.X + 30, supplier.Y + supplier.Height / 2);
            UI.ClickAt(generate, 10, 10);
            string code = UI.Field<SyntaxEditor>(cb, "seResults").Text;
            // After the switch, the types must come from MariaDB: name becomes String, and Object
            // appears nowhere in the code.
            Assert.Contains("public String name", code);
            Assert.DoesNotContain("Object", code);
        }

        [Fact]
        public void MariaDbListsHoldTheConnectedDatabasesTablesOnly()
        {
            // Both lists are compared after sorting by name. The generator lists bare names, while
            // the wizard gives FullName with the esql_test prefix. A table from any other database
            // on the server, or a missing one, fails the test.
            string[] tables = { "audit_log", "customer", "customer_city", "note", "part", "supplier" };
            UI.Field<ToolStripMenuItem>(main, "miClassGenerator").PerformClick();
            ClassBuilder cb = (ClassBuilder)ProgramTests.Documents(main).Last();
            UI.Field<ToolStripComboBox>(cb, "tscbConnection").SelectedItem = Saved.Maria;
            Assert.Equal(tables, UI.Field<ListView>(cb, "lvTables").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray());
            ExportWizard wizard = Wizard(Saved.Maria);
            Assert.Equal(tables.Select(t => "esql_test." + t), UI.Field<CheckedListBox>(wizard, "clbTables").Items.Cast<DBBaseObject>().Select(o => o.FullName).OrderBy(n => n));
            wizard.Close();
        }

        [Fact]
        public void CopyingGeneratedCodeIsRefusedInTrialMode()
        {
            ClassBuilder cb = Generator(Saved.SQLite, "customer");
            UI.Field<Button>(cb, "btnGenerateClass").PerformClick();
            // A known text goes on the clipboard first, so the later check shows that the refused
            // button left it untouched.
            Clipboard.SetText("before");
            const string refused = "This feature (copy) is not available in trial mode.";
            // The list UI.Answer returns for this click must hold the refusal text and nothing
            // else.
            Assert.Equal(new[] { refused }, UI.Answer(DialogResult.OK, () => UI.Field<Button>(cb, "btnCopyClip").PerformClick()).ToArray());
            Assert.Equal("before", Clipboard.GetText());

            // Ctrl+C in the editor: while the refusal is shown, the clipboard already holds the notice.
            SyntaxEditor result = UI.Field<SyntaxEditor>(cb, "seResults");
            UI.ClickAt(result, 100, 10);
            // Selects the first 20 characters so that Ctrl+C has text to copy.
            result.Document.CurrentView.Selection.SelectRange(0, 20);
            string whileShown = null;
            // The handler acts only on a message box. It reads the clipboard while the box is
            // still up, closes it with OK and returns true; for any other form it returns false.
            UI.Drive(() => UI.Keys("ctrl+c"), f =>
            {
                if (!UI.IsMessageBox(f)) return false;
                whileShown = Clipboard.GetText();
                f.DialogResult = DialogResult.OK;
                return true;
            });
            // Unlike the button, Ctrl+C in the editor replaces the clipboard with a notice, and
            // that notice lacks the "(copy)" found in the button's refusal.
            Assert.Equal("This feature is not available in trial mode.", whileShown);
            Assert.Equal("This feature is not available in trial mode.", Clipboard.GetText());
        }

        ExportWizard Wizard(string cxn)
        {
            // The wizard is built directly rather than from a menu. ";;" is the separator that the
            // insert test finds as a line of its own. The connection is chosen only after the
            // wizard is shown.
            ExportWizard wizard = new ExportWizard { StatementSeparator = ";;" };
            wizard.Show(main);
            UI.Field<ComboBox>(wizard, "cbConnection").SelectedItem = cxn;
            return wizard;
        }

        /// <summary>
        /// Checks and selects the table, then checks exactly the named columns and unchecks the
        /// rest. FindIndex gives -1 for a table that is not listed, and SetItemChecked then throws.
        /// </summary>
        static void Check(ExportWizard wizard, string table, params string[] columns)
        {
            CheckedListBox tables = UI.Field<CheckedListBox>(wizard, "clbTables");
            int t = tables.Items.Cast<object>().ToList().FindIndex(o => ((DBBaseObject)o).FullName == table);
            tables.SetItemChecked(t, true);
            tables.SelectedIndex = t;
            // The column list is read after the selection, so it holds the columns of the table
            // just selected.
            CheckedListBox cols = UI.Field<CheckedListBox>(wizard, "clbColumns");
            for (int i = 0; i < cols.Items.Count; i++)
                cols.SetItemChecked(i, columns.Contains(cols.Items[i].ToString()));
        }

        /// <summary>
        /// The export runs on a BackgroundWorker. The test waits until it is no longer busy and
        /// asserts that the wait succeeded. DoEvents then lets completion work posted to the UI
        /// thread, such as the status label, run before the checks.
        /// </summary>
        static void Export(ExportWizard wizard)
        {
            UI.Field<Button>(wizard, "btnExport").PerformClick();
            Assert.True(UI.WaitFor(() => !UI.Field<System.ComponentModel.BackgroundWorker>(wizard, "bgwExport").IsBusy));
            Application.DoEvents();
        }

        /// <summary>Exports the checked tables as INSERT statements into one file and gives its lines.</summary>
        string[] ExportAsInserts(ExportWizard wizard, string name)
        {
            UI.Field<RadioButton>(wizard, "rbInsertStatement").Checked = true;
            string file = Path.Combine(dir, name);
            // The constructor removed the folder, so it is created again before the wizard writes
            // into it.
            Directory.CreateDirectory(dir);
            UI.Field<TextBox>(wizard, "tbFileName").Text = file;
            Export(wizard);
            return File.ReadAllLines(file);
        }

        [Fact]
        public void ExportsTablesAndViewsAsInsertStatements()
        {
            ExportWizard wizard = Wizard(Saved.PG);
            Check(wizard, "public.customer", "id", "name");
            Check(wizard, "public.customer_city", "name", "city");
            UI.Field<RadioButton>(wizard, "rbInsertStatement").Checked = true;
            UI.Field<CheckBox>(wizard, "cbInsertStmt").Checked = true;
            // With cbInsertStmt on and 2 here, traced through the data: customer rows sit at 0 and
            // 1, a separator at 2, customer's third row at 3, customer_city's rows at 4 and 5, and
            // a separator at 6. A table with an odd row count ends without a separator.
            UI.Field<NumericUpDown>(wizard, "nudInsertLines").Value = 2;
            string file = Path.Combine(dir, "all.sql");
            Directory.CreateDirectory(dir);
            UI.Field<TextBox>(wizard, "tbFileName").Text = file;
            Export(wizard);
            string[] lines = File.ReadAllLines(file);
            // The rows come in the database's order; a separator line follows every second row of a table.
            Assert.Equal(new[] { 2, 6 }, Enumerable.Range(0, lines.Length).Where(i => lines[i] == ";;").ToArray());
            // Both sides are sorted, so only the set of statements and their quoting are checked,
            // not the order of rows within the file.
            Assert.Equal(new[]
            {
                "INSERT INTO \"public\".\"customer\"(\"id\",\"name\") VALUES(1,'Ada');", "INSERT INTO \"public\".\"customer\"(\"id\",\"name\") VALUES(2,'Linus');",
                "INSERT INTO \"public\".\"customer\"(\"id\",\"name\") VALUES(3,'Grace');",
                "INSERT INTO \"public\".\"customer_city\"(\"name\",\"city\") VALUES('Ada','London');", "INSERT INTO \"public\".\"customer_city\"(\"name\",\"city\") VALUES('Linus','Helsinki');",
            }.OrderBy(l => l), lines.Where(l => l != ";;").OrderBy(l => l));
            wizard.Close();
        }

        [Fact]
        public void ExportsDelimitedTextToAFileATable()
        {
            ExportWizard wizard = Wizard(Saved.SQLite);
            Check(wizard, "customer", "id", "name");
            Check(wizard, "audit_log", "id");
            // Sets "#" as the delimiter, adds a header row of column names, and writes one file
            // per table into tbExportDir. The reads below expect each file to be named after its
            // table with a .sql extension.
            UI.Field<ComboBox>(wizard, "cbDelimiter").Text = "#";
            UI.Field<CheckBox>(wizard, "cbIncludeHeader").Checked = true;
            UI.Field<RadioButton>(wizard, "rbToSeparateFiles").Checked = true;
            string folder = Path.Combine(dir, "tables");
            UI.Field<TextBox>(wizard, "tbExportDir").Text = folder;
            Export(wizard);
            string[] customer = File.ReadAllLines(Path.Combine(folder, "customer.sql"));
            Assert.Equal("id#name", customer[0]);
            // Text values come out in single quotes and numbers bare. The rows after the header
            // are compared in sorted order.
            Assert.Equal(new[] { "1#'Ada'", "2#'Linus'", "3#'Grace'" }.OrderBy(l => l), customer.Skip(1).OrderBy(l => l));
            // Only audit_log's header is checked, so the table may hold no rows.
            Assert.Equal("id", File.ReadAllLines(Path.Combine(folder, "audit_log.sql"))[0]);
            wizard.Close();
        }

        [Fact]
        public void SqliteTableWithTypesFillSchemaCannotReadExportsItsColumns()
        {
            ExportWizard wizard = Wizard(Saved.SQLite);
            Check(wizard, "part", "part_no", "descr");
            // The column list must still give all six columns in this order, and exporting two of
            // them must work.
            Assert.Equal(new[] { "part_no", "sup_id", "descr", "weight", "big_code", "added" }, UI.Field<CheckedListBox>(wizard, "clbColumns").Items.Cast<object>().Select(c => c.ToString()).ToArray());
            Assert.Equal("INSERT INTO \"part\"(\"part_no\",\"descr\") VALUES(10,'bolt');", ExportAsInserts(wizard, "part.sql")[0]);
            wizard.Close();
        }

        [Fact]
        public void TrialExportStopsAtItsRowLimit()
        {
            // Builds a 150-row table in the SQLite database and drops it in finally, so a failed
            // assertion does not leave it behind for later tests.
            DatabaseAccess da = new DatabaseAccess(Saved.SQLite);
            da.ExecuteNonQuery("CREATE TABLE big (n integer)");
            // The recursive CTE counts n from 1 to 150.
            da.ExecuteNonQuery("INSERT INTO big WITH RECURSIVE c(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM c WHERE n < 150) SELECT n FROM c");
            try
            {
                ExportWizard wizard = Wizard(Saved.SQLite);
                // The licence label must show, since the licence stub never finds a licence and
                // the program runs as a trial.
                Assert.True(UI.Field<Label>(wizard, "lblLicense").Visible);
                Check(wizard, "big", "n");
                string file = Path.Combine(dir, "big.txt");
                Directory.CreateDirectory(dir);
                UI.Field<TextBox>(wizard, "tbFileName").Text = file;
                Export(wizard);
                string[] lines = File.ReadAllLines(file);
                // 101 lines: rows 1 to 100, with 100 at index 99, then the trial notice at index
                // 100. Rows 101 to 150 are not written.
                Assert.Equal(101, lines.Length);
                Assert.Equal("100", lines[99]);
                Assert.Equal("******** Export is limited in trial version. ********", lines[100]);
                wizard.Close();
            }
            finally { da.ExecuteNonQuery("DROP TABLE big"); }
        }

        [Fact]
        public void ColumnsAreCheckedWithNoTableChosenAfterAChangeOfConnection()
        {
            ExportWizard wizard = Wizard(Saved.PG);
            Check(wizard, "public.customer", "id");
            // After the switch, every column still listed is checked by hand. The later Check of
            // MariaDB's customer must leave only name checked and carry none of these checks over.
            UI.Field<ComboBox>(wizard, "cbConnection").SelectedItem = Saved.Maria;
            CheckedListBox cols = UI.Field<CheckedListBox>(wizard, "clbColumns");
            for (int i = 0; i < cols.Items.Count; i++)
                cols.SetItemChecked(i, true);
            Check(wizard, "esql_test.customer", "name");
            Assert.Equal(new[] { "name" }, cols.CheckedItems.Cast<object>().Select(c => c.ToString()).ToArray());
            wizard.Close();
        }

        [Fact]
        public void ExportsNumbersWithAPointBinaryAsHexAndQuotedNamesInAnyCulture()
        {
            DatabaseAccess da = new DatabaseAccess(Saved.Maria);
            // order is a reserved word, so the export must quote it. The varbinary column takes
            // the bytes written as X'0A1B'.
            da.ExecuteNonQuery("CREATE TABLE mixed (n double, `order` varbinary(4))");
            da.ExecuteNonQuery("INSERT INTO mixed VALUES (1.5, X'0A1B')");
            // The earlier default culture is kept and restored in finally, where the table is
            // dropped as well.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            try
            {
                // German formatting writes 1.5 as 1,5. The expected text shows the value written
                // with a point even under this default culture.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("de-DE");
                ExportWizard wizard = Wizard(Saved.Maria);
                Check(wizard, "esql_test.mixed", "n", "order");
                // MariaDB names come out in backticks, where the PostgreSQL and SQLite tests
                // expect double quotes.
                Assert.Equal("INSERT INTO `esql_test`.`mixed`(`n`,`order`) VALUES(1.5,X'0A1B');", ExportAsInserts(wizard, "mixed.sql")[0]);
                wizard.Close();
            }
            finally
            {
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
                da.ExecuteNonQuery("DROP TABLE mixed");
            }
        }

        [Fact]
        public void ExportWithoutAFileIsRefused()
        {
            ExportWizard wizard = Wizard(Saved.SQLite);
            Check(wizard, "customer", "id");
            // A single space is given as the file name. The export must show one message box with
            // the error text and set the status label.
            UI.Field<TextBox>(wizard, "tbFileName").Text = " ";
            System.Collections.Generic.List<string> shown = UI.Answer(DialogResult.OK, () => Export(wizard));
            Assert.Equal(new[] { "Cound not export records:" + Environment.NewLine + "Invalid file name entered for export." }, shown.ToArray());
            Assert.Equal("Error Exporting", UI.Field<ToolStripStatusLabel>(wizard, "tsslStatus").Text);
            wizard.Close();
        }
    }
}

/*
 * Drives the navigator docked in the main window against saved PostgreSQL, MariaDB and SQLite
 * connections, and checks the tree nodes, documents, clipboard text, files and database state that
 * its toolbar and context-menu items produce. Each test connects through Connect, which clicks the
 * connection's drop-down item and waits until the root node exists and the background loader is
 * idle, so later lookups see a loaded tree. Private controls are reached by field name through
 * UI.Field. Menu items are fired with PerformClick and then Application.DoEvents, so queued UI
 * work runs before the assertions. Tests that rename schema objects rename them back before they
 * end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;
using QUAVAREL.EssentialSQL;
using QUAVAREL.EssentialSQL.Utils;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace QUAVAREL.Tests
{
    /// <summary>
    /// The navigator as the main window creates it, on the saved test connections.
    /// </summary>
    public class NavigatorTests : MainWindowTests
    {
        /// <summary>
        /// Taken once per test instance from the main window's _Navigator field; xUnit builds a new
        /// instance for each test.
        /// </summary>
        readonly Navigator nav;
        /// <summary>
        /// The object tree, whose top-level nodes are keyed by connection name, as Connect's
        /// ContainsKey check relies on.
        /// </summary>
        readonly TreeView tree;

        /// <summary>
        /// The inherited main field can be read here because base initialisation runs before this
        /// constructor body.
        /// </summary>
        public NavigatorTests()
        {
            nav = UI.Field<Navigator>(main, "_Navigator");
            tree = UI.Field<TreeView>(nav, "tvObjects");
        }

        TreeNode Connect(string cxn)
        {
            // DropDownItems is indexed by item Name, so cxn must be the saved connection's name as
            // well as the key of its root node.
            UI.Field<ToolStripDropDownButton>(nav, "toolBtnConnect").DropDownItems[cxn].PerformClick();
            // The root node alone does not show that loading has finished, so the wait also needs
            // the background worker to be idle; this keeps the assertions from reading a partly
            // filled tree.
            Assert.True(UI.WaitFor(() => tree.Nodes.ContainsKey(cxn) && !UI.Field<BackgroundWorker>(nav, "backgroundWorker").IsBusy));
            // Lets completion work that was posted to the UI thread run before the root node is
            // handed back.
            Application.DoEvents();
            return tree.Nodes[cxn];
        }

        TreeNode Select(string name)
        {
            // Find searches depth-first and returns the first node whose Name matches anywhere in
            // the tree, across connections and folders.
            TreeNode node = ProgramTests.Find(tree.Nodes, n => n.Name == name);
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>Opens the node's context menu as a right click does (its items are built then).</summary>
        void OpenMenu(TreeNode node)
        {
            // OnOpening is protected, so it is invoked by reflection on the ToolStripDropDown base
            // type; this raises Opening with an uncancelled CancelEventArgs, and the menu is never
            // shown on screen.
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node.ContextMenuStrip, new object[] { new CancelEventArgs() });
        }

        void Menu(string item)
        {
            // The item is looked up as a navigator field, so the name passed in is the field name,
            // not the visible caption.
            UI.Field<ToolStripMenuItem>(nav, item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Recomputed on every read, so a count taken before an action can be compared with the
        /// count after it.
        /// </summary>
        List<IDockContent> Documents { get { return ProgramTests.Documents(main); } }

        string LastQueryText()
        {
            // The newest document is taken to be the one the last action opened; its query editor
            // text is returned.
            return UI.Field<SyntaxEditor>(Documents.Last(), "seQueryEditor").Text;
        }

        /// <summary>
        /// One run per saved connection; SQLite passes a null caption because its caption is not
        /// checked, and its table names carry no schema prefix.
        /// </summary>
        [Theory]
        [InlineData(Saved.PG, "PG test [127.0.0.1 - esql_test]", "public.customer")]
        [InlineData(Saved.Maria, "MariaDB test [127.0.0.1 - esql_test]", "esql_test.customer")]
        [InlineData(Saved.SQLite, null, "customer")]
        public void ConnectShowsTheConnectionsObjects(string cxn, string caption, string table)
        {
            TreeNode root = Connect(cxn);
            if (caption != null) Assert.Equal(caption, root.Text);
            Assert.Equal("database_16.png", root.ImageKey);
            TreeNode customer = root.Nodes["Tables"].Nodes[table];
            Assert.Equal("table_16.png", customer.ImageKey);
            TreeNode id = customer.Nodes["Columns"].Nodes["id"];
            Assert.Equal("primary_key_16.png", id.ImageKey);
            // A primary-key column's label begins with its name and a PK marker, for example "id
            // (PK, ...".
            Assert.StartsWith("id (PK,", id.Text);
            Assert.Equal("column_16.png", customer.Nodes["Columns"].Nodes["name"].ImageKey);
            Assert.True(customer.Nodes["Indexes"].Nodes.ContainsKey("ix_customer_name"));
            // View names are the table name plus "_city", for example "public.customer" gives
            // "public.customer_city".
            Assert.True(root.Nodes["Views"].Nodes.ContainsKey(table + "_city"));
            // Only the PostgreSQL database is checked for system tables, triggers, function
            // parameters and procedures.
            if (cxn == Saved.PG)
            {
                Assert.True(root.Nodes["Tables"].Nodes["System Tables"].Nodes.ContainsKey("pg_catalog.pg_class"));
                Assert.True(customer.Nodes["Triggers"].Nodes.ContainsKey("tr_customer_insert"));
                TreeNode count = root.Nodes["Functions"].Nodes["public.customer_count"];
                Assert.StartsWith("min_id (integer,Input", count.Nodes["Parameters"].Nodes["min_id"].Text);
                Assert.True(root.Nodes["Procedures"].Nodes.ContainsKey("public.add_customer"));
            }

            // Disconnect with a child node chosen leaves nothing to reload.
            TreeNode tables = root.Nodes["Tables"];
            // A real mouse click five pixels inside the Tables folder node selects a child node
            // rather than the connection root.
            UI.ClickAt(tree, tables.Bounds.X + 5, tables.Bounds.Y + 5);
            Assert.Same(tables, tree.SelectedNode);
            // Disconnecting while a child node is selected still removes the whole connection.
            UI.ClickItem(UI.Field<ToolStripButton>(nav, "tsbDisconnect"));
            Assert.Empty(tree.Nodes);
            // With no node left to reload from, Reload shows exactly this one message, answered
            // with OK, and reconnects nothing.
            Assert.Equal(new[] { "Please select a connection to be reloaded." }, UI.Answer(DialogResult.OK, () => UI.ClickItem(UI.Field<ToolStripButton>(nav, "tsbReload"))).ToArray());
            Assert.Empty(tree.Nodes);
            root = Connect(cxn);
            // Reload is started from a child folder to show that it resolves the connection from a
            // non-root node.
            tree.SelectedNode = root.Nodes["Tables"];
            UI.Field<ToolStripButton>(nav, "tsbReload").PerformClick();
            // The new root must be a different object from the old one, which proves that Reload
            // rebuilt the connection rather than keeping the old node.
            Assert.True(UI.WaitFor(() => tree.Nodes.ContainsKey(cxn) && tree.Nodes[cxn] != root && !UI.Field<BackgroundWorker>(nav, "backgroundWorker").IsBusy));
            // Reloading replaces the root and does not add a second one.
            Assert.Single(tree.Nodes);
        }

        /// <summary>
        /// MariaDB is served by the MySQL schema handler, which is read from the DBStructure stored
        /// in the root node's Tag.
        /// </summary>
        [Fact]
        public void MariaDbListsTheConnectedDatabaseThroughTheMySqlHandler()
        {
            TreeNode root = Connect(Saved.Maria);
            Assert.IsType<DBSchema_MySQL>(((DBStructure)root.Tag).IDBSchema_Object);
            // Only nodes tagged DBTable are kept, so folder nodes under Tables drop out; the names
            // are sorted because loading order is not asserted.
            Assert.Equal(new[] { "esql_test.audit_log", "esql_test.customer", "esql_test.note", "esql_test.part", "esql_test.supplier" },
                root.Nodes["Tables"].Nodes.Cast<TreeNode>().Where(n => n.Tag is DBTable).Select(n => n.Name).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "esql_test.customer_city" }, root.Nodes["Views"].Nodes.Cast<TreeNode>().Where(n => n.Tag is DBView).Select(n => n.Name).ToArray());
            Assert.True(root.Nodes["Functions"].Nodes.ContainsKey("esql_test.customer_count"));
            Assert.True(root.Nodes["Procedures"].Nodes.ContainsKey("esql_test.add_customer"));

            // The context menu is opened first so that the script submenu's items exist before one
            // is clicked.
            OpenMenu(Select("esql_test.customer"));
            // The type entry with Tag "1" sends the script to a new query window, as LastQueryText
            // then reads.
            UI.Field<ToolStripMenuItem>(nav, "miTableScriptCreate").DropDownItems.OfType<ToolStripMenuItem>().Single(i => (string)i.Tag == "1").PerformClick();
            // The MySQL handler quotes names with backticks and leaves out the database prefix.
            Assert.StartsWith("CREATE TABLE `customer`", LastQueryText());

            TreeNode note = Select("esql_test.note");
            // Rename updates the table object in the node's Tag as well as the database, and both
            // are checked.
            Rename(note, "esql_test.memo");
            Assert.Equal("esql_test.memo", ((DBTable)note.Tag).FullName);
            // A separate DatabaseAccess reads the catalog directly, so the check does not depend
            // on the tree.
            DatabaseAccess da = new DatabaseAccess(Saved.Maria);
            Assert.Equal(1L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = 'memo'")));
            // Renaming back leaves the table under its original name for the other tests.
            Rename(note, "esql_test.note");
        }

        /// <summary>
        /// The primary key's name differs by database: PostgreSQL names it part_pkey, while MariaDB
        /// always calls it PRIMARY.
        /// </summary>
        [Theory]
        [InlineData(Saved.PG, "public.part", "part_pkey")]
        [InlineData(Saved.Maria, "esql_test.part", "PRIMARY")]
        public void KeysAndConstraintsShowUnderTheirTable(string cxn, string table, string primary)
        {
            Connect(cxn);
            TreeNode part = Select(table);
            TreeNode keys = part.Nodes["Keys"];
            Assert.Equal("primary_key_16.png", keys.Nodes[primary].ImageKey);
            // A foreign key shows under both Keys and Constraints with the same icon; its DBKey
            // lists only the referencing column.
            Assert.Equal("foreign_key_16.png", keys.Nodes["fk_part_supplier"].ImageKey);
            Assert.Equal(new[] { "sup_id" }, ((DBKey)keys.Nodes["fk_part_supplier"].Tag).Columns.ToArray());
            // The referencing column's label carries an FK marker.
            Assert.StartsWith("sup_id (FK,", part.Nodes["Columns"].Nodes["sup_id"].Text);
            TreeNode constraints = part.Nodes["Constraints"];
            Assert.Equal("foreign_key_16.png", constraints.Nodes["fk_part_supplier"].ImageKey);
            Assert.StartsWith("FOREIGN KEY (sup_id) REFERENCES ", ((DBConstraint)constraints.Nodes["fk_part_supplier"].Tag).Definition);
            // Check constraints appear only under Constraints, with their definition text kept.
            Assert.StartsWith("CHECK (", ((DBConstraint)constraints.Nodes["ck_part_weight"].Tag).Definition);
            // The supplier table is found by swapping the table name, for example "public.part"
            // gives "public.supplier".
            TreeNode supplier = Select(table.Replace("part", "supplier"));
            // A unique key is flagged IsUnique under Keys and has constraint type UNIQUE under
            // Constraints.
            Assert.True(((DBKey)supplier.Nodes["Keys"].Nodes["uq_supplier_name"].Tag).IsUnique);
            Assert.Equal("UNIQUE", ((DBConstraint)supplier.Nodes["Constraints"].Nodes["uq_supplier_name"].Tag).ConstraintType);
        }

        /// <summary>Adds a saved connection in the Connections dialog, then closes it.</summary>
        static Func<Form, bool> AddConnection(string name)
        {
            // The returned handler ignores every form except the Connections dialog by returning
            // false.
            return f =>
            {
                if (f.Text != "Connections") return false;
                DatabaseConnections cxns = UI.Field<DatabaseConnections>(f, "DBConnections");
                // The new entry reuses the SQLite connection string, encrypted before it is
                // stored, and is written to the connection file before the dialog closes.
                cxns.Connections.Add(new ConnectionItem { ConnectionName = name, ConnectionString = EncryptorDecryptor.Encrypt(Saved.Strings[Saved.SQLite]) });
                CxnSerializer.SaveToFile(CxnSerializer.ConnectionFile, cxns);
                return UI.Press("Connections", "btnClose")(f);
            };
        }

        [Fact]
        public void ManageConnectionsAndFileConnectionsReloadTheConnectList()
        {
            ToolStripDropDownButton connect = UI.Field<ToolStripDropDownButton>(nav, "toolBtnConnect");
            // The first three drop-down entries are the saved connections in this order; entries
            // such as Manage Connections follow them.
            Assert.Equal(new[] { Saved.PG, Saved.Maria, Saved.SQLite }, connect.DropDownItems.OfType<ToolStripMenuItem>().Take(3).Select(i => i.Text).ToArray());
            // After the dialog closes, the drop-down is rebuilt from the connection file, so the
            // entry added there appears as an item keyed by its name.
            UI.Drive(() => connect.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Manage Connections...").PerformClick(), AddConnection("Added"));
            Assert.True(connect.DropDownItems.ContainsKey("Added"));

            // The File menu is opened first so that its Connections item is shown and can be
            // clicked.
            UI.ClickItem(UI.Field<ToolStripMenuItem>(main, "miFile"));
            UI.Drive(() => UI.ClickItem(UI.Field<ToolStripMenuItem>(main, "miConnections")), AddConnection("From the menu"));
            Assert.True(connect.DropDownItems.ContainsKey("From the menu"));
        }

        [Fact]
        public void DetailsFollowTheSelectedNode()
        {
            Connect(Saved.PG);
            Select("public.customer");
            // Opens the details pane for the selected node; the pane is found afterwards among the
            // dock panel's contents.
            UI.Field<ToolStripButton>(nav, "tsbNavDetails").PerformClick();
            NavigatorDetails details = main.dockPanel.Contents.OfType<NavigatorDetails>().Single();
            ListView list = UI.Field<ListView>(details, "lvDetails");
            // Each detail row is a property name with its value in the second column.
            Func<string, string> value = name => list.Items.Cast<ListViewItem>().First(i => i.Text == name).SubItems[1].Text;
            Assert.Equal(Saved.PG, value("Connection"));
            Assert.Equal("public.customer", value("FullName"));
            // Indexes shows the count in brackets, followed by the index names separated by
            // commas.
            Assert.Equal("[2] customer_pkey, ix_customer_name", value("Indexes"));
            // Selecting another node updates the same open pane without clicking the details
            // button again.
            Select("public.customer_count");
            Assert.Equal("customer_count", value("Name"));
            Assert.StartsWith("[2] ", value("Parameters"));
        }

        [Fact]
        public void ScriptsEveryOfferedTypeToWindowClipboardAndFile()
        {
            Connect(Saved.PG);
            // Each pair gives the node name to select and the navigator field of that object
            // kind's Script submenu.
            var menus = new[]
            {
                Tuple.Create("public.customer", "miTableScript"), Tuple.Create("public.customer_city", "miViewScript"),
                Tuple.Create("public.add_customer", "miProcScript"), Tuple.Create("public.customer_count", "miFunctionScript"),
                Tuple.Create("tr_customer_insert", "miTriggerScript"), Tuple.Create("ix_customer_name", "miIndexScript"),
            };
            foreach (var m in menus)
            {
                // The menu has to be opened for each node, because its items are built when it
                // opens.
                OpenMenu(Select(m.Item1));
                foreach (ToolStripMenuItem type in UI.Field<ToolStripMenuItem>(nav, m.Item2).DropDownItems.OfType<ToolStripMenuItem>())
                {
                    int before = Documents.Count;
                    // The output entry with Tag "1" must open exactly one new document holding a
                    // non-empty script that is not the "Not Supported" text.
                    type.DropDownItems.OfType<ToolStripMenuItem>().Single(i => (string)i.Tag == "1").PerformClick();
                    Assert.True(before + 1 == Documents.Count, m.Item1 + " " + type.Text);
                    string script = LastQueryText();
                    Assert.False(string.IsNullOrEmpty(script) || script.Contains("Not Supported"), m.Item1 + " " + type.Text + ": " + script);
                    // New windows are titled with their position among the documents and the
                    // connection, for example "[3] - " followed by the connection name.
                    Assert.Equal("[" + Documents.Count + "] - " + Saved.PG, ((Form)Documents.Last()).Text);
                }
            }

            OpenMenu(Select("public.customer"));
            // The output entry with Tag "0" puts the script on the clipboard instead of opening a
            // window.
            UI.Field<ToolStripMenuItem>(nav, "miTableScriptSelect").DropDownItems.OfType<ToolStripMenuItem>().Single(i => (string)i.Tag == "0").PerformClick();
            Assert.StartsWith("SELECT id,", Clipboard.GetText());
            string file = Path.Combine(Path.GetTempPath(), "esql-script.sql");
            // The file is removed first so that a file left by an earlier run cannot make the
            // assertion pass.
            File.Delete(file);
            // The entry with Tag "2" asks for a file name, which UI.SaveAs fills in.
            UI.Drive(() => UI.Field<ToolStripMenuItem>(nav, "miTableScriptCreate").DropDownItems.OfType<ToolStripMenuItem>().Single(i => (string)i.Tag == "2").PerformClick(), UI.SaveAs(file));
            Assert.StartsWith("CREATE TABLE public.customer (", File.ReadAllText(file));
        }

        [Fact]
        public void EditAndCreateNewOpenForTheConnection()
        {
            Connect(Saved.PG);
            Select("public.customer_city");
            // The Edit items open the object's current definition as a CREATE OR REPLACE script.
            Menu("miViewEdit");
            Assert.Contains("CREATE OR REPLACE VIEW public.customer_city AS", LastQueryText());
            Select("public.add_customer");
            Menu("miProcEditProcedure");
            Assert.Contains("CREATE OR REPLACE PROCEDURE public.add_customer", LastQueryText());
            Select("public.customer_count");
            Menu("miFunctionEditFunction");
            Assert.Contains("CREATE OR REPLACE FUNCTION public.customer_count", LastQueryText());

            // The handler comes from the DBStructure stored in the connection root's Tag, so the
            // expected templates match what the navigator uses.
            IDBSchema pg = ((DBStructure)tree.Nodes[Saved.PG].Tag).IDBSchema_Object;
            Select("public.customer");
            // With a table selected, the create-new items for views, triggers and indexes each
            // open the handler's template unchanged.
            foreach (var create in new[] { Tuple.Create("miViewCreateNew", pg.sqlViewCreateTemplate()), Tuple.Create("miTriggerCreateNew", pg.sqlTriggerCreateTemplate()), Tuple.Create("miTableCreateIndex", pg.sqlIndexCreateTemplate()) })
            {
                Menu(create.Item1);
                // Carriage returns are stripped on both sides, so the comparison does not depend
                // on the line endings the editor keeps.
                Assert.Equal(create.Item2.Replace("\r", ""), LastQueryText().Replace("\r", ""));
            }
            Select("public.add_customer");
            Menu("miProcCreateNew");
            // The procedure and function templates contain angle-bracket placeholders for the
            // schema and object names.
            Assert.Contains("CREATE PROCEDURE <schema_name>.<procedure_name>", LastQueryText());
            Select("public.customer_count");
            Menu("miFunctionCreateNew");
            Assert.Contains("CREATE FUNCTION <schema_name>.<function_name>", LastQueryText());
            Menu("miGenCreateNewTable");
            // A new table window is titled with the connection name and the "(New Table)" suffix.
            Assert.Equal("[" + Documents.Count + "] - " + Saved.PG + " (New Table)", ((Form)Documents.Last()).Text);
        }

        /// <summary>Rename from the menu: the label's edit box takes the new name and the edit ends.</summary>
        void Rename(TreeNode node, string label)
        {
            // Selects the node so that the rename menu item acts on it.
            tree.SelectedNode = node;
            Menu("miTableRename");
            Assert.True(node.IsEditing);
            // The tree's only child TextBox is taken to be the label editor, and the new name is
            // typed into it.
            tree.Controls.OfType<TextBox>().Single().Text = label;
            // EndEdit(false) commits the edit rather than cancelling it, and that commit runs the
            // rename.
            node.EndEdit(false);
            Application.DoEvents();
        }

        [Fact]
        public void RenameRunsTheHandlersStatementsOrRollsBack()
        {
            Connect(Saved.PG);
            DatabaseAccess da = new DatabaseAccess(Saved.PG);
            // Counts the server sessions of the test user; the same da connection is open for both
            // readings, so any difference comes from the rename.
            Func<long> sessions = () => Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM pg_stat_activity WHERE usename = 'esql'"));
            long before = sessions();
            TreeNode note = Select("public.note");
            Rename(note, "public.memo");
            // Both the node key and the table object in its Tag take the new full name.
            Assert.Equal("public.memo", note.Name);
            Assert.Equal("public.memo", ((DBTable)note.Tag).FullName);
            // The rename's own connection is closed again.
            Assert.Equal(before, sessions());
            Assert.Equal(1L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM pg_class WHERE relname = 'memo'")));

            // Renaming onto an existing table fails; the error message is answered with Yes and is
            // the only message shown.
            List<string> shown = UI.Answer(DialogResult.Yes, () => Rename(note, "public.customer"));
            Assert.StartsWith("Error renaming object:", Assert.Single(shown));
            // The node keeps its old name after the failure.
            Assert.Equal("public.memo", note.Name);
            // The failed statement ends up in the newest query window, trimmed here for the
            // comparison.
            Assert.Equal("ALTER TABLE public.memo RENAME TO customer;", LastQueryText().Trim());
            // Renames the table back to note so the other tests find it.
            Rename(note, "public.note");
            Assert.Equal(1L, Convert.ToInt64(da.ExecuteScalar("SELECT count(*) FROM pg_class WHERE relname = 'note'")));
        }

        [Fact]
        public void NewQueryAndOpenFromAnyNode()
        {
            TreeNode root = Connect(Saved.PG);
            // A column node deep under the table is selected, to show that these items work from
            // any depth.
            tree.SelectedNode = root.Nodes["Tables"].Nodes["public.customer"].Nodes["Columns"].Nodes["city"];
            Menu("miTableNewQuery");
            // New Query is titled with the connection name, while Open Table is titled with the
            // owning table's full name.
            Assert.Equal("[1] - " + Saved.PG, ((Form)Documents.Last()).Text);
            Menu("miTableOpenTable");
            Assert.Equal("[2] - public.customer", ((Form)Documents.Last()).Text);
            Select("public.customer_city");
            Menu("miViewOpenView");
            Assert.Equal("[3] - public.customer_city", ((Form)Documents.Last()).Text);
            DataGridView rows = UI.Field<DataGridView>(Documents.Last(), "dgvTable");
            // The view's rows load after the window opens, so the check waits for at least two
            // rows.
            Assert.True(UI.WaitFor(() => rows.Rows.Count >= 2));
        }
    }
}

/*
 * Drives the connections dialog through its private controls and checks what it saves, then reads
 * the result back through CxnSerializer and ConnectionInformation. UI.Field reaches each control
 * by reflection. UI.Answer dismisses the message boxes a click raises and collects their texts.
 * Each test first writes the connection file it needs, through Saved.Reset or
 * CxnSerializer.SaveToFile, because the form and ConnectionInformation load their connections from
 * that file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using QUAVAREL.Database;
using Xunit;

namespace QUAVAREL.Tests
{
    public class ConnectionsTests
    {
        /// <summary>
        /// Sets SelectedIndex for each item whose text equals the name, so with duplicates the last
        /// match stays selected and with no match the selection is left as it was; focusing first
        /// and pumping DoEvents afterwards lets the form's selection handlers run as for a user's
        /// pick.
        /// </summary>
        static void Select(ConnectionsForm f, string name)
        {
            ListBox lb = UI.Field<ListBox>(f, "lbConnections");
            lb.Focus();
            for (int i = 0; i < lb.Items.Count; i++)
                if (lb.Items[i].ToString() == name) lb.SelectedIndex = i;
            Application.DoEvents();
        }

        [Fact]
        public void FormSavesClonesAndDeletesEncryptedConnections()
        {
            // Starts from the three test connections only, so the name list checked at the end is
            // known.
            Saved.Reset();
            using (ConnectionsForm f = new ConnectionsForm())
            {
                f.Show();
                UI.Click(f, "btnAddNew");
                UI.Field<TextBox>(f, "tbName").Text = "PG form";
                // The first template gives the PostgreSQL Unicode string checked below; row 3 of
                // the grid's value column becomes its Database= part.
                UI.Field<ComboBox>(f, "cbTemplates").SelectedIndex = 0;
                DataGridView attributes = UI.Field<DataGridView>(f, "dgAttributes");
                attributes[1, 3].Value = "esql_test";
                UI.Field<TextBox>(f, "tbUserName").Text = "esql";
                UI.Field<TextBox>(f, "tbPassword").Text = "esql";
                UI.Click(f, "btnApply");

                UI.Click(f, "btnAddNew");
                UI.Field<TextBox>(f, "tbName").Text = "Lite custom";
                // A custom connection takes its string as typed, here the SQLite test string.
                UI.Field<RadioButton>(f, "rbCustom").Checked = true;
                UI.Field<TextBox>(f, "tbCustomCxnString").Text = Saved.Strings[Saved.SQLite];
                UI.Click(f, "btnApply");

                Select(f, "Lite custom");
                // Clone followed by Apply saves a copy whose name carries a "_Clone" suffix, as
                // the file check below shows.
                UI.Click(f, "btnClone");
                UI.Click(f, "btnApply");
                Select(f, "PG form");
                // Any message box text other than the success text fails the test.
                Assert.Empty(UI.Answer(DialogResult.OK, () => UI.Click(f, "btnTest")).FindAll(m => !m.StartsWith("Database Connection Successful!")));
                Select(f, "Lite custom");
                // Deleting the original leaves only its clone in the list checked below.
                UI.Answer(DialogResult.OK, () => UI.Click(f, "btnDelete"));
            }

            // Read after the form is disposed; strings are saved encrypted, so the database name
            // typed into the grid must not appear as plain text.
            string file = File.ReadAllText(CxnSerializer.ConnectionFile);
            Assert.Contains("Lite custom_Clone", file);
            Assert.DoesNotContain("esql_test", file);
            // The expected names are alphabetical and Assert.Equal compares in order, so the list
            // must come back in that order.
            Assert.Equal(new[] { "Lite custom_Clone", "MariaDB test", "PG form", "PG test", "SQLite test" },
                ConnectionInformation.GetAvailableDatabaseConnectionList().ConvertAll(c => c.ConnectionName).ToArray());
            DatabaseConnectionItem pg = ConnectionInformation.GetDatabaseConnectionInfo("PG form");
            Assert.Equal("Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=esql_test;Uid=esql;Pwd=esql", pg.ConnectionString);
            Assert.Equal(ConnectionType.CUSTOM, ConnectionInformation.GetDatabaseConnectionInfo("Lite custom_Clone").ConnectionType);
            Assert.Null(ConnectionInformation.GetDatabaseConnectionInfo("No such connection"));
        }

        [Fact]
        public void ApplyWithoutNameIsRefusedAndLosesNothing()
        {
            Saved.Reset();
            using (ConnectionsForm f = new ConnectionsForm())
            {
                f.Show();
                Select(f, Saved.PG);
                TextBox name = UI.Field<TextBox>(f, "tbName");
                f.Activate();
                name.Focus();
                Application.DoEvents();
                name.Text = "";
                // Exactly one box with this text, and Apply saves nothing.
                Assert.Equal(new[] { "Please enter a name for the connection." }, UI.Answer(DialogResult.OK, () => UI.Click(f, "btnApply")).ToArray());
                // Cancel drops the unsaved edit; the checks after the form show "PG test" kept and
                // the deleted "SQLite test" gone.
                UI.Click(f, "btnCancel");
                Select(f, Saved.SQLite);
                UI.Answer(DialogResult.OK, () => UI.Click(f, "btnDelete"));
            }
            Assert.NotNull(ConnectionInformation.GetDatabaseConnectionInfo(Saved.PG));
            Assert.Null(ConnectionInformation.GetDatabaseConnectionInfo(Saved.SQLite));
        }

        [Fact]
        public void OdbcValuesLoadWholeAndOnlyFromTheirOwnItem()
        {
            DatabaseConnections cxns = new DatabaseConnections();
            string pg = "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=esql_test";
            cxns.Connections.Add(new ConnectionItem { ConnectionName = "A", ConnectionType = ConnectionType.ODBC, SelectedTemplate = "PostgreSQL Unicode",
                ConnectionString = EncryptorDecryptor.Encrypt(pg + ";Uid=esql;Pwd=a=b") });
            cxns.Connections.Add(new ConnectionItem { ConnectionName = "B", ConnectionType = ConnectionType.ODBC, SelectedTemplate = "PostgreSQL Unicode",
                ConnectionString = EncryptorDecryptor.Encrypt(pg.Replace(";Port=5432", "")) });
            CxnSerializer.SaveToFile(CxnSerializer.ConnectionFile, cxns);
            using (ConnectionsForm f = new ConnectionsForm())
            {
                f.Show();
                Select(f, "A");
                Assert.Equal("a=b", UI.Field<TextBox>(f, "tbPassword").Text);
                Select(f, "B");
                Assert.Equal("", UI.Field<TextBox>(f, "tbUserName").Text);
                Assert.Equal("", UI.Field<TextBox>(f, "tbPassword").Text);
                Assert.Equal("", UI.Field<DataGridView>(f, "dgAttributes")[1, 2].Value);
            }
            // Puts back the three test connections for the tests that follow.
            Saved.Reset();
        }

        [Fact]
        public void AnUnreadableOrReadOnlyConnectionFileIsKept()
        {
            string file = CxnSerializer.ConnectionFile;
            try
            {
                // A file that does not parse yields an empty list and stays as written.
                File.WriteAllText(file, "not a connection list");
                Assert.Empty(ConnectionInformation.GetAvailableDatabaseConnectionList());
                Assert.Equal("not a connection list", File.ReadAllText(file));

                Saved.Reset();
                // A valid read-only file still loads its three connections, and reading leaves the
                // attribute set.
                File.SetAttributes(file, FileAttributes.ReadOnly);
                Assert.Equal(3, ConnectionInformation.GetAvailableDatabaseConnectionList().Count);
                Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(file) & FileAttributes.ReadOnly);
            }
            finally
            {
                // Clearing ReadOnly first lets Reset rewrite the file for later tests.
                File.SetAttributes(file, FileAttributes.Normal);
                Saved.Reset();
            }
        }

        [Fact]
        public void TestReportsTheDriversErrorForAWrongPassword()
        {
            DatabaseConnections cxns = new DatabaseConnections();
            cxns.Connections.Add(new ConnectionItem { ConnectionName = "Bad", ConnectionType = ConnectionType.ODBC,
                ConnectionString = EncryptorDecryptor.Encrypt(Saved.Strings[Saved.PG].Replace("Pwd=esql", "Pwd=wrong")) });
            CxnSerializer.SaveToFile(CxnSerializer.ConnectionFile, cxns);
            using (ConnectionsForm f = new ConnectionsForm())
            {
                f.Show();
                // "Bad" is the only saved connection and Test is clicked with nothing selected;
                // exactly one box must come back, with the form's error text and the server's own
                // message.
                string shown = Assert.Single(UI.Answer(DialogResult.OK, () => UI.Click(f, "btnTest")));
                Assert.StartsWith("Database Connection Error.", shown);
                Assert.Contains("password authentication failed", shown);
            }
        }
    }
}

/*
 * Drives the query window through the main window on the saved PostgreSQL, MariaDB and SQLite test
 * connections, and reads its private controls by field name through UI.Field. Each test opens a
 * window with a connection and query text, runs it, and checks the result grids, text results,
 * message log and status labels. Run clicks the run button, waits until the background worker is
 * idle, and then pumps the message loop, so assertions come only after the worker's completion
 * work has run on the UI thread. One test changes a shared customer row and sets it back, because
 * another test expects that row's seeded value. Several tests send real clicks and keys, open
 * dialogs, and use the clipboard, the screen and a PDF printer, so they need a desktop session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using QUAVAREL.EssentialSQL;
using QUAVAREL.EssentialSQL.Utils;
using Xunit;

namespace QUAVAREL.Tests
{
    /// <summary>
    /// The query window as the main window opens it, on the saved test connections.
    /// </summary>
    public class QueryWindowTests : MainWindowTests
    {
        /// <summary>
        /// Opens a window through the main window and returns the last of its documents as the
        /// window just opened.
        /// </summary>
        QAWindow Open(string cxn, string sql)
        {
            main.OpenNewWindow(cxn, sql);
            return (QAWindow)ProgramTests.Documents(main).Last();
        }

        /// <summary>
        /// Clicking run starts the worker, and WaitFor polls until it is no longer busy; the
        /// assertion fails if the worker is still busy when WaitFor gives up.
        /// </summary>
        static void Run(QAWindow qa)
        {
            UI.Field<ToolStripButton>(qa, "tsbtnRunQuery").PerformClick();
            Assert.True(UI.WaitFor(() => !UI.Field<System.ComponentModel.BackgroundWorker>(qa, "bgwExecute").IsBusy));
            // RunWorkerCompleted is posted to the UI thread, so DoEvents lets the window fill its
            // results before the caller reads them.
            Application.DoEvents();
        }

        static string Messages(QAWindow qa) { return UI.Field<RichTextBox>(qa, "rtbResults").Text; }
        static string Status(QAWindow qa) { return UI.Field<ToolStripStatusLabel>(qa, "tsLblStatus").Text; }
        /// <summary>
        /// Only direct children of the results tab of type T count, in the order the tab's control
        /// collection holds them.
        /// </summary>
        static List<T> Results<T>(QAWindow qa) where T : Control { return UI.Field<TabPage>(qa, "tabPageResults").Controls.OfType<T>().ToList(); }

        [Fact]
        public void ConnectionComboPicksAndReloadsTheSavedConnections()
        {
            QAWindow qa = Open(null, null);
            ToolStripComboBox combo = UI.Field<ToolStripComboBox>(qa, "tscbConnections");
            // The three saved connections come first in order, then the two command entries; index
            // 3 is "Manage Connections...", which is selected below to open the Connections
            // dialog.
            Assert.Equal(new[] { Saved.PG, Saved.Maria, Saved.SQLite, "Manage Connections...", "Refresh Connections..." }, combo.Items.Cast<object>().Select(Convert.ToString).ToArray());
            combo.SelectedIndex = 0;
            // Picking index 0 puts "[1] - " and the connection's name into the window caption.
            Assert.Equal("[1] - " + Saved.PG, qa.Text);

            // A connection added in the dialog shows in the list after it closes.
            UI.Drive(() => combo.SelectedIndex = 3, f =>
            {
                // The handler returns false for any form other than the Connections dialog; for
                // that dialog it adds a connection whose string is the encrypted SQLite string,
                // writes the list to the connection file, and then presses Close.
                if (f.Text != "Connections") return false;
                UI.Field<QUAVAREL.Database.DatabaseConnections>(f, "DBConnections").Connections.Add(new QUAVAREL.Database.ConnectionItem { ConnectionName = "Added", ConnectionString = QUAVAREL.Database.EncryptorDecryptor.Encrypt(Saved.Strings[Saved.SQLite]) });
                QUAVAREL.Database.CxnSerializer.SaveToFile(QUAVAREL.Database.CxnSerializer.ConnectionFile, UI.Field<object>(f, "DBConnections"));
                return UI.Press("Connections", "btnClose")(f);
            });
            Assert.Contains("Added", combo.Items.Cast<object>().Select(Convert.ToString));
        }

        [Theory]
        [InlineData(Saved.PG)]
        [InlineData(Saved.Maria)]
        [InlineData(Saved.SQLite)]
        public void RunsStatementsSplitByTheSeparator(string cxn)
        {
            // Three statements are split by ";;", once followed by CRLF and two spaces and once by
            // a bare LF, so both line endings and leading blanks around a statement are exercised;
            // the two SELECTs give grids and the UPDATE gives a message.
            QAWindow qa = Open(cxn, "SELECT id, name FROM customer ORDER BY id;;\r\n  UPDATE customer SET city = 'Oslo' WHERE id = 3;;\nSELECT name FROM customer WHERE city = 'Oslo'");
            Run(qa);
            List<DataGridView> grids = Results<DataGridView>(qa);
            // The message log is the failure text, so a wrong grid count shows what the server
            // reported.
            Assert.True(2 == grids.Count, Messages(qa));
            // Each later result docks above the earlier ones.
            Assert.Equal(3, grids[1].Rows.Count);
            // grids[0] is the last SELECT, and it sees the city that the UPDATE has just written
            // for id 3.
            Assert.Equal("Grace", grids[0].Rows[0].Cells[0].Value);
            // The UPDATE touches only id 3, so the reported count is 1.
            Assert.Contains("1 Records effected.", Messages(qa));
            // The row count in the status bar is the sum over both grids: 3 rows plus 1 row gives
            // "4 Rows".
            Assert.Equal("4 Rows", UI.Field<ToolStripStatusLabel>(qa, "tsblblRows").Text);
            // The time label must read as two digits each for hours, minutes and seconds.
            Assert.Matches(@"^\d\d:\d\d:\d\d$", UI.Field<ToolStripStatusLabel>(qa, "tsblblTime").Text);

            // Sets id 3's city back to NULL through a separate connection, because
            // ResultsShowAsGridOrText expects a NULL city in that row.
            new QUAVAREL.Database.DatabaseAccess(cxn).ExecuteNonQuery("UPDATE customer SET city = NULL WHERE id = 3");

            // This text has no separator, so it runs as one statement that fails.
            qa.SetQueryText("SELECT * FROM no_such_table");
            Run(qa);
            Assert.Equal("Error - See Messages for more details.", Status(qa));
            // The log says the text ran as one statement and echoes it numbered as statement 1,
            // followed by a newline and its text.
            Assert.Contains("Executed as one statement.", Messages(qa));
            Assert.Contains("Statement 1:" + Environment.NewLine + "SELECT * FROM no_such_table", Messages(qa));
        }

        [Fact]
        public void ResultsShowAsGridOrText()
        {
            // On PostgreSQL the third row (id 3) has a NULL city, which the NULL display and
            // colour checks below depend on.
            QAWindow qa = Open(Saved.PG, "SELECT id, city FROM customer ORDER BY id");
            Run(qa);
            DataGridView grid = Results<DataGridView>(qa).Single();
            // NULL cells read "NULL" and are painted yellow.
            Assert.Equal("NULL", grid.DefaultCellStyle.NullValue);
            // The arguments select column 1 (city) of row 2 (id 3), and a fresh style is passed so
            // that the only back colour the assertion can see is the one the window's handler
            // sets.
            DataGridViewCellFormattingEventArgs format = new DataGridViewCellFormattingEventArgs(1, 2, grid.Rows[2].Cells[1].Value, typeof(string), new DataGridViewCellStyle());
            // OnCellFormatting is protected, so it is invoked through reflection to raise
            // CellFormatting on the grid.
            typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { format });
            Assert.Equal(System.Drawing.Color.LightYellow, format.CellStyle.BackColor);
            // Row headers count from 1, so row index 2 shows "3".
            Assert.Equal("3", grid.Rows[2].HeaderCell.Value);
            Assert.Equal(qa.ResultFont, grid.DefaultCellStyle.Font);

            // After the switch to text output the query runs again, and the results tab then holds
            // a single print control.
            UI.Field<ToolStripButton>(qa, "tsbResultsToText").PerformClick();
            Run(qa);
            RichTextBoxPrintCtrl text = Results<RichTextBoxPrintCtrl>(qa).Single();
            // Lines are split on LF with empty entries dropped, and each line is trimmed of its CR
            // below, so both CRLF and LF text compare the same.
            string[] lines = text.Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Each column is padded to a fixed width and followed by one space: id takes 2
            // characters and city takes 8, so "London" gets three trailing spaces and the dash
            // line repeats those widths.
            Assert.Equal("id city     ", lines[0].TrimEnd('\r'));
            Assert.Equal("-- -------- ", lines[1].TrimEnd('\r'));
            Assert.Equal("1  London   ", lines[2].TrimEnd('\r'));
        }

        [Fact]
        public void CancelStopsALongStatementAndTheWindowGoesOn()
        {
            // pg_sleep(30) keeps the statement running long enough for the cancel to reach it
            // mid-run.
            QAWindow qa = Open(Saved.PG, "SELECT pg_sleep(30)");
            UI.Field<ToolStripButton>(qa, "tsbtnRunQuery").PerformClick();
            System.ComponentModel.BackgroundWorker worker = UI.Field<System.ComponentModel.BackgroundWorker>(qa, "bgwExecute");
            // The condition is never true, so this call only pauses before cancelling.
            UI.WaitFor(() => false, 2);
            UI.Field<ToolStripButton>(qa, "tsbtnCancel").PerformClick();
            // The cancel must stop the worker within the given WaitFor limit, without waiting for
            // the sleep to finish.
            Assert.True(UI.WaitFor(() => !worker.IsBusy, 10));
            Application.DoEvents();
            Assert.Equal("Query Cancelled.", Status(qa));
            // The same window must still run a new statement afterwards and give its one row.
            qa.SetQueryText("SELECT 1 AS one");
            Run(qa);
            Assert.Equal(1, Results<DataGridView>(qa).Single().Rows.Count);
        }

        [Fact]
        public void CopySelectAllAndSaveResults()
        {
            // SQLite, two columns by three rows.
            QAWindow qa = Open(Saved.SQLite, "SELECT id, name FROM customer ORDER BY id");
            Run(qa);
            DataGridView grid = Results<DataGridView>(qa).Single();
            // The main window is activated and messages pumped before focusing the grid; a control
            // only reports Focused inside the active window, and the assertion checks this.
            main.Activate();
            Application.DoEvents();
            grid.Focus();
            Assert.True(grid.Focused);
            UI.Pick(UI.Field<ToolStripMenuItem>(qa, "miResultsSelectAll"));
            // Select All covers 3 rows times 2 columns, which is 6 cells.
            Assert.Equal(6, grid.SelectedCells.Count);
            UI.Pick(UI.Field<ToolStripMenuItem>(qa, "miResultsCopy"));
            Assert.Contains("Linus", Clipboard.GetText());

            string csv = Path.Combine(Path.GetTempPath(), "esql-results.csv");
            // File.Delete ignores a missing file, and removing an old copy ensures the read below
            // sees only this save.
            File.Delete(csv);
            // SaveAs answers the save dialog with the given path.
            UI.Drive(() => UI.Pick(UI.Field<ToolStripMenuItem>(qa, "miResultsSave")), UI.SaveAs(csv));
            // The CSV has a header line and then one comma-separated line per row, in grid order.
            Assert.Equal("id,name|1,Ada|2,Linus|3,Grace", string.Join("|", File.ReadAllLines(csv)));
            // An empty first or last cell keeps its place.
            qa.SetQueryText("SELECT city, id, city AS town FROM customer WHERE id = 3");
            // City is NULL for id 3, so the row's first and last fields are empty.
            Run(qa);
            File.Delete(csv);
            UI.Drive(() => UI.Pick(UI.Field<ToolStripMenuItem>(qa, "miResultsSave")), UI.SaveAs(csv));
            // NULL is written as an empty field, so ",3," keeps all three columns in place.
            Assert.Equal("city,id,town|,3,", string.Join("|", File.ReadAllLines(csv)));
            // The two-column query runs again before the switch to text results.
            qa.SetQueryText("SELECT id, name FROM customer ORDER BY id");
            Run(qa);

            UI.Field<ToolStripButton>(qa, "tsbResultsToText").PerformClick();
            Run(qa);
            RichTextBoxPrintCtrl text = Results<RichTextBoxPrintCtrl>(qa).Single();
            text.Focus();
            UI.Pick(UI.Field<ToolStripMenuItem>(qa, "miTextResultsSelectAll"));
            // Select All on the text results selects the whole text.
            Assert.Equal(text.Text, text.SelectedText);
            string txt = Path.Combine(Path.GetTempPath(), "esql-results.txt");
            File.Delete(txt);
            UI.Drive(() => UI.Pick(UI.Field<ToolStripMenuItem>(qa, "miTextResultsSave")), UI.SaveAs(txt));
            // The text save keeps the padded layout: id "2" is padded to width 2 and then followed
            // by the separating space.
            Assert.Contains("2  Linus", File.ReadAllText(txt));
        }

        static RichTextBox EditorBox(QAWindow qa)
        {
            // The editor holds exactly one RichTextBox child, and real clicks and keys are sent to
            // it.
            return UI.Field<SyntaxEditor>(qa, "seQueryEditor").Controls.OfType<RichTextBox>().Single();
        }

        /// <summary>The text of the PDF that the PDF printer writes for the next job.</summary>
        static string PrintedText(Action print)
        {
            // The PDF folder in the user's profile is created and emptied, so exactly one PDF
            // appearing means this job has written its output.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(dir);
            foreach (string old in Directory.GetFiles(dir)) File.Delete(old);
            print();
            Assert.True(UI.WaitFor(() => Directory.GetFiles(dir, "*.pdf").Length == 1, 60));
            string pdf = Directory.GetFiles(dir, "*.pdf")[0];
            // A one-second pause follows, because the file can appear before the printer has
            // finished writing it.
            System.Threading.Thread.Sleep(1000);
            // pdftotext writes the text to standard output when given "-"; the path is quoted so
            // that spaces in it survive.
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, so a full pipe buffer cannot
            // block the child process.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void PrintedResultsHoldEveryRowOnEveryPage()
        {
            // 150 rows are enough to run over several printed pages.
            QAWindow qa = Open(Saved.PG, "SELECT generate_series(1, 150) AS n");
            Run(qa);
            DataGridView grid = Results<DataGridView>(qa).Single();
            string printed = PrintedText(() => UI.Drive(() =>
            {
                UI.ClickAt(grid, 60, 30, 3);
                UI.ClickItem(UI.Field<ToolStripMenuItem>(qa, "miResultsPrint"));
            }, UI.Press("Print", "OK")));
            // Splitting on runs of non-digits turns every printed number into its own entry, so
            // each of 1 to 150 must appear somewhere in the text.
            string[] words = System.Text.RegularExpressions.Regex.Split(printed, @"\D+");
            Assert.True(Enumerable.Range(1, 150).All(i => words.Contains(i.ToString())), printed);
            // "Page 3" must be in the text, so the output has at least three pages.
            Assert.Contains("Page 3", printed);

            // Text results from the preview: the document that the preview shows prints again from the
            // top (Mono's own preview window has no working Print button).
            UI.Field<ToolStripButton>(qa, "tsbResultsToText").PerformClick();
            Run(qa);
            RichTextBoxPrintCtrl text = Results<RichTextBoxPrintCtrl>(qa).Single();
            // The Print dialog's OK is pressed, and the print preview is closed as soon as it
            // appears.
            UI.Drive(() =>
            {
                UI.ClickAt(text, 60, 30, 3);
                UI.ClickItem(UI.Field<ToolStripMenuItem>(qa, "miTextResultsPrintPreview"));
            }, UI.Press("Print", "OK"), f => { if (f.GetType() != typeof(PrintPreviewDialog)) return false; f.Close(); return true; });
            // The preview dialog keeps its document after closing, so printing that document goes
            // through the same PDF capture.
            printed = PrintedText(() => UI.Field<PrintPreviewDialog>(qa, "pPreviewDialog").Document.Print());
            words = System.Text.RegularExpressions.Regex.Split(printed, @"\D+");
            Assert.True(Enumerable.Range(1, 150).All(i => words.Contains(i.ToString())), printed);
        }

        [Fact]
        public void F5RunsTheActiveWindowsStatements()
        {
            // Both windows use SQLite; each query returns one row naming its own window.
            QAWindow first = Open(Saved.SQLite, "SELECT 'first' AS w");
            QAWindow second = Open(Saved.SQLite, "SELECT 'second' AS w");
            UI.ClickAt(EditorBox(second), 200, 8);
            UI.Keys("F5");
            // F5 runs only the window whose editor has focus, so the first window gets no grid.
            Assert.True(UI.WaitFor(() => Results<DataGridView>(second).Count == 1));
            Assert.Empty(Results<DataGridView>(first));

            // The second window's docking pane tab strip is clicked, then the first window's
            // editor, which moves focus to the first window.
            Control tabs = second.Pane.Controls.OfType<WeifenLuo.WinFormsUI.Docking.DockPaneStripBase>().Single();
            UI.ClickAt(tabs, 20, 10);
            UI.ClickAt(EditorBox(first), 200, 8);
            UI.Keys("F5");
            Assert.True(UI.WaitFor(() => Results<DataGridView>(first).Count == 1));
            // The grid holds the first window's own value, which shows F5 ran that window's text.
            Assert.Equal("first", Results<DataGridView>(first).Single().Rows[0].Cells[0].Value);
        }

        [Fact]
        public void KeysReachTheEditorAfterADialog()
        {
            QAWindow qa = Open(Saved.SQLite, "SELECT 1");
            Run(qa);
            // The Save As dialog is opened from the results menu and cancelled; the keys after it
            // must still reach the editor.
            UI.Drive(() =>
            {
                UI.ClickAt(Results<DataGridView>(qa).Single(), 60, 30, 3);
                UI.ClickItem(UI.Field<ToolStripMenuItem>(qa, "miResultsSave"));
            }, UI.Press("Save As", "Cancel"));
            UI.ClickAt(EditorBox(qa), 200, 8);
            // End moves to the end of the line, so the typed text makes "SELECT 1 + 1 AS two".
            UI.Keys("End");
            UI.Type(" + 1 AS two");
            UI.Keys("F5");
            // A single grid whose first column is named "two" shows that the edited text ran.
            Assert.True(UI.WaitFor(() => Results<DataGridView>(qa).Single().Columns[0].Name == "two"));
        }

        [Fact]
        public void CtrlFOpensFindReplaceAndColoursFollowTheText()
        {
            QAWindow qa = Open(null, null);
            RichTextBox box = EditorBox(qa);
            UI.ClickAt(box, 200, 8);
            UI.Keys("ctrl+f");
            // Single fails unless exactly one find form is open after Ctrl+F.
            FindReplaceForm find = Application.OpenForms.OfType<FindReplaceForm>().Single();
            find.Close();

            // Names typed over a comment lose its colour on screen, also where the text ends with a line break.
            UI.ClickAt(box, 200, 8);
            // Comment text is typed first and then selected with Ctrl+A, so the keys below replace
            // it.
            UI.Type("-- old comment");
            UI.Keys("ctrl+a");
            // Key by key, so the line break follows before the colours are redone.
            UI.Keys("S E L E C T space n a m e space F R O M space f r u i t Return");
            // The condition is never true, so this call only pauses while the editor redoes its
            // colours.
            UI.WaitFor(() => false, 1);
            // The box's area is copied from the screen, so the check sees what is actually
            // painted.
            using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(box.Width, box.Height))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(shot))
                    g.CopyFromScreen(box.PointToScreen(System.Drawing.Point.Empty), System.Drawing.Point.Empty, box.Size);
                // A pixel counts as green or blue when that channel exceeds both other channels by
                // more than 40.
                int green = 0, blue = 0;
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                    {
                        System.Drawing.Color c = shot.GetPixel(x, y);
                        if (c.G > c.R + 40 && c.G > c.B + 40) green++;
                        if (c.B > c.R + 40 && c.B > c.G + 40) blue++;
                    }
                // Some strongly blue pixels must come from the new text's colouring, and no
                // strongly green pixel may remain as left-over comment colour.
                Assert.True(blue > 0);
                Assert.Equal(0, green);
            }
        }

        [Fact]
        public void EditorFindsReplacesBookmarksAndTakesDrops()
        {
            // Two statements each name customer once.
            QAWindow qa = Open(Saved.PG, "SELECT name FROM customer;\nSELECT city FROM customer;");
            SyntaxEditor editor = UI.Field<SyntaxEditor>(qa, "seQueryEditor");
            UI.Field<ToolStripMenuItem>(qa, "miQueryFind").PerformClick();
            FindReplaceForm find = Application.OpenForms.OfType<FindReplaceForm>().Single();
            find.Controls["tbFind"].Text = "customer";
            find.Controls["tbReplace"].Text = "client";
            ((Button)find.Controls["btnReplaceAll"]).PerformClick();
            find.Close();
            // CR is stripped because the editor text may use CRLF.
            Assert.Equal("SELECT name FROM client;\nSELECT city FROM client;", editor.Text.Replace("\r", ""));

            // Margin_MouseClick is private and is invoked with a null sender; a click at (2, 2)
            // lands on the first line's margin.
            MethodInfo marginClick = typeof(SyntaxEditor).GetMethod("Margin_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            marginClick.Invoke(editor, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Assert.Equal(1, editor.Document.Lines[0].Indicators.Count);
            marginClick.Invoke(editor, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Assert.Equal(0, editor.Document.Lines[0].Indicators.Count);

            string file = Path.Combine(Path.GetTempPath(), "esql-drop.sql");
            File.WriteAllText(file, "SELECT 42");
            MethodInfo drop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
            // A FileDrop of one .sql file replaces the editor's whole text with the file's
            // contents.
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { file });
            drop.Invoke(editor, new object[] { new DragEventArgs(files, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
            Assert.Equal("SELECT 42", editor.Text);

            // An empty selection at offset 7 puts the caret after "SELECT ".
            editor.Document.CurrentView.Selection.SelectRange(7, 0);
            drop.Invoke(editor, new object[] { new DragEventArgs(new DataObject(DataFormats.Text, "public.customer"), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
            // Dropped plain text is inserted at the caret: "SELECT " + "public.customer" + "42".
            Assert.Equal("SELECT public.customer42", editor.Text);
        }

        [Fact]
        public void ClosingWhileAStatementRunsAsksFirst()
        {
            QAWindow qa = Open(Saved.PG, "SELECT pg_sleep(30)");
            UI.Field<ToolStripButton>(qa, "tsbtnRunQuery").PerformClick();
            UI.WaitFor(() => false, 1);
            // Answer replies No to the message box and returns the messages shown; the window
            // stays open.
            Assert.Equal(new[] { "Are you sure you want to close? A query is executing." }, UI.Answer(DialogResult.No, qa.Close).ToArray());
            Assert.False(qa.IsDisposed);
            // After Yes the worker stops and the window leaves the main window's documents.
            UI.Answer(DialogResult.Yes, qa.Close);
            Assert.True(UI.WaitFor(() => !UI.Field<System.ComponentModel.BackgroundWorker>(qa, "bgwExecute").IsBusy, 10));
            Assert.DoesNotContain(qa, ProgramTests.Documents(main));
        }
    }
}

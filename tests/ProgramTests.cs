/*
 * Starts the application as its entry point does, then checks the licence dialog, main window
 * layout, settings persistence and the windows the navigator opens. SetupLicense reaches the
 * non-public static method of the Program type by reflection, and Start drives it by pressing
 * Evaluate before showing a new main form. Documents and Find are also used by NavigatorTests: one
 * lists the dock panel's document windows, the other walks a tree depth-first. Tests that start
 * from scratch call Saved.Reset and delete the settings file first, so saved bounds and dock state
 * from earlier runs do not affect them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUAVAREL.Database.Schema;
using QUAVAREL.EssentialSQL;
using QUAVAREL.EssentialSQL.Utils;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace QUAVAREL.Tests
{
    public class ProgramTests
    {
        static bool SetupLicense()
        {
            // The returned bool tells whether start-up may go on: true after Evaluate, false after
            // Exit.
            return (bool)typeof(QAMainForm).Assembly.GetType("QUAVAREL.EssentialSQL.Program")
                .GetMethod("SetupLicense", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// The program's start: the licence check, answered with Evaluate, then the main window.
        /// </summary>
        public static QAMainForm Start()
        {
            bool started = false;
            // UI.Press builds a handler that presses btnEvaluate on the form titled Evaluation
            // while SetupLicense runs.
            UI.Drive(() => started = SetupLicense(), UI.Press("Evaluation", "btnEvaluate"));
            Assert.True(started);
            QAMainForm main = new QAMainForm();
            main.Show();
            // Lets the main window's load and layout handlers run before it is used.
            Application.DoEvents();
            return main;
        }

        public static List<IDockContent> Documents(QAMainForm main)
        {
            // Only contents docked as documents are kept, so the navigator and details panes are
            // left out; order follows the dock panel's contents.
            return main.dockPanel.Contents.Where(c => c.DockHandler.DockState == DockState.Document).ToList();
        }

        [Fact]
        public void LicenceCheckOffersTheTrialAndRefusesActivation()
        {
            string days = null;
            List<string> boxes = new List<string>();
            bool started = true;
            // The handlers answer, in turn, the Evaluation dialog by reading the days left and
            // choosing Activate, the key dialog by typing a key, the refusal message box by
            // recording its text, and finally Exit on the Evaluation dialog.
            UI.Drive(() => started = SetupLicense(),
                f => { if (f.Text != "Evaluation") return false; days = f.Controls["lblDays"].Text; return UI.Press("Evaluation", "btnActivate")(f); },
                f => { if (f.Text != "Activate License") return false; f.Controls["tbKey"].Text = "ANY-KEY-1234"; return UI.Press("Activate License", "btnActivate")(f); },
                f => { if (!UI.IsMessageBox(f)) return false; boxes.Add(UI.Field<string>(f, "msgbox_text")); f.DialogResult = DialogResult.OK; return true; },
                UI.Press("Evaluation", "btnExit"));
            Assert.False(started);
            Assert.Matches(@"You have \d+ day\(s\) left", days);
            Assert.Equal(new[] { "The license server refused the activation of this key." }, boxes.ToArray());
            // A refused activation leaves the static _license field null.
            Assert.Null(typeof(QUAVARELUtils).GetField("_license", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        [Fact]
        public void AClockSetBeforeTheFirstRecordedRunLeavesNoTrialDays()
        {
            // This registry value holds the recorded first run as ticks; setting it three days
            // ahead makes today's date fall before that first run.
            const string key = @"HKEY_CURRENT_USER\Software\Infralution\Evaluation", name = "MyEvaluationPassword";
            object firstRun = Microsoft.Win32.Registry.GetValue(key, name, null);
            Microsoft.Win32.Registry.SetValue(key, name, DateTime.Today.AddDays(3).Ticks.ToString());
            try
            {
                string days = null;
                bool evaluate = true, started = true;
                UI.Drive(() => started = SetupLicense(), f =>
                {
                    if (f.Text != "Evaluation") return false;
                    days = f.Controls["lblDays"].Text;
                    // An expired period also disables the Evaluate button.
                    evaluate = f.Controls["btnEvaluate"].Enabled;
                    return UI.Press("Evaluation", "btnExit")(f);
                });
                Assert.False(started);
                Assert.False(evaluate);
                Assert.StartsWith("Your evaluation period has expired.", days);
            }
            finally
            {
                // Restores the earlier value, or today's ticks if there was none, so later starts
                // still have trial days.
                Microsoft.Win32.Registry.SetValue(key, name, firstRun ?? DateTime.Today.Ticks.ToString());
            }
        }

        [Fact]
        public void ViewNavigatorDocksAFloatingNavigatorAgain()
        {
            Saved.Reset();
            System.IO.File.Delete(Serializer.ConfigurationFile);
            QAMainForm main = Start();
            // Beside the spot where the navigator floats, so the menu stays in reach.
            main.Location = new Point(400, 100);
            Navigator nav = UI.Field<Navigator>(main, "_Navigator");
            Control caption = nav.Pane.Controls.OfType<DockPaneCaptionBase>().Single();
            // A double click on the pane caption floats the navigator.
            UI.XDo("mousemove --sync --window " + caption.Handle + " 40 8 click --repeat 2 --delay 80 1");
            Assert.Equal(DockState.Float, nav.DockState);

            UI.ClickItem(UI.Field<ToolStripMenuItem>(main, "miView"));
            // View, Navigator docks a floating navigator back on the left.
            UI.ClickItem(UI.Field<ToolStripMenuItem>(main, "miNavigator"));
            Assert.Equal(DockState.DockLeft, nav.DockState);
            main.Close();
            // Closing the main window saves the docked state, stored as 1.
            Assert.Equal((byte)1, Serializer.LoadSettings().Navigator.Docked);
        }

        [Fact]
        public void MainWindowOpensItsWindowsAndKeepsItsSettings()
        {
            Saved.Reset();
            System.IO.File.Delete(Serializer.ConfigurationFile);
            QAMainForm main = Start();
            Navigator nav = UI.Field<Navigator>(main, "_Navigator");
            Assert.Equal(DockState.DockLeft, nav.DockState);
            Assert.Same(main, nav.MainForm);

            MenuClick(main, "miNewQuery");
            MenuClick(main, "miNewQuery");
            // New query windows with no connection are numbered in the order they were opened.
            Assert.Equal(new[] { "[1] - No Connection", "[2] - No Connection" }, Documents(main).Select(d => ((Form)d).Text).ToArray());
            QAWindow qa = (QAWindow)Documents(main)[1];
            Assert.True(qa.MainToolStrip.Visible);
            // The active document's tool strip is hosted in the main window's document tool-strip
            // panel.
            Assert.Same(UI.Field<Panel>(main, "pnlDocumentToolStrip"), qa.MainToolStrip.Parent);

            // A separator typed into its box is stored as the user moves on into the editor.
            ToolStripTextBox separator = UI.Field<ToolStripTextBox>(qa, "tstbSeparator");
            Assert.Equal(100, separator.TextBox.Width);
            UI.ClickAt(separator.TextBox, 50, 5);
            UI.Keys("End BackSpace BackSpace");
            UI.Type("GO");
            UI.ClickAt(UI.Field<ActiproSoftware.SyntaxEditor.SyntaxEditor>(qa, "seQueryEditor"), 100, 10);
            // Leaving the box for the editor stores the separator in the settings file at once.
            Assert.Equal("GO", Serializer.LoadSettings().StatementSeparator);

            UI.Drive(() => MenuClick(main, "miConnections"), UI.Press("Connections", "btnClose"));
            UI.Drive(() => MenuClick(main, "miExportData"), f => { if (f.Text != "Export Data") return false; f.Close(); return true; });
            MenuClick(main, "miClassGenerator");
            ClassBuilder cb = (ClassBuilder)Documents(main).Last();
            Assert.True(cb.MainToolStrip.Visible);
            // Only the active document's tool strip is visible, so opening the class generator
            // hides the query window's strip.
            Assert.False(qa.MainToolStrip.Visible);

            // The separator, bounds and dock state come back after a restart.
            main.Bounds = new Rectangle(40, 30, 900, 600);
            nav.DockState = DockState.DockRight;
            // Closing writes the bounds and the dock state to the settings file.
            main.Close();
            Assert.Equal("GO", Serializer.LoadSettings().StatementSeparator);

            main = Start();
            Assert.Equal(new Rectangle(40, 30, 900, 600), main.Bounds);
            Assert.Equal(DockState.DockRight, UI.Field<Navigator>(main, "_Navigator").DockState);
            MenuClick(main, "miNewQuery");
            // A new query window takes the stored separator.
            Assert.Equal("GO", UI.Field<ToolStripTextBox>(Documents(main)[0], "tstbSeparator").Text);
            main.Close();

            // A read-only settings file is read as it is.
            System.IO.File.SetAttributes(Serializer.ConfigurationFile, System.IO.FileAttributes.ReadOnly);
            Assert.Equal("GO", Serializer.LoadSettings().StatementSeparator);
            // Loading does not clear the read-only attribute.
            Assert.Equal(System.IO.FileAttributes.ReadOnly, System.IO.File.GetAttributes(Serializer.ConfigurationFile) & System.IO.FileAttributes.ReadOnly);
            // The attribute is cleared again so that later tests can delete the file.
            System.IO.File.SetAttributes(Serializer.ConfigurationFile, System.IO.FileAttributes.Normal);
        }

        [Fact]
        public void NavigatorOpensWindowsForItsConnectionAndObject()
        {
            Saved.Reset();
            QAMainForm main = Start();
            Navigator nav = UI.Field<Navigator>(main, "_Navigator");
            TreeView tree = UI.Field<TreeView>(nav, "tvObjects");
            UI.Field<ToolStripDropDownButton>(nav, "toolBtnConnect").DropDownItems[Saved.PG].PerformClick();
            // Waits for the single connection root and an idle loader before searching the tree.
            Assert.True(UI.WaitFor(() => tree.Nodes.Count == 1 && !UI.Field<System.ComponentModel.BackgroundWorker>(nav, "backgroundWorker").IsBusy));
            Assert.Equal("PG test [127.0.0.1 - esql_test]", tree.Nodes[0].Text);
            // The customer table is found by the DBTable object in the node's Tag rather than by
            // node name.
            tree.SelectedNode = Find(tree.Nodes, n => n.Tag is DBTable && ((DBTable)n.Tag).FullName == "public.customer");

            foreach (string item in new[] { "miTableNewQuery", "miTableOpenTable", "miTableCreateNewTable", "miTableEditTable", "miTableShowDetails" })
                MenuClick(nav, item);
            // Each item opens one document: New Query and Create New Table are titled with the
            // connection, Open Table with the table, and Edit Table with both.
            Assert.Equal(new[] { "[1] - PG test", "[2] - public.customer", "[3] - PG test (New Table)", "[4] - PG test (public.customer)" },
                Documents(main).Select(d => ((Form)d).Text).ToArray());
            DataGridView rows = UI.Field<DataGridView>(Documents(main)[1], "dgvTable");
            // The table's rows arrive after the window opens, so the check waits for at least
            // three.
            Assert.True(UI.WaitFor(() => rows.Rows.Count >= 3));
            Assert.Equal(5, UI.Field<DataTable>(Documents(main)[3], "_ColTable").Rows.Count);

            NavigatorDetails details = main.dockPanel.Contents.OfType<NavigatorDetails>().Single();
            // Show Details docks the details pane on the right.
            Assert.Equal(DockState.DockRight, details.DockState);
            ListView list = UI.Field<ListView>(details, "lvDetails");
            Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "FullName" && i.SubItems[1].Text == "public.customer");
            main.Close();
        }

        /// <summary>
        /// Checks each node before its children and returns the first match, or null when no node
        /// matches.
        /// </summary>
        public static TreeNode Find(TreeNodeCollection nodes, Func<TreeNode, bool> match)
        {
            foreach (TreeNode n in nodes)
            {
                if (match(n)) return n;
                TreeNode found = Find(n.Nodes, match);
                if (found != null) return found;
            }
            return null;
        }

        static void MenuClick(Form form, string item)
        {
            // The item is found as a field of the given form and clicked even if its menu is
            // closed; DoEvents then runs the work it queued.
            UI.Field<ToolStripMenuItem>(form, item).PerformClick();
            Application.DoEvents();
        }
    }
}

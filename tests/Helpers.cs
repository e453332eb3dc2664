using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUAVAREL.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAVAREL.Tests
{
    /// <summary>
    /// The test databases that scripts/databases.sh makes, saved as the program saves connections.
    /// </summary>
    public static class Saved
    {
        public const string PG = "PG test", Maria = "MariaDB test", SQLite = "SQLite test";
        public static readonly string SQLiteFile = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../data/esql_test.db"));
        public static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
        {
            { PG, "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=esql_test;Uid=esql;Pwd=esql" },
            { Maria, "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=esql_test;Option=67108864;Uid=esql;Pwd=esql" },
            { SQLite, "Driver={SQLite3};Database=" + SQLiteFile },
        };

        /// <summary>Runs the statements in one transaction on a connection of their own, as the navigator's rename does.</summary>
        public static void RunInOneTransaction(string cxn, IEnumerable<string> statements)
        {
            using (DatabaseAccess da = new DatabaseAccess(cxn))
            {
                da.KeepConnectionOpen = true;
                da.StartTransaction();
                foreach (string sql in statements) da.ExecuteNonQuery(sql);
                da.CommitTransaction();
            }
        }

        /// <summary>Writes the .cxn file beside the runner with the three test connections only.</summary>
        public static void Reset()
        {
            DatabaseConnections cxns = new DatabaseConnections();
            foreach (KeyValuePair<string, string> kv in Strings)
                cxns.Connections.Add(new ConnectionItem { ConnectionName = kv.Key, ConnectionString = EncryptorDecryptor.Encrypt(kv.Value), ConnectionType = ConnectionType.ODBC });
            Assert.True(CxnSerializer.SaveToFile(CxnSerializer.ConnectionFile, cxns));
        }
    }

    /// <summary>
    /// Tests that start from the program's start: saved test connections, default settings, the main window.
    /// </summary>
    public abstract class MainWindowTests : IDisposable
    {
        protected readonly QUAVAREL.EssentialSQL.QAMainForm main;

        protected MainWindowTests()
        {
            Saved.Reset();
            File.Delete(QUAVAREL.EssentialSQL.Utils.Serializer.ConfigurationFile);
            main = ProgramTests.Start();
        }

        public void Dispose()
        {
            main.Close();
        }
    }

    public static class UI
    {
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Click(object form, string button)
        {
            // Focus moves to the button as a user's click moves it.
            Field<Button>(form, button).Focus();
            Field<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action and answers every message box it shows; gives the boxes' texts.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> shown = new List<string>();
            Drive(action, f => { if (!IsMessageBox(f)) return false; shown.Add(Field<string>(f, "msgbox_text")); f.DialogResult = answer; return true; });
            return shown;
        }

        /// <summary>
        /// Runs the action; every 50 ms the handlers are tried in turn on each open form, the first
        /// one until it acts on a form (returns true), then the next; the last keeps acting.
        /// </summary>
        public static void Drive(Action action, params Func<Form, bool>[] handlers)
        {
            int step = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                    if (f.Visible && handlers[step](f) && step < handlers.Length - 1) { step++; break; }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>A handler that clicks the named button on the form with that title.</summary>
        public static Func<Form, bool> Press(string title, string button)
        {
            return f =>
            {
                if (f.Text != title) return false;
                // Posted, so a dialog that the click opens runs outside the timer's tick. A button
                // is found by its name, or by its text in a dialog of Mono's own.
                Button b = All(f).OfType<Button>().First(x => x.Name == button || x.Text.Replace("&", "") == button);
                f.BeginInvoke((Action)b.PerformClick);
                return true;
            };
        }

        /// <summary>Pumps messages until the condition holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Raises the item's menu's ItemClicked, as a click on the shown menu does.</summary>
        public static void Pick(ToolStripItem item)
        {
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
        }

        /// <summary>Answers a Save As dialog with the path.</summary>
        public static Func<Form, bool> SaveAs(string path)
        {
            return f =>
            {
                if (f.Text != "Save As") return false;
                ComboBox name = All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = path;
                return Press("Save As", "Save")(f);
            };
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c)) yield return child;
            }
        }

        /// <summary>
        /// Runs xdotool, as a user's keys and clicks reach the program, in a message loop of the
        /// program's kind (Mono's DoEvents hands key messages to their window without the forms'
        /// key processing: Tab, Enter, shortcuts). The loop ends 300 ms after xdotool does, once no
        /// modal dialog is open; what reaches Application.ThreadException meanwhile fails the test.
        /// </summary>
        public static void XDo(string args)
        {
            List<Exception> errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler record = (sender, e) => errors.Add(e.Exception);
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            using (Timer timer = new Timer { Interval = 20 })
            {
                DateTime end = DateTime.MaxValue;
                timer.Tick += delegate
                {
                    if (end == DateTime.MaxValue && p.HasExited) end = DateTime.Now.AddMilliseconds(300);
                    if (DateTime.Now < end || Application.OpenForms.Cast().Any(f => f.Visible && f.Modal)) return;
                    timer.Stop();
                    typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostQuitMessage", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { 0 });
                };
                timer.Start();
                Application.ThreadException += record;
                try { Application.Run(new ApplicationContext()); }
                finally { Application.ThreadException -= record; }
            }
            Assert.Empty(errors);
        }

        /// <summary>A click at the point of the control (button 3: a right click).</summary>
        public static void ClickAt(Control control, int x, int y, int button = 1)
        {
            XDo("mousemove --sync --window " + control.Handle + " " + x + " " + y + " click " + button);
        }

        /// <summary>A click in the middle of a tool strip or menu item.</summary>
        public static void ClickItem(ToolStripItem item, int button = 1)
        {
            ClickAt(item.Owner, item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2, button);
        }

        /// <summary>Keys by their X names ("Tab", "ctrl+f", "F5"), pressed one after another.</summary>
        public static void Keys(string keys)
        {
            XDo("key --delay 50 " + keys);
        }

        public static void Type(string text)
        {
            XDo("type --delay 30 -- \"" + text.Replace("\"", "\\\"") + "\"");
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}

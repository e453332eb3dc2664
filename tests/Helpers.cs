using System;
using System.Collections.Generic;
using System.IO;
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

        /// <summary>Writes the .cxn file beside the runner with the three test connections only.</summary>
        public static void Reset()
        {
            DatabaseConnections cxns = new DatabaseConnections();
            foreach (KeyValuePair<string, string> kv in Strings)
                cxns.Connections.Add(new ConnectionItem { ConnectionName = kv.Key, ConnectionString = EncryptorDecryptor.Encrypt(kv.Value), ConnectionType = ConnectionType.ODBC });
            Assert.True(CxnSerializer.SaveToFile(CxnSerializer.ConnectionFile, cxns));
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
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    shown.Add(Field<string>(f, "msgbox_text"));
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}

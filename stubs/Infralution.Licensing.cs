// Stand-in for the Infralution licensing library and its activation server, which no registry serves.
// The licence check stays in force: no licence is ever found or activated here, so the program runs
// as a trial; the evaluation dialog counts the trial from the first run recorded in the registry.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infralution.Licensing
{
    public class AuthenticatedLicense
    {
    }

    public class AuthenticatedLicenseProvider
    {
        /// <summary>
        /// Finds no valid licence: the stand-in has no licence server to authenticate one.
        /// </summary>
        public AuthenticatedLicense GetLicense(string parameters, string licenseFile, bool showErrors)
        {
            return null;
        }
    }

    /// <summary>
    /// Records the first run of the program in the current user's registry.
    /// </summary>
    public class RegistryEvaluationMonitor
    {
        const string KeyName = @"Software\Infralution\Evaluation";
        readonly DateTime _FirstUseDate;

        public RegistryEvaluationMonitor(string password)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                long ticks;
                if (!long.TryParse(Convert.ToString(key.GetValue(password)), out ticks))
                {
                    ticks = DateTime.Today.Ticks;
                    key.SetValue(password, ticks.ToString());
                }
                _FirstUseDate = new DateTime(ticks);
            }
        }

        public int DaysInUse { get { return (int)(DateTime.Today - _FirstUseDate).TotalDays; } }
    }

    static class Dialogs
    {
        /// <summary>A fixed, centred dialog 380 wide.</summary>
        internal static Form New(string title, int height)
        {
            return new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                MaximizeBox = false,
                MinimizeBox = false,
                ClientSize = new Size(380, height),
            };
        }
    }

    public enum EvaluationDialogResult { Exit, Evaluate, Activate }

    /// <summary>
    /// Tells how many trial days are left; Evaluate is offered only while the trial lasts.
    /// </summary>
    public class EvaluationDialog
    {
        readonly RegistryEvaluationMonitor _Monitor;

        public EvaluationDialog(RegistryEvaluationMonitor monitor)
        {
            _Monitor = monitor;
        }

        public int TrialDays { get; set; }
        public int ExtendedTrialDays { get; set; }

        /// <summary>
        /// A clock set before the first recorded run leaves no days.
        /// </summary>
        int DaysLeft { get { return _Monitor.DaysInUse < 0 ? 0 : Math.Max(0, TrialDays + ExtendedTrialDays - _Monitor.DaysInUse); } }

        public EvaluationDialogResult ShowDialog()
        {
            EvaluationDialogResult result = EvaluationDialogResult.Exit;
            using (Form form = Dialogs.New("Evaluation", 110))
            {
                Label days = new Label { Name = "lblDays", AutoSize = false, Bounds = new Rectangle(12, 12, 356, 50) };
                days.Text = DaysLeft > 0
                    ? string.Format("You have {0} day(s) left to evaluate this product.", DaysLeft)
                    : "Your evaluation period has expired. Please activate the product to continue.";
                form.Controls.Add(days);
                int x = 12;
                foreach (EvaluationDialogResult choice in new[] { EvaluationDialogResult.Evaluate, EvaluationDialogResult.Activate, EvaluationDialogResult.Exit })
                {
                    EvaluationDialogResult chosen = choice;
                    Button button = new Button { Name = "btn" + choice, Text = choice.ToString(), Bounds = new Rectangle(x, 72, 110, 26) };
                    button.Enabled = choice != EvaluationDialogResult.Evaluate || DaysLeft > 0;
                    button.Click += delegate { result = chosen; form.Close(); };
                    form.Controls.Add(button);
                    x += 122;
                }
                form.ShowDialog();
            }
            return result;
        }
    }

    /// <summary>
    /// Takes a licence key; the activation server stand-in refuses every key.
    /// </summary>
    public class AuthenticatedLicenseInstallForm
    {
        public AuthenticatedLicense ShowDialog(string licenseFile, AuthenticatedLicense currentLicense)
        {
            using (Form form = Dialogs.New("Activate License", 90))
            {
                form.Controls.Add(new Label { Text = "License key:", Bounds = new Rectangle(12, 15, 80, 20) });
                TextBox key = new TextBox { Name = "tbKey", Bounds = new Rectangle(95, 12, 273, 20) };
                form.Controls.Add(key);
                Button activate = new Button { Name = "btnActivate", Text = "Activate", Bounds = new Rectangle(176, 52, 90, 26) };
                activate.Click += delegate
                {
                    MessageBox.Show(form, "The license server refused the activation of this key.", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    form.Close();
                };
                Button cancel = new Button { Name = "btnCancel", Text = "Cancel", Bounds = new Rectangle(278, 52, 90, 26), DialogResult = DialogResult.Cancel };
                form.Controls.Add(activate);
                form.Controls.Add(cancel);
                form.AcceptButton = activate;
                form.CancelButton = cancel;
                form.ShowDialog();
            }
            return null;
        }
    }
}

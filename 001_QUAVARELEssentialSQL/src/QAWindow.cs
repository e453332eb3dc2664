/*
 * Runs SQL typed into a syntax editor against a database connection chosen from a toolbar combo,
 * and shows what comes back. A run starts on a BackgroundWorker: Execute splits the text on the
 * optional separator and sends each piece to a non-query or a DataSet call according to its first
 * keyword. Each result table becomes a grid or a padded text block on the Results page, and counts
 * and errors go to the Messages page. Changes to the form's controls made during a run pass
 * through small helpers that Invoke onto the UI thread when needed and swallow exceptions. Context
 * menus then copy, save, print or preview the results, and fields shared across these paths hold
 * the open DatabaseAccess, the run timer and the print state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using WeifenLuo.WinFormsUI.Docking;
using QUAVAREL.Database;
using QUAVAREL.EssentialSQL.Utils;
using QUAVAREL.EssentialSQL.Preferences;
using ActiproSoftware.SyntaxEditor;
using System.IO;

namespace QUAVAREL.EssentialSQL
{
    /// <summary>
    /// The constructor builds the designer layout first, then loads connections and settings,
    /// captures the spinner image and wires the worker; later steps read controls that
    /// InitializeComponent creates.
    /// </summary>
    public class QAWindow : DockContent
    {
        /// <summary>
        /// Subscribers receive the trimmed separator text from tstbSeparator_Leave.
        /// </summary>
        public event SeparatorChangedHandler SeparatorChanged;
        /// <summary>
        /// Loaded once in the constructor; it supplies the separator's starting text and the value
        /// that later edits are compared against.
        /// </summary>
        ESQLSettings _Settings;
        public delegate void SeparatorChangedHandler(object sender, string NewSeparator);
        /// <summary>
        /// With no subscribers this does nothing.
        /// </summary>
        protected virtual void OnSeparatorChanged(string NewSeparator)
        {
            if (SeparatorChanged != null)
                SeparatorChanged(this, NewSeparator);
        }

        public QAWindow()
        {
            InitializeComponent();
           try
            {
                // The path is relative, and any failure to load it is ignored so the window still
                // opens.
                seQueryEditor.LoadLanguageFromXml("SyntaxFiles\\SQL.xml", 0);
            }
            catch { }
            // Connection is still null here, so SetConnection matches nothing and the title keeps
            // its designer text.
            LoadConnections();
            // Not running: Run and the connection combo are enabled and Cancel is disabled.
            SetEnables(false);
            _Settings = Utils.Serializer.LoadSettings();
            tsLblStatus.Text = "";
            SetRowsVisible(false);
            // The designer's label image is kept before it is cleared, so Execute can show it as
            // the busy indicator.
            SpinnerImage = tsLblStatus.Image;
            SetStatusImage(null);
            // ProgressChanged is wired but its handler is empty; only DoWork and
            // RunWorkerCompleted do work.
            bgwExecute.DoWork += new DoWorkEventHandler(bgwExecute_DoWork);
            bgwExecute.ProgressChanged += new ProgressChangedEventHandler(bgwExecute_ProgressChanged);
            bgwExecute.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwExecute_RunWorkerCompleted);

            // The strip stays hidden in this window and is handed out through MainToolStrip.
            tsChildWindow.Visible = false;
            // Mono sizes the separator box to its text box, which it makes 1 pixel wide; the text
            // box keeps the box's designed width.
            tstbSeparator.TextBox.MinimumSize = new Size(100, 0);
            // TextChanged is wired to tstbSeparator_Leave, so this assignment runs it; the text
            // equals the setting, so no SeparatorChanged is raised.
            tstbSeparator.Text = _Settings.StatementSeparator;
            // The designer sets Checked before it attaches CheckedChanged, so the handler is
            // called once here to sync the text box's Enabled state.
            tsbUseSeparator_CheckedChanged(null, null);

        }
        /// <summary>
        /// Selects the first connection item whose name matches case-insensitively and skips the
        /// two command strings; a null or unknown name leaves the selection unchanged. Setting
        /// SelectedItem raises SelectedIndexChanged, which then sets Connection.
        /// </summary>
        public void SetConnection(string cxnName)
        {
            foreach (object obj in tscbConnections.Items)
            {
                QUAVAREL.Database.DatabaseConnectionItem Cxn = obj as QUAVAREL.Database.DatabaseConnectionItem;
                if (Cxn == null)
                    continue;

                if (Cxn.ConnectionName.Equals(cxnName, StringComparison.OrdinalIgnoreCase))
                {
                    tscbConnections.SelectedItem = obj;
                    break;
                }
            }
        }

        #region Properties
        /// <summary>
        /// Name of the selected connection; the title and the DatabaseAccess are built from it.
        /// </summary>
        private string _Connection;

        /// <summary>
        /// Setting the name closes and disposes the previous DatabaseAccess, retitles the window
        /// and opens a new DatabaseAccess, swallowing any error in either step.
        /// </summary>
        private string Connection
        {
            get
            {
                return _Connection;
            }
            set 
            {
                _Connection = value;
                try
                {
                    if (DBAxs != null)
                    {
                        DBAxs.CloseConnection();
                        DBAxs.Dispose();
                    }
                }
                catch { }
                try
                {
                    // The title is rebuilt from WindowNumber each time, so with window 2 and
                    // connection "Prod" it reads "[2] - Prod" whatever it said before.
                    this.Text = "[" + WindowNumber.ToString() + "] - " + _Connection;
                    DBAxs = new DatabaseAccess(_Connection);
                    DBAxs.CommandTimeout = 0;
                }
                catch { }
            }
        }
        /// <summary>
        /// Replaces the whole editor text.
        /// </summary>
        public void SetQueryText(string sql)
        {
            seQueryEditor.Text = sql;
        }
        public System.Drawing.Font EditorFont
        {
            get { return seQueryEditor.Font; }
            set { seQueryEditor.Font = value; }
        }

        /// <summary>
        /// Used for grid cell text, the text-result font size and grid printing; text mode reads
        /// ResultFont.Size, so a value is expected before such a run.
        /// </summary>
        private System.Drawing.Font _ResultFont;
        public System.Drawing.Font ResultFont
        {
            get { return _ResultFont; }
            set { _ResultFont = value; }
        }

        private int _WindowNumber = 0;
        public int WindowNumber
        {
            get { return  _WindowNumber; }
            // The number is prepended to whatever the title is at that moment, for example "[1] -
            // No Connection" on a new window.
            set
            { 
                _WindowNumber = value;
                this.Text = "[" + _WindowNumber.ToString() + "] - " + this.Text; 
            }
        }
        /// <summary>
        /// Gives callers the window's own toolbar, which the constructor hides.
        /// </summary>
        public System.Windows.Forms.ToolStrip MainToolStrip
        {
            get { return tsChildWindow; }
        }

        #endregion

        #region Connection Items
        /// <summary>
        /// Rebuilds the combo: every available connection item first, then the two command strings,
        /// then the current connection is reselected by name. If loading fails after Clear, the
        /// list may be left empty or partial and a message box reports it.
        /// </summary>
        private void LoadConnections()
        {
            try
            {
                System.Collections.Generic.List<DatabaseConnectionItem> list = ConnectionInformation.GetAvailableDatabaseConnectionList();
                tscbConnections.Items.Clear();
                foreach (DatabaseConnectionItem Item in list)
                {
                    tscbConnections.Items.Add(Item);
                }
                tscbConnections.Items.Add("Manage Connections...");
                tscbConnections.Items.Add("Refresh Connections...");
                // Clear dropped the selection, so the current connection is looked up again by
                // name.
                SetConnection(Connection);

            }
            catch(Exception ex)
            {
                MessageBox.Show("Error loading connections." + Environment.NewLine + ex.Message, "Invalid Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A non-connection entry is a command: "Manage..." opens the dialog modally and then
        /// reloads, and any other command only reloads. Reloading replaces the command selection
        /// with the current connection.
        /// </summary>
        private void tscbConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Connection items come back as DatabaseConnectionItem, the two command strings as
            // null.
            DatabaseConnectionItem Item = tscbConnections.SelectedItem as DatabaseConnectionItem;
            if (Item == null)
            {
                // Command
                // The combo's text, not sender.ToString(), which Mono gives as the control's type.
                if (tscbConnections.Text.StartsWith("manage", StringComparison.OrdinalIgnoreCase))
                {
                    ConnectionsForm frmCondifg = new ConnectionsForm();
                    frmCondifg.ShowDialog();
                }
                LoadConnections();
            }
            else
                Connection = Convert.ToString(Item.ConnectionName);
        }
        /// <summary>
        /// Opens the same dialog as the combo command but does not reload the list afterwards.
        /// </summary>
        private void ManageConnections_Click(object sender, EventArgs e)
        {
            ConnectionsForm frmCondifg = new ConnectionsForm();
            frmCondifg.ShowDialog();
        }
        private void RefreshConnections_Click(object sender, EventArgs e)
        {
            LoadConnections();
        }
        #endregion

        #region Privates
        /// <summary>
        /// While running, only Cancel is enabled; locking the combo keeps the connection from being
        /// replaced mid-run.
        /// </summary>
        private void SetEnables(bool running)
        {
            ToolStripEnableControl(tsbtnCancel, running);
            ToolStripEnableControl(tsbtnRunQuery, !running);
            ToolStripEnableControl(tscbConnections, !running);
        }
        /// <summary>
        /// Adds a result control to the Results page on the UI thread. BringToFront moves it to
        /// index 0, which WinForms docks last, so top-docked results stack downward in the order
        /// they were added.
        /// </summary>
        private void AddResultGrid(Control ctl)
        {
            try
            {
                if (tabPageResults.InvokeRequired)
                {
                    tabPageResults.Invoke(new ReslutsGridDelegate(AddResultGrid), new object[] { ctl });
                }
                else
                {
                    tabPageResults.Controls.Add(ctl);
                    ctl.BringToFront();
                }
            }
            catch { }
        }
        /// <summary>
        /// Removes the previous run's result controls before a new run adds its own.
        /// </summary>
        private void ClearResults()
        {
            try
            {
                if (tabPageResults.InvokeRequired)
                {
                    tabPageResults.Invoke(new VoidInOutDelegate(ClearResults), new object[] { });
                }
                else
                {
                    tabPageResults.Controls.Clear();
                }
            }
            catch { }
        }

        /// <summary>
        /// Index 0 is the Results page when it is present; if SetResultsPane removed it, Messages
        /// sits at index 0 and is selected instead.
        /// </summary>
        private void SetResultsTabActive()
        {
            try
            {
                if (tabResults.InvokeRequired)
                {
                    tabResults.Invoke(new VoidInOutDelegate(SetResultsTabActive), new object[] { });
                }
                else
                {
                    tabResults.SelectedIndex = 0;
                }
            }
            catch { }
        }
        private void EnableControl(Control ctl, bool enabled)
        {
            try
            {
                if (ctl.InvokeRequired)
                {
                    ctl.Invoke(new ControlEnablerDelegate(EnableControl), new object[] { ctl, enabled });
                }
                else
                {
                    ctl.Enabled = enabled;
                }
            }
            catch { }
        }
        #region ToolStrip Items
        /// <summary>
        /// ToolStripItem is not a Control and has no InvokeRequired, so the owning strip decides
        /// whether to marshal.
        /// </summary>
        private void ToolStripEnableControl(ToolStripItem ctl, bool enabled)
        {
            try
            {
                if (tsChildWindow.InvokeRequired)
                {
                    tsChildWindow.Invoke(new TStripControlEnablerDelegate(ToolStripEnableControl), new object[] { ctl, enabled });
                }
                else
                {
                    ctl.Enabled = enabled;
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// A null image clears the label's icon.
        /// </summary>
        private void SetStatusImage(System.Drawing.Image img)
        {
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new SetImageDelegate(SetStatusImage), new object[] { img });
                }
                else
                {
                    tsLblStatus.Image = img;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows elapsed time as total hours, minutes and seconds; days are folded into hours, so 1
        /// day 2:03:04 shows "26:03:04", and the hours field may grow past two digits.
        /// </summary>
        private void SetProcesstime(TimeSpan TS)
        {
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new ProcessTimeDelegate(SetProcesstime), new object[] { TS });
                }
                else
                {
                    int iTotalHours = (TS.Days * 24) + TS.Hours;
                    tsblblTime.Text = string.Format("{0:00}:{1:00}:{2:00}", iTotalHours, TS.Minutes, TS.Seconds);
                }
            }
            catch { }
        }
        /// <summary>
        /// True puts Results back at index 0 only if it is missing, so repeated calls add no
        /// duplicates; false removes it, which hides results when a run only executed non-queries.
        /// </summary>
        private void SetResultsPane(bool TorF)
        {
            try
            {
                if (tabResults.InvokeRequired)
                {
                    tabResults.Invoke(new BooleanControlDelegate(SetResultsPane), new object[] { TorF });
                }
                else
                {
                    if (TorF)
                    {
                        if (!tabResults.TabPages.Contains(tabPageResults))
                            tabResults.TabPages.Insert(0, tabPageResults);
                    }
                    else
                    {
                        tabResults.TabPages.Remove(tabPageResults);
                    }
                }
            }
            catch { }
        }
        private void SetRowsVisible(bool TorF)
        {
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new BooleanControlDelegate(SetRowsVisible), new object[] { TorF });
                }
                else
                {
                    // Hides or shows the row-count label.
                    tsblblRows.Visible = TorF;
                }
            }
            catch { }
        }
        private void SetStatusLabel(string msg)
        {
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new StatusLabelDelegate(SetStatusLabel), new object[] { msg });
                }
                else
                {
                    tsLblStatus.Text = msg;
                }
            }
            catch { }
        }
        /// <summary>
        /// An empty count shows " Rows"; Execute resets it this way and hides the label.
        /// </summary>
        private void SetRowsText(string iRows)
        {
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new StatusLabelDelegate(SetRowsText), new object[] { iRows });
                }
                else
                {
                    tsblblRows.Text = iRows + " Rows";
                }
            }
            catch { }
        }

        /// <summary>
        /// With Clear the box is emptied and msg is appended without a newline, which Execute uses
        /// to blank it with ""; without Clear msg is appended followed by a newline.
        /// </summary>
        private void SetOutputMessage(string msg, bool Clear)
        {
            try
            {
                if (rtbResults.InvokeRequired)
                {
                    rtbResults.Invoke(new OutputMessageDelegate(SetOutputMessage), new object[] { msg, Clear });
                }
                else
                {
                    if(Clear)
                        rtbResults.Clear();
                    rtbResults.AppendText(msg);
                    if(!Clear)
                        rtbResults.AppendText(Environment.NewLine);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the editor text on the UI thread, marshalling through Invoke when called from
        /// the worker; any exception yields null.
        /// </summary>
        private string GetQueryString()
        {
            try
            {
                if (seQueryEditor.InvokeRequired)
                {
                    GetQueryDelegate del = new GetQueryDelegate(GetQueryString);
                    return (string)seQueryEditor.Invoke(del, new object[] { });
                }
                else
                {
                    // A selection is returned as is and runs alone; otherwise the whole text is
                    // trimmed and run.
                    if (seQueryEditor.Document.CurrentView.SelectedText.Length > 0)
                        return seQueryEditor.Document.CurrentView.SelectedText;
                    else
                        return seQueryEditor.Text.Trim();
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Reads a toolbar button's Checked state on the UI thread, returning the value through
        /// Invoke.
        /// </summary>
        private bool GetToolStripButtonChecked(ToolStripButton ctl)
        {
            if (tsChildWindow.InvokeRequired)
            {
                GetToolStripCheckedValueDelegate del = new GetToolStripCheckedValueDelegate(GetToolStripButtonChecked);
                return (bool)tsChildWindow.Invoke(del, new object[] { ctl });
            }
            else
            {
                return ctl.Checked;
            }
        }
        /// <summary>
        /// Reads the separator box text on the UI thread; it is not trimmed here.
        /// </summary>
        private string GetToolStripTBText(ToolStripTextBox ctl)
        {
            if (tsChildWindow.InvokeRequired)
            {
                ToolStripTextBoxDelegate del = new ToolStripTextBoxDelegate(GetToolStripTBText);
                return (string)tsChildWindow.Invoke(del, new object[] { ctl });
            }
            else
            {
                return ctl.Text;
            }
        }
        /// <summary>
        /// Refuses to start until a connection has been chosen. The run controls are disabled
        /// inside DoWork rather than here.
        /// </summary>
        private void StartProcessing()
        {
            if(DBAxs == null)
            {
                MessageBox.Show("Please select a connection before executing query.", "Invalid Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            seQueryEditor.Focus();

            bgwExecute.RunWorkerAsync();
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the UI thread. It stops the clock, shows the final time,
        /// re-enables Run, and drops the timer so the next DoWork creates a fresh one.
        /// </summary>
        private void bgwExecute_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            executionTimer.Enabled = false;
            SetProcesstime(System.DateTime.Now.Subtract(dtStart));
            SetEnables(false);
            executionTimer.Dispose();
            executionTimer = null;
            // Cancelled reflects the e.Cancel value set at the end of DoWork.
            if (e.Cancelled)
                SetStatusLabel("Query Cancelled.");
        }

        private void bgwExecute_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Order matters: controls are locked and old results cleared before the clock starts,
        /// dtStart is set before the timer is enabled, and the Results tab is selected only after
        /// every statement has run.
        /// </summary>
        private void bgwExecute_DoWork(object sender, DoWorkEventArgs e)
        {
            SetEnables(true);
            ClearResults();
            // System.Timers.Timer raises Elapsed on a pool thread, which is why SetProcesstime
            // marshals.
            executionTimer = new System.Timers.Timer();
            executionTimer.Interval = 1000;
            executionTimer.AutoReset = true;
            executionTimer.Elapsed += new ElapsedEventHandler(executionTimer_Elapsed);
            dtStart = System.DateTime.Now;
            executionTimer.Enabled = true;
            Execute();
            SetResultsTabActive();
            // CancelAsync only sets CancellationPending; Execute does not poll it, so here the
            // flag just marks the finished run as cancelled.
            e.Cancel = bgwExecute.CancellationPending;
        }
        private void executionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SetProcesstime(System.DateTime.Now.Subtract(dtStart));
        }
        /// <summary>
        /// Runs the editor text one piece at a time and stops at the first exception, reporting it
        /// on the Messages page.
        /// </summary>
        public void Execute()
        {
            SetOutputMessage("", true);
            SetRowsText("");
            SetRowsVisible(false);
            SetProcesstime(new TimeSpan(0));

            string sql = GetQueryString();
            sql = sql.Trim();
            string[] ssql;
            string tstatement;
            bool bExec = false;
            string sStatement;
            // The separator is matched as a plain, case-sensitive substring and empty pieces are
            // dropped. With separator "GO", "select 1 GO select 2" yields "select 1 " and " select
            // 2"; the match can fall anywhere, not only on its own line.
            if (GetToolStripButtonChecked(tsbUseSeparator) == true)
            {
                string sep = GetToolStripTBText(tstbSeparator);

                ssql = sql.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                // With the separator off, the whole text is sent as one statement.
                ssql = new string[] { sql };
            }
            // Counts pieces before blank ones are skipped, and ExecuteQuery reads it to choose the
            // docking. With separator ";", "select 1; ;" gives two pieces, so the single result
            // docks Top instead of Fill.
            StatementCount = ssql.Length;
            // Reset per run; ExecuteQuery adds each table's rows to it.
            iTotalRows = 0;

            SetStatusImage(SpinnerImage);

            try
            {
                bExec = false;
                // sStatement keeps its surrounding whitespace; only the test uses the trimmed
                // copy.
                foreach (string statement in ssql)
                {
                    sStatement = statement;
                    tstatement = sStatement.Trim();
                    if (tstatement.Length == 0)
                        continue;
                    
                    // The first keyword is tested case-insensitively. DELETE, UPDATE, INSERT,
                    // CREATE and ALTER run as non-queries; anything else, such as SELECT, DROP or
                    // text starting with a "--" comment, goes to ExecuteQuery.
                    if(tstatement.ToUpper().StartsWith("DELETE") || tstatement.ToUpper().StartsWith("UPDATE") || tstatement.ToUpper().StartsWith("INSERT") || tstatement.ToUpper().StartsWith("CREATE") || tstatement.ToUpper().StartsWith("ALTER"))
                    {
                        ExecNonQuery(sStatement);
                    }
                    else
                    {
                        ExecuteQuery(sStatement);
                        // Once any query has run, bExec stays true, so later non-queries keep the
                        // Results page visible.
                        bExec = true;
                    }

                    SetResultsPane(bExec);

                }
                // Reached only when every piece ran without throwing.
                Image imgCheck = imageList.Images["OK"];
                SetStatusImage(imgCheck);
            }
            catch (Exception ex)
            {
                // Any exception from a statement ends the loop; the remaining pieces do not run.
                SetStatusImage(imageList.Images["Error"]);
                SetStatusLabel("Error - See Messages for more details.");
                SetOutputMessage(ex.Message, false);
                SetOutputMessage("***************************************", false);

                // The count includes blank pieces that were skipped.
                if (ssql.Length == 1)
                    SetOutputMessage("Executed as one statement.", false);
                else
                    SetOutputMessage(string.Format("Tried to execute as {0} statements.", ssql.Length), false);

                // Every piece is listed, numbered from 1 and trimmed, including ones that already
                // ran before the failure.
                for (int i = 0; i < ssql.Length; i++)
                    SetOutputMessage(Environment.NewLine + "Statement " + (i + 1).ToString() + ":" + Environment.NewLine + ssql[i].Trim(), false);
            }
        }
        /// <summary>
        /// Opens the connection on first use with KeepConnectionOpen, so later statements in the
        /// run reuse it.
        /// </summary>
        private void ExecNonQuery(string sql)
        {
            int iRows = 0;
            if (DBAxs.CXN == null || DBAxs.CXN.State != ConnectionState.Open)
            {
                DBAxs.KeepConnectionOpen = true;
                DBAxs.OpenConnection();
                SetStatusLabel("Connecting...");
            }
            SetStatusLabel("Executing...");
            iRows = DBAxs.ExecuteNonQuery(sql);
            SetStatusLabel("Statement executed successfully.");
            // A negative count is shown as 0, so -1 prints "0 Records effected.".
            SetOutputMessage((iRows < 0 ? "0" : iRows.ToString()) + " Records effected.", false);
        }

        /// <summary>
        /// Runs one statement into a DataSet and adds a grid or a text block for each table. Row
        /// counts add to the run total, and the status bar shows that total when it finishes.
        /// </summary>
        public void ExecuteQuery(string sql)
        {
            if (DBAxs.CXN == null || DBAxs.CXN.State != ConnectionState.Open)
            {
                DBAxs.KeepConnectionOpen = true;
                DBAxs.OpenConnection();
                SetStatusLabel("Connecting...");
            }
            
            SetStatusLabel("Executing...");
            DSResults = DBAxs.GetDataset(sql);
            SetStatusLabel("Statement executed successfully.");
            DataGridView dgv;
            RichTextBoxPrintCtrl rtbtxt;
            StringBuilder sb;
            int[] size;
            int j;
            int iTableRows;            
            // A statement can return several tables, and each one gets its own result control and
            // "Records." line.
            foreach (DataTable dt in DSResults.Tables)
            {
                iTableRows = dt.Rows.Count;
                iTotalRows = iTotalRows + iTableRows;
                SetOutputMessage(iTableRows + " Records.", false);
                // The output mode is read per table, so a toggle during a run affects only later
                // tables.
                if (GetToolStripButtonChecked(tsbResultsToGrid) == true)
                {
                    // During a run this executes on the worker thread; the new control reaches the
                    // page only through AddResultGrid, which marshals.
                    dgv = new DataGridView();
                    dgv.DefaultCellStyle.Font = ResultFont;
                    dgv.ContextMenuStrip = contextMenuResults;
                    dgv.DataSource = dt;
                    // A single statement fills the page; with several statements the results dock
                    // Top and stack.
                    if (StatementCount == 1)
                        dgv.Dock = DockStyle.Fill;
                    else
                        dgv.Dock = DockStyle.Top;
                    // Entering a grid switches the row count to that grid's rows; the total is
                    // restored only by the next run.
                    dgv.Enter += new EventHandler(DGV_Enter);
                    // Row header numbers are written once binding completes.
                    dgv.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DGV_DataBindingComplete);
                    dgv.AllowUserToResizeRows = false;
                    dgv.AllowUserToDeleteRows = false;
                    dgv.AllowUserToAddRows = false;
                    dgv.AllowUserToOrderColumns = true;
                    dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
                    dgv.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.DataError += new DataGridViewDataErrorEventHandler(DGV_DataError);
                    dgv.CellFormatting += new DataGridViewCellFormattingEventHandler(DGV_CellFormatting);
                    // Read-only, and null or DBNull cells display "NULL", while DGV_CellFormatting
                    // tints them yellow.
                    dgv.ReadOnly = true;
                    dgv.DefaultCellStyle.NullValue = "NULL";
                    dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                    AddResultGrid(dgv);
                }
                else
                {
                    // Builds a fixed-width table: each column's width is the longest of its values
                    // and its name, every cell is right-padded and followed by a space, and a dash
                    // row sits under the header.
                    sb = new StringBuilder();
                    rtbtxt = new RichTextBoxPrintCtrl();
                    rtbtxt.WordWrap = false;
                    // A monospaced font keeps the padded columns aligned; only the size is taken
                    // from ResultFont.
                    rtbtxt.Font = new System.Drawing.Font("Courier New", ResultFont.Size);
                    rtbtxt.ContextMenuStrip = contextMenuTextResults;
                    if (StatementCount == 1)
                        rtbtxt.Dock = DockStyle.Fill;
                    else
                    {
                        // Stacked text results get a fixed 150-pixel height.
                        rtbtxt.Height = 150;
                        rtbtxt.Dock = DockStyle.Top;
                    }
                    size = new int[dt.Columns.Count];
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Example: columns id and name with rows (1, "Al") and (22, "Bob") give
                        // value widths [2, 3]; the header pass below widens name to 4.
                        for (j = 0; j < size.Length; j++)
                        {
                            int len;
                            // Convert.ToString turns DBNull into an empty string, so nulls appear
                            // blank here rather than as "NULL".
                            len = Convert.ToString(dr[j]).Length;
                            if (size[j] < len)
                                size[j] = len;
                        }

                    }

                    // Continuing the example, the header line is "id name " and the dash line "--
                    // ---- ".
                    for (j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn col = dt.Columns[j];
                        if (col.ColumnName.Length > size[j])
                            size[j] = col.ColumnName.Length;

                        sb.Append(col.ColumnName.PadRight(size[j], ' '));
                        sb.Append(" ");
                    }
                    sb.Append(Environment.NewLine);

                    for (j = 0; j < size.Length; j++)
                    {
                        sb.Append("".PadRight(size[j], '-'));
                        sb.Append(" ");
                    }
                    sb.Append(Environment.NewLine);

                    foreach (DataRow dr in dt.Rows)
                    {
                        for (j = 0; j < dr.ItemArray.Length; j++)
                        {
                            // Values go through the same Convert.ToString as the width pass, so
                            // each cell fits its measured width, for example "22 Bob  ".
                            sb.Append(Convert.ToString(dr.ItemArray[j]).PadRight(size[j], ' '));
                            sb.Append(" ");
                        }
                        sb.Append(Environment.NewLine);
                    }

                    rtbtxt.Text = sb.ToString();
                    rtbtxt.ReadOnly = true;
                    AddResultGrid(rtbtxt);

                }


            }
            // Shows the total across all statements and tables of the run so far.
            SetRowsText(iTotalRows.ToString());
            SetRowsVisible(true);
            SetResultsPane(true);
        }
        /// <summary>
        /// Handling DataError replaces the grid's default error dialog; this handler does nothing,
        /// so bad cell values raise no message.
        /// </summary>
        private void DGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Only the background changes; the "NULL" text comes from
                // DefaultCellStyle.NullValue.
                if (e.Value == null || e.Value == DBNull.Value)
                    e.CellStyle.BackColor = System.Drawing.Color.LightYellow;
            }
            catch { }
        }
        /// <summary>
        /// Writes 1-based row numbers into the row headers once data is bound.
        /// </summary>
        private void DGV_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                row.HeaderCell.Value = (row.Index + 1).ToString();
            }
        }
        private void DGV_Enter(object sender, EventArgs e)
        {
            // AllowUserToAddRows is off, so the count has no extra new-row entry.
            SetRowsText(((DataGridView)sender).Rows.Count.ToString());
        }
        #endregion

        #region Events
        /// <summary>
        /// The Run SQL menu item carries the F5 shortcut; it and the toolbar button share this
        /// path.
        /// </summary>
        private void runSQLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartProcessing();
        }
        private void tsbtnRunQuery_Click(object sender, EventArgs e)
        {
            StartProcessing();
        }
        /// <summary>
        /// Sets the worker's cancel flag and asks DatabaseAccess to cancel the running command; the
        /// completion handler then sets the status text.
        /// </summary>
        private void tsbtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                bgwExecute.CancelAsync();
                DBAxs.Cancel();
                SetOutputMessage("Query Cancelled.", false);
            }
            catch { }
        }
        /// <summary>
        /// CheckOnClick has already toggled the clicked button, and this overrides it so exactly
        /// one output button stays checked. Clicking Grid while it is checked unchecks it, then
        /// this sets Text off and Grid on again.
        /// </summary>
        private void tsbOutputTypeClick(object sender, EventArgs e)
        {
            tsbResultsToText.Checked = (sender == tsbResultsToText);
            tsbResultsToGrid.Checked = !tsbResultsToText.Checked;
        }
        /// <summary>
        /// During a run, a No answer keeps the window open; otherwise the command is cancelled and
        /// the connection is closed with KeepConnectionOpen turned off.
        /// </summary>
        private void QAWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (bgwExecute.IsBusy)
                {
                    if (MessageBox.Show("Are you sure you want to close? A query is executing.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    DBAxs.Cancel();
                }
                if (DBAxs != null)
                {
                    DBAxs.KeepConnectionOpen = false;
                    DBAxs.CloseConnection();
                }
            }
            catch { }
        }

        private void contextMenuTextResults_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is hidden and pending messages are pumped before any dialog opens.
            contextMenuTextResults.Visible = false;
            Application.DoEvents();

            // Items are matched by identity; Copy and Select All act on the focused text result,
            // while Save and Print prompt once per text result.
            if (e.ClickedItem.Equals(miTextResultsPrint))
                PrintRTBResults();
            else if (e.ClickedItem.Equals(miTextResultsPrintPreview))
                PrintPreviewRTBResults();
            else if (e.ClickedItem.Equals(miTextResultsCopy))
                CopyRTBResults();
            else if (e.ClickedItem.Equals(miTextResultsSelectAll))
                SelectAllRTBResults();
            else if (e.ClickedItem.Equals(miTextResultsSave))
                SaveToFileRTBResults();
        }
        /// <summary>
        /// Prints each text result with its own print dialog. Controls are visited newest first,
        /// because AddResultGrid moves each new one to index 0.
        /// </summary>
        private void PrintRTBResults()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    RichTextBoxPrintCtrl rtb = (RichTextBoxPrintCtrl)ctl as RichTextBoxPrintCtrl;
                    if (rtb == null)
                        continue;

                    PrintRTBContents(rtb);
                }

            }
            catch (Exception)
            {
            }
        }
        private void PrintPreviewRTBResults()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    RichTextBoxPrintCtrl rtb = (RichTextBoxPrintCtrl)ctl as RichTextBoxPrintCtrl;
                    if (rtb == null)
                        continue;

                    PrintPreviewRTBContents(rtb);
                }

            }
            catch (Exception)
            {
            }
        }

        #region "RichTextBox Print routines"
        /// <summary>
        /// Resets the character offset to 0 before printing, so each print starts at the top of the
        /// text.
        /// </summary>
        private void PrintRTBContents(RichTextBoxPrintCtrl rtb)
        {
            PrintDocument docToPrint = new PrintDocument();
            docToPrint.PrintPage += new PrintPageEventHandler(this.DocumentToPrint_PrintPage);
            checkPrint = 0; 
            printDialog.Document = docToPrint;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // These fields are what DocumentToPrint_PrintPage reads, so they must be set
                // before Print starts raising pages.
                rtbPrinting = rtb; 
                printFont = rtb.Font;
                docToPrint.PrinterSettings = printDialog.PrinterSettings; 
                docToPrint.Print();
            }

        }
        /// <summary>
        /// Same setup as printing, but the document goes to the preview dialog.
        /// </summary>
        private void PrintPreviewRTBContents(RichTextBoxPrintCtrl rtb)
        {
            checkPrint = 0;
            PrintDocument docToPrint = new PrintDocument(); 
            docToPrint.PrintPage += new PrintPageEventHandler(this.DocumentToPrint_PrintPage); 
            // The preview prints the document once; printing it from the preview starts at the top again.
            docToPrint.BeginPrint += delegate { checkPrint = 0; };
            printDialog.Document = docToPrint;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                rtbPrinting = rtb; 
                printFont = rtb.Font; 
                docToPrint.PrinterSettings = printDialog.PrinterSettings;
                pPreviewDialog.Document = docToPrint;
                pPreviewDialog.ShowDialog();
            }
        }
        /// <summary>
        /// checkPrint holds the offset of the next character to print; Print's return becomes the
        /// next start, and pages continue while it is below TextLength. With 5000 characters and
        /// returns of 1800, 3600 and 5000, three pages print.
        /// </summary>
        private void DocumentToPrint_PrintPage(object sender, PrintPageEventArgs e)
        {
            checkPrint = rtbPrinting.Print(checkPrint, rtbPrinting.TextLength, e);
            if (checkPrint < rtbPrinting.TextLength)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }
        /// <summary>
        /// Asks for a file per text result and saves it as plain text; cancelling one dialog skips
        /// the rest.
        /// </summary>
        private void SaveToFileRTBResults()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    RichTextBoxPrintCtrl rtb = (RichTextBoxPrintCtrl)ctl as RichTextBoxPrintCtrl;
                    if (rtb == null)
                        continue;

                    saveFileDialog.DefaultExt = "txt";
                    saveFileDialog.Filter = "Text file|*.txt|All files|*.*";
                    if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        break;
                    string strFilename = saveFileDialog.FileName;
                    rtb.SaveFile(strFilename,  RichTextBoxStreamType.PlainText);
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Only the text result that has the focus is copied.
        /// </summary>
        private void CopyRTBResults()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    RichTextBoxPrintCtrl rtb = (RichTextBoxPrintCtrl)ctl as RichTextBoxPrintCtrl;
                    if (rtb == null)
                        continue;

                    if (rtb.Focused)
                        rtb.Copy();
                }

            }
            catch (Exception)
            {
            }
        }
        private void SelectAllRTBResults()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    RichTextBoxPrintCtrl rtb = (RichTextBoxPrintCtrl)ctl as RichTextBoxPrintCtrl;
                    if (rtb == null)
                        continue;

                    if (rtb.Focused)
                    {
                        rtb.SelectAll();
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same dispatch as the text menu, applied to result grids.
        /// </summary>
        private void contextMenuResults_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            contextMenuResults.Visible = false;
            Application.DoEvents();
            if (e.ClickedItem.Equals(miResultsPrint))
                PrintDataGrids();
            else if (e.ClickedItem.Equals(miResultsPrintPreview))
                PrintPreviewDataGrids();
            else if (e.ClickedItem.Equals(miResultsCopy))
                CopySelectedResults();
            else if (e.ClickedItem.Equals(miResultsSelectAll))
                ResultsSelectAll();
            else if (e.ClickedItem.Equals(miResultsSave))
                ResultsSaveToFile();
        }
        /// <summary>
        /// Writes each grid as comma-separated text after its own save dialog; cancelling stops the
        /// remaining grids. The header uses column Names, and values are written unquoted.
        /// </summary>
        private void ResultsSaveToFile()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder rowbuilder = new StringBuilder();
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    DataGridView dgv = ctl as DataGridView;
                    if (dgv == null)
                        continue;
                    saveFileDialog.DefaultExt = "csv";
                    saveFileDialog.Filter = "Comma Separated|*.csv|All files|*.*";
                    if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        break;
                    sb = new StringBuilder();
                    rowbuilder = new StringBuilder();
                    string filename = saveFileDialog.FileName;
                    foreach (DataGridViewColumn col in dgv.Columns)
                    {
                        rowbuilder.Append(col.Name).Append(",");
                    }

                    // Trim removes every comma at either end of the header line.
                    string row = rowbuilder.ToString().Trim(new char[] {','});

                    sb.Append(row).Append(Environment.NewLine.ToString());
                    foreach (DataGridViewRow rows in dgv.Rows)
                    {
                        rowbuilder = new StringBuilder();
                        foreach (DataGridViewCell cell in rows.Cells)
                        {
                            // A null cell writes nothing but still gets its comma, so (1, null,
                            // "x") becomes "1,,x".
                            if (cell.Value != null)
                            {
                                rowbuilder.Append(cell.Value.ToString());
                            }
                            
                            rowbuilder.Append(",");
                        }

                        // Only the comma after the last cell goes, so empty first or last cells keep
                        // their place.
                        row = rowbuilder.ToString(0, rowbuilder.Length - 1);
                        sb.Append(row).Append(Environment.NewLine.ToString());

                    }

                    // StreamWriter overwrites an existing file and writes UTF-8.
                    TextWriter tw = new StreamWriter(filename);
                    tw.Write(sb.ToString());
                    tw.Close();

                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Selects every cell of the focused grid only.
        /// </summary>
        private void ResultsSelectAll()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    DataGridView dgv = ctl as DataGridView;
                    if (dgv == null)
                        continue;

                    if (dgv.Focused)
                    {
                        dgv.SelectAll();
                    }
                }

            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Copies the focused grid's selected cells; passing true keeps the data on the clipboard
        /// after the program exits.
        /// </summary>
        private void CopySelectedResults()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    DataGridView dgv = ctl as DataGridView;
                    if (dgv == null)
                        continue;

                    if (dgv.Focused)
                    {
                        DataObject dataObj = dgv.GetClipboardContent();
                        Clipboard.SetDataObject(dataObj, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For each grid, asks for a printer and then previews the document prepared for that grid.
        /// </summary>
        private void PrintPreviewDataGrids()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    DataGridView dgv = ctl as DataGridView;
                    if (dgv == null)
                        continue;
                    if (SetupThePrinting(dgv))
                    {
                        pPreviewDialog.Document = pDocument;
                        pPreviewDialog.ShowDialog();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// For each grid, asks for a printer and then prints it.
        /// </summary>
        private void PrintDataGrids()
        {
            try
            {
                foreach (Control ctl in tabPageResults.Controls)
                {
                    DataGridView dgv = ctl as DataGridView;
                    if (dgv == null)
                        continue;
                    if (SetupThePrinting(dgv))
                    {
                        pDocument.Print();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// HasMorePages starts false on each page, so printing ends on the first page where the
        /// printer reports no more to draw.
        /// </summary>
        private void pDocument_PrintPage(object sender, PrintPageEventArgs e)
        {

            bool more = MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
            if (more == true)
                e.HasMorePages = true;
        }
        /// <summary>
        /// Returns false when the print dialog is not confirmed. Otherwise it builds a new document
        /// and printer for this grid, so handlers never pile up on a shared document; Margins are
        /// in hundredths of an inch.
        /// </summary>
        private bool SetupThePrinting(DataGridView DGV)
        {
            if (!(printDialog.ShowDialog() == DialogResult.OK)) return false;

            pDocument = new PrintDocument();
            pDocument.PrintPage += new PrintPageEventHandler(pDocument_PrintPage);
            pDocument.DocumentName = "Table Print";
            pDocument.PrinterSettings = printDialog.PrinterSettings;
            pDocument.DefaultPageSettings = printDialog.PrinterSettings.DefaultPageSettings;
            pDocument.DefaultPageSettings.Margins = new Margins(15, 15, 15, 15);
            MyDataGridViewPrinter = new DataGridViewPrinter(DGV, pDocument, true, false, "Table", ResultFont, Color.Black, true);

            return true;
        }

        #endregion

        #region Code Editor
        /// <summary>
        /// Toggles a bookmark: clicking the margin of a line that has any indicators clears them
        /// all, otherwise a blue bookmark keyed by the line index is added.
        /// </summary>
        private void seQueryEditor_IndicatorMarginClick(object sender, IndicatorMarginClickEventArgs e)
        {
            if (seQueryEditor.Document.Lines[e.LineIndex].Indicators.Count > 0)
            {
                seQueryEditor.Document.Lines[e.LineIndex].Indicators.Clear();
            }
            else
                seQueryEditor.Document.Indicators.Add(new BookmarkIndicator(e.LineIndex.ToString(), 0, Color.Blue, Color.Silver), e.LineIndex);
        }

        /// <summary>
        /// On a double or later click with text selected, the selection collapses to an empty range
        /// at the caret.
        /// </summary>
        private void seQueryEditor_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                if (seQueryEditor.Document.CurrentView.SelectedText.Length > 0)
                {
                    seQueryEditor.Document.CurrentView.Selection.SelectRange((int)seQueryEditor.Caret.Offset, 0);
                }
            }
        }

        /// <summary>
        /// Dropped files replace the editor text with their contents; with several files, the last
        /// one read stays. For a text drop with the caret inside the selection, the selection
        /// collapses. The effect is then set to None.
        /// </summary>
        private void seQueryEditor_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                String[] fileNames = (String[])e.Data.GetData(DataFormats.FileDrop);
                foreach (String fileName in fileNames)
                {
                    using (StreamReader sr = File.OpenText(fileName))
                        seQueryEditor.Document.Text = sr.ReadToEnd();
                }
            }
            else
                if (seQueryEditor.Caret.Offset >= seQueryEditor.Document.CurrentView.Selection.FirstOffset && seQueryEditor.Caret.Offset <= seQueryEditor.Document.CurrentView.Selection.LastOffset)
            {
                seQueryEditor.Document.CurrentView.Selection.SelectRange((int)seQueryEditor.Caret.Offset, 0);
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Text and file drags are accepted as Move; anything else is refused.
        /// </summary>
        private void seQueryEditor_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
        }

        private void seQueryEditor_DragOver(object sender, DragEventArgs e)
        {
            // DragOver reports Move for every drag, whatever DragEnter decided.
            e.Effect = DragDropEffects.Move;
        }

        private void miQueryFind_Click(object sender, EventArgs e)
        {
            // A new non-modal Find/Replace form is opened on each call.
            FindReplaceForm frm = new FindReplaceForm(this, seQueryEditor, new FindReplaceOptions());
            frm.Show();
        }

        /// <summary>
        /// Mono does not take the shortcuts of a context menu's items, so the editor menu's
        /// Find/Replace (Ctrl+F) is handled here while the editor has the focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ContainsFocus also covers focus inside the editor's child controls; every other key
            // goes to the base handling.
            if (keyData == miQueryFind.ShortcutKeys && seQueryEditor.ContainsFocus)
            {
                miQueryFind.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion


        public void SetStatusMessage(string msg)
        {
        }

        #region Separator
        /// <summary>
        /// Raises SeparatorChanged only when the trimmed text differs from the saved setting. This
        /// window does not store the value itself. Raised as the text changes too: Mono does not
        /// raise Leave when the focus moves from the box into a docked window or the menu.
        /// </summary>
        private void tstbSeparator_Leave(object sender, EventArgs e)
        {
            try
            {
                // Compared with the setting loaded at construction. With setting ";" and the user
                // typing "GO", "G" raises with "G" and "GO" raises with "GO"; typing ";" back
                // raises nothing.
                if (_Settings.StatementSeparator != tstbSeparator.Text.Trim())
                {
                    OnSeparatorChanged(tstbSeparator.Text.Trim());

                }
            }
            catch { }
        }
        private void tsbUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            // The separator text is editable only while separator splitting is on.
            tstbSeparator.Enabled = tsbUseSeparator.Checked;
        }
        #endregion 
        #endregion

        /// <summary>
        /// Start of the current run, read by timer ticks and by the completion handler.
        /// </summary>
        private System.DateTime dtStart;
        
        /// <summary>
        /// Created in each DoWork and disposed and set to null when the run completes.
        /// </summary>
        private System.Timers.Timer executionTimer;
        private Image SpinnerImage;

        /// <summary>
        /// Null until a connection is chosen, which StartProcessing checks; replaced each time
        /// Connection is set.
        /// </summary>
        private DatabaseAccess DBAxs;
        /// <summary>
        /// DataSet of the latest query; its tables are bound to the grids shown.
        /// </summary>
        private DataSet DSResults;
        private int iTotalRows = 0;
        /// <summary>
        /// Piece count from the last split, used to choose between Fill and Top docking.
        /// </summary>
        private int StatementCount = 0;

        private Font printFont;
        /// <summary>
        /// Text result being printed; DocumentToPrint_PrintPage reads it.
        /// </summary>
        private RichTextBoxPrintCtrl rtbPrinting;
        /// <summary>
        /// Character offset where the next printed page starts.
        /// </summary>
        private int checkPrint;
        /// <summary>
        /// Document for the grid being printed, replaced by SetupThePrinting for each grid.
        /// </summary>
        private PrintDocument pDocument;
        private DataGridViewPrinter MyDataGridViewPrinter;

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which holds the context menus and the image
        /// list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: editor above the result tabs, F5 on Run SQL and Ctrl+F on
        /// Find/Replace, grid output and separator splitting on by default, and the separator box's
        /// TextChanged sent to the same handler as Leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QAWindow));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.executeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miQWinRunSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.seQueryEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.menuQuery = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miQueryFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tabResults = new System.Windows.Forms.TabControl();
            this.tabPageResults = new System.Windows.Forms.TabPage();
            this.tabPageMessages = new System.Windows.Forms.TabPage();
            this.rtbResults = new System.Windows.Forms.RichTextBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsLblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsblblRows = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsblblTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.bgwExecute = new System.ComponentModel.BackgroundWorker();
            this.tsChildWindow = new System.Windows.Forms.ToolStrip();
            this.tslConnection = new System.Windows.Forms.ToolStripLabel();
            this.tscbConnections = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnRunQuery = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbResultsToGrid = new System.Windows.Forms.ToolStripButton();
            this.tsbResultsToText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUseSeparator = new System.Windows.Forms.ToolStripButton();
            this.tstbSeparator = new System.Windows.Forms.ToolStripTextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.contextMenuTextResults = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miTextResultsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miTextResultsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miTextResultsSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miTextResultsPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.miTextResultsPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.miResultsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miResultsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miResultsSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miResultsPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.miResultsPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuResults = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuQuery.SuspendLayout();
            this.tabResults.SuspendLayout();
            this.tabPageMessages.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tsChildWindow.SuspendLayout();
            this.contextMenuTextResults.SuspendLayout();
            this.contextMenuResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(712, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // executeToolStripMenuItem
            // 
            this.executeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miQWinRunSQL});
            this.executeToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.executeToolStripMenuItem.MergeIndex = 3;
            this.executeToolStripMenuItem.Name = "executeToolStripMenuItem";
            this.executeToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.executeToolStripMenuItem.Text = "Execute";
            // 
            // miQWinRunSQL
            // 
            this.miQWinRunSQL.Name = "miQWinRunSQL";
            this.miQWinRunSQL.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miQWinRunSQL.Size = new System.Drawing.Size(138, 22);
            this.miQWinRunSQL.Text = "Run SQL";
            this.miQWinRunSQL.Click += new System.EventHandler(this.runSQLToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.seQueryEditor);
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.tabResults);
            this.splitContainer1.Size = new System.Drawing.Size(712, 433);
            this.splitContainer1.SplitterDistance = 231;
            this.splitContainer1.TabIndex = 1;
            // 
            // seQueryEditor
            // 
            this.seQueryEditor.AllowDrop = true;
            this.seQueryEditor.AutoReplaceTriggersEnabled = false;
            this.seQueryEditor.AutoScroll = true;
            this.seQueryEditor.BracketHighlightingVisible = true;
            this.seQueryEditor.ContextMenuStrip = this.menuQuery;
            this.seQueryEditor.ConvertTabsToSpaces = true;
            this.seQueryEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seQueryEditor.Font = new System.Drawing.Font("Courier New", 10F);
            this.seQueryEditor.LineModificationMarkingEnabled = true;
            this.seQueryEditor.Location = new System.Drawing.Point(0, 0);
            this.seQueryEditor.Name = "seQueryEditor";
            this.seQueryEditor.OutliningMode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.seQueryEditor.PrintSettings.DocumentTitle = "Query";
            this.seQueryEditor.Size = new System.Drawing.Size(712, 231);
            this.seQueryEditor.TabIndex = 1;
            this.seQueryEditor.DragEnter += new System.Windows.Forms.DragEventHandler(this.seQueryEditor_DragEnter);
            this.seQueryEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.seQueryEditor_MouseDown);
            this.seQueryEditor.IndicatorMarginClick += new ActiproSoftware.SyntaxEditor.IndicatorMarginClickEventHandler(this.seQueryEditor_IndicatorMarginClick);
            this.seQueryEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.seQueryEditor_DragDrop);
            this.seQueryEditor.DragOver += new System.Windows.Forms.DragEventHandler(this.seQueryEditor_DragOver);
            // 
            // menuQuery
            // 
            this.menuQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miQueryFind});
            this.menuQuery.Name = "menuQuery";
            this.menuQuery.Size = new System.Drawing.Size(193, 26);
            // 
            // miQueryFind
            // 
            this.miQueryFind.Name = "miQueryFind";
            this.miQueryFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.miQueryFind.Size = new System.Drawing.Size(192, 22);
            this.miQueryFind.Text = "Find/Replace...";
            this.miQueryFind.Click += new System.EventHandler(this.miQueryFind_Click);
            // 
            // tabResults
            // 
            this.tabResults.Controls.Add(this.tabPageResults);
            this.tabResults.Controls.Add(this.tabPageMessages);
            this.tabResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabResults.ImageList = this.imageList;
            this.tabResults.Location = new System.Drawing.Point(0, 0);
            this.tabResults.Name = "tabResults";
            this.tabResults.SelectedIndex = 0;
            this.tabResults.Size = new System.Drawing.Size(712, 198);
            this.tabResults.TabIndex = 1;
            // 
            // tabPageResults
            // 
            this.tabPageResults.AutoScroll = true;
            this.tabPageResults.ImageKey = "records_16.png";
            this.tabPageResults.Location = new System.Drawing.Point(4, 23);
            this.tabPageResults.Name = "tabPageResults";
            this.tabPageResults.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResults.Size = new System.Drawing.Size(704, 171);
            this.tabPageResults.TabIndex = 0;
            this.tabPageResults.Text = "Results";
            this.tabPageResults.UseVisualStyleBackColor = true;
            // 
            // tabPageMessages
            // 
            this.tabPageMessages.Controls.Add(this.rtbResults);
            this.tabPageMessages.ImageKey = "notes_16.png";
            this.tabPageMessages.Location = new System.Drawing.Point(4, 23);
            this.tabPageMessages.Name = "tabPageMessages";
            this.tabPageMessages.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMessages.Size = new System.Drawing.Size(704, 171);
            this.tabPageMessages.TabIndex = 1;
            this.tabPageMessages.Text = "Messages";
            this.tabPageMessages.UseVisualStyleBackColor = true;
            // 
            // rtbResults
            // 
            this.rtbResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbResults.Location = new System.Drawing.Point(3, 3);
            this.rtbResults.Name = "rtbResults";
            this.rtbResults.Size = new System.Drawing.Size(698, 165);
            this.rtbResults.TabIndex = 0;
            this.rtbResults.Text = "";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "OK");
            this.imageList.Images.SetKeyName(1, "Refresh");
            this.imageList.Images.SetKeyName(2, "Error");
            this.imageList.Images.SetKeyName(3, "list_16.png");
            this.imageList.Images.SetKeyName(4, "records_16.png");
            this.imageList.Images.SetKeyName(5, "notes_16.png");
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitContainer1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 25);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(712, 433);
            this.panelMain.TabIndex = 2;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblStatus,
            this.tsblblRows,
            this.tsblblTime});
            this.statusStrip1.Location = new System.Drawing.Point(0, 458);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(712, 24);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsLblStatus
            // 
            this.tsLblStatus.Image = ((System.Drawing.Image)(resources.GetObject("tsLblStatus.Image")));
            this.tsLblStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsLblStatus.Name = "tsLblStatus";
            this.tsLblStatus.Size = new System.Drawing.Size(605, 19);
            this.tsLblStatus.Spring = true;
            this.tsLblStatus.Text = "Status";
            this.tsLblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsblblRows
            // 
            this.tsblblRows.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tsblblRows.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tsblblRows.Name = "tsblblRows";
            this.tsblblRows.Size = new System.Drawing.Size(39, 19);
            this.tsblblRows.Text = "Rows";
            // 
            // tsblblTime
            // 
            this.tsblblTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tsblblTime.Name = "tsblblTime";
            this.tsblblTime.Size = new System.Drawing.Size(53, 19);
            this.tsblblTime.Text = "00:00:00";
            // 
            // bgwExecute
            // 
            this.bgwExecute.WorkerReportsProgress = true;
            this.bgwExecute.WorkerSupportsCancellation = true;
            // 
            // tsChildWindow
            // 
            this.tsChildWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslConnection,
            this.tscbConnections,
            this.toolStripSeparator1,
            this.tsbtnRunQuery,
            this.tsbtnCancel,
            this.toolStripSeparator4,
            this.tsbResultsToGrid,
            this.tsbResultsToText,
            this.toolStripSeparator7,
            this.tsbUseSeparator,
            this.tstbSeparator});
            this.tsChildWindow.Location = new System.Drawing.Point(0, 0);
            this.tsChildWindow.Name = "tsChildWindow";
            this.tsChildWindow.Size = new System.Drawing.Size(712, 25);
            this.tsChildWindow.TabIndex = 4;
            this.tsChildWindow.Text = "toolStrip1";
            // 
            // tslConnection
            // 
            this.tslConnection.Name = "tslConnection";
            this.tslConnection.Size = new System.Drawing.Size(72, 22);
            this.tslConnection.Text = "Connection:";
            // 
            // tscbConnections
            // 
            this.tscbConnections.BackColor = System.Drawing.SystemColors.Window;
            this.tscbConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbConnections.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tscbConnections.Name = "tscbConnections";
            this.tscbConnections.Size = new System.Drawing.Size(200, 25);
            this.tscbConnections.SelectedIndexChanged += new System.EventHandler(this.tscbConnections_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnRunQuery
            // 
            this.tsbtnRunQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRunQuery.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRunQuery.Image")));
            this.tsbtnRunQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRunQuery.MergeIndex = 0;
            this.tsbtnRunQuery.Name = "tsbtnRunQuery";
            this.tsbtnRunQuery.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRunQuery.Text = "Execute SQL (F5)";
            this.tsbtnRunQuery.Click += new System.EventHandler(this.tsbtnRunQuery_Click);
            // 
            // tsbtnCancel
            // 
            this.tsbtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCancel.Image")));
            this.tsbtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCancel.Name = "tsbtnCancel";
            this.tsbtnCancel.Size = new System.Drawing.Size(23, 22);
            this.tsbtnCancel.Text = "Cancel";
            this.tsbtnCancel.Click += new System.EventHandler(this.tsbtnCancel_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbResultsToGrid
            // 
            this.tsbResultsToGrid.Checked = true;
            this.tsbResultsToGrid.CheckOnClick = true;
            this.tsbResultsToGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbResultsToGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbResultsToGrid.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsToGrid.Image")));
            this.tsbResultsToGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbResultsToGrid.Name = "tsbResultsToGrid";
            this.tsbResultsToGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbResultsToGrid.Text = "Results To Grid";
            this.tsbResultsToGrid.Click += new System.EventHandler(this.tsbOutputTypeClick);
            // 
            // tsbResultsToText
            // 
            this.tsbResultsToText.CheckOnClick = true;
            this.tsbResultsToText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbResultsToText.Image = ((System.Drawing.Image)(resources.GetObject("tsbResultsToText.Image")));
            this.tsbResultsToText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbResultsToText.Name = "tsbResultsToText";
            this.tsbResultsToText.Size = new System.Drawing.Size(23, 22);
            this.tsbResultsToText.Text = "Results To Text";
            this.tsbResultsToText.Click += new System.EventHandler(this.tsbOutputTypeClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUseSeparator
            // 
            this.tsbUseSeparator.BackColor = System.Drawing.SystemColors.Control;
            this.tsbUseSeparator.Checked = true;
            this.tsbUseSeparator.CheckOnClick = true;
            this.tsbUseSeparator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbUseSeparator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUseSeparator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsbUseSeparator.Image = ((System.Drawing.Image)(resources.GetObject("tsbUseSeparator.Image")));
            this.tsbUseSeparator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUseSeparator.Name = "tsbUseSeparator";
            this.tsbUseSeparator.Size = new System.Drawing.Size(23, 22);
            this.tsbUseSeparator.Text = "Use statement separator";
            this.tsbUseSeparator.CheckedChanged += new System.EventHandler(this.tsbUseSeparator_CheckedChanged);
            // 
            // tstbSeparator
            // 
            this.tstbSeparator.Name = "tstbSeparator";
            this.tstbSeparator.Size = new System.Drawing.Size(100, 25);
            this.tstbSeparator.ToolTipText = "Multiple statement separator";
            this.tstbSeparator.Leave += new System.EventHandler(this.tstbSeparator_Leave);
            this.tstbSeparator.TextChanged += new System.EventHandler(this.tstbSeparator_Leave);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            this.saveFileDialog.Filter = "Comma Separated|*.csv|All files|*.*";
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // pPreviewDialog
            // 
            this.pPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.pPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.pPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.pPreviewDialog.Enabled = true;
            this.pPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("pPreviewDialog.Icon")));
            this.pPreviewDialog.Name = "pPreviewDialog";
            this.pPreviewDialog.Visible = false;
            // 
            // contextMenuTextResults
            // 
            this.contextMenuTextResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTextResultsCopy,
            this.miTextResultsSelectAll,
            this.toolStripSeparator5,
            this.miTextResultsSave,
            this.toolStripSeparator6,
            this.miTextResultsPrint,
            this.miTextResultsPrintPreview});
            this.contextMenuTextResults.Name = "contextMenuResults";
            this.contextMenuTextResults.Size = new System.Drawing.Size(164, 126);
            this.contextMenuTextResults.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuTextResults_ItemClicked);
            // 
            // miTextResultsCopy
            // 
            this.miTextResultsCopy.Name = "miTextResultsCopy";
            this.miTextResultsCopy.Size = new System.Drawing.Size(163, 22);
            this.miTextResultsCopy.Text = "Copy";
            // 
            // miTextResultsSelectAll
            // 
            this.miTextResultsSelectAll.Name = "miTextResultsSelectAll";
            this.miTextResultsSelectAll.Size = new System.Drawing.Size(163, 22);
            this.miTextResultsSelectAll.Text = "Select All";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(160, 6);
            // 
            // miTextResultsSave
            // 
            this.miTextResultsSave.Name = "miTextResultsSave";
            this.miTextResultsSave.Size = new System.Drawing.Size(163, 22);
            this.miTextResultsSave.Text = "Save Results As...";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(160, 6);
            // 
            // miTextResultsPrint
            // 
            this.miTextResultsPrint.Name = "miTextResultsPrint";
            this.miTextResultsPrint.Size = new System.Drawing.Size(163, 22);
            this.miTextResultsPrint.Text = "Print...";
            // 
            // miTextResultsPrintPreview
            // 
            this.miTextResultsPrintPreview.Name = "miTextResultsPrintPreview";
            this.miTextResultsPrintPreview.Size = new System.Drawing.Size(163, 22);
            this.miTextResultsPrintPreview.Text = "Print Preview...";
            // 
            // miResultsCopy
            // 
            this.miResultsCopy.Name = "miResultsCopy";
            this.miResultsCopy.Size = new System.Drawing.Size(163, 22);
            this.miResultsCopy.Text = "Copy";
            // 
            // miResultsSelectAll
            // 
            this.miResultsSelectAll.Name = "miResultsSelectAll";
            this.miResultsSelectAll.Size = new System.Drawing.Size(163, 22);
            this.miResultsSelectAll.Text = "Select All";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // miResultsSave
            // 
            this.miResultsSave.Name = "miResultsSave";
            this.miResultsSave.Size = new System.Drawing.Size(163, 22);
            this.miResultsSave.Text = "Save Results As...";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(160, 6);
            // 
            // miResultsPrint
            // 
            this.miResultsPrint.Name = "miResultsPrint";
            this.miResultsPrint.Size = new System.Drawing.Size(163, 22);
            this.miResultsPrint.Text = "Print...";
            // 
            // miResultsPrintPreview
            // 
            this.miResultsPrintPreview.Name = "miResultsPrintPreview";
            this.miResultsPrintPreview.Size = new System.Drawing.Size(163, 22);
            this.miResultsPrintPreview.Text = "Print Preview...";
            // 
            // contextMenuResults
            // 
            this.contextMenuResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miResultsCopy,
            this.miResultsSelectAll,
            this.toolStripSeparator2,
            this.miResultsSave,
            this.toolStripSeparator3,
            this.miResultsPrint,
            this.miResultsPrintPreview});
            this.contextMenuResults.Name = "contextMenuResults";
            this.contextMenuResults.Size = new System.Drawing.Size(164, 126);
            this.contextMenuResults.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuResults_ItemClicked);
            // 
            // QAWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 482);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.tsChildWindow);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QAWindow";
            this.ShowInTaskbar = false;
            this.TabText = "";
            this.Text = "No Connection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QAWindow_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.menuQuery.ResumeLayout(false);
            this.tabResults.ResumeLayout(false);
            this.tabPageMessages.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tsChildWindow.ResumeLayout(false);
            this.tsChildWindow.PerformLayout();
            this.contextMenuTextResults.ResumeLayout(false);
            this.contextMenuResults.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem executeToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem miQWinRunSQL;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsLblStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsblblTime;
        /// <summary>
        /// Created with cancellation and progress reporting enabled; its handlers are attached in
        /// the constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwExecute;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStrip tsChildWindow;
        private System.Windows.Forms.ToolStripButton tsbtnRunQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnCancel;
        private System.Windows.Forms.ToolStripLabel tslConnection;
        private System.Windows.Forms.ToolStripComboBox tscbConnections;
        private System.Windows.Forms.TabControl tabResults;
        /// <summary>
        /// Holds the result controls; SetResultsPane removes it from and reinserts it into the tab
        /// control.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageResults;
        private System.Windows.Forms.TabPage tabPageMessages;
        private System.Windows.Forms.RichTextBox rtbResults;
        private System.Windows.Forms.ToolStripStatusLabel tsblblRows;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor seQueryEditor;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.PrintPreviewDialog pPreviewDialog;
        private System.Windows.Forms.ToolStripButton tsbResultsToGrid;
        private System.Windows.Forms.ToolStripButton tsbResultsToText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ContextMenuStrip contextMenuTextResults;
        private System.Windows.Forms.ToolStripMenuItem miTextResultsCopy;
        private System.Windows.Forms.ToolStripMenuItem miTextResultsSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miTextResultsSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem miTextResultsPrint;
        private System.Windows.Forms.ToolStripMenuItem miTextResultsPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem miResultsCopy;
        private System.Windows.Forms.ToolStripMenuItem miResultsSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miResultsSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miResultsPrint;
        private System.Windows.Forms.ToolStripMenuItem miResultsPrintPreview;
        private System.Windows.Forms.ContextMenuStrip contextMenuResults;
        private System.Windows.Forms.ContextMenuStrip menuQuery;
        private System.Windows.Forms.ToolStripMenuItem miQueryFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbUseSeparator;
        private System.Windows.Forms.ToolStripTextBox tstbSeparator;
        #endregion

        #region Delegates
        private delegate ToolStripItem AddSelectionTableDelegate(string Name, int index);
        /// <summary>
        /// Invoke needs a delegate with the target's exact signature; ClearResults and
        /// SetResultsTabActive both re-invoke themselves through this parameterless one.
        /// </summary>
        private delegate void VoidInOutDelegate();
        private delegate void ControlEnablerDelegate(Control ctl, bool enabled);
        private delegate void StringControlDelegate(string txt);
        private delegate void BooleanControlDelegate(bool TorF);
        private delegate void Int32ControlDelegate(int iValue);
        private delegate void ProcessTimeDelegate(TimeSpan TS);
        private delegate void ControlTextValueDelegate(TextBox TB, string txt);
        private delegate void ProgressStepDelegate();
        private delegate void ReslutsGridDelegate(Control ctl);
        private delegate void OutputMessageDelegate(string txt, bool Clear);
        private delegate void SetGridDataSourceDelegate(DataTable dt);
        /// <summary>
        /// Shared by SetStatusLabel and SetRowsText, which have the same signature.
        /// </summary>
        private delegate void StatusLabelDelegate(string txt);
        private delegate void SetImageDelegate(Image img);
        private delegate void TStripControlEnablerDelegate(ToolStripItem ctl, bool enabled);
        private delegate bool GetToolStripCheckedValueDelegate(ToolStripButton tsb);
        private delegate string ToolStripTextBoxDelegate(ToolStripTextBox ctl);
        /// <summary>
        /// Invoke returns object, so GetQueryString casts the result back to string.
        /// </summary>
        private delegate string GetQueryDelegate();
        #endregion

    }
}

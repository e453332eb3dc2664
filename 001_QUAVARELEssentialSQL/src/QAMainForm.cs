using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using QUAVAREL.Database;
using QUAVAREL.EssentialSQL.Preferences;
using QUAVAREL.EssentialSQL.Utils;

namespace QUAVAREL.EssentialSQL
{
    /// <summary>
    /// The main window: hosts the navigator and the documents, keeps the settings, and shows the
    /// active document's tool strip.
    /// </summary>
    public class QAMainForm : Form, IMessageFilter
    {
        public DockPanel dockPanel;
        private ESQLSettings _Settings;
        private Navigator _Navigator;
        /// <summary>
        /// Query windows, table views and table builders share one numbering.
        /// </summary>
        private int _WindowCount = 0;
        /// <summary>
        /// The active document's own hidden menu while it is merged into the main menu.
        /// </summary>
        private MenuStrip _MergedMenu;

        public QAMainForm()
        {
            InitializeComponent();
            _Settings = Serializer.LoadSettings();
            if (_Settings.LocationTop != null && _Settings.LocationLeft != null && _Settings.Width != null && _Settings.Height != null)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = new Rectangle(_Settings.LocationLeft.Value, _Settings.LocationTop.Value, _Settings.Width.Value, _Settings.Height.Value);
            }
            dockPanel.ActiveDocumentChanged += new EventHandler(ShowDocumentToolStrip);
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Mono leaves no control focused once a modal dialog closes, and it gives a clicked control
        /// the focus only while the focus is already inside the window; so a click into the main
        /// window brings the focus back into it first.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x201;
            Control target = m.Msg == WM_LBUTTONDOWN ? Control.FromHandle(m.HWnd) : null;
            if (target != null && target.TopLevelControl == this && !ContainsFocus)
                Focus();
            return false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowNavigator();
        }

        #region Windows
        /// <summary>
        /// Shows the navigator as the settings place it: docked where it was, or floating at its bounds.
        /// A closed navigator is made again.
        /// </summary>
        public void ShowNavigator()
        {
            if (_Navigator == null || _Navigator.IsDisposed)
            {
                _Navigator = new Navigator();
                _Navigator.MainForm = this;
                _Navigator.Font = _Settings.Navigator.FontNavigator.Font;
                DockedWindow nav = _Settings.Navigator;
                if (nav.Docked == 0 && nav.LocationLeft != null && nav.LocationTop != null && nav.Width != null && nav.Height != null)
                {
                    _Navigator.Show(dockPanel, new Rectangle(nav.LocationLeft.Value, nav.LocationTop.Value, nav.Width.Value, nav.Height.Value));
                    return;
                }
                DockState state = nav.DockLocation;
                if (nav.Docked == 0) state = DockState.Float;
                else if (state == DockState.Unknown || state == DockState.Hidden || state == DockState.Document) state = DockState.DockLeft;
                _Navigator.Show(dockPanel, state);
            }
            else
            {
                // Mono never delivers the double-click on a float window's caption, so a floating
                // navigator docks again here: where it was docked before, else where the settings dock it.
                if (_Navigator.IsFloat)
                    _Navigator.DockState = _Navigator.PanelPane != null ? _Navigator.PanelPane.DockState : _Settings.Navigator.DockLocation;
                _Navigator.Show(dockPanel);
            }
        }

        public void OpenNewWindow()
        {
            OpenNewWindow(null, null);
        }

        public void OpenNewWindow(string cxn)
        {
            OpenNewWindow(cxn, null);
        }

        /// <summary>
        /// A new numbered query window; the number comes before the connection so the title reads
        /// "[n] - connection".
        /// </summary>
        public void OpenNewWindow(string cxn, string sql)
        {
            QAWindow qa = new QAWindow();
            qa.WindowNumber = ++_WindowCount;
            qa.EditorFont = _Settings.FontEditor.Font;
            qa.ResultFont = _Settings.FontResults.Font;
            qa.SeparatorChanged += new QAWindow.SeparatorChangedHandler(QAWindow_SeparatorChanged);
            if (cxn != null)
                qa.SetConnection(cxn);
            if (sql != null)
                qa.SetQueryText(sql);
            ShowDocument(qa, qa.MainToolStrip);
        }

        public void OpenTableView(string cxn, string objectName)
        {
            TableView tv = new TableView(cxn, objectName);
            tv.WindowNumber = ++_WindowCount;
            tv.ResultFont = _Settings.FontResults.Font;
            ShowDocument(tv, null);
            tv.LoadTable();
        }

        /// <summary>
        /// A null table name opens the builder for a new table.
        /// </summary>
        public void OpenTableBuilder(string cxn, string fullTableName)
        {
            TableBuilder tb = new TableBuilder(cxn, fullTableName);
            tb.MainForm = this;
            tb.WindowNumber = ++_WindowCount;
            ShowDocument(tb, null);
        }

        public void OpenClassBuilder()
        {
            ClassBuilder cb = new ClassBuilder();
            cb.EditorFont = _Settings.FontEditor.Font;
            ShowDocument(cb, cb.MainToolStrip);
        }

        /// <summary>
        /// Shows a document; its own tool strip, which the document keeps hidden, is shown here
        /// while it is the active document, and goes with it when it closes.
        /// </summary>
        private void ShowDocument(DockContent doc, ToolStrip strip)
        {
            // Mono takes the shortcuts of every menu in the main window, whichever document is
            // active, so a document's own hidden menu is kept out of its controls until it is merged.
            if (doc.MainMenuStrip != null)
                doc.Controls.Remove(doc.MainMenuStrip);
            if (strip != null)
            {
                doc.Tag = strip;
                // A document becomes visible when its tab is chosen.
                doc.VisibleChanged += delegate { if (doc.Visible) ShowDocumentToolStrip(doc, EventArgs.Empty); };
                doc.FormClosed += delegate
                {
                    doc.Tag = null;
                    pnlDocumentToolStrip.Controls.Remove(strip);
                    strip.Dispose();
                    ShowDocumentToolStrip(null, EventArgs.Empty);
                };
            }
            doc.Show(dockPanel, DockState.Document);
            ShowDocumentToolStrip(doc, EventArgs.Empty);
        }

        /// <summary>
        /// Under Mono the panel's ActiveDocument lags behind clicks, so the active document is the
        /// one that raised the event, else the document pane's.
        /// </summary>
        private void ShowDocumentToolStrip(object sender, EventArgs e)
        {
            DockContent doc = sender as DockContent;
            if (doc == null && dockPanel.ActiveDocumentPane != null)
                doc = dockPanel.ActiveDocumentPane.ActiveContent as DockContent;
            ToolStrip strip = doc == null || doc.IsDisposed ? null : doc.Tag as ToolStrip;
            // The document's hidden menu (the query window's Execute > Run SQL, F5) is merged into
            // the main menu, so its shortcuts act on the active document only.
            if (_MergedMenu != null)
            {
                ToolStripManager.RevertMerge(menuMain, _MergedMenu);
                _MergedMenu.Parent.Controls.Remove(_MergedMenu);
            }
            _MergedMenu = strip == null ? null : doc.MainMenuStrip;
            if (_MergedMenu != null)
            {
                doc.Controls.Add(_MergedMenu);
                ToolStripManager.Merge(_MergedMenu, menuMain);
            }
            foreach (Control ctl in pnlDocumentToolStrip.Controls)
                if (ctl != strip) ctl.Visible = false;
            pnlDocumentToolStrip.Visible = strip != null;
            if (strip == null) return;
            if (strip.Parent != pnlDocumentToolStrip)
            {
                strip.Dock = DockStyle.Top;
                pnlDocumentToolStrip.Controls.Add(strip);
            }
            strip.Visible = true;
            pnlDocumentToolStrip.Height = strip.Height;
        }

        private void QAWindow_SeparatorChanged(object sender, string NewSeparator)
        {
            _Settings.StatementSeparator = NewSeparator;
            Serializer.SaveSettings(_Settings);
        }
        #endregion

        #region Menu
        private void miNewQuery_Click(object sender, EventArgs e)
        {
            OpenNewWindow();
        }

        private void miConnections_Click(object sender, EventArgs e)
        {
            using (ConnectionsForm frm = new ConnectionsForm())
                frm.ShowDialog(this);
            // The navigator's Connect list follows the saved connections, as after its own Manage Connections.
            if (_Navigator != null && !_Navigator.IsDisposed)
                _Navigator.LoadConnections();
        }

        private void miClassGenerator_Click(object sender, EventArgs e)
        {
            OpenClassBuilder();
        }

        private void miExportData_Click(object sender, EventArgs e)
        {
            using (ExportWizard wizard = new ExportWizard())
            {
                wizard.StatementSeparator = _Settings.StatementSeparator;
                wizard.ShowDialog(this);
            }
        }

        private void miNavigator_Click(object sender, EventArgs e)
        {
            ShowNavigator();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Saves the window's bounds, the navigator's dock state and bounds, and the fonts.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel) return;
            Application.RemoveMessageFilter(this);
            Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            _Settings.LocationLeft = bounds.Left;
            _Settings.LocationTop = bounds.Top;
            _Settings.Width = bounds.Width;
            _Settings.Height = bounds.Height;
            if (_Navigator != null && !_Navigator.IsDisposed && _Navigator.Pane != null)
            {
                DockedWindow nav = _Settings.Navigator;
                nav.FontNavigator.Font = _Navigator.Font;
                if (_Navigator.DockState == DockState.Float)
                {
                    Rectangle floatBounds = _Navigator.Pane.FloatWindow.Bounds;
                    nav.Docked = 0;
                    nav.LocationLeft = floatBounds.Left;
                    nav.LocationTop = floatBounds.Top;
                    nav.Width = floatBounds.Width;
                    nav.Height = floatBounds.Height;
                }
                else if (_Navigator.DockState != DockState.Hidden && _Navigator.DockState != DockState.Unknown)
                {
                    nav.Docked = 1;
                    nav.DockLocation = _Navigator.DockState;
                }
            }
            Serializer.SaveSettings(_Settings);
        }

        #region Windows Form Designer generated code
        private MenuStrip menuMain;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miNewQuery;
        private ToolStripMenuItem miConnections;
        private ToolStripMenuItem miClassGenerator;
        private ToolStripMenuItem miExportData;
        private ToolStripMenuItem miExit;
        private ToolStripMenuItem miView;
        private ToolStripMenuItem miNavigator;
        private Panel pnlDocumentToolStrip;

        private void InitializeComponent()
        {
            this.menuMain = new MenuStrip();
            this.miFile = new ToolStripMenuItem();
            this.miNewQuery = new ToolStripMenuItem();
            this.miConnections = new ToolStripMenuItem();
            this.miClassGenerator = new ToolStripMenuItem();
            this.miExportData = new ToolStripMenuItem();
            this.miExit = new ToolStripMenuItem();
            this.miView = new ToolStripMenuItem();
            this.miNavigator = new ToolStripMenuItem();
            this.pnlDocumentToolStrip = new Panel();
            this.dockPanel = new DockPanel();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new ToolStripItem[] { this.miFile, this.miView });
            this.menuMain.Name = "menuMain";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.miNewQuery, this.miConnections, this.miClassGenerator, this.miExportData,
                new ToolStripSeparator(), this.miExit });
            this.miFile.Name = "miFile";
            this.miFile.Text = "&File";
            this.miNewQuery.Name = "miNewQuery";
            this.miNewQuery.ShortcutKeys = Keys.Control | Keys.N;
            this.miNewQuery.Text = "&New Query Window";
            this.miNewQuery.Click += new EventHandler(this.miNewQuery_Click);
            this.miConnections.Name = "miConnections";
            this.miConnections.Text = "&Connections...";
            this.miConnections.Click += new EventHandler(this.miConnections_Click);
            this.miClassGenerator.Name = "miClassGenerator";
            this.miClassGenerator.Text = "Class &Generator";
            this.miClassGenerator.Click += new EventHandler(this.miClassGenerator_Click);
            this.miExportData.Name = "miExportData";
            this.miExportData.Text = "&Export Data...";
            this.miExportData.Click += new EventHandler(this.miExportData_Click);
            this.miExit.Name = "miExit";
            this.miExit.Text = "E&xit";
            this.miExit.Click += new EventHandler(this.miExit_Click);
            // 
            // miView
            // 
            this.miView.DropDownItems.Add(this.miNavigator);
            this.miView.Name = "miView";
            this.miView.Text = "&View";
            this.miNavigator.Name = "miNavigator";
            this.miNavigator.Text = "&Navigator";
            this.miNavigator.Click += new EventHandler(this.miNavigator_Click);
            // 
            // pnlDocumentToolStrip
            // 
            this.pnlDocumentToolStrip.Dock = DockStyle.Top;
            this.pnlDocumentToolStrip.Name = "pnlDocumentToolStrip";
            this.pnlDocumentToolStrip.Visible = false;
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = DockStyle.Fill;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Theme = new PlainTheme();
            this.dockPanel.AllowEndUserDocking = false;
            // 
            // QAMainForm
            // 
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.pnlDocumentToolStrip);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "QAMainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Essential SQL";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

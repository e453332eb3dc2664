/*
 * Builds a dockable database navigator: a tree whose roots are connections, each expanded into
 * folders of tables, views, procedures and functions with their columns, keys, constraints,
 * indexes, triggers and parameters. Picking a connection in the Connect drop-down starts
 * backgroundWorker, whose DoWork reads the schema through DatabaseAccess and builds the nodes,
 * passing every change to the live tree to the UI thread through the Invoke wrappers. Each node
 * keeps its schema object in Tag and its key in Name; the root node's Tag holds the DBStructure
 * and its Name is what handlers pass on as the connection name. Menu and toolbar handlers start
 * from tvObjects.SelectedNode and climb Parent links to find a schema object and the root. They
 * then ask the root's IDBSchema_Object for SQL and send it to MainForm, the clipboard or a file.
 * Renames run the generated statements in one transaction and update the in-memory object only
 * after the commit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;
using System.Data.OracleClient;
using System.Text;
using System.IO;
using System.ComponentModel;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;

namespace QUAVAREL.EssentialSQL
{
    public partial class Navigator
        : DockContent
    {
        #region Delegates
        /// <summary>
        /// Signature that AddTreeNode, ClearNode and ExpandNode use to call themselves again on the
        /// tree's thread with their one node.
        /// </summary>
        private delegate void TreeViewDelegate(TreeNode node);
        /// <summary>
        /// Signature AddNodeToNode uses to call itself again with both parent and child on the
        /// tree's thread.
        /// </summary>
        private delegate void TreeView2NodeDelegate(TreeNode node1, TreeNode node2);
        /// <summary>
        /// Signature for the parameterless wrappers ClearTree, DisableForConnectionLoading and
        /// EnableAfterConnectionLoading when they call themselves through Invoke.
        /// </summary>
        private delegate void VoidDelegate();
        #endregion
        #region Fields
        /// <summary>
        /// Host form that owns the dock panel and opens query, table-view and table-builder
        /// windows. Every handler that opens a window dereferences it, so it must be set before
        /// those menus or the details button are used.
        /// </summary>
        private QAMainForm _MainForm;
        /// <summary>
        /// Container that InitializeComponent hands to the context menus and image lists; Dispose
        /// releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Details window, created on first use by OpenNavDetails and reset to null when it is
        /// disposed. Closing it therefore makes the next request build a new one.
        /// tvObjects_AfterSelect only updates it while this field is set.
        /// </summary>
        private NavigatorDetails _NavDetails;
        /// <summary>
        /// Folder caption pattern of label and child count; for example, a Tables folder holding 12
        /// tables reads "Tables [12]".
        /// </summary>
        private string folderFormat = "{0} [{1}]";
        #endregion
        #region Properties
        public QAMainForm MainForm
        {
            get { return _MainForm; }
            set
            {
                _MainForm = value;
            }
        }
        #endregion
        #region Construction
        /// <summary>
        /// MouseDown is hooked here, next to the handlers InitializeComponent wires.
        /// LoadConnections replaces the Connect drop-down items that InitializeComponent created,
        /// and the final Clear drops the designer's tree node, so the navigator opens with no
        /// connection loaded.
        /// </summary>
        public Navigator()
        {
            InitializeComponent();
            tvObjects.MouseDown += new MouseEventHandler(tvObjects_MouseDown);
            LoadConnections();
            tvObjects.Nodes.Clear();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Rebuilds the Connect drop-down from ConnectionInformation. It adds one item per
        /// available connection, then a separator, then the Manage and Refresh items. Clearing
        /// first lets it be called again, after managing or refreshing, without duplicating
        /// entries.
        /// </summary>
        public void LoadConnections()
        {
            List<DatabaseConnectionItem> cxns = ConnectionInformation.GetAvailableDatabaseConnectionList();
            toolBtnConnect.DropDownItems.Clear();
            ToolStripMenuItem TSMI;
            foreach (DatabaseConnectionItem DCI in cxns)
            {
                TSMI = new ToolStripMenuItem(DCI.ConnectionName);
                // ConnectionItem_Click reads Name, not Text, both as the connection to load and as
                // the key compared with the root nodes' Names.
                TSMI.Name = DCI.ConnectionName;
                TSMI.Click += new EventHandler(ConnectionItem_Click);
                toolBtnConnect.DropDownItems.Add(TSMI);
            }
            ToolStripSeparator TSS = new ToolStripSeparator();
            toolBtnConnect.DropDownItems.Add(TSS);
            TSMI = new ToolStripMenuItem("Manage Connections...");
            TSMI.Click += new EventHandler(ManageConnections_Click);
            // Images are looked up by key in imageListMenu, whose two keys are set in
            // InitializeComponent.
            TSMI.Image = this.imageListMenu.Images["connect_to_db_32.png"];
            toolBtnConnect.DropDownItems.Add(TSMI);
            TSMI = new ToolStripMenuItem("Refresh Connections...");
            TSMI.Image = this.imageListMenu.Images["refresh_16.png"];
            TSMI.Click += new EventHandler(RefreshConnections_Click);
            toolBtnConnect.DropDownItems.Add(TSMI);
        }
        #endregion
        #region Connection Management
        /// <summary>
        /// Rereads the available connections, for example after they were changed outside the
        /// navigator.
        /// </summary>
        private void RefreshConnections_Click(object sender, EventArgs e)
        {
            LoadConnections();
        }
        /// <summary>
        /// ShowDialog blocks until the connections form closes, so the reload after it sees any
        /// connection added, renamed or removed there.
        /// </summary>
        private void ManageConnections_Click(object sender, EventArgs e)
        {
            ConnectionsForm CMF = new ConnectionsForm();
            CMF.ShowDialog();
            LoadConnections();
        }
        /// <summary>
        /// Loads the clicked connection in the background unless a root node with the same Name is
        /// already in the tree, so each connection is shown at most once. While the worker runs,
        /// the Connect button stays disabled, because a BackgroundWorker handles one job at a time.
        /// </summary>
        private void ConnectionItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem TSMI = sender as ToolStripMenuItem;
            if (sender == null) return;
            foreach (TreeNode TN in tvObjects.Nodes)
            {
                if (TN.Name == TSMI.Name)
                    return;
            }
            // The connection name travels as the worker argument and reaches
            // backgroundWorker_DoWork as e.Argument.
            backgroundWorker.RunWorkerAsync(TSMI.Name);

        }
        /// <summary>
        /// Runs on a thread-pool thread, so the toolbar is disabled through its Invoke wrapper
        /// before the schema is read and the tree is built.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DisableForConnectionLoading();
            LoadConnection(e.Argument);
        }
        /// <summary>
        /// Raised after DoWork returns in every outcome, including after LoadConnection has caught
        /// and reported a load error. It restores the Loading label and the toolbar buttons.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableAfterConnectionLoading();
        }
        //This should be called by the secondary thread...
        private void LoadConnection(object cxnName)
        {
            // A failure while opening the connection, reading the structure or building nodes is
            // reported in a box naming the connection, with the exception message. Nodes already
            // added to the tree at that point stay there.
            try
            {
                DatabaseAccess DA = new DatabaseAccess((string)cxnName);
                // GetDatabaseStructure returns the whole schema in one object; LoadObjectTree then
                // only walks this in-memory DBStructure and runs no further queries.
                DBStructure DBCS = DA.GetDatabaseStructure();
                LoadObjectTree(DBCS);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Loading '" + cxnName.ToString() + "' Structure" + System.Environment.NewLine + ex.Message, "Error Loading", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Thread Safe Controls
        //Thread Safe Things
        void ClearTree()
        {
            // Each wrapper in this region follows one pattern. Called off the UI thread, it calls
            // itself again through Control.Invoke, which blocks the caller until the UI thread has
            // run that second call. On that call InvokeRequired is false, and the control is
            // changed directly.
            if (tvObjects.InvokeRequired)
            {
                VoidDelegate Del = new VoidDelegate(ClearTree);
                tvObjects.Invoke(Del);
            }
            else
            {
                tvObjects.Nodes.Clear();
            }
        }
        void DisableForConnectionLoading()
        {
            try
            {
                // Checked on toolStrip1 because the items changed below belong to that strip.
                if (toolStrip1.InvokeRequired)
                {
                    VoidDelegate Del = new VoidDelegate(DisableForConnectionLoading);
                    toolStrip1.Invoke(Del);
                }
                else
                {
                    // Shows the Loading label and disables Connect, Disconnect and Reload while a
                    // connection loads.
                    this.tslLoading.Visible = true;
                    this.toolBtnConnect.Enabled = false;
                    this.tsbDisconnect.Enabled = false;
                    this.tsbReload.Enabled = false;
                }
            }
            catch
            { }
        }
        void EnableAfterConnectionLoading()
        {
            // Restores the toolbar after a load; any exception while switching the items is
            // swallowed, as in DisableForConnectionLoading.
            try
            {
                if (toolStrip1.InvokeRequired)
                {
                    VoidDelegate Del = new VoidDelegate(EnableAfterConnectionLoading);
                    toolStrip1.Invoke(Del);
                }
                else
                {
                    this.tslLoading.Visible = false;
                    this.toolBtnConnect.Enabled = true;
                    this.tsbDisconnect.Enabled = true;
                    this.tsbReload.Enabled = true;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Adds a root node; LoadObjectTree calls it once per load with the server node and its
        /// folders already attached.
        /// </summary>
        void AddTreeNode(TreeNode node)
        {
            if (tvObjects.InvokeRequired)
            {
                TreeViewDelegate Del = new TreeViewDelegate(AddTreeNode);
                tvObjects.Invoke(Del, new object[] { node });
            }
            else
            {
                tvObjects.Nodes.Add(node);
            }
        }
        /// <summary>
        /// Removes all children of the given node on the UI thread.
        /// </summary>
        void ClearNode(TreeNode node)
        {
            if (tvObjects.InvokeRequired)
            {
                TreeViewDelegate Del = new TreeViewDelegate(ClearNode);
                tvObjects.Invoke(Del, new object[] { node });
            }
            else
            {
                node.Nodes.Clear();
            }
        }
        /// <summary>
        /// Expands a node on the UI thread; LoadObjectTree uses it so the folders show as soon as
        /// the root is in the tree.
        /// </summary>
        void ExpandNode(TreeNode node)
        {
            if (tvObjects.InvokeRequired)
            {
                TreeViewDelegate Del = new TreeViewDelegate(ExpandNode);
                tvObjects.Invoke(Del, new object[] { node });
            }
            else
            {
                node.Expand();
            }
        }
        /// <summary>
        /// Used once the parent is already part of the displayed tree. LoadObjectTree attaches each
        /// table, view, procedure and function node this way, because their folders joined the root
        /// before the loops run.
        /// </summary>
        void AddNodeToNode(TreeNode parent, TreeNode node)
        {
            if (tvObjects.InvokeRequired)
            {
                TreeView2NodeDelegate Del = new TreeView2NodeDelegate(AddNodeToNode);
                tvObjects.Invoke(Del, new object[] { parent, node });
            }
            else
            {
                parent.Nodes.Add(node);
            }
        }
        #endregion
        #region Structure Tree Loader
        //Here's where the Magic starts to happen... ;-)
        //Called By LoadConnection by Current Thread... (not the delegate one...)
        private void LoadObjectTree(DBStructure DBCS)
        {
            // Every folder node is created up front, even when it stays empty. The loops below
            // refer to these variables directly, and a folder that was never attached gets no
            // children, because its collection is empty.
            TreeNode TN_ServerNode = new TreeNode();
            TreeNode TN_Tables = new TreeNode();
            TreeNode TN_SystemTables = new TreeNode();
            TreeNode TN_Views = new TreeNode();
            TreeNode TN_SystemViews = new TreeNode();
            TreeNode TN_Procedures = new TreeNode();
            TreeNode TN_SystemProcedures = new TreeNode();
            TreeNode TN_Functions = new TreeNode();
            TreeNode TN_SystemFunctions = new TreeNode();

            // The root's Tag is the DBStructure. Every handler that climbs to the root casts it
            // back to reach IDBSchema_Object, or hands it to the details window.
            TN_ServerNode.Tag = DBCS;

            // The Tables folder is attached even with zero tables, so "Tables [0]" appears and the
            // menuTable actions stay reachable.
            TN_Tables.Text = string.Format(folderFormat, "Tables", DBCS.Tables.Count);
            TN_Tables.Name = "Tables";
            TN_Tables.Tag = DBCS.Tables;
            TN_Tables.ImageKey = "folder_16.png";
            TN_Tables.SelectedImageKey = "folder_hot_16.png";
            TN_Tables.ContextMenuStrip = this.menuTable;
            TN_ServerNode.Nodes.Add(TN_Tables);

            // System tables nest inside the Tables folder, not beside it.
            if (DBCS.SystemTables.Count > 0)
            {
                TN_SystemTables.Text = string.Format(folderFormat, "System Tables", DBCS.SystemTables.Count);
                TN_SystemTables.Name = "System Tables";
                TN_SystemTables.Tag = DBCS.SystemTables;
                TN_SystemTables.ImageKey = "folder_16.png";
                TN_SystemTables.SelectedImageKey = "folder_hot_16.png";
                TN_SystemTables.ContextMenuStrip = this.menuTable;
                TN_Tables.Nodes.Add(TN_SystemTables);
            }

            // The Views folder is also created when only system views exist, because the System
            // Views folder needs it as parent. Its count shows user views only, so 0 views and 5
            // system views give "Views [0]" with "System Views [5]" inside.
            if (DBCS.Views.Count > 0 || DBCS.SystemViews.Count > 0)
            {
                TN_Views.Text = string.Format(folderFormat, "Views", DBCS.Views.Count);
                TN_Views.Name = "Views";
                TN_Views.Tag = DBCS.Views;
                TN_Views.ImageKey = "folder_16.png";
                TN_Views.SelectedImageKey = "folder_hot_16.png";
                TN_Views.ContextMenuStrip = this.menuView;
                TN_ServerNode.Nodes.Add(TN_Views);
            }

            if (DBCS.SystemViews.Count > 0)
            {
                TN_SystemViews.Text = string.Format(folderFormat, "System Views", DBCS.SystemViews.Count);
                TN_SystemViews.Name = "System Views";
                TN_SystemViews.Tag = DBCS.SystemViews;
                TN_SystemViews.ImageKey = "folder_16.png";
                TN_SystemViews.SelectedImageKey = "folder_hot_16.png";
                TN_SystemViews.ContextMenuStrip = this.menuView;
                TN_Views.Nodes.Add(TN_SystemViews);
            }

            // Same rule as for views: the folder is created when either list is non-empty, so
            // System Procedures always has a parent.
            if (DBCS.Procedures.Count > 0 || DBCS.SystemProcedures.Count > 0)
            {
                TN_Procedures.Text = string.Format(folderFormat, "Procedures", DBCS.Procedures.Count);
                TN_Procedures.Name = "Procedures";
                TN_Procedures.Tag = DBCS.Procedures;
                TN_Procedures.ImageKey = "folder_16.png";
                TN_Procedures.SelectedImageKey = "folder_hot_16.png";
                TN_Procedures.ContextMenuStrip = this.menuProcedure;
                TN_ServerNode.Nodes.Add(TN_Procedures);
            }

            if (DBCS.SystemProcedures.Count > 0)
            {
                TN_SystemProcedures.Text = string.Format(folderFormat, "System Procedures", DBCS.SystemProcedures.Count);
                TN_SystemProcedures.Name = "System Procedures";
                TN_SystemProcedures.Tag = DBCS.SystemProcedures;
                TN_SystemProcedures.ImageKey = "folder_16.png";
                TN_SystemProcedures.SelectedImageKey = "folder_hot_16.png";
                TN_SystemProcedures.ContextMenuStrip = this.menuProcedure;
                TN_Procedures.Nodes.Add(TN_SystemProcedures);
            }

            // Same rule for functions, so System Functions has a parent when only system functions
            // exist.
            if (DBCS.Functions.Count > 0 || DBCS.SystemFunctions.Count > 0)
            {
                TN_Functions.Text = string.Format(folderFormat, "Functions", DBCS.Functions.Count);
                TN_Functions.Name = "Functions";
                TN_Functions.Tag = DBCS.Functions;
                TN_Functions.ImageKey = "folder_16.png";
                TN_Functions.SelectedImageKey = "folder_hot_16.png";
                TN_Functions.ContextMenuStrip = this.menuFunction;
                TN_ServerNode.Nodes.Add(TN_Functions);
            }

            if (DBCS.SystemFunctions.Count > 0)
            {
                TN_SystemFunctions.Text = string.Format(folderFormat, "System Functions", DBCS.SystemFunctions.Count);
                TN_SystemFunctions.Name = "System Functions";
                TN_SystemFunctions.Tag = DBCS.SystemFunctions;
                TN_SystemFunctions.ImageKey = "folder_16.png";
                TN_SystemFunctions.SelectedImageKey = "folder_hot_16.png";
                TN_SystemFunctions.ContextMenuStrip = this.menuFunction;
                TN_Functions.Nodes.Add(TN_SystemFunctions);
            }


            // The caption combines name, data source and database; name Sales, source srv1 and
            // database SalesDb give "Sales [srv1 - SalesDb]".
            TN_ServerNode.Text = DBCS.Name + " [" + DBCS.DataSource + " - " + DBCS.DatabaseName + "]";
            // Reload, disconnect and the window-opening handlers pass this Name on as the
            // connection name, and ConnectionItem_Click compares it with the Connect item's Name.
            TN_ServerNode.Name = DBCS.Name;
            TN_ServerNode.ImageKey = "database_16.png";
            TN_ServerNode.SelectedImageKey = "database_16_hot.png";
            // From here on the root is live in the tree, so further additions under it go through
            // AddNodeToNode. Each object node is built completely, with its child folders, before
            // it is attached.
            AddTreeNode(TN_ServerNode);
            ExpandNode(TN_ServerNode);



            // Table nodes are keyed by FullName. The table menu handlers pass it on as the table
            // name, and a successful rename replaces it.
            TreeNode TN_Table;
            foreach (DBTable DT in DBCS.Tables)
            {
                TN_Table = new TreeNode();
                TN_Table.Tag = DT;
                TN_Table.Name = DT.FullName;
                TN_Table.Text = DT.FullName;
                TN_Table.ContextMenuStrip = this.menuTable;
                TN_Table.ImageKey = "table_16.png";
                TN_Table.SelectedImageKey = "table_16_hot.png";
                // Each loader adds its folder only when the list is non-empty, so a table without
                // triggers gets no Triggers folder.
                LoadColumns(TN_Table, DT.Columns);
                LoadConstraints(TN_Table, DT.Constraints);
                LoadIndexes(TN_Table, DT.Indexes);
                LoadTriggers(TN_Table, DT.Triggers);
                LoadKeys(TN_Table, DT.Keys);
                AddNodeToNode(TN_Tables, TN_Table);
            }

            foreach (DBTable DT in DBCS.SystemTables)
            {
                TN_Table = new TreeNode();
                TN_Table.Tag = DT;
                TN_Table.Name = DT.FullName;
                TN_Table.Text = DT.FullName;
                TN_Table.ContextMenuStrip = this.menuTable;
                TN_Table.ImageKey = "table_16.png";
                TN_Table.SelectedImageKey = "table_16_hot.png";
                LoadColumns(TN_Table, DT.Columns);
                LoadConstraints(TN_Table, DT.Constraints);
                LoadIndexes(TN_Table, DT.Indexes);
                LoadTriggers(TN_Table, DT.Triggers);
                LoadKeys(TN_Table, DT.Keys);
                AddNodeToNode(TN_SystemTables, TN_Table);
            }

            Application.DoEvents();


            TreeNode TN_View;
            foreach (DBView DV in DBCS.Views)
            {
                TN_View = new TreeNode();
                TN_View.Tag = DV;
                TN_View.Name = DV.FullName;
                TN_View.Text = DV.FullName;
                TN_View.ContextMenuStrip = this.menuView;
                TN_View.ImageKey = "views_16.png";
                TN_View.SelectedImageKey = "views_16_hot.png";
                // Views get Columns, Indexes and Triggers folders, but no Constraints or Keys.
                LoadColumns(TN_View, DV.Columns);
                LoadIndexes(TN_View, DV.Indexes);
                LoadTriggers(TN_View, DV.Triggers);

                AddNodeToNode(TN_Views, TN_View);
            }

            foreach (DBView DV in DBCS.SystemViews)
            {
                TN_View = new TreeNode();
                TN_View.Tag = DV;
                TN_View.Name = DV.FullName;
                TN_View.Text = DV.FullName;
                TN_View.ContextMenuStrip = this.menuView;
                TN_View.ImageKey = "views_16.png";
                TN_View.SelectedImageKey = "views_16_hot.png";
                LoadColumns(TN_View, DV.Columns);
                LoadIndexes(TN_View, DV.Indexes);
                LoadTriggers(TN_View, DV.Triggers);

                AddNodeToNode(TN_SystemViews, TN_View);
            }

            Application.DoEvents();


            TreeNode TN_Procedure;
            foreach (DBProcedure DP in DBCS.Procedures)
            {
                TN_Procedure = new TreeNode();
                TN_Procedure.Tag = DP;
                TN_Procedure.Name = DP.FullName;
                TN_Procedure.Text = DP.FullName;
                TN_Procedure.ImageKey = "our_process_16.png";
                TN_Procedure.SelectedImageKey = "our_process_16_hot.png";
                TN_Procedure.ContextMenuStrip = this.menuProcedure;
                // Procedures and functions only get a Parameters folder as children.
                LoadParameters(TN_Procedure, DP.Parameters);

                AddNodeToNode(TN_Procedures, TN_Procedure);
            }

            foreach (DBProcedure DP in DBCS.SystemProcedures)
            {
                TN_Procedure = new TreeNode();
                TN_Procedure.Tag = DP;
                TN_Procedure.Name = DP.FullName;
                TN_Procedure.Text = DP.FullName;
                TN_Procedure.ImageKey = "our_process_16.png";
                TN_Procedure.SelectedImageKey = "our_process_16_hot.png";
                TN_Procedure.ContextMenuStrip = this.menuProcedure;
                LoadParameters(TN_Procedure, DP.Parameters);

                AddNodeToNode(TN_SystemProcedures, TN_Procedure);
            }

            Application.DoEvents();

            TreeNode TN_Function;
            foreach (DBFunction DF in DBCS.Functions)
            {
                TN_Function = new TreeNode();
                TN_Function.Tag = DF;
                TN_Function.Name = DF.FullName;
                TN_Function.Text = DF.FullName;
                TN_Function.ImageKey = "formula_16.png";
                TN_Function.SelectedImageKey = "formula_16_hot.png";
                TN_Function.ContextMenuStrip = this.menuFunction;
                LoadParameters(TN_Function, DF.Parameters);

                AddNodeToNode(TN_Functions, TN_Function);
            }

            foreach (DBFunction DF in DBCS.SystemFunctions)
            {
                TN_Function = new TreeNode();
                TN_Function.Tag = DF;
                TN_Function.Name = DF.FullName;
                TN_Function.Text = DF.FullName;
                TN_Function.ImageKey = "formula_16.png";
                TN_Function.SelectedImageKey = "formula_16_hot.png";
                TN_Function.ContextMenuStrip = this.menuFunction;
                LoadParameters(TN_Function, DF.Parameters);

                AddNodeToNode(TN_SystemFunctions, TN_Function);
            }

            Application.DoEvents();
        }
        /// <summary>
        /// Builds a Keys folder under the object and gives the folder and each key node the
        /// object's own context menu. Icon choice: primary key first, else unique. A foreign key
        /// overrides either, so a key flagged both PK and FK shows the foreign-key icon. A key with
        /// none of these flags gets no image key of its own.
        /// </summary>
        private void LoadKeys(TreeNode TNParent, List<DBKey> Keys)
        {
            // An empty list adds no folder at all.
            if (Keys.Count == 0) return;

            TreeNode TN_Key;
            TreeNode TN_KeyFolder = new TreeNode();
            TN_KeyFolder.Text = string.Format(this.folderFormat, "Keys", Keys.Count);
            TN_KeyFolder.Name = "Keys";
            TN_KeyFolder.Tag = Keys;
            TN_KeyFolder.ImageKey = "folder_16.png";
            TN_KeyFolder.SelectedImageKey = "folder_hot_16.png";
            TN_KeyFolder.ContextMenuStrip = TNParent.ContextMenuStrip;
            TNParent.Nodes.Add(TN_KeyFolder);

            foreach (DBKey DK in Keys)
            {
                TN_Key = new TreeNode();
                TN_Key.Tag = DK;
                TN_Key.ContextMenuStrip = TN_KeyFolder.ContextMenuStrip;
                if (DK.IsPK)
                {
                    TN_Key.ImageKey = "primary_key_16.png";
                    TN_Key.SelectedImageKey = "primary_key_16_hot.png";
                }
                else if (DK.IsUnique)
                {
                    TN_Key.ImageKey = "Key_primary_16.png";
                    TN_Key.SelectedImageKey = "Key_primary_16_hot.png";
                }

                if (DK.IsFK)
                {
                    TN_Key.ImageKey = "foreign_key_16.png";
                    TN_Key.SelectedImageKey = "foreign_key_16_hot.png";
                }

                TN_Key.Name = DK.Name;
                TN_Key.Text = DK.Name;
                TN_KeyFolder.Nodes.Add(TN_Key);
            }
        }
        /// <summary>
        /// Unlike the other loaders, the folder and each trigger both use menuTrigger.
        /// Right-clicking the folder therefore offers Create New Trigger, while Rename and Script
        /// stay disabled until a DBTrigger node is selected.
        /// </summary>
        private void LoadTriggers(TreeNode TNParent, List<DBTrigger> Triggers)
        {
            if (Triggers.Count == 0) return;

            TreeNode TN_Trigger;
            TreeNode TN_TriggerFolder = new TreeNode();
            TN_TriggerFolder.Text = string.Format(this.folderFormat, "Triggers", Triggers.Count);
            TN_TriggerFolder.Name = "Triggers";
            TN_TriggerFolder.Tag = Triggers;
            TN_TriggerFolder.ImageKey = "folder_16.png";
            TN_TriggerFolder.SelectedImageKey = "folder_hot_16.png";
            TN_TriggerFolder.ContextMenuStrip = this.menuTrigger;
            TNParent.Nodes.Add(TN_TriggerFolder);

            foreach (DBTrigger DT in Triggers)
            {
                TN_Trigger = new TreeNode();
                TN_Trigger.ContextMenuStrip = this.menuTrigger;
                TN_Trigger.Tag = DT;
                TN_Trigger.ImageKey = "energy_16.png";
                TN_Trigger.SelectedImageKey = "energy_16.png";
                TN_Trigger.Name = DT.Name;
                TN_Trigger.Text = DT.Name;
                TN_TriggerFolder.Nodes.Add(TN_Trigger);
            }
        }
        /// <summary>
        /// Each column caption packs flags, type, nullability and default. A primary key Id of type
        /// int, with no length, not nullable and with no default, reads "Id (PK,int,Not Nullable,No
        /// Default)". A nullable varchar of length -1 reads "Name (varchar(max),Nullable,No
        /// Default)". Name stays the bare column name, which dragging carries.
        /// </summary>
        private void LoadColumns(TreeNode TNParent, List<DBColumn> Cols)
        {
            if (Cols.Count == 0) return;
            TreeNode TN_col;
            TreeNode TN_Cols = new TreeNode();
            TN_Cols.Text = string.Format(this.folderFormat, "Columns", Cols.Count);
            TN_Cols.Name = "Columns";
            TN_Cols.Tag = Cols;
            TN_Cols.ImageKey = "folder_16.png";
            TN_Cols.SelectedImageKey = "folder_hot_16.png";
            TN_Cols.ContextMenuStrip = TNParent.ContextMenuStrip;
            TNParent.Nodes.Add(TN_Cols);

            StringBuilder SB;
            foreach (DBColumn DC in Cols)
            {
                //1a Add the Columns
                TN_col = new TreeNode();
                SB = new StringBuilder();
                TN_col.ContextMenuStrip = TN_Cols.ContextMenuStrip;
                TN_col.Tag = DC;

                //Decide images to use
                if (DC.IsPK)
                {
                    // The icon prefers PK over FK, while the caption below lists both flags when
                    // both are set.
                    TN_col.ImageKey = "primary_key_16.png";
                    TN_col.SelectedImageKey = "primary_key_16_hot.png";
                }
                else if (DC.IsFK)
                {
                    TN_col.ImageKey = "foreign_key_16.png";
                    TN_col.SelectedImageKey = "foreign_key_16_hot.png";
                }
                else
                {
                    TN_col.ImageKey = "column_16.png";
                    TN_col.SelectedImageKey = "column_16_hot.png";
                }

                //Set the Column FullName
                SB.Append(DC.Name + " (");
                if (DC.IsPK) SB.Append("PK,");
                if (DC.IsFK) SB.Append("FK,");
                SB.Append(DC.DataType);
                // A DataLength of -1 prints as max; a null length adds nothing, giving "int"
                // rather than "int()".
                if (DC.DataLength != null) SB.Append("(" + (DC.DataLength == -1 ? "max" : DC.DataLength.ToString()) + ")");
                SB.Append(",");
                // A null IsNullable leaves nullability out, as in "Qty (int,No Default)".
                if (DC.IsNullable != null) SB.Append(DC.IsNullable.Value ? "Nullable," : "Not Nullable,");
                if (DC.DefaultValue != null) SB.Append("Default ").Append(DC.DefaultValue);
                else SB.Append("No Default");
                SB.Append(")");
                TN_col.Name = DC.Name;
                TN_col.Text = SB.ToString();
                TN_Cols.Nodes.Add(TN_col);
            }
        }
        /// <summary>
        /// Icons come from the ConstraintType prefix, compared ignoring case. PRIMARY gives the
        /// primary-key icon, FOREIGN the foreign-key icon, and any other type the column icon. The
        /// folder and the constraint nodes share the parent's menu.
        /// </summary>
        private void LoadConstraints(TreeNode TNParent, List<DBConstraint> Cnsts)
        {
            if (Cnsts.Count == 0) return;
            TreeNode TN_Constraint;
            TreeNode TN_Constraints = new TreeNode();
            TN_Constraints.Text = string.Format(this.folderFormat, "Constraints", Cnsts.Count);
            TN_Constraints.Name = "Constraints";
            TN_Constraints.Tag = Cnsts;
            TN_Constraints.ImageKey = "folder_16.png";
            TN_Constraints.SelectedImageKey = "folder_hot_16.png";
            TN_Constraints.ContextMenuStrip = TNParent.ContextMenuStrip;
            TNParent.Nodes.Add(TN_Constraints);

            foreach (DBConstraint DC in Cnsts)
            {
                TN_Constraint = new TreeNode();
                if (DC.ConstraintType.StartsWith("PRIMARY", StringComparison.OrdinalIgnoreCase))
                {
                    TN_Constraint.ImageKey = "primary_key_16.png";
                    TN_Constraint.SelectedImageKey = "primary_key_16_hot.png";
                }
                else if (DC.ConstraintType.StartsWith("FOREIGN", StringComparison.OrdinalIgnoreCase))
                {
                    TN_Constraint.ImageKey = "foreign_key_16.png";
                    TN_Constraint.SelectedImageKey = "foreign_key_16_hot.png";
                }
                else
                {
                    TN_Constraint.ImageKey = "column_16.png";
                    TN_Constraint.SelectedImageKey = "column_16_hot.png";
                }
                TN_Constraint.Tag = DC;
                TN_Constraint.Name = DC.Name;
                TN_Constraint.Text = DC.Name;
                TN_Constraint.ContextMenuStrip = TN_Constraints.ContextMenuStrip;
                TN_Constraints.Nodes.Add(TN_Constraint);
            }
        }
        /// <summary>
        /// Index nodes carry menuIndex, while the Indexes folder ends up with the parent's menu.
        /// Captions have no space before the parenthesis, so a unique clustered IX_Orders reads
        /// "IX_Orders(Unique,Clustered)".
        /// </summary>
        private void LoadIndexes(TreeNode TNParent, List<DBIndex> Indxs)
        {
            if (Indxs.Count == 0) return;
            TreeNode TN_Index;
            TreeNode TN_Idxs = new TreeNode();
            TN_Idxs.Text = string.Format(this.folderFormat, "Indexes", Indxs.Count);
            TN_Idxs.ContextMenuStrip = menuIndex;
            TN_Idxs.Name = "Indexes";
            TN_Idxs.Tag = Indxs;
            TN_Idxs.ImageKey = "folder_16.png";
            TN_Idxs.SelectedImageKey = "folder_hot_16.png";
            TN_Idxs.ContextMenuStrip = TNParent.ContextMenuStrip;
            TNParent.Nodes.Add(TN_Idxs);

            StringBuilder SB;
            foreach (DBIndex DI in Indxs)
            {
                TN_Index = new TreeNode();
                TN_Index.Tag = DI;
                TN_Index.ContextMenuStrip = this.menuIndex;
                TN_Index.ImageKey = "table_fav_16.png";
                TN_Index.SelectedImageKey = "table_fav_16_hot.png";
                TN_Index.Name = DI.Name;
                SB = new StringBuilder();
                SB.Append(DI.Name).Append("(");
                SB.Append(DI.IsUnique ? "Unique" : "Non-Unique").Append(",");
                SB.Append(DI.IsClustered ? "Clustered" : "Non-Clustered").Append(")");
                TN_Index.Text = SB.ToString();
                TN_Idxs.Nodes.Add(TN_Index);
            }
        }
        /// <summary>
        /// Adds a Parameters folder to a procedure or function, with one node per parameter,
        /// including the return value. The frmtString "{0}" format passes each built caption
        /// through unchanged.
        /// </summary>
        private void LoadParameters(TreeNode TNParent, List<DBParameter> ParamList)
        {
            TreeNode TN_Param;
            string frmtString = "{0}";
            if (ParamList.Count == 0) return;
            TreeNode TN_Params = new TreeNode();
            TN_Params.Text = string.Format(this.folderFormat, "Parameters", ParamList.Count);
            TN_Params.Name = "Parameters";
            TN_Params.Tag = ParamList;
            TN_Params.ImageKey = "folder_16.png";
            TN_Params.SelectedImageKey = "folder_hot_16.png";
            TN_Params.ContextMenuStrip = TNParent.ContextMenuStrip;
            TNParent.Nodes.Add(TN_Params);

            StringBuilder SB;
            foreach (DBParameter DP in ParamList)
            {
                TN_Param = new TreeNode();
                SB = new StringBuilder();
                TN_Param.Tag = DP;
                TN_Param.ImageKey = "objects_16.png";
                TN_Param.SelectedImageKey = "objects_16.png";
                // A return value is named "Return" rather than by parameter name, and its caption
                // only shows type and length, as in "Returns varchar(max)" for length -1.
                if (DP.IsReturn)
                {
                    SB.Append("Returns ").Append(DP.DataType);
                    if (DP.DataLength != null) SB.Append("(" + (DP.DataLength == -1 ? "max" : DP.DataLength.ToString()) + ")");
                    TN_Param.Name = "Return";
                    TN_Param.Text = string.Format(frmtString, SB.ToString());
                }
                else
                {
                    SB.Append(DP.Name + " (").Append(DP.DataType);
                    if (DP.DataLength != null) SB.Append("(" + (DP.DataLength == -1 ? "max" : DP.DataLength.ToString()) + ")");
                    SB.Append(",");
                    if (DP.IsInput) SB.Append("Input").Append(",");
                    if (DP.IsOutput) SB.Append("Output").Append(",");
                    TN_Param.Name = DP.Name;
                    // Trim removes the trailing comma left after the last flag. An input-only @id
                    // of type int yields "@id (int,Input)", one with both flags "@id
                    // (int,Input,Output)", and one with neither "@id (int)".
                    TN_Param.Text = string.Format(frmtString, SB.ToString().Trim(new char[] { ',' }) + ")");
                }
                TN_Param.ContextMenuStrip = TN_Params.ContextMenuStrip;
                TN_Params.Nodes.Add(TN_Param);
            }
        }
        /// <summary>
        /// Reloads the connection of whatever node is selected: it climbs to the root, removes it
        /// and hands its Name to the worker, which rebuilds the whole connection tree. Every
        /// Refresh item in the context menus is wired here, so refreshing one table still reloads
        /// the full connection.
        /// </summary>
        private void tsbReload_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode TN = this.tvObjects.SelectedNode;
                if (TN == null)
                {
                    // With no selection there is no root to reload, so only the message is shown.
                    MessageBox.Show("Please select a connection to be reloaded.", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                TreeNode TNFinal = TN;
                while (TNFinal.Parent != null) TNFinal = TNFinal.Parent;
                string strCxn = TNFinal.Name;
                tvObjects.Nodes.Remove(TNFinal);
                // Set directly, because this handler runs on the UI thread; DoWork then disables
                // the toolbar as well.
                this.tslLoading.Visible = true;
                backgroundWorker.RunWorkerAsync(strCxn);
            }
            catch (Exception)
            { }
        }
        #endregion
        /// <summary>
        /// Removes the selected node's whole connection tree from the navigator; only tree nodes
        /// are removed here. With nothing selected, the climb throws and the catch leaves the tree
        /// unchanged.
        /// </summary>
        private void tsbDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode TN = this.tvObjects.SelectedNode;
                TreeNode TNFinal = TN;
                while (TNFinal.Parent != null) TNFinal = TNFinal.Parent;
                tvObjects.Nodes.Remove(TNFinal);
                // Mono keeps a removed node selected, and Reload would climb from it.
                tvObjects.SelectedNode = null;
            }
            catch (Exception)
            { }
        }
        #region Navigator Details
        private void tsbNavDetails_Click(object sender, EventArgs e)
        {
            OpenNavDetails();
        }
        /// <summary>
        /// Shows the details window in the main form's dock panel, creating it on first use and
        /// hooking Disposed so the field is cleared when it closes.
        /// </summary>
        public void OpenNavDetails()
        {
            try
            {
                //If the DetailsWindow is not set up yet, set it up...
                if (_NavDetails == null)
                {
                    _NavDetails = new NavigatorDetails();
                    _NavDetails.Disposed += new EventHandler(_NavDetails_Disposed);
                }

                //Now, open it...
                _NavDetails.Show(MainForm.dockPanel);

                // The window receives the root's DBStructure and the selected node. With nothing
                // selected the climb throws, and the catch leaves the window shown but not
                // updated.
                TreeNode TN = this.tvObjects.SelectedNode;
                TreeNode TNFinal = TN;
                while (TNFinal.Parent != null) TNFinal = TNFinal.Parent;
                _NavDetails.Structure = TNFinal.Tag as DBStructure;
                _NavDetails.SelectedNode = TN;
            }
            catch { }
        }
        /// <summary>
        /// Clearing the field makes the next OpenNavDetails build a new window instead of showing a
        /// disposed one, and it stops AfterSelect from feeding it.
        /// </summary>
        void _NavDetails_Disposed(object sender, EventArgs e)
        {
            try
            {
                _NavDetails = null;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Opens the details window the same way the toolbar button and the Show Details menu items
        /// do.
        /// </summary>
        private void sToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenNavDetails();
        }
        /// <summary>
        /// Keeps an open details window in step with the selection. The structure is replaced only
        /// when the new node sits under a different connection root, so moving within one
        /// connection only changes SelectedNode.
        /// </summary>
        private void tvObjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_NavDetails != null)
            {
                TreeNode TN = this.tvObjects.SelectedNode;
                TreeNode TNFinal = TN;
                while (TNFinal.Parent != null) TNFinal = TNFinal.Parent;
                if (_NavDetails.Structure != TNFinal.Tag as DBStructure)
                {
                    _NavDetails.Structure = TNFinal.Tag as DBStructure;
                }
                _NavDetails.SelectedNode = TN;
            }
        }
        #endregion
        /// <summary>
        /// Selects the node under any mouse click, so after a right-click the context menu handlers
        /// read the clicked node from SelectedNode.
        /// </summary>
        private void tvObjects_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.tvObjects.SelectedNode = e.Node;
        }
        /// <summary>
        /// Mono opens a node's context menu before NodeMouseClick, so a right press selects the
        /// node first and the menu's Opening handler sees the clicked node.
        /// </summary>
        private void tvObjects_MouseDown(object sender, MouseEventArgs e)
        {
            // A right press on empty space leaves the selection as it was, so menuGeneral's
            // Opening handler still sees the earlier node.
            if (e.Button == MouseButtons.Right && tvObjects.GetNodeAt(e.Location) != null)
                this.tvObjects.SelectedNode = tvObjects.GetNodeAt(e.Location);
        }
        #region Drag and Drop
        /// <summary>
        /// Accepts any drag over the tree with the Move effect.
        /// </summary>
        private void tvObjects_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void tvObjects_DragDrop(object sender, DragEventArgs e)
        {

        }
        private void tvObjects_DragLeave(object sender, EventArgs e)
        {

        }
        private void tvObjects_DragOver(object sender, DragEventArgs e)
        {

        }
        private void tvObjects_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {

        }
        /// <summary>
        /// Starts a drag whose data is the node's Name string, such as a table's FullName or a
        /// column's bare name, allowing copy or move.
        /// </summary>
        private void tvObjects_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode tn = e.Item as TreeNode;
            if (tn != null)
            {
                DoDragDrop(tn.Name, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }
        #endregion
        #region OpenNewWindow Handlers
        #region Helpers
        /// <summary>
        /// Climbs from the selected node to the root and returns the root. tableName receives the
        /// Name of each node on the way whose Tag has exactly nodeType, so the last, outermost
        /// match wins. Selecting a column under table dbo.Orders with typeof(DBTable) returns the
        /// connection root and sets tableName to dbo.Orders. The root itself is never tested, and a
        /// null selection throws to the caller.
        /// </summary>
        private TreeNode GetNodeNameAndRootNode(out string tableName, Type nodeType)
        {
            TreeNode TN = null;
            try
            {
                // Set first, so the out value is null when no ancestor matches.
                tableName = null;
                TN = this.tvObjects.SelectedNode;

                while (TN.Parent != null)
                {
                    object obj = TN.Tag;
                    if (obj != null && obj.GetType() == nodeType)
                    {
                        tableName = TN.Name;
                    }
                    TN = TN.Parent;
                }

                return TN;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// Opens a query window on the selected node's connection, or one without a connection when
        /// nothing is selected.
        /// </summary>
        private void MenuNewQueryClick(object sender, EventArgs e)
        {
            TreeNode TN = this.tvObjects.SelectedNode;
            if (TN != null)
            {
                while (TN.Parent != null) TN = TN.Parent;
                // The root's Name becomes the connection of the new window.
                MainForm.OpenNewWindow(TN.Name);
            }
            else MainForm.OpenNewWindow();
        }
        /// <summary>
        /// Opens a new query window on the selected node's connection, filled with the function
        /// create template from the root's schema object. With no selection, iDBStruct stays null,
        /// the template call throws and the empty catch means nothing opens.
        /// </summary>
        private void miFunctionCreateNew_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            string CxnName = null;
            DBStructure iDBStruct = null;
            try
            {
                TN = this.tvObjects.SelectedNode;
                if (TN != null)
                {
                    while (TN.Parent != null) TN = TN.Parent;
                    CxnName = TN.Name;
                    // The root Tag that LoadObjectTree sets is the connection's DBStructure, which
                    // supplies the template.
                    iDBStruct = (DBStructure)TN.Tag;
                }
                MainForm.OpenNewWindow(CxnName,
                    iDBStruct.IDBSchema_Object.sqlFunctionCreateTemplate());
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Same flow as miFunctionCreateNew_Click with the trigger template; the general, table and
        /// trigger menus all lead here.
        /// </summary>
        private void miTriggerCreateNew_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            string CxnName = null;
            DBStructure iDBStruct = null;
            try
            {
                TN = this.tvObjects.SelectedNode;
                if (TN != null)
                {
                    while (TN.Parent != null) TN = TN.Parent;
                    CxnName = TN.Name;
                    iDBStruct = (DBStructure)TN.Tag;
                }
                MainForm.OpenNewWindow(CxnName,
                    iDBStruct.IDBSchema_Object.sqlTriggerCreateTemplate());
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Same flow with the procedure create template, reached from the general and procedure
        /// menus.
        /// </summary>
        private void miProcCreateNew_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            string CxnName = null;
            DBStructure iDBStruct = null;
            try
            {
                TN = this.tvObjects.SelectedNode;
                if (TN != null)
                {
                    while (TN.Parent != null) TN = TN.Parent;
                    CxnName = TN.Name;
                    iDBStruct = (DBStructure)TN.Tag;
                }

                MainForm.OpenNewWindow(CxnName,
                    iDBStruct.IDBSchema_Object.sqlProcedureCreateTemplate());
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Same flow with the view create template, reached from the general and view menus.
        /// </summary>
        private void miViewCreateNew_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            string CxnName = null;
            DBStructure iDBStruct = null;
            try
            {
                TN = this.tvObjects.SelectedNode;
                if (TN != null)
                {
                    while (TN.Parent != null) TN = TN.Parent;
                    CxnName = TN.Name;
                    iDBStruct = (DBStructure)TN.Tag;
                }

                MainForm.OpenNewWindow(CxnName,
                    iDBStruct.IDBSchema_Object.sqlViewCreateTemplate());
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Same flow with the index create template, reached from the table and index menus.
        /// </summary>
        private void miIndexCreateNew_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            string CxnName = null;
            DBStructure iDBStruct = null;
            try
            {
                TN = this.tvObjects.SelectedNode;
                if (TN != null)
                {
                    while (TN.Parent != null) TN = TN.Parent;
                    CxnName = TN.Name;
                    iDBStruct = (DBStructure)TN.Tag;
                }
                MainForm.OpenNewWindow(CxnName,
                    iDBStruct.IDBSchema_Object.sqlIndexCreateTemplate());
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Scripts the selected view, procedure or function as ALTER. Without a dbObj == null test,
        /// the outermost matching ancestor wins. When nothing on the path matches, tableName stays
        /// null and nothing happens.
        /// </summary>
        private void miViewProcFunctionEditProcedure_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            object dbObj = null;
            string tableName = null;
            // Alter to CurrentWindow, which in ScriptObject opens a new query window bound to the
            // connection.
            ScriptType sType = ScriptType.Alter;
            ScriptTo sLocation = ScriptTo.CurrentWindow;
            try
            {
                TN = this.tvObjects.SelectedNode;

                while (TN.Parent != null)
                {
                    if (TN.Tag is DBProcedure || TN.Tag is DBFunction || TN.Tag is DBView)
                    {
                        dbObj = TN.Tag;
                        tableName = TN.Name;
                    }
                    TN = TN.Parent;
                }
                if (tableName != null)
                {
                    // TN is now the root: its DBStructure supplies the schema object, and its Name
                    // the connection.
                    ScriptObject(((DBStructure)TN.Tag).IDBSchema_Object, dbObj, TN.Name, sType, sLocation);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Handles every item copied into a Script ... as submenu. The clicked item's Tag, copied
        /// from menuScriptTo, is converted to the ScriptTo destination. Its owner's caption, such
        /// as "DROP To", picks the ScriptType by prefix, and an unmatched caption keeps the Select
        /// default.
        /// </summary>
        private void ScriptMenuitemClick(object sender, EventArgs e)
        {
            TreeNode TN;
            object dbObj = null;
            string tableName = null;
            ToolStripMenuItem TSMI;
            ScriptType sType = ScriptType.Select;
            try
            {
                TSMI = sender as ToolStripMenuItem;
                if (TSMI == null) throw new Exception("Menu item not selected.");
                ScriptTo sLocation;
                try
                {
                    // Convert.ToInt32 parses the string Tag, and a missing Tag becomes 0.
                    sLocation = (ScriptTo)Convert.ToInt32(TSMI.Tag);
                    if (TSMI.OwnerItem.Text.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Select;
                    else if (TSMI.OwnerItem.Text.StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Update;
                    else if (TSMI.OwnerItem.Text.StartsWith("INSERT", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Insert;
                    else if (TSMI.OwnerItem.Text.StartsWith("Delete", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Delete;
                    else if (TSMI.OwnerItem.Text.StartsWith("Create", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Create;
                    else if (TSMI.OwnerItem.Text.StartsWith("Truncate", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Truncate;
                    else if (TSMI.OwnerItem.Text.StartsWith("Drop", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Drop;
                    else if (TSMI.OwnerItem.Text.StartsWith("EXECUTE", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Execute;
                    else if (TSMI.OwnerItem.Text.StartsWith("ALTER", StringComparison.OrdinalIgnoreCase)) sType = ScriptType.Alter;
                }
                catch (Exception ex)
                {
                    // This exception, like every other failure in the handler, ends in the empty
                    // outer catch without any message.
                    throw new Exception("Menu item tag not set properly.");
                }
                TN = this.tvObjects.SelectedNode;

                // The dbObj == null test keeps the first, innermost match. Choosing DROP on an
                // index under a table scripts the index, not the table.
                while (TN.Parent != null)
                {
                    if (dbObj == null && (TN.Tag is DBTable || TN.Tag is DBView ||
                            TN.Tag is DBProcedure ||
                            TN.Tag is DBFunction || TN.Tag is DBTrigger ||
                            TN.Tag is DBIndex))
                    {
                        dbObj = TN.Tag;
                        tableName = TN.Name;
                    }
                    TN = TN.Parent;
                }
                if (tableName != null)
                {
                    ScriptObject(((DBStructure)TN.Tag).IDBSchema_Object, dbObj, TN.Name, sType, sLocation);
                }
                else
                {
                    MessageBox.Show("Invalid Selection. Please select an appropriate item to script.",
                        "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Builds the SQL for one object and script type, then delivers it. Table and view DML
        /// scripts come from the objects' own Generate methods, everything else from the
        /// connection's IDBSchema. A combination with no branch, such as Execute on a function,
        /// leaves strScript null. Any exception, including the one raised for external procedures
        /// and functions under Create or Alter, ends in one "Error Scripting Item" box.
        /// </summary>
        private void ScriptObject(IDBSchema iDBSchema, object DBObj, string Cxn, ScriptType type, ScriptTo toLocation)
        {
            string strScript = null;
            try
            {
                switch (type)
                {
                    case ScriptType.Insert:
                        if (DBObj is DBTable) strScript = (DBObj as DBTable).GenerateInsert();
                        else if (DBObj is DBView)
                            strScript = (DBObj as DBView).GenerateInsert();
                        break;
                    case ScriptType.Delete:
                        if (DBObj is DBTable) strScript = (DBObj as DBTable).GenerateDelete();
                        else if (DBObj is DBView)
                            strScript = (DBObj as DBView).GenerateDelete();
                        break;
                    case ScriptType.Update:
                        if (DBObj is DBTable)
                            strScript = (DBObj as DBTable).GenerateUpdate();
                        else if (DBObj is DBView)
                            strScript = (DBObj as DBView).GenerateUpdate();
                        break;
                    case ScriptType.Select:
                        if (DBObj is DBTable) strScript = (DBObj as DBTable).GenerateSelect();
                        else if (DBObj is DBView)
                            strScript = (DBObj as DBView).GenerateSelect();
                        else if (DBObj is DBFunction)
                            strScript = iDBSchema.sqlFunctionSelect((DBObj as DBFunction).Schema,
                                (DBObj as DBFunction).Name, (DBObj as DBFunction).Parameters);
                        break;
                    case ScriptType.Drop:
                        if (DBObj is DBTable) strScript = iDBSchema.sqlTableDrop((DBObj as DBTable).FullName);
                        else if (DBObj is DBView) strScript = iDBSchema.sqlViewDrop((DBObj as DBView).FullName);
                        else if (DBObj is DBFunction) strScript = iDBSchema.sqlFunctionDrop((DBObj as DBFunction).Schema,
                            (DBObj as DBFunction).Name);
                        else if (DBObj is DBProcedure) strScript = iDBSchema.sqlProcedureDrop((DBObj as DBProcedure).Schema,
                            (DBObj as DBProcedure).Name);
                        else if (DBObj is DBTrigger) strScript = iDBSchema.sqlTriggerDrop((DBObj as DBTrigger).Schema, (DBObj as DBTrigger).Name);
                        else if (DBObj is DBIndex) strScript = iDBSchema.sqlIndexDrop((DBObj as DBIndex).Name);
                        break;
                    case ScriptType.Truncate:
                        if (DBObj is DBTable) strScript = iDBSchema.sqlTableTruncate((DBObj as DBTable).FullName);
                        else if (DBObj is DBView) strScript = iDBSchema.sqlTableTruncate((DBObj as DBView).FullName);
                        break;
                    case ScriptType.Create:
                        if (DBObj is DBTable) strScript = iDBSchema.sqlTableDefinition((DBObj as DBTable).Schema, (DBObj as DBTable).Name);
                        else if (DBObj is DBView) strScript = iDBSchema.sqlViewDefinition((DBObj as DBView).Schema, (DBObj as DBView).Name);
                        else if (DBObj is DBProcedure)
                        {
                            if ((DBObj as DBProcedure).IsExternal) throw new Exception("External objects cannnot be scripted.");
                            strScript = iDBSchema.sqlProcedureDefinition((DBObj as DBProcedure).Schema, (DBObj as DBProcedure).Name);
                        }
                        else if (DBObj is DBFunction)
                        {
                            if ((DBObj as DBFunction).IsExternal) throw new Exception("External objects cannnot be scripted.");
                            strScript = iDBSchema.sqlFunctionDefinition((DBObj as DBFunction).Schema, (DBObj as DBFunction).Name);
                        }
                        else if (DBObj is DBTrigger) strScript = iDBSchema.sqlTriggerDefinition((DBObj as DBTrigger).Schema, (DBObj as DBTrigger).Name);
                        else if (DBObj is DBIndex) strScript = iDBSchema.sqlIndexDefinition((DBObj as DBIndex).Name);
                        break;
                    case ScriptType.Alter:
                        if (DBObj is DBProcedure)
                        {
                            if ((DBObj as DBProcedure).IsExternal) throw new Exception("External objects cannnot be scripted.");
                            strScript = iDBSchema.sqlProcedureAlter((DBObj as DBProcedure).Schema,
                                (DBObj as DBProcedure).Name);
                        }
                        else if (DBObj is DBFunction)
                        {
                            if ((DBObj as DBFunction).IsExternal) throw new Exception("External objects cannnot be scripted.");
                            strScript = iDBSchema.sqlFunctionAlter((DBObj as DBFunction).Schema,
                                (DBObj as DBFunction).Name);
                        }
                        else if (DBObj is DBView)
                        {
                            strScript = iDBSchema.sqlViewAlter((DBObj as DBView).Schema, (DBObj as DBView).Name);
                        }
                        else if (DBObj is DBTrigger)
                        {
                            strScript = iDBSchema.sqlTriggerAlter((DBObj as DBTrigger).Schema,
                                (DBObj as DBTrigger).Name);
                        }
                        break;
                    case ScriptType.Execute:
                        if (DBObj is DBProcedure)
                            strScript = iDBSchema.sqlProcedureExecute((DBObj as DBProcedure).Schema,
                                (DBObj as DBProcedure).Name, (DBObj as DBProcedure).Parameters);
                        break;
                }

                switch (toLocation)
                {
                    // CurrentWindow and NewWindow both open a new query window with the script.
                    case ScriptTo.CurrentWindow:
                        MainForm.OpenNewWindow(Cxn, strScript);
                        break;
                    case ScriptTo.Clipboard:
                        // Clipboard.SetText rejects a null or empty string, so a script that was
                        // never built ends in the outer catch's error box.
                        Clipboard.SetText(strScript);
                        break;
                    case ScriptTo.NewWindow:
                        MainForm.OpenNewWindow(Cxn, strScript);
                        break;
                    case ScriptTo.File:
                        try
                        {
                            // Cancelling the save dialog writes nothing. Write errors get their
                            // own box and do not reach the outer catch.
                            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                StreamWriter SW = new StreamWriter(this.saveFileDialog.FileName);
                                // WriteLine appends a line break after the script.
                                SW.WriteLine(strScript);
                                SW.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Selected item could not be saved."
                                + System.Environment.NewLine + ex.Message,
                                "Error Saving File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Selected item could not be scripted."
                    + System.Environment.NewLine + ex.Message,
                    "Error Scripting Item", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Every Show Details item opens the same shared details window.
        /// </summary>
        private void MenuShowDetailsClick(object sender, EventArgs e)
        {
            OpenNavDetails();
        }
        /// <summary>
        /// Opens the table builder on the selected node's connection with a null table name, where
        /// miTableEditTable_Click passes an existing table's name. With nothing selected the climb
        /// throws and nothing opens.
        /// </summary>
        private void miTableCreateNewTable_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode TN = this.tvObjects.SelectedNode;
                while (TN.Parent != null) TN = TN.Parent;
                MainForm.OpenTableBuilder(TN.Name, null);
            }
            catch { }
        }
        /// <summary>
        /// Finds the outermost DBTable at or above the selection, such as the table of a selected
        /// column or Columns folder, and opens it in the table builder. A node with no DBTable on
        /// its path gets the Invalid Selection box.
        /// </summary>
        private void miTableEditTable_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            string tableName = null;
            try
            {
                TN = GetNodeNameAndRootNode(out tableName, typeof(DBTable));

                if (tableName != null)
                {
                    MainForm.OpenTableBuilder(TN.Name, tableName);
                }
                else
                {
                    MessageBox.Show("Invalid Selection.",
                        "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch { }
        }
        /// <summary>
        /// Opens the data of the outermost DBTable or DBView at or above the selection, keyed by
        /// that node's Name.
        /// </summary>
        private void miOpenTableView_Click(object sender, EventArgs e)
        {
            TreeNode TN;
            String strObjectName = null;
            try
            {
                TN = this.tvObjects.SelectedNode;
                while (TN.Parent != null)
                {
                    if (TN.Tag is DBTable || TN.Tag is DBView)
                    {
                        strObjectName = TN.Name;
                    }
                    TN = TN.Parent;
                }

                if (strObjectName != null)
                {
                    MainForm.OpenTableView(TN.Name, strObjectName);
                }
                else
                {
                    MessageBox.Show("Please select a table or view to open.",
                        "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch { }
        }
        /// <summary>
        /// The create items for tables, views, procedures and functions need a selected node,
        /// because their handlers take the connection from its root; Create New Trigger is left as
        /// it is.
        /// </summary>
        private void menuGeneral_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                TreeNode THSN = this.tvObjects.SelectedNode;
                this.miGenCreateNewTable.Enabled = (THSN != null);
                this.miGenCreateNewFunction.Enabled = (THSN != null);
                this.miGenCreateNewProcedure.Enabled = (THSN != null);
                this.miGenCreateNewView.Enabled = (THSN != null);
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Rename and Script apply only to a trigger node, not to the Triggers folder. The second
        /// block fills the three Script submenus once: an empty Create submenu marks the first
        /// opening, and each submenu gets its own copies, because a ToolStripItem belongs to one
        /// owner at a time.
        /// </summary>
        private void menuTrigger_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                object tag = this.tvObjects.SelectedNode.Tag;
                this.miTriggerRename.Enabled = (this.tvObjects.SelectedNode.Tag is DBTrigger);
                this.miTriggerScript.Enabled = (this.tvObjects.SelectedNode.Tag is DBTrigger);
            }
            catch (Exception ex)
            { }
            try
            {
                if (!this.miTriggerScriptCreate.HasDropDownItems)
                {
                    foreach (ToolStripItem MMI in this.menuScriptTo.Items)
                    {
                        miTriggerScriptAlter.DropDownItems.Add(CopyScriptMenuItem(MMI));
                        miTriggerScriptCreate.DropDownItems.Add(CopyScriptMenuItem(MMI));
                        miTriggerScriptDrop.DropDownItems.Add(CopyScriptMenuItem(MMI));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Enables table actions from the selected node's Tag. On a folder whose Tag is
        /// List&lt;DBTable&gt;, Edit, Open and Script are disabled. On a column or its Columns
        /// folder they stay enabled, because their handlers climb to the table. Rename is enabled
        /// only on the table node itself. The seven Script submenus are filled on first opening,
        /// which the check on miTableScriptDrop detects.
        /// </summary>
        private void menuTable_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                object tag = this.tvObjects.SelectedNode.Tag;
                this.miTableRename.Enabled = this.tvObjects.SelectedNode.Tag is DBTable;
                this.miTableEditTable.Enabled = !(tag is List<DBTable>);
                this.miTableOpenTable.Enabled = !(tag is List<DBTable>);
                this.miTableScript.Enabled = !(tag is List<DBTable>);
            }
            catch (Exception ex)
            { }
            try
            {
                if (!this.miTableScriptDrop.HasDropDownItems)
                {
                    foreach (ToolStripItem MMI in this.menuScriptTo.Items)
                    {
                        this.miTableScriptCreate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miTableScriptTruncate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miTableScriptDrop.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miTableScriptSelect.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miTableScriptUpdate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miTableScriptInsert.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miTableScriptDelete.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Rename applies only to a DBProcedure node, and Script and Edit are off on a
        /// List&lt;DBProcedure&gt; folder. The four Script submenus are filled once, with Create's
        /// items as the marker.
        /// </summary>
        private void menuProcedure_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                object tag = this.tvObjects.SelectedNode.Tag;
                miProcRename.Enabled = tag is DBProcedure;
                miProcScript.Enabled = !(tag is List<DBProcedure>);
                miProcEditProcedure.Enabled = !(tag is List<DBProcedure>);
            }
            catch (Exception ex)
            { }
            try
            {
                if (!this.miProcScriptCreate.HasDropDownItems)
                {
                    foreach (ToolStripItem MMI in this.menuScriptTo.Items)
                    {
                        this.miProcScriptAlter.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miProcScriptCreate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miProcScriptDrop.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miProcScriptExecute.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Same rules for functions against DBFunction and List&lt;DBFunction&gt;, with the Select
        /// submenu's items as the marker that the four submenus are filled.
        /// </summary>
        private void menuFunction_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                object tag = this.tvObjects.SelectedNode.Tag;
                this.miFunctionRename.Enabled = tag is DBFunction;
                this.miFunctionScript.Enabled = !(tag is List<DBFunction>);
                this.miFunctionEditFunction.Enabled = !(tag is List<DBFunction>);
            }
            catch (Exception ex)
            { }
            try
            {
                if (!this.miFunctionScriptSelect.HasDropDownItems)
                {
                    foreach (ToolStripItem MMI in this.menuScriptTo.Items)
                    {
                        this.miFunctionScriptAlter.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miFunctionScriptCreate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miFunctionScriptDrop.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miFunctionScriptSelect.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Same rules for views against DBView and List&lt;DBView&gt;, covering Open and Edit too,
        /// with Select as the marker for the seven submenus.
        /// </summary>
        private void menuView_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                object tag = this.tvObjects.SelectedNode.Tag;
                this.miViewRename.Enabled = this.tvObjects.SelectedNode.Tag is DBView;
                this.miViewOpenView.Enabled = !(tag is List<DBView>);
                this.miViewScript.Enabled = !(tag is List<DBView>);
                this.miViewEdit.Enabled = !(tag is List<DBView>);
            }
            catch (Exception ex)
            { }
            try
            {
                if (!this.miViewScriptSelect.HasDropDownItems)
                {
                    foreach (ToolStripItem MMI in this.menuScriptTo.Items)
                    {
                        this.miViewScriptCreate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miViewScriptAlter.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miViewScriptDrop.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miViewScriptSelect.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miViewScriptUpdate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miViewScriptInsert.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miViewScriptDelete.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Script is enabled only when the selected node is an index; the Create and Drop submenus
        /// are filled once.
        /// </summary>
        private void menuIndex_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                this.miIndexScript.Enabled = this.tvObjects.SelectedNode.Tag is DBIndex;
            }
            catch (Exception ex)
            { }
            try
            {
                if (!this.miIndexScriptCreate.HasDropDownItems)
                {
                    foreach (ToolStripItem MMI in this.menuScriptTo.Items)
                    {
                        this.miIndexScriptCreate.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                        this.miIndexScriptDrop.DropDownItems.Add(this.CopyScriptMenuItem(MMI));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Clones one menuScriptTo entry for a Script submenu. Menu items keep their text, image
        /// and Tag, which holds the destination, and click into ScriptMenuitemClick. Separators
        /// become new separators, and any other item type yields null.
        /// </summary>
        private ToolStripItem CopyScriptMenuItem(ToolStripItem TSI)
        {
            ToolStripItem newTSI = null;
            try
            {
                if (TSI is ToolStripMenuItem) newTSI = new ToolStripMenuItem(TSI.Text, TSI.Image, new EventHandler(ScriptMenuitemClick));
                else if (TSI is ToolStripSeparator) newTSI = new ToolStripSeparator();
                if (newTSI != null)
                    newTSI.Tag = TSI.Tag;
            }
            catch { }
            return newTSI;
        }
        /// <summary>
        /// Starts in-place editing, which InitializeComponent allows through LabelEdit;
        /// tvObjects_AfterLabelEdit handles the result. With nothing selected, the exception is
        /// ignored.
        /// </summary>
        private void miRename_Click(object sender, EventArgs e)
        {
            try
            {
                tvObjects.SelectedNode.BeginEdit();
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Turns a finished label edit into a rename in the database. The connection's schema
        /// object produces a list of statements for the object type, run in one transaction on a
        /// new DatabaseAccess kept open for it. On failure it rolls back and cancels the edit so
        /// the old label returns, then offers to open the statements in a query window.
        /// </summary>
        private void tvObjects_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode TN = null;
            string CxnName = null;
            DBStructure iDBStruct;
            DatabaseAccess DA = null;
            List<string> lstSQlScripts = new List<string>();
            DBBaseObject iDBBase = null;
            try
            {
                // e.Label is null when the user cancels editing, and an unchanged name needs no
                // SQL; both restore the old text.
                if (string.IsNullOrEmpty(e.Label) || e.Label == e.Node.Name) { e.CancelEdit = true; return; }

                // Only tables, views, procedures, functions and triggers can be renamed; columns,
                // folders and any other node cancel the edit.
                if (tvObjects.SelectedNode.Tag is DBTable)
                {
                    TN = GetNodeNameAndRootNode(out CxnName, typeof(DBTable));
                    iDBStruct = TN.Tag as DBStructure;
                    lstSQlScripts = iDBStruct.IDBSchema_Object.sqlTableRename(e.Node.Name, e.Label);
                }
                else if (tvObjects.SelectedNode.Tag is DBView)
                {
                    TN = GetNodeNameAndRootNode(out CxnName, typeof(DBView));
                    iDBStruct = TN.Tag as DBStructure;
                    lstSQlScripts = iDBStruct.IDBSchema_Object.sqlViewRename(e.Node.Name, e.Label);
                }
                else if (tvObjects.SelectedNode.Tag is DBProcedure)
                {
                    TN = GetNodeNameAndRootNode(out CxnName, typeof(DBProcedure));
                    iDBStruct = TN.Tag as DBStructure;
                    lstSQlScripts = iDBStruct.IDBSchema_Object.sqlProcedureRename(e.Node.Name, e.Label);
                }
                else if (tvObjects.SelectedNode.Tag is DBFunction)
                {
                    TN = GetNodeNameAndRootNode(out CxnName, typeof(DBFunction));
                    iDBStruct = TN.Tag as DBStructure;
                    lstSQlScripts = iDBStruct.IDBSchema_Object.sqlFunctionRename(e.Node.Name, e.Label);
                }
                else if (tvObjects.SelectedNode.Tag is DBTrigger)
                {
                    TN = GetNodeNameAndRootNode(out CxnName, typeof(DBTrigger));
                    iDBStruct = TN.Tag as DBStructure;
                    // Triggers pass the trigger's FullName from its Tag, while the other types
                    // pass the node's Name.
                    lstSQlScripts = iDBStruct.IDBSchema_Object.sqlTriggerRename((e.Node.Tag as DBTrigger).FullName, e.Label);
                }
                else
                {
                    e.CancelEdit = true;
                    return;
                }

                iDBBase = tvObjects.SelectedNode.Tag as DBBaseObject;

                // TN is the root, so its Name selects the connection the rename runs on.
                DA = new DatabaseAccess(TN.Name);
                DA.KeepConnectionOpen = true;
                DA.StartTransaction();
                foreach (string ssql in lstSQlScripts)
                {
                    DA.ExecuteNonQuery(ssql);
                }
                // The in-memory object and the node key are renamed after the commit, so a failed
                // commit leaves them with the old name, as the cancelled edit does the label.
                DA.CommitTransaction();
                if (iDBBase != null)
                {
                    iDBBase.FullName = e.Label;
                    e.Node.Name = e.Label;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // DA is still null when the failure came before it was created; the inner
                    // catch absorbs that case and any rollback error.
                    DA.RollbackTransaction();
                }
                catch { }
                e.CancelEdit = true;
                if (tvObjects != null && tvObjects.SelectedNode != null)
                {
                    string msg = "Error renaming object:" + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + "To view the sql click Yes, or to cancel this operation click No.";
                    if (MessageBox.Show(msg,
                        "Error Renaming object",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        StringBuilder SB = new StringBuilder();
                        foreach (string ssql in lstSQlScripts)
                        {
                            SB.AppendLine(ssql);
                        }

                        // The statements open in a query window on the same connection, so they
                        // can be edited and run by hand.
                        MainForm.OpenNewWindow(TN.Name, SB.ToString());
                    }
                }
            }
            finally
            {
                // The rename's own connection is closed whether it committed or rolled back.
                if (DA != null) DA.Dispose();
            }
        }
        #endregion
        /// <summary>
        /// Opens a modeless schema dialog for the selected node's connection; the button that calls
        /// it is hidden in InitializeComponent.
        /// </summary>
        private void tsbTest_Click(object sender, EventArgs e)
        {
            string strCxn;
            // Only the root is used, to get the connection name for the dialog; with no node
            // selected there is none.
            if (tvObjects.SelectedNode == null) return;
            // typeof(DBStructure) never matches, because the root is not tested, so strCxn stays
            // null; only the returned root's Name is used.
            TreeNode TN = GetNodeNameAndRootNode(out strCxn, typeof(DBStructure));
            SchemaDialog SD = new SchemaDialog(TN.Name);
            SD.Show();
        }
    }
}

namespace QUAVAREL.EssentialSQL
{
    partial class Navigator
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node0");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navigator));
            this.tvObjects = new System.Windows.Forms.TreeView();
            this.menuGeneral = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newQueryWindowToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.showDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.miGenCreateNewTable = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenCreateNewView = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenCreateNewProcedure = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenCreateNewFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.miGenCreateNewTrigger = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.menuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miTableNewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miTableCreateNewTable = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableCreateTrigger = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableCreateIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.miTableEditTable = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableOpenTable = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScriptCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScriptTruncate = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScriptDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.miTableScriptSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScriptUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScriptInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableScriptDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miTableRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miTableRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnConnect = new System.Windows.Forms.ToolStripDropDownButton();
            this.sasasasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbReload = new System.Windows.Forms.ToolStripButton();
            this.tsbNavDetails = new System.Windows.Forms.ToolStripButton();
            this.tslLoading = new System.Windows.Forms.ToolStripLabel();
            this.tsbTest = new System.Windows.Forms.ToolStripButton();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.imageListMenu = new System.Windows.Forms.ImageList(this.components);
            this.menuView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miViewNewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewOpenView = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScriptCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScriptAlter = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScriptDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewScriptSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScriptUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScriptInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewScriptDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScriptTo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuScriptToNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuScriptToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScriptToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProcedure = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miProcNewQueryWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miProcCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcEditProcedure = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcScriptCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcScriptAlter = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcScriptDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.miProcScriptExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.miProcRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miProcRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFunction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miFunctionNewQueryWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.miFunctionCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionEditFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionScriptCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionScriptAlter = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionScriptDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.miFunctionScriptSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.miFunctionRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miFunctionRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTrigger = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miTriggerCreateNewQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.miTriggerShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.miTriggerCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miTriggerScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miTriggerScriptCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.miTriggerScriptAlter = new System.Windows.Forms.ToolStripMenuItem();
            this.miTriggerScriptDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.miTriggerRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miTriggerReload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIndex = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miIndexNewQueryWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miIndexShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.miIndexCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miIndexScript = new System.Windows.Forms.ToolStripMenuItem();
            this.miIndexScriptCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.miIndexScriptDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.miIndexRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuGeneral.SuspendLayout();
            this.menuTable.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuView.SuspendLayout();
            this.menuScriptTo.SuspendLayout();
            this.menuProcedure.SuspendLayout();
            this.menuFunction.SuspendLayout();
            this.menuTrigger.SuspendLayout();
            this.menuIndex.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvObjects
            // 
            this.tvObjects.AllowDrop = true;
            this.tvObjects.ContextMenuStrip = this.menuGeneral;
            this.tvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvObjects.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvObjects.HideSelection = false;
            this.tvObjects.ImageIndex = 1;
            this.tvObjects.ImageList = this.imageList;
            this.tvObjects.LabelEdit = true;
            this.tvObjects.Location = new System.Drawing.Point(0, 25);
            this.tvObjects.Name = "tvObjects";
            treeNode1.Name = "Node0";
            treeNode1.Text = "Node0";
            this.tvObjects.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvObjects.SelectedImageIndex = 0;
            this.tvObjects.Size = new System.Drawing.Size(441, 239);
            this.tvObjects.TabIndex = 0;
            this.tvObjects.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tvObjects_GiveFeedback);
            this.tvObjects.DragLeave += new System.EventHandler(this.tvObjects_DragLeave);
            this.tvObjects.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvObjects_AfterLabelEdit);
            this.tvObjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvObjects_DragDrop);
            this.tvObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvObjects_AfterSelect);
            this.tvObjects.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvObjects_DragEnter);
            this.tvObjects.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvObjects_NodeMouseClick);
            this.tvObjects.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvObjects_ItemDrag);
            this.tvObjects.DragOver += new System.Windows.Forms.DragEventHandler(this.tvObjects_DragOver);
            // 
            // menuGeneral
            // 
            this.menuGeneral.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newQueryWindowToolStripMenuItem3,
            this.showDetailsToolStripMenuItem,
            this.toolStripSeparator19,
            this.miGenCreateNewTable,
            this.miGenCreateNewView,
            this.miGenCreateNewProcedure,
            this.miGenCreateNewFunction,
            this.toolStripSeparator20,
            this.miGenCreateNewTrigger});
            this.menuGeneral.Name = "menuGeneral";
            this.menuGeneral.Size = new System.Drawing.Size(202, 170);
            this.menuGeneral.Opening += new System.ComponentModel.CancelEventHandler(this.menuGeneral_Opening);
            // 
            // newQueryWindowToolStripMenuItem3
            // 
            this.newQueryWindowToolStripMenuItem3.Name = "newQueryWindowToolStripMenuItem3";
            this.newQueryWindowToolStripMenuItem3.Size = new System.Drawing.Size(201, 22);
            this.newQueryWindowToolStripMenuItem3.Text = "New Query Window...";
            this.newQueryWindowToolStripMenuItem3.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // showDetailsToolStripMenuItem
            // 
            this.showDetailsToolStripMenuItem.Name = "showDetailsToolStripMenuItem";
            this.showDetailsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.showDetailsToolStripMenuItem.Text = "Show Details...";
            this.showDetailsToolStripMenuItem.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(198, 6);
            // 
            // miGenCreateNewTable
            // 
            this.miGenCreateNewTable.Name = "miGenCreateNewTable";
            this.miGenCreateNewTable.Size = new System.Drawing.Size(201, 22);
            this.miGenCreateNewTable.Text = "Create New Table...";
            this.miGenCreateNewTable.Click += new System.EventHandler(this.miTableCreateNewTable_Click);
            // 
            // miGenCreateNewView
            // 
            this.miGenCreateNewView.Name = "miGenCreateNewView";
            this.miGenCreateNewView.Size = new System.Drawing.Size(201, 22);
            this.miGenCreateNewView.Text = "Create New View...";
            this.miGenCreateNewView.Click += new System.EventHandler(this.miViewCreateNew_Click);
            // 
            // miGenCreateNewProcedure
            // 
            this.miGenCreateNewProcedure.Name = "miGenCreateNewProcedure";
            this.miGenCreateNewProcedure.Size = new System.Drawing.Size(201, 22);
            this.miGenCreateNewProcedure.Text = "Create New Procedure...";
            this.miGenCreateNewProcedure.Click += new System.EventHandler(this.miProcCreateNew_Click);
            // 
            // miGenCreateNewFunction
            // 
            this.miGenCreateNewFunction.Name = "miGenCreateNewFunction";
            this.miGenCreateNewFunction.Size = new System.Drawing.Size(201, 22);
            this.miGenCreateNewFunction.Text = "Create New Function...";
            this.miGenCreateNewFunction.Click += new System.EventHandler(this.miFunctionCreateNew_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(198, 6);
            // 
            // miGenCreateNewTrigger
            // 
            this.miGenCreateNewTrigger.Name = "miGenCreateNewTrigger";
            this.miGenCreateNewTrigger.Size = new System.Drawing.Size(201, 22);
            this.miGenCreateNewTrigger.Text = "Create New Trigger...";
            this.miGenCreateNewTrigger.Click += new System.EventHandler(this.miTriggerCreateNew_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "column_16.png");
            this.imageList.Images.SetKeyName(1, "database_16.png");
            this.imageList.Images.SetKeyName(2, "our_process_16.png");
            this.imageList.Images.SetKeyName(3, "table_16.png");
            this.imageList.Images.SetKeyName(4, "views_16.png");
            this.imageList.Images.SetKeyName(5, "folder_16.png");
            this.imageList.Images.SetKeyName(6, "folder_hot_16.png");
            this.imageList.Images.SetKeyName(7, "column_16_hot.png");
            this.imageList.Images.SetKeyName(8, "database_16_hot.png");
            this.imageList.Images.SetKeyName(9, "table_16_hot.png");
            this.imageList.Images.SetKeyName(10, "views_16_hot.png");
            this.imageList.Images.SetKeyName(11, "config_16.png");
            this.imageList.Images.SetKeyName(12, "config_16_hot.png");
            this.imageList.Images.SetKeyName(13, "our_process_16_hot.png");
            this.imageList.Images.SetKeyName(14, "table_fav_16.png");
            this.imageList.Images.SetKeyName(15, "table_fav_16_hot.png");
            this.imageList.Images.SetKeyName(16, "objects_16.png");
            this.imageList.Images.SetKeyName(17, "objects_16_hot.png");
            this.imageList.Images.SetKeyName(18, "formula_16.png");
            this.imageList.Images.SetKeyName(19, "formula_16_hot.png");
            this.imageList.Images.SetKeyName(20, "foreign_key_16.png");
            this.imageList.Images.SetKeyName(21, "foreign_key_16_hot.png");
            this.imageList.Images.SetKeyName(22, "key_primary_16.png");
            this.imageList.Images.SetKeyName(23, "key_primary_16_hot.png");
            this.imageList.Images.SetKeyName(24, "Primary_key_16.png");
            this.imageList.Images.SetKeyName(25, "Primary_key_16_hot.png");
            this.imageList.Images.SetKeyName(26, "energy_16.png");
            // 
            // menuTable
            // 
            this.menuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTableNewQuery,
            this.miTableShowDetails,
            this.toolStripSeparator2,
            this.miTableCreateNewTable,
            this.miTableCreateTrigger,
            this.miTableCreateIndex,
            this.toolStripSeparator23,
            this.miTableEditTable,
            this.miTableOpenTable,
            this.miTableScript,
            this.toolStripSeparator3,
            this.miTableRename,
            this.miTableRefresh});
            this.menuTable.Name = "TableContextMenu";
            this.menuTable.Size = new System.Drawing.Size(190, 242);
            this.menuTable.Opening += new System.ComponentModel.CancelEventHandler(this.menuTable_Opening);
            // 
            // miTableNewQuery
            // 
            this.miTableNewQuery.Name = "miTableNewQuery";
            this.miTableNewQuery.Size = new System.Drawing.Size(189, 22);
            this.miTableNewQuery.Text = "New Query Window...";
            this.miTableNewQuery.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // miTableShowDetails
            // 
            this.miTableShowDetails.Name = "miTableShowDetails";
            this.miTableShowDetails.Size = new System.Drawing.Size(189, 22);
            this.miTableShowDetails.Text = "Show Details...";
            this.miTableShowDetails.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(186, 6);
            // 
            // miTableCreateNewTable
            // 
            this.miTableCreateNewTable.Name = "miTableCreateNewTable";
            this.miTableCreateNewTable.Size = new System.Drawing.Size(189, 22);
            this.miTableCreateNewTable.Text = "Create New Table...";
            this.miTableCreateNewTable.Click += new System.EventHandler(this.miTableCreateNewTable_Click);
            // 
            // miTableCreateTrigger
            // 
            this.miTableCreateTrigger.Name = "miTableCreateTrigger";
            this.miTableCreateTrigger.Size = new System.Drawing.Size(189, 22);
            this.miTableCreateTrigger.Text = "Create New Trigger...";
            this.miTableCreateTrigger.Click += new System.EventHandler(this.miTriggerCreateNew_Click);
            // 
            // miTableCreateIndex
            // 
            this.miTableCreateIndex.Name = "miTableCreateIndex";
            this.miTableCreateIndex.Size = new System.Drawing.Size(189, 22);
            this.miTableCreateIndex.Text = "Create New Index...";
            this.miTableCreateIndex.Click += new System.EventHandler(this.miIndexCreateNew_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(186, 6);
            // 
            // miTableEditTable
            // 
            this.miTableEditTable.Name = "miTableEditTable";
            this.miTableEditTable.Size = new System.Drawing.Size(189, 22);
            this.miTableEditTable.Text = "Edit Table...";
            this.miTableEditTable.Click += new System.EventHandler(this.miTableEditTable_Click);
            // 
            // miTableOpenTable
            // 
            this.miTableOpenTable.Name = "miTableOpenTable";
            this.miTableOpenTable.Size = new System.Drawing.Size(189, 22);
            this.miTableOpenTable.Text = "Open Table...";
            this.miTableOpenTable.Click += new System.EventHandler(this.miOpenTableView_Click);
            // 
            // miTableScript
            // 
            this.miTableScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTableScriptCreate,
            this.miTableScriptTruncate,
            this.miTableScriptDrop,
            this.toolStripSeparator10,
            this.miTableScriptSelect,
            this.miTableScriptUpdate,
            this.miTableScriptInsert,
            this.miTableScriptDelete});
            this.miTableScript.Name = "miTableScript";
            this.miTableScript.Size = new System.Drawing.Size(189, 22);
            this.miTableScript.Text = "Script Table as...";
            // 
            // miTableScriptCreate
            // 
            this.miTableScriptCreate.Name = "miTableScriptCreate";
            this.miTableScriptCreate.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptCreate.Text = "CREATE To";
            // 
            // miTableScriptTruncate
            // 
            this.miTableScriptTruncate.Name = "miTableScriptTruncate";
            this.miTableScriptTruncate.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptTruncate.Text = "TRUNCATE To";
            // 
            // miTableScriptDrop
            // 
            this.miTableScriptDrop.Name = "miTableScriptDrop";
            this.miTableScriptDrop.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptDrop.Text = "DROP To";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(148, 6);
            // 
            // miTableScriptSelect
            // 
            this.miTableScriptSelect.Name = "miTableScriptSelect";
            this.miTableScriptSelect.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptSelect.Text = "SELECT To";
            // 
            // miTableScriptUpdate
            // 
            this.miTableScriptUpdate.Name = "miTableScriptUpdate";
            this.miTableScriptUpdate.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptUpdate.Text = "UPDATE To";
            // 
            // miTableScriptInsert
            // 
            this.miTableScriptInsert.Name = "miTableScriptInsert";
            this.miTableScriptInsert.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptInsert.Text = "INSERT To";
            // 
            // miTableScriptDelete
            // 
            this.miTableScriptDelete.Name = "miTableScriptDelete";
            this.miTableScriptDelete.Size = new System.Drawing.Size(151, 22);
            this.miTableScriptDelete.Text = "DELETE To";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(186, 6);
            // 
            // miTableRename
            // 
            this.miTableRename.Name = "miTableRename";
            this.miTableRename.Size = new System.Drawing.Size(189, 22);
            this.miTableRename.Text = "Rename";
            this.miTableRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miTableRefresh
            // 
            this.miTableRefresh.Name = "miTableRefresh";
            this.miTableRefresh.Size = new System.Drawing.Size(189, 22);
            this.miTableRefresh.Text = "Refresh";
            this.miTableRefresh.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnConnect,
            this.toolStripSeparator6,
            this.tsbDisconnect,
            this.toolStripSeparator7,
            this.tsbReload,
            this.tsbNavDetails,
            this.tslLoading,
            this.tsbTest});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(441, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnConnect
            // 
            this.toolBtnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sasasasToolStripMenuItem,
            this.toolStripSeparator1});
            this.toolBtnConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnConnect.Image")));
            this.toolBtnConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnConnect.Name = "toolBtnConnect";
            this.toolBtnConnect.Size = new System.Drawing.Size(65, 22);
            this.toolBtnConnect.Text = "Connect";
            // 
            // sasasasToolStripMenuItem
            // 
            this.sasasasToolStripMenuItem.CheckOnClick = true;
            this.sasasasToolStripMenuItem.Name = "sasasasToolStripMenuItem";
            this.sasasasToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.sasasasToolStripMenuItem.Text = "sasasas";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(109, 6);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDisconnect
            // 
            this.tsbDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("tsbDisconnect.Image")));
            this.tsbDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDisconnect.Name = "tsbDisconnect";
            this.tsbDisconnect.Size = new System.Drawing.Size(23, 22);
            this.tsbDisconnect.Text = "Disconnect";
            this.tsbDisconnect.Click += new System.EventHandler(this.tsbDisconnect_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbReload
            // 
            this.tsbReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReload.Image = ((System.Drawing.Image)(resources.GetObject("tsbReload.Image")));
            this.tsbReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReload.Name = "tsbReload";
            this.tsbReload.Size = new System.Drawing.Size(23, 22);
            this.tsbReload.Text = "Reload";
            this.tsbReload.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // tsbNavDetails
            // 
            this.tsbNavDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNavDetails.Image = ((System.Drawing.Image)(resources.GetObject("tsbNavDetails.Image")));
            this.tsbNavDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNavDetails.Name = "tsbNavDetails";
            this.tsbNavDetails.Size = new System.Drawing.Size(23, 22);
            this.tsbNavDetails.Text = "Navigator Details";
            this.tsbNavDetails.Click += new System.EventHandler(this.tsbNavDetails_Click);
            // 
            // tslLoading
            // 
            this.tslLoading.Image = ((System.Drawing.Image)(resources.GetObject("tslLoading.Image")));
            this.tslLoading.Name = "tslLoading";
            this.tslLoading.Size = new System.Drawing.Size(75, 22);
            this.tslLoading.Text = "Loading...";
            this.tslLoading.Visible = false;
            // 
            // tsbTest
            // 
            this.tsbTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTest.Image = ((System.Drawing.Image)(resources.GetObject("tsbTest.Image")));
            this.tsbTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTest.Name = "tsbTest";
            this.tsbTest.Size = new System.Drawing.Size(23, 22);
            this.tsbTest.Text = "toolStripButton1";
            this.tsbTest.Visible = false;
            this.tsbTest.Click += new System.EventHandler(this.tsbTest_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // imageListMenu
            // 
            this.imageListMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMenu.ImageStream")));
            this.imageListMenu.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMenu.Images.SetKeyName(0, "connect_to_db_32.png");
            this.imageListMenu.Images.SetKeyName(1, "refresh_16.png");
            // 
            // menuView
            // 
            this.menuView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewNewQuery,
            this.miViewShowDetails,
            this.toolStripSeparator5,
            this.miViewCreateNew,
            this.miViewEdit,
            this.miViewOpenView,
            this.miViewScript,
            this.toolStripSeparator8,
            this.miViewRename,
            this.miViewRefresh});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(190, 192);
            this.menuView.Opening += new System.ComponentModel.CancelEventHandler(this.menuView_Opening);
            // 
            // miViewNewQuery
            // 
            this.miViewNewQuery.Name = "miViewNewQuery";
            this.miViewNewQuery.Size = new System.Drawing.Size(189, 22);
            this.miViewNewQuery.Text = "New Query Window...";
            this.miViewNewQuery.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // miViewShowDetails
            // 
            this.miViewShowDetails.Name = "miViewShowDetails";
            this.miViewShowDetails.Size = new System.Drawing.Size(189, 22);
            this.miViewShowDetails.Text = "Show Details...";
            this.miViewShowDetails.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(186, 6);
            // 
            // miViewCreateNew
            // 
            this.miViewCreateNew.Name = "miViewCreateNew";
            this.miViewCreateNew.Size = new System.Drawing.Size(189, 22);
            this.miViewCreateNew.Text = "Create New View...";
            this.miViewCreateNew.Click += new System.EventHandler(this.miViewCreateNew_Click);
            // 
            // miViewEdit
            // 
            this.miViewEdit.Name = "miViewEdit";
            this.miViewEdit.Size = new System.Drawing.Size(189, 22);
            this.miViewEdit.Text = "Edit View...";
            this.miViewEdit.Click += new System.EventHandler(this.miViewProcFunctionEditProcedure_Click);
            // 
            // miViewOpenView
            // 
            this.miViewOpenView.Name = "miViewOpenView";
            this.miViewOpenView.Size = new System.Drawing.Size(189, 22);
            this.miViewOpenView.Text = "Open View...";
            this.miViewOpenView.Click += new System.EventHandler(this.miOpenTableView_Click);
            // 
            // miViewScript
            // 
            this.miViewScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewScriptCreate,
            this.miViewScriptAlter,
            this.miViewScriptDrop,
            this.toolStripSeparator12,
            this.miViewScriptSelect,
            this.miViewScriptUpdate,
            this.miViewScriptInsert,
            this.miViewScriptDelete});
            this.miViewScript.Name = "miViewScript";
            this.miViewScript.Size = new System.Drawing.Size(189, 22);
            this.miViewScript.Text = "Script View as";
            // 
            // miViewScriptCreate
            // 
            this.miViewScriptCreate.Name = "miViewScriptCreate";
            this.miViewScriptCreate.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptCreate.Text = "CREATE To";
            // 
            // miViewScriptAlter
            // 
            this.miViewScriptAlter.Name = "miViewScriptAlter";
            this.miViewScriptAlter.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptAlter.Text = "ALTER To";
            // 
            // miViewScriptDrop
            // 
            this.miViewScriptDrop.Name = "miViewScriptDrop";
            this.miViewScriptDrop.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptDrop.Text = "DROP To";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(132, 6);
            // 
            // miViewScriptSelect
            // 
            this.miViewScriptSelect.Name = "miViewScriptSelect";
            this.miViewScriptSelect.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptSelect.Text = "SELECT To";
            // 
            // miViewScriptUpdate
            // 
            this.miViewScriptUpdate.Name = "miViewScriptUpdate";
            this.miViewScriptUpdate.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptUpdate.Text = "UPDATE To";
            // 
            // miViewScriptInsert
            // 
            this.miViewScriptInsert.Name = "miViewScriptInsert";
            this.miViewScriptInsert.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptInsert.Text = "INSERT To";
            // 
            // miViewScriptDelete
            // 
            this.miViewScriptDelete.Name = "miViewScriptDelete";
            this.miViewScriptDelete.Size = new System.Drawing.Size(135, 22);
            this.miViewScriptDelete.Text = "DELETE To";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(186, 6);
            // 
            // miViewRename
            // 
            this.miViewRename.Name = "miViewRename";
            this.miViewRename.Size = new System.Drawing.Size(189, 22);
            this.miViewRename.Text = "Rename";
            this.miViewRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miViewRefresh
            // 
            this.miViewRefresh.Name = "miViewRefresh";
            this.miViewRefresh.Size = new System.Drawing.Size(189, 22);
            this.miViewRefresh.Text = "Refresh...";
            this.miViewRefresh.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // menuScriptTo
            // 
            this.menuScriptTo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuScriptToNewWindow,
            this.toolStripSeparator11,
            this.menuScriptToClipboard,
            this.menuScriptToFile});
            this.menuScriptTo.Name = "menuScriptTo";
            this.menuScriptTo.Size = new System.Drawing.Size(190, 76);
            // 
            // menuScriptToNewWindow
            // 
            this.menuScriptToNewWindow.Name = "menuScriptToNewWindow";
            this.menuScriptToNewWindow.Size = new System.Drawing.Size(189, 22);
            this.menuScriptToNewWindow.Tag = "1";
            this.menuScriptToNewWindow.Text = "New Query Window...";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(186, 6);
            // 
            // menuScriptToClipboard
            // 
            this.menuScriptToClipboard.Name = "menuScriptToClipboard";
            this.menuScriptToClipboard.Size = new System.Drawing.Size(189, 22);
            this.menuScriptToClipboard.Tag = "0";
            this.menuScriptToClipboard.Text = "Clipboard";
            // 
            // menuScriptToFile
            // 
            this.menuScriptToFile.Name = "menuScriptToFile";
            this.menuScriptToFile.Size = new System.Drawing.Size(189, 22);
            this.menuScriptToFile.Tag = "2";
            this.menuScriptToFile.Text = "File";
            // 
            // menuProcedure
            // 
            this.menuProcedure.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miProcNewQueryWindow,
            this.miProcShowDetails,
            this.toolStripSeparator4,
            this.miProcCreateNew,
            this.miProcEditProcedure,
            this.miProcScript,
            this.toolStripSeparator13,
            this.miProcRename,
            this.miProcRefresh});
            this.menuProcedure.Name = "TableContextMenu";
            this.menuProcedure.Size = new System.Drawing.Size(202, 170);
            this.menuProcedure.Opening += new System.ComponentModel.CancelEventHandler(this.menuProcedure_Opening);
            // 
            // miProcNewQueryWindow
            // 
            this.miProcNewQueryWindow.Name = "miProcNewQueryWindow";
            this.miProcNewQueryWindow.Size = new System.Drawing.Size(201, 22);
            this.miProcNewQueryWindow.Text = "New Query Window...";
            this.miProcNewQueryWindow.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // miProcShowDetails
            // 
            this.miProcShowDetails.Name = "miProcShowDetails";
            this.miProcShowDetails.Size = new System.Drawing.Size(201, 22);
            this.miProcShowDetails.Text = "Show Details...";
            this.miProcShowDetails.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(198, 6);
            // 
            // miProcCreateNew
            // 
            this.miProcCreateNew.Name = "miProcCreateNew";
            this.miProcCreateNew.Size = new System.Drawing.Size(201, 22);
            this.miProcCreateNew.Text = "Create New Procedure...";
            this.miProcCreateNew.Click += new System.EventHandler(this.miProcCreateNew_Click);
            // 
            // miProcEditProcedure
            // 
            this.miProcEditProcedure.Name = "miProcEditProcedure";
            this.miProcEditProcedure.Size = new System.Drawing.Size(201, 22);
            this.miProcEditProcedure.Text = "Edit Procedure...";
            this.miProcEditProcedure.Click += new System.EventHandler(this.miViewProcFunctionEditProcedure_Click);
            // 
            // miProcScript
            // 
            this.miProcScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miProcScriptCreate,
            this.miProcScriptAlter,
            this.miProcScriptDrop,
            this.toolStripSeparator9,
            this.miProcScriptExecute});
            this.miProcScript.Name = "miProcScript";
            this.miProcScript.Size = new System.Drawing.Size(201, 22);
            this.miProcScript.Text = "Script Procedure as...";
            // 
            // miProcScriptCreate
            // 
            this.miProcScriptCreate.Name = "miProcScriptCreate";
            this.miProcScriptCreate.Size = new System.Drawing.Size(139, 22);
            this.miProcScriptCreate.Text = "CREATE To";
            // 
            // miProcScriptAlter
            // 
            this.miProcScriptAlter.Name = "miProcScriptAlter";
            this.miProcScriptAlter.Size = new System.Drawing.Size(139, 22);
            this.miProcScriptAlter.Text = "ALTER To";
            // 
            // miProcScriptDrop
            // 
            this.miProcScriptDrop.Name = "miProcScriptDrop";
            this.miProcScriptDrop.Size = new System.Drawing.Size(139, 22);
            this.miProcScriptDrop.Text = "DROP To";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(136, 6);
            // 
            // miProcScriptExecute
            // 
            this.miProcScriptExecute.Name = "miProcScriptExecute";
            this.miProcScriptExecute.Size = new System.Drawing.Size(139, 22);
            this.miProcScriptExecute.Text = "EXECUTE To";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(198, 6);
            // 
            // miProcRename
            // 
            this.miProcRename.Name = "miProcRename";
            this.miProcRename.Size = new System.Drawing.Size(201, 22);
            this.miProcRename.Text = "Rename";
            this.miProcRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miProcRefresh
            // 
            this.miProcRefresh.Name = "miProcRefresh";
            this.miProcRefresh.Size = new System.Drawing.Size(201, 22);
            this.miProcRefresh.Text = "Refresh";
            this.miProcRefresh.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // menuFunction
            // 
            this.menuFunction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFunctionNewQueryWindow,
            this.miFunctionShowDetails,
            this.toolStripSeparator15,
            this.miFunctionCreateNew,
            this.miFunctionEditFunction,
            this.miFunctionScript,
            this.toolStripSeparator17,
            this.miFunctionRename,
            this.miFunctionRefresh});
            this.menuFunction.Name = "TableContextMenu";
            this.menuFunction.Size = new System.Drawing.Size(195, 170);
            this.menuFunction.Opening += new System.ComponentModel.CancelEventHandler(this.menuFunction_Opening);
            // 
            // miFunctionNewQueryWindow
            // 
            this.miFunctionNewQueryWindow.Name = "miFunctionNewQueryWindow";
            this.miFunctionNewQueryWindow.Size = new System.Drawing.Size(194, 22);
            this.miFunctionNewQueryWindow.Text = "New Query Window...";
            this.miFunctionNewQueryWindow.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // miFunctionShowDetails
            // 
            this.miFunctionShowDetails.Name = "miFunctionShowDetails";
            this.miFunctionShowDetails.Size = new System.Drawing.Size(194, 22);
            this.miFunctionShowDetails.Text = "Show Details...";
            this.miFunctionShowDetails.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(191, 6);
            // 
            // miFunctionCreateNew
            // 
            this.miFunctionCreateNew.Name = "miFunctionCreateNew";
            this.miFunctionCreateNew.Size = new System.Drawing.Size(194, 22);
            this.miFunctionCreateNew.Text = "Create New Function...";
            this.miFunctionCreateNew.Click += new System.EventHandler(this.miFunctionCreateNew_Click);
            // 
            // miFunctionEditFunction
            // 
            this.miFunctionEditFunction.Name = "miFunctionEditFunction";
            this.miFunctionEditFunction.Size = new System.Drawing.Size(194, 22);
            this.miFunctionEditFunction.Text = "Edit Function...";
            this.miFunctionEditFunction.Click += new System.EventHandler(this.miViewProcFunctionEditProcedure_Click);
            // 
            // miFunctionScript
            // 
            this.miFunctionScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFunctionScriptCreate,
            this.miFunctionScriptAlter,
            this.miFunctionScriptDrop,
            this.toolStripSeparator16,
            this.miFunctionScriptSelect});
            this.miFunctionScript.Name = "miFunctionScript";
            this.miFunctionScript.Size = new System.Drawing.Size(194, 22);
            this.miFunctionScript.Text = "Script Function as...";
            // 
            // miFunctionScriptCreate
            // 
            this.miFunctionScriptCreate.Name = "miFunctionScriptCreate";
            this.miFunctionScriptCreate.Size = new System.Drawing.Size(133, 22);
            this.miFunctionScriptCreate.Text = "CREATE To";
            // 
            // miFunctionScriptAlter
            // 
            this.miFunctionScriptAlter.Name = "miFunctionScriptAlter";
            this.miFunctionScriptAlter.Size = new System.Drawing.Size(133, 22);
            this.miFunctionScriptAlter.Text = "ALTER To";
            // 
            // miFunctionScriptDrop
            // 
            this.miFunctionScriptDrop.Name = "miFunctionScriptDrop";
            this.miFunctionScriptDrop.Size = new System.Drawing.Size(133, 22);
            this.miFunctionScriptDrop.Text = "DROP To";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(130, 6);
            // 
            // miFunctionScriptSelect
            // 
            this.miFunctionScriptSelect.Name = "miFunctionScriptSelect";
            this.miFunctionScriptSelect.Size = new System.Drawing.Size(133, 22);
            this.miFunctionScriptSelect.Text = "SELECT To";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(191, 6);
            // 
            // miFunctionRename
            // 
            this.miFunctionRename.Name = "miFunctionRename";
            this.miFunctionRename.Size = new System.Drawing.Size(194, 22);
            this.miFunctionRename.Text = "Rename";
            this.miFunctionRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miFunctionRefresh
            // 
            this.miFunctionRefresh.Name = "miFunctionRefresh";
            this.miFunctionRefresh.Size = new System.Drawing.Size(194, 22);
            this.miFunctionRefresh.Text = "Refresh";
            this.miFunctionRefresh.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // menuTrigger
            // 
            this.menuTrigger.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTriggerCreateNewQuery,
            this.miTriggerShowDetails,
            this.toolStripSeparator22,
            this.miTriggerCreateNew,
            this.miTriggerScript,
            this.toolStripSeparator21,
            this.miTriggerRename,
            this.miTriggerReload});
            this.menuTrigger.Name = "menuTrigger";
            this.menuTrigger.Size = new System.Drawing.Size(190, 148);
            this.menuTrigger.Opening += new System.ComponentModel.CancelEventHandler(this.menuTrigger_Opening);
            // 
            // miTriggerCreateNewQuery
            // 
            this.miTriggerCreateNewQuery.Name = "miTriggerCreateNewQuery";
            this.miTriggerCreateNewQuery.Size = new System.Drawing.Size(189, 22);
            this.miTriggerCreateNewQuery.Text = "New Query Window...";
            this.miTriggerCreateNewQuery.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // miTriggerShowDetails
            // 
            this.miTriggerShowDetails.Name = "miTriggerShowDetails";
            this.miTriggerShowDetails.Size = new System.Drawing.Size(189, 22);
            this.miTriggerShowDetails.Text = "Show Details...";
            this.miTriggerShowDetails.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(186, 6);
            // 
            // miTriggerCreateNew
            // 
            this.miTriggerCreateNew.Name = "miTriggerCreateNew";
            this.miTriggerCreateNew.Size = new System.Drawing.Size(189, 22);
            this.miTriggerCreateNew.Text = "Create New Trigger...";
            this.miTriggerCreateNew.Click += new System.EventHandler(this.miTriggerCreateNew_Click);
            // 
            // miTriggerScript
            // 
            this.miTriggerScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTriggerScriptCreate,
            this.miTriggerScriptAlter,
            this.miTriggerScriptDrop});
            this.miTriggerScript.Name = "miTriggerScript";
            this.miTriggerScript.Size = new System.Drawing.Size(189, 22);
            this.miTriggerScript.Text = "Script Trigger as";
            // 
            // miTriggerScriptCreate
            // 
            this.miTriggerScriptCreate.Name = "miTriggerScriptCreate";
            this.miTriggerScriptCreate.Size = new System.Drawing.Size(133, 22);
            this.miTriggerScriptCreate.Text = "CREATE To";
            // 
            // miTriggerScriptAlter
            // 
            this.miTriggerScriptAlter.Name = "miTriggerScriptAlter";
            this.miTriggerScriptAlter.Size = new System.Drawing.Size(133, 22);
            this.miTriggerScriptAlter.Text = "ALTER To";
            // 
            // miTriggerScriptDrop
            // 
            this.miTriggerScriptDrop.Name = "miTriggerScriptDrop";
            this.miTriggerScriptDrop.Size = new System.Drawing.Size(133, 22);
            this.miTriggerScriptDrop.Text = "DROP To";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(186, 6);
            // 
            // miTriggerRename
            // 
            this.miTriggerRename.Name = "miTriggerRename";
            this.miTriggerRename.Size = new System.Drawing.Size(189, 22);
            this.miTriggerRename.Text = "Rename";
            this.miTriggerRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miTriggerReload
            // 
            this.miTriggerReload.Name = "miTriggerReload";
            this.miTriggerReload.Size = new System.Drawing.Size(189, 22);
            this.miTriggerReload.Text = "Refresh...";
            this.miTriggerReload.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // menuIndex
            // 
            this.menuIndex.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miIndexNewQueryWindow,
            this.miIndexShowDetails,
            this.toolStripSeparator24,
            this.miIndexCreateNew,
            this.miIndexScript,
            this.toolStripSeparator25,
            this.miIndexRefresh});
            this.menuIndex.Name = "menuIndex";
            this.menuIndex.Size = new System.Drawing.Size(190, 126);
            this.menuIndex.Opening += new System.ComponentModel.CancelEventHandler(this.menuIndex_Opening);
            // 
            // miIndexNewQueryWindow
            // 
            this.miIndexNewQueryWindow.Name = "miIndexNewQueryWindow";
            this.miIndexNewQueryWindow.Size = new System.Drawing.Size(189, 22);
            this.miIndexNewQueryWindow.Text = "New Query Window...";
            this.miIndexNewQueryWindow.Click += new System.EventHandler(this.MenuNewQueryClick);
            // 
            // miIndexShowDetails
            // 
            this.miIndexShowDetails.Name = "miIndexShowDetails";
            this.miIndexShowDetails.Size = new System.Drawing.Size(189, 22);
            this.miIndexShowDetails.Text = "Show Details...";
            this.miIndexShowDetails.Click += new System.EventHandler(this.MenuShowDetailsClick);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(186, 6);
            // 
            // miIndexCreateNew
            // 
            this.miIndexCreateNew.Name = "miIndexCreateNew";
            this.miIndexCreateNew.Size = new System.Drawing.Size(189, 22);
            this.miIndexCreateNew.Text = "Create New Index...";
            this.miIndexCreateNew.Click += new System.EventHandler(this.miIndexCreateNew_Click);
            // 
            // miIndexScript
            // 
            this.miIndexScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miIndexScriptCreate,
            this.miIndexScriptDrop});
            this.miIndexScript.Name = "miIndexScript";
            this.miIndexScript.Size = new System.Drawing.Size(189, 22);
            this.miIndexScript.Text = "Script Index as";
            // 
            // miIndexScriptCreate
            // 
            this.miIndexScriptCreate.Name = "miIndexScriptCreate";
            this.miIndexScriptCreate.Size = new System.Drawing.Size(133, 22);
            this.miIndexScriptCreate.Text = "CREATE To";
            // 
            // miIndexScriptDrop
            // 
            this.miIndexScriptDrop.Name = "miIndexScriptDrop";
            this.miIndexScriptDrop.Size = new System.Drawing.Size(133, 22);
            this.miIndexScriptDrop.Text = "DROP To";
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(186, 6);
            // 
            // miIndexRefresh
            // 
            this.miIndexRefresh.Name = "miIndexRefresh";
            this.miIndexRefresh.Size = new System.Drawing.Size(189, 22);
            this.miIndexRefresh.Text = "Refresh";
            this.miIndexRefresh.Click += new System.EventHandler(this.tsbReload_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "SQL (*.sql)|*.sql|All files|*.*";
            // 
            // Navigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 264);
            this.Controls.Add(this.tvObjects);
            this.Controls.Add(this.toolStrip1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Navigator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TabText = "Database Navigator";
            this.Text = "Database Navigator";
            this.menuGeneral.ResumeLayout(false);
            this.menuTable.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuView.ResumeLayout(false);
            this.menuScriptTo.ResumeLayout(false);
            this.menuProcedure.ResumeLayout(false);
            this.menuFunction.ResumeLayout(false);
            this.menuTrigger.ResumeLayout(false);
            this.menuIndex.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView tvObjects;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolBtnConnect;
        private System.Windows.Forms.ToolStripMenuItem sasasasToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripLabel tslLoading;
        private System.Windows.Forms.ToolStripButton tsbDisconnect;
        private System.Windows.Forms.ToolStripButton tsbReload;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ImageList imageListMenu;
        private System.Windows.Forms.ToolStripButton tsbNavDetails;
        private System.Windows.Forms.ContextMenuStrip menuTable;
        private System.Windows.Forms.ToolStripMenuItem miTableShowDetails;
        private System.Windows.Forms.ToolStripMenuItem miTableNewQuery;
        private System.Windows.Forms.ToolStripMenuItem miTableOpenTable;
        private System.Windows.Forms.ToolStripMenuItem miTableScript;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptSelect;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptUpdate;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptInsert;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptDelete;
        private System.Windows.Forms.ToolStripMenuItem miTableCreateNewTable;
        private System.Windows.Forms.ToolStripMenuItem miTableEditTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miTableRefresh;
        private System.Windows.Forms.ContextMenuStrip menuGeneral;
        private System.Windows.Forms.ToolStripMenuItem newQueryWindowToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem showDetailsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip menuView;
        private System.Windows.Forms.ToolStripMenuItem miViewNewQuery;
        private System.Windows.Forms.ToolStripMenuItem miViewShowDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miViewCreateNew;
        private System.Windows.Forms.ToolStripMenuItem miViewEdit;
        private System.Windows.Forms.ToolStripMenuItem miViewScript;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptSelect;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptUpdate;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptInsert;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem miViewOpenView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem miViewRefresh;
        private System.Windows.Forms.ToolStripMenuItem miTableRename;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptCreate;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptTruncate;
        private System.Windows.Forms.ToolStripMenuItem miTableScriptDrop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ContextMenuStrip menuScriptTo;
        private System.Windows.Forms.ToolStripMenuItem menuScriptToNewWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuScriptToClipboard;
        private System.Windows.Forms.ToolStripMenuItem menuScriptToFile;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptCreate;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptDrop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ContextMenuStrip menuProcedure;
        private System.Windows.Forms.ToolStripMenuItem miProcNewQueryWindow;
        private System.Windows.Forms.ToolStripMenuItem miProcShowDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miProcCreateNew;
        private System.Windows.Forms.ToolStripMenuItem miProcEditProcedure;
        private System.Windows.Forms.ToolStripMenuItem miProcScript;
        private System.Windows.Forms.ToolStripMenuItem miProcScriptCreate;
        private System.Windows.Forms.ToolStripMenuItem miProcScriptDrop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem miProcScriptExecute;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem miProcRename;
        private System.Windows.Forms.ToolStripMenuItem miProcRefresh;
        private System.Windows.Forms.ToolStripMenuItem miProcScriptAlter;
        private System.Windows.Forms.ContextMenuStrip menuFunction;
        private System.Windows.Forms.ToolStripMenuItem miFunctionNewQueryWindow;
        private System.Windows.Forms.ToolStripMenuItem miFunctionShowDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem miFunctionCreateNew;
        private System.Windows.Forms.ToolStripMenuItem miFunctionEditFunction;
        private System.Windows.Forms.ToolStripMenuItem miFunctionScript;
        private System.Windows.Forms.ToolStripMenuItem miFunctionScriptCreate;
        private System.Windows.Forms.ToolStripMenuItem miFunctionScriptAlter;
        private System.Windows.Forms.ToolStripMenuItem miFunctionScriptDrop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem miFunctionScriptSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem miFunctionRefresh;
        private System.Windows.Forms.ToolStripMenuItem miFunctionRename;
        private System.Windows.Forms.ToolStripMenuItem miViewRename;
        private System.Windows.Forms.ToolStripMenuItem miViewScriptAlter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem miGenCreateNewTable;
        private System.Windows.Forms.ToolStripMenuItem miGenCreateNewView;
        private System.Windows.Forms.ToolStripMenuItem miGenCreateNewProcedure;
        private System.Windows.Forms.ToolStripMenuItem miGenCreateNewFunction;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem miGenCreateNewTrigger;
        private System.Windows.Forms.ContextMenuStrip menuTrigger;
        private System.Windows.Forms.ToolStripMenuItem miTriggerCreateNew;
        private System.Windows.Forms.ToolStripMenuItem miTriggerScript;
        private System.Windows.Forms.ToolStripMenuItem miTriggerScriptCreate;
        private System.Windows.Forms.ToolStripMenuItem miTriggerScriptAlter;
        private System.Windows.Forms.ToolStripMenuItem miTriggerScriptDrop;
        private System.Windows.Forms.ToolStripMenuItem miTableCreateTrigger;
        private System.Windows.Forms.ToolStripMenuItem miTriggerCreateNewQuery;
        private System.Windows.Forms.ToolStripMenuItem miTriggerShowDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem miTriggerReload;
        private System.Windows.Forms.ToolStripMenuItem miTriggerRename;
        private System.Windows.Forms.ToolStripButton tsbTest;
        private System.Windows.Forms.ToolStripMenuItem miTableCreateIndex;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ContextMenuStrip menuIndex;
        private System.Windows.Forms.ToolStripMenuItem miIndexNewQueryWindow;
        private System.Windows.Forms.ToolStripMenuItem miIndexShowDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem miIndexCreateNew;
        private System.Windows.Forms.ToolStripMenuItem miIndexScript;
        private System.Windows.Forms.ToolStripMenuItem miIndexScriptCreate;
        private System.Windows.Forms.ToolStripMenuItem miIndexScriptDrop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem miIndexRefresh;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}

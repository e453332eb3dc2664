namespace QUAVAREL.EssentialSQL
{
    partial class ExportWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizard));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabConnection = new System.Windows.Forms.TabPage();
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.clbTables = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnTableUnselectAll = new System.Windows.Forms.Button();
            this.btnTableSelectAll = new System.Windows.Forms.Button();
            this.lblTable = new System.Windows.Forms.Label();
            this.clbColumns = new System.Windows.Forms.CheckedListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnColumnUnselectAll = new System.Windows.Forms.Button();
            this.btnColumnSelectAll = new System.Windows.Forms.Button();
            this.lblColumns = new System.Windows.Forms.Label();
            this.gbConnection = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbConnection = new System.Windows.Forms.ComboBox();
            this.tabExportTo = new System.Windows.Forms.TabPage();
            this.pnlExportTo = new System.Windows.Forms.Panel();
            this.gbOutputFormat = new System.Windows.Forms.GroupBox();
            this.cbInsertStmt = new System.Windows.Forms.CheckBox();
            this.lblIns3 = new System.Windows.Forms.Label();
            this.nudInsertLines = new System.Windows.Forms.NumericUpDown();
            this.lblIns2 = new System.Windows.Forms.Label();
            this.tbInsert = new System.Windows.Forms.TextBox();
            this.lblIns1 = new System.Windows.Forms.Label();
            this.cbDelimiter = new System.Windows.Forms.ComboBox();
            this.cbIncludeHeader = new System.Windows.Forms.CheckBox();
            this.lblDelimiter = new System.Windows.Forms.Label();
            this.rbInsertStatement = new System.Windows.Forms.RadioButton();
            this.rbDelimited = new System.Windows.Forms.RadioButton();
            this.gbExportTo = new System.Windows.Forms.GroupBox();
            this.lblMultiInfo = new System.Windows.Forms.Label();
            this.btnBrowseDirectory = new System.Windows.Forms.Button();
            this.tbExportDir = new System.Windows.Forms.TextBox();
            this.lblOutputDir = new System.Windows.Forms.Label();
            this.rbToSeparateFiles = new System.Windows.Forms.RadioButton();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.rbToFile = new System.Windows.Forms.RadioButton();
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.bgwExport = new System.ComponentModel.BackgroundWorker();
            this.lblLicense = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabConnection.SuspendLayout();
            this.pnlConnection.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbConnection.SuspendLayout();
            this.tabExportTo.SuspendLayout();
            this.pnlExportTo.SuspendLayout();
            this.gbOutputFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInsertLines)).BeginInit();
            this.gbExportTo.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblLicense);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnExport);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 364);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(586, 41);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(504, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(342, 6);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(423, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabConnection);
            this.tabControl.Controls.Add(this.tabExportTo);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(586, 364);
            this.tabControl.TabIndex = 3;
            // 
            // tabConnection
            // 
            this.tabConnection.Controls.Add(this.pnlConnection);
            this.tabConnection.Location = new System.Drawing.Point(4, 22);
            this.tabConnection.Name = "tabConnection";
            this.tabConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tabConnection.Size = new System.Drawing.Size(578, 338);
            this.tabConnection.TabIndex = 0;
            this.tabConnection.Text = "Data to export";
            this.tabConnection.UseVisualStyleBackColor = true;
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this.splitContainer);
            this.pnlConnection.Controls.Add(this.gbConnection);
            this.pnlConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConnection.Location = new System.Drawing.Point(3, 3);
            this.pnlConnection.Name = "pnlConnection";
            this.pnlConnection.Size = new System.Drawing.Size(572, 332);
            this.pnlConnection.TabIndex = 1;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 66);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.clbTables);
            this.splitContainer.Panel1.Controls.Add(this.panel1);
            this.splitContainer.Panel1.Controls.Add(this.lblTable);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.clbColumns);
            this.splitContainer.Panel2.Controls.Add(this.panel2);
            this.splitContainer.Panel2.Controls.Add(this.lblColumns);
            this.splitContainer.Size = new System.Drawing.Size(572, 266);
            this.splitContainer.SplitterDistance = 273;
            this.splitContainer.TabIndex = 1;
            // 
            // clbTables
            // 
            this.clbTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbTables.FormattingEnabled = true;
            this.clbTables.Location = new System.Drawing.Point(0, 13);
            this.clbTables.Name = "clbTables";
            this.clbTables.Size = new System.Drawing.Size(273, 214);
            this.clbTables.TabIndex = 0;
            this.clbTables.SelectedIndexChanged += new System.EventHandler(this.clbTables_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnTableUnselectAll);
            this.panel1.Controls.Add(this.btnTableSelectAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 233);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(273, 33);
            this.panel1.TabIndex = 2;
            // 
            // btnTableUnselectAll
            // 
            this.btnTableUnselectAll.Location = new System.Drawing.Point(85, 3);
            this.btnTableUnselectAll.Name = "btnTableUnselectAll";
            this.btnTableUnselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnTableUnselectAll.TabIndex = 1;
            this.btnTableUnselectAll.Text = "Unselect All";
            this.btnTableUnselectAll.UseVisualStyleBackColor = true;
            this.btnTableUnselectAll.Click += new System.EventHandler(this.btnTableUnselectAll_Click);
            // 
            // btnTableSelectAll
            // 
            this.btnTableSelectAll.Location = new System.Drawing.Point(3, 3);
            this.btnTableSelectAll.Name = "btnTableSelectAll";
            this.btnTableSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnTableSelectAll.TabIndex = 0;
            this.btnTableSelectAll.Text = "Select All";
            this.btnTableSelectAll.UseVisualStyleBackColor = true;
            this.btnTableSelectAll.Click += new System.EventHandler(this.btnTableSelectAll_Click);
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTable.Location = new System.Drawing.Point(0, 0);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(174, 13);
            this.lblTable.TabIndex = 1;
            this.lblTable.Text = "Select tables/views to be exported:";
            // 
            // clbColumns
            // 
            this.clbColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbColumns.FormattingEnabled = true;
            this.clbColumns.Location = new System.Drawing.Point(0, 13);
            this.clbColumns.Name = "clbColumns";
            this.clbColumns.Size = new System.Drawing.Size(295, 214);
            this.clbColumns.TabIndex = 1;
            this.clbColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbColumns_ItemCheck);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnColumnUnselectAll);
            this.panel2.Controls.Add(this.btnColumnSelectAll);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 233);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(295, 33);
            this.panel2.TabIndex = 2;
            // 
            // btnColumnUnselectAll
            // 
            this.btnColumnUnselectAll.Location = new System.Drawing.Point(85, 3);
            this.btnColumnUnselectAll.Name = "btnColumnUnselectAll";
            this.btnColumnUnselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnColumnUnselectAll.TabIndex = 1;
            this.btnColumnUnselectAll.Text = "Unselect All";
            this.btnColumnUnselectAll.UseVisualStyleBackColor = true;
            this.btnColumnUnselectAll.Click += new System.EventHandler(this.btnColumnUnselectAll_Click);
            // 
            // btnColumnSelectAll
            // 
            this.btnColumnSelectAll.Location = new System.Drawing.Point(3, 3);
            this.btnColumnSelectAll.Name = "btnColumnSelectAll";
            this.btnColumnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnColumnSelectAll.TabIndex = 0;
            this.btnColumnSelectAll.Text = "Select All";
            this.btnColumnSelectAll.UseVisualStyleBackColor = true;
            this.btnColumnSelectAll.Click += new System.EventHandler(this.btnColumnSelectAll_Click);
            // 
            // lblColumns
            // 
            this.lblColumns.AutoSize = true;
            this.lblColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblColumns.Location = new System.Drawing.Point(0, 0);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(153, 13);
            this.lblColumns.TabIndex = 0;
            this.lblColumns.Text = "Select columns to be exported:";
            // 
            // gbConnection
            // 
            this.gbConnection.Controls.Add(this.label1);
            this.gbConnection.Controls.Add(this.cbConnection);
            this.gbConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbConnection.Location = new System.Drawing.Point(0, 0);
            this.gbConnection.Name = "gbConnection";
            this.gbConnection.Size = new System.Drawing.Size(572, 66);
            this.gbConnection.TabIndex = 0;
            this.gbConnection.TabStop = false;
            this.gbConnection.Text = "Connection Information";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select the connection to export Tables/Views from:";
            // 
            // cbConnection
            // 
            this.cbConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbConnection.FormattingEnabled = true;
            this.cbConnection.Location = new System.Drawing.Point(9, 32);
            this.cbConnection.Name = "cbConnection";
            this.cbConnection.Size = new System.Drawing.Size(557, 21);
            this.cbConnection.TabIndex = 0;
            this.cbConnection.SelectedIndexChanged += new System.EventHandler(this.cbConnection_SelectedIndexChanged);
            // 
            // tabExportTo
            // 
            this.tabExportTo.Controls.Add(this.pnlExportTo);
            this.tabExportTo.Location = new System.Drawing.Point(4, 22);
            this.tabExportTo.Name = "tabExportTo";
            this.tabExportTo.Size = new System.Drawing.Size(578, 338);
            this.tabExportTo.TabIndex = 2;
            this.tabExportTo.Text = "Location & Format";
            this.tabExportTo.UseVisualStyleBackColor = true;
            // 
            // pnlExportTo
            // 
            this.pnlExportTo.Controls.Add(this.gbOutputFormat);
            this.pnlExportTo.Controls.Add(this.gbExportTo);
            this.pnlExportTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExportTo.Location = new System.Drawing.Point(0, 0);
            this.pnlExportTo.Name = "pnlExportTo";
            this.pnlExportTo.Size = new System.Drawing.Size(578, 338);
            this.pnlExportTo.TabIndex = 0;
            // 
            // gbOutputFormat
            // 
            this.gbOutputFormat.Controls.Add(this.cbInsertStmt);
            this.gbOutputFormat.Controls.Add(this.lblIns3);
            this.gbOutputFormat.Controls.Add(this.nudInsertLines);
            this.gbOutputFormat.Controls.Add(this.lblIns2);
            this.gbOutputFormat.Controls.Add(this.tbInsert);
            this.gbOutputFormat.Controls.Add(this.lblIns1);
            this.gbOutputFormat.Controls.Add(this.cbDelimiter);
            this.gbOutputFormat.Controls.Add(this.cbIncludeHeader);
            this.gbOutputFormat.Controls.Add(this.lblDelimiter);
            this.gbOutputFormat.Controls.Add(this.rbInsertStatement);
            this.gbOutputFormat.Controls.Add(this.rbDelimited);
            this.gbOutputFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbOutputFormat.Location = new System.Drawing.Point(0, 98);
            this.gbOutputFormat.Name = "gbOutputFormat";
            this.gbOutputFormat.Size = new System.Drawing.Size(578, 140);
            this.gbOutputFormat.TabIndex = 2;
            this.gbOutputFormat.TabStop = false;
            this.gbOutputFormat.Text = "Output format";
            // 
            // cbInsertStmt
            // 
            this.cbInsertStmt.AutoSize = true;
            this.cbInsertStmt.Location = new System.Drawing.Point(100, 88);
            this.cbInsertStmt.Name = "cbInsertStmt";
            this.cbInsertStmt.Size = new System.Drawing.Size(172, 17);
            this.cbInsertStmt.TabIndex = 11;
            this.cbInsertStmt.Text = "Insert a statement every n lines";
            this.cbInsertStmt.UseVisualStyleBackColor = true;
            this.cbInsertStmt.CheckedChanged += new System.EventHandler(this.RadioSelection_Changed);
            // 
            // lblIns3
            // 
            this.lblIns3.AutoSize = true;
            this.lblIns3.Location = new System.Drawing.Point(409, 114);
            this.lblIns3.Name = "lblIns3";
            this.lblIns3.Size = new System.Drawing.Size(31, 13);
            this.lblIns3.TabIndex = 10;
            this.lblIns3.Text = "lines.";
            // 
            // nudInsertLines
            // 
            this.nudInsertLines.Location = new System.Drawing.Point(318, 112);
            this.nudInsertLines.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudInsertLines.Name = "nudInsertLines";
            this.nudInsertLines.Size = new System.Drawing.Size(85, 20);
            this.nudInsertLines.TabIndex = 9;
            this.nudInsertLines.ThousandsSeparator = true;
            this.nudInsertLines.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblIns2
            // 
            this.lblIns2.AutoSize = true;
            this.lblIns2.Location = new System.Drawing.Point(279, 114);
            this.lblIns2.Name = "lblIns2";
            this.lblIns2.Size = new System.Drawing.Size(33, 13);
            this.lblIns2.TabIndex = 8;
            this.lblIns2.Text = "every";
            // 
            // tbInsert
            // 
            this.tbInsert.Location = new System.Drawing.Point(153, 111);
            this.tbInsert.Name = "tbInsert";
            this.tbInsert.Size = new System.Drawing.Size(120, 20);
            this.tbInsert.TabIndex = 7;
            // 
            // lblIns1
            // 
            this.lblIns1.AutoSize = true;
            this.lblIns1.Location = new System.Drawing.Point(97, 114);
            this.lblIns1.Name = "lblIns1";
            this.lblIns1.Size = new System.Drawing.Size(33, 13);
            this.lblIns1.TabIndex = 6;
            this.lblIns1.Text = "Insert";
            // 
            // cbDelimiter
            // 
            this.cbDelimiter.FormattingEnabled = true;
            this.cbDelimiter.Items.AddRange(new object[] {
            "Colon [:]",
            "Semi-Colon [;]",
            "Comma [,]",
            "Tab [\\t]",
            "Vertical Bar [|]"});
            this.cbDelimiter.Location = new System.Drawing.Point(153, 18);
            this.cbDelimiter.Name = "cbDelimiter";
            this.cbDelimiter.Size = new System.Drawing.Size(120, 21);
            this.cbDelimiter.TabIndex = 5;
            // 
            // cbIncludeHeader
            // 
            this.cbIncludeHeader.AutoSize = true;
            this.cbIncludeHeader.Location = new System.Drawing.Point(100, 44);
            this.cbIncludeHeader.Name = "cbIncludeHeader";
            this.cbIncludeHeader.Size = new System.Drawing.Size(173, 17);
            this.cbIncludeHeader.TabIndex = 4;
            this.cbIncludeHeader.Text = "Include columns as header row";
            this.cbIncludeHeader.UseVisualStyleBackColor = true;
            // 
            // lblDelimiter
            // 
            this.lblDelimiter.AutoSize = true;
            this.lblDelimiter.Location = new System.Drawing.Point(97, 21);
            this.lblDelimiter.Name = "lblDelimiter";
            this.lblDelimiter.Size = new System.Drawing.Size(50, 13);
            this.lblDelimiter.TabIndex = 3;
            this.lblDelimiter.Text = "Delimiter:";
            // 
            // rbInsertStatement
            // 
            this.rbInsertStatement.AutoSize = true;
            this.rbInsertStatement.Location = new System.Drawing.Point(13, 67);
            this.rbInsertStatement.Name = "rbInsertStatement";
            this.rbInsertStatement.Size = new System.Drawing.Size(134, 17);
            this.rbInsertStatement.TabIndex = 1;
            this.rbInsertStatement.Text = "As INSERT statements";
            this.rbInsertStatement.UseVisualStyleBackColor = true;
            this.rbInsertStatement.CheckedChanged += new System.EventHandler(this.RadioSelection_Changed);
            // 
            // rbDelimited
            // 
            this.rbDelimited.AutoSize = true;
            this.rbDelimited.Checked = true;
            this.rbDelimited.Location = new System.Drawing.Point(13, 19);
            this.rbDelimited.Name = "rbDelimited";
            this.rbDelimited.Size = new System.Drawing.Size(68, 17);
            this.rbDelimited.TabIndex = 0;
            this.rbDelimited.TabStop = true;
            this.rbDelimited.Text = "Delimited";
            this.rbDelimited.UseVisualStyleBackColor = true;
            this.rbDelimited.CheckedChanged += new System.EventHandler(this.RadioSelection_Changed);
            // 
            // gbExportTo
            // 
            this.gbExportTo.Controls.Add(this.lblMultiInfo);
            this.gbExportTo.Controls.Add(this.btnBrowseDirectory);
            this.gbExportTo.Controls.Add(this.tbExportDir);
            this.gbExportTo.Controls.Add(this.lblOutputDir);
            this.gbExportTo.Controls.Add(this.rbToSeparateFiles);
            this.gbExportTo.Controls.Add(this.tbFileName);
            this.gbExportTo.Controls.Add(this.rbToFile);
            this.gbExportTo.Controls.Add(this.btnBrowseFile);
            this.gbExportTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbExportTo.Location = new System.Drawing.Point(0, 0);
            this.gbExportTo.Name = "gbExportTo";
            this.gbExportTo.Size = new System.Drawing.Size(578, 98);
            this.gbExportTo.TabIndex = 1;
            this.gbExportTo.TabStop = false;
            this.gbExportTo.Text = "Export to";
            // 
            // lblMultiInfo
            // 
            this.lblMultiInfo.AutoSize = true;
            this.lblMultiInfo.Location = new System.Drawing.Point(119, 45);
            this.lblMultiInfo.Name = "lblMultiInfo";
            this.lblMultiInfo.Size = new System.Drawing.Size(231, 13);
            this.lblMultiInfo.TabIndex = 7;
            this.lblMultiInfo.Text = "file names will be generated as <tablename>.sql";
            // 
            // btnBrowseDirectory
            // 
            this.btnBrowseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseDirectory.Location = new System.Drawing.Point(548, 61);
            this.btnBrowseDirectory.Name = "btnBrowseDirectory";
            this.btnBrowseDirectory.Size = new System.Drawing.Size(27, 23);
            this.btnBrowseDirectory.TabIndex = 6;
            this.btnBrowseDirectory.Text = "...";
            this.btnBrowseDirectory.UseVisualStyleBackColor = true;
            this.btnBrowseDirectory.Click += new System.EventHandler(this.btnBrowseDirectory_Click);
            // 
            // tbExportDir
            // 
            this.tbExportDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExportDir.Location = new System.Drawing.Point(122, 63);
            this.tbExportDir.Name = "tbExportDir";
            this.tbExportDir.Size = new System.Drawing.Size(427, 20);
            this.tbExportDir.TabIndex = 5;
            // 
            // lblOutputDir
            // 
            this.lblOutputDir.AutoSize = true;
            this.lblOutputDir.Location = new System.Drawing.Point(31, 66);
            this.lblOutputDir.Name = "lblOutputDir";
            this.lblOutputDir.Size = new System.Drawing.Size(85, 13);
            this.lblOutputDir.TabIndex = 4;
            this.lblOutputDir.Text = "Output directory:";
            // 
            // rbToSeparateFiles
            // 
            this.rbToSeparateFiles.AutoSize = true;
            this.rbToSeparateFiles.Location = new System.Drawing.Point(13, 43);
            this.rbToSeparateFiles.Name = "rbToSeparateFiles";
            this.rbToSeparateFiles.Size = new System.Drawing.Size(97, 17);
            this.rbToSeparateFiles.TabIndex = 3;
            this.rbToSeparateFiles.Text = "To multiple files";
            this.rbToSeparateFiles.UseVisualStyleBackColor = true;
            this.rbToSeparateFiles.CheckedChanged += new System.EventHandler(this.RadioSelection_Changed);
            // 
            // tbFileName
            // 
            this.tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFileName.Location = new System.Drawing.Point(122, 19);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(427, 20);
            this.tbFileName.TabIndex = 2;
            // 
            // rbToFile
            // 
            this.rbToFile.AutoSize = true;
            this.rbToFile.Checked = true;
            this.rbToFile.Location = new System.Drawing.Point(13, 20);
            this.rbToFile.Name = "rbToFile";
            this.rbToFile.Size = new System.Drawing.Size(57, 17);
            this.rbToFile.TabIndex = 1;
            this.rbToFile.TabStop = true;
            this.rbToFile.Text = "To file:";
            this.rbToFile.UseVisualStyleBackColor = true;
            this.rbToFile.CheckedChanged += new System.EventHandler(this.RadioSelection_Changed);
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseFile.Location = new System.Drawing.Point(548, 17);
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Size = new System.Drawing.Size(27, 23);
            this.btnBrowseFile.TabIndex = 0;
            this.btnBrowseFile.Text = "...";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "SQL files|*.sql|CSV files|*.csv|All files|*.*";
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // folderBrowser
            // 
            this.folderBrowser.Description = "Select Folder where files will be exported.";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsProgressBar,
            this.tsslStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 405);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(586, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "statusStrip1";
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(100, 16);
            this.tsProgressBar.Step = 1;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(118, 17);
            this.tsslStatus.Text = "toolStripStatusLabel1";
            // 
            // bgwExport
            // 
            this.bgwExport.WorkerReportsProgress = true;
            this.bgwExport.WorkerSupportsCancellation = true;
            this.bgwExport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwExport_DoWork);
            this.bgwExport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwExport_RunWorkerCompleted);
            this.bgwExport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwExport_ProgressChanged);
            // 
            // lblLicense
            // 
            this.lblLicense.AutoSize = true;
            this.lblLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicense.ForeColor = System.Drawing.Color.Red;
            this.lblLicense.Location = new System.Drawing.Point(3, 11);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(313, 13);
            this.lblLicense.TabIndex = 3;
            this.lblLicense.Text = "Export is limited to 100 records per table in trial mode.";
            // 
            // ExportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 427);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Data";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabConnection.ResumeLayout(false);
            this.pnlConnection.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbConnection.ResumeLayout(false);
            this.gbConnection.PerformLayout();
            this.tabExportTo.ResumeLayout(false);
            this.pnlExportTo.ResumeLayout(false);
            this.gbOutputFormat.ResumeLayout(false);
            this.gbOutputFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInsertLines)).EndInit();
            this.gbExportTo.ResumeLayout(false);
            this.gbExportTo.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabConnection;
        private System.Windows.Forms.GroupBox gbConnection;
        private System.Windows.Forms.ComboBox cbConnection;
        private System.Windows.Forms.Panel pnlConnection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabExportTo;
        private System.Windows.Forms.Panel pnlExportTo;
        private System.Windows.Forms.GroupBox gbOutputFormat;
        private System.Windows.Forms.RadioButton rbInsertStatement;
        private System.Windows.Forms.RadioButton rbDelimited;
        private System.Windows.Forms.Label lblDelimiter;
        private System.Windows.Forms.CheckBox cbIncludeHeader;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.CheckedListBox clbTables;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnTableUnselectAll;
        private System.Windows.Forms.Button btnTableSelectAll;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.CheckedListBox clbColumns;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnColumnUnselectAll;
        private System.Windows.Forms.Button btnColumnSelectAll;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.GroupBox gbExportTo;
        private System.Windows.Forms.Button btnBrowseDirectory;
        private System.Windows.Forms.TextBox tbExportDir;
        private System.Windows.Forms.Label lblOutputDir;
        private System.Windows.Forms.RadioButton rbToSeparateFiles;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.RadioButton rbToFile;
        private System.Windows.Forms.Button btnBrowseFile;
        private System.Windows.Forms.ComboBox cbDelimiter;
        private System.Windows.Forms.Label lblMultiInfo;
        private System.Windows.Forms.Label lblIns3;
        private System.Windows.Forms.NumericUpDown nudInsertLines;
        private System.Windows.Forms.Label lblIns2;
        private System.Windows.Forms.TextBox tbInsert;
        private System.Windows.Forms.Label lblIns1;
        private System.Windows.Forms.CheckBox cbInsertStmt;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar tsProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.ComponentModel.BackgroundWorker bgwExport;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblLicense;
    }
}

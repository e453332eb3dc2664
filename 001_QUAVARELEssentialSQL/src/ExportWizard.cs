using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUAVAREL.Database;
using QUAVAREL.Database.Schema;

namespace QUAVAREL.EssentialSQL
{
    public partial class ExportWizard : Form
    {
        /// <summary>
        /// Schema of the current connection. It is replaced each time a connection is picked in the
        /// combo box, and its DBColumn objects carry the IsSelected flags that the export reads.
        /// </summary>
        private DBStructure DBS = null;
        /// <summary>
        /// Access object for the current connection. It runs every export query, and its CXN
        /// connection decides how QuoteName quotes identifiers.
        /// </summary>
        private DatabaseAccess DBAxs = null;
        /// <summary>
        /// Name of the current connection. It is kept in step with DBAxs by the ConnectionName
        /// setter.
        /// </summary>
        private string _Connection = "";

        /// <summary>
        /// InitializeComponent must run first, because every later step reads or sets designer
        /// controls.
        /// </summary>
        public ExportWizard()
        {
            InitializeComponent();

            this.lblLicense.Visible = (QUAVAREL.EssentialSQL.Utils.QUAVARELUtils._license == null);

            // Applies the designer defaults to the enabled states: "To file" and "Delimited" start
            // checked, so the directory controls and the INSERT controls start disabled.
            SetEnables();
            // Index 2 of the designer items is "Comma [,]", so comma is the default delimiter.
            cbDelimiter.SelectedIndex = 2;

            // Puts the form into its idle state: Cancel is disabled, every other control is
            // enabled, and the progress bar is hidden.
            SetEnableForGenerate(true);
            this.tsProgressBar.Visible = false;

            this.tsslStatus.Text = "";
            // Fills the combo box with connection names only. No schema is loaded until the user
            // selects one.
            LoadConnections();
        }

        /// <summary>
        /// Chains to the default constructor, so the form is fully built before the connection and
        /// separator are applied.
        /// </summary>
        public ExportWizard(string cxnName, string tableName, string DefaultSeparator)
            : this()
        {
            // Goes through the ConnectionName setter, which creates DBAxs. It does not select the
            // combo entry or load any tables.
            this.ConnectionName = cxnName;

            // A null separator leaves the statement separator box as it is.
            if (DefaultSeparator != null)
                tbInsert.Text = DefaultSeparator;
        }

        /// <summary>
        /// Text written on its own line after every n INSERT statements when that option is on. It
        /// is backed directly by the text box.
        /// </summary>
        public string StatementSeparator
        {
            get { return tbInsert.Text; }
            set { tbInsert.Text = value; }
        }

        public string ConnectionName
        {
            get { return _Connection; }
            // Each assignment replaces DBAxs with a new access object for the given name, so
            // queries and quoting always follow the most recently set connection.
            set
            {
                _Connection = value;
                DBAxs = new DatabaseAccess(_Connection);
            }
        }

        /// <summary>
        /// Enables each option only when its radio button is selected. The file box goes with "To
        /// file", the directory box with "To multiple files", and the delimiter options with
        /// "Delimited".
        /// </summary>
        private void SetEnables()
        {
            tbFileName.Enabled = rbToFile.Checked;
            btnBrowseFile.Enabled = rbToFile.Checked;
            tbExportDir.Enabled = rbToSeparateFiles.Checked;
            btnBrowseDirectory.Enabled = rbToSeparateFiles.Checked;
            lblOutputDir.Enabled = rbToSeparateFiles.Checked;
            lblMultiInfo.Enabled = rbToSeparateFiles.Checked;

            cbDelimiter.Enabled = rbDelimited.Checked;
            cbIncludeHeader.Enabled = rbDelimited.Checked;
            lblDelimiter.Enabled = rbDelimited.Checked;

            // The separator text, the line count and their labels need both "As INSERT statements"
            // and the "every n lines" box checked.
            cbInsertStmt.Enabled = rbInsertStatement.Checked;
            tbInsert.Enabled = (rbInsertStatement.Checked && cbInsertStmt.Checked);
            lblIns1.Enabled = (rbInsertStatement.Checked && cbInsertStmt.Checked);
            lblIns2.Enabled = (rbInsertStatement.Checked && cbInsertStmt.Checked);
            lblIns3.Enabled = (rbInsertStatement.Checked && cbInsertStmt.Checked);
            nudInsertLines.Enabled = (rbInsertStatement.Checked && cbInsertStmt.Checked);
        }

        /// <summary>
        /// Shared by all four radio buttons and the "every n lines" check box, so any change of
        /// choice recomputes every enabled state.
        /// </summary>
        private void RadioSelection_Changed(object sender, EventArgs e)
        {
            SetEnables();
        }

        /// <summary>
        /// The combo shows names only. The full connection details are looked up by name when a
        /// DatabaseAccess is created from that name.
        /// </summary>
        private void LoadConnections()
        {
            List<DatabaseConnectionItem> CXNS = ConnectionInformation.GetAvailableDatabaseConnectionList();
            cbConnection.Items.Clear();

            foreach (DatabaseConnectionItem CXN in CXNS)
            {
                cbConnection.Items.Add(CXN.ConnectionName);
            }
        }

        /// <summary>
        /// Picking a connection sets ConnectionName first, because the schema must be read through
        /// the new DBAxs.
        /// </summary>
        private void cbConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConnectionName = Convert.ToString(cbConnection.SelectedItem);
            // Replaces DBS with the schema returned for the new connection before the table list
            // is rebuilt from it.
            DBS = DBAxs.GetDatabaseStructure();
            LoadTables();
        }

        /// <summary>
        /// Tables are listed first and views after them. The list holds the schema objects
        /// themselves, so the export can cast a checked item back to DBTable or DBView.
        /// </summary>
        private void LoadTables()
        {
            clbTables.Items.Clear();

            foreach (DBTable TBL in this.DBS.Tables)
            {
                clbTables.Items.Add(TBL);
            }
            foreach (DBView VU in this.DBS.Views)
            {
                clbTables.Items.Add(VU);
            }
        }

        /// <summary>
        /// Refreshes the column list whenever the highlighted object changes. This is separate from
        /// checking an object for export.
        /// </summary>
        private void clbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<DBColumn> Items = GetTableColList();

            clbColumns.Items.Clear();
            foreach (DBColumn COL in Items)
            {
                // Each column is added with its stored IsSelected value, so earlier column choices
                // for this object are shown again.
                clbColumns.Items.Add(COL, COL.IsSelected);
            }
        }

        /// <summary>
        /// Anything else that is selected is cast as a DBView. When nothing is selected, as after
        /// a change of connection, the list is empty.
        /// </summary>
        private List<DBColumn> GetTableColList()
        {
            object myObj = clbTables.SelectedItem;
            List<DBColumn> Items = new List<DBColumn>();

            if (myObj is DBTable)
            {
                // Items refers to the object's own column list, not a copy, so changes made in
                // clbColumns_ItemCheck reach the schema object that the export later reads.
                Items = (myObj as DBTable).Columns;
            }
            else if (myObj != null)
            {
                Items = (myObj as DBView).Columns;
            }

            return Items;
        }

        /// <summary>
        /// Copies a check change into the IsSelected flag of the matching column of the highlighted
        /// object, matching the two by column name.
        /// </summary>
        private void clbColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            List<DBColumn> Items = GetTableColList();
            DBColumn COL = clbColumns.Items[e.Index] as DBColumn;

            foreach (DBColumn Col in Items)
            {
                if (COL.Name == Col.Name)
                {
                    // ItemCheck fires before the check state changes, so the new state is read
                    // from e.NewValue rather than from the list.
                    Col.IsSelected = (e.NewValue == CheckState.Checked);
                    break;
                }
            }

        }

        /// <summary>
        /// Checking objects only marks them for export. It does not change any column's IsSelected
        /// flag.
        /// </summary>
        private void btnTableSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbTables.Items.Count; i++)
                clbTables.SetItemChecked(i, true);
        }

        private void btnTableUnselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbTables.Items.Count; i++)
                clbTables.SetItemChecked(i, false);
        }

        private void btnColumnSelectAll_Click(object sender, EventArgs e)
        {
            // Only unchecked items are changed, so ItemCheck, and with it the IsSelected update,
            // fires only where the state actually changes.
            for (int i = 0; i < clbColumns.Items.Count; i++)
                if (!clbColumns.GetItemChecked(i))
                    clbColumns.SetItemChecked(i, true);
        }

        private void btnColumnUnselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbColumns.Items.Count; i++)
                if (clbColumns.GetItemChecked(i))
                    clbColumns.SetItemChecked(i, false);
        }

        /// <summary>
        /// Only sets CancellationPending. The export loops poll that flag after each row and after
        /// each object.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            bgwExport.CancelAsync();
        }

        /// <summary>
        /// Starts bgwExport_DoWork on a worker thread, so the form stays responsive during the
        /// export.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            bgwExport.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread once DoWork returns, whether the export finished, was cancelled or
        /// failed, and puts the form back into its idle state.
        /// </summary>
        private void bgwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetEnableForGenerate(true);
        }

        /// <summary>
        /// Runs on the worker thread. Controls are disabled first, through Invoke, so the settings
        /// cannot change while the export is reading them.
        /// </summary>
        private void bgwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            SetEnableForGenerate(false);
            ExportTables();
        }

        /// <summary>
        /// Receives the percentages that the export methods report and shows them on the status
        /// strip's progress bar.
        /// </summary>
        private void bgwExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                UpdateProgressBar(this.tsProgressBar, e.ProgressPercentage);
            }
            catch { }
        }

        /// <summary>
        /// Passing false gives the busy state: Cancel is enabled, everything else is disabled and
        /// the progress bar is shown. Passing true gives the reverse.
        /// </summary>
        private void SetEnableForGenerate(bool enable)
        {
            try
            {
                // Cancel is inverted because it is the only control that is usable while an export
                // runs.
                this.EnableControl(this.btnCancel, !enable);
                this.EnableControl(this.btnClose, enable);
                this.EnableControl(this.btnExport, enable);
                this.EnableControl(this.gbConnection, enable);
                this.EnableControl(this.clbTables, enable);
                this.EnableControl(this.clbColumns, enable);
                this.EnableControl(this.btnTableSelectAll, enable);
                this.EnableControl(this.btnTableUnselectAll, enable);
                this.EnableControl(this.btnColumnSelectAll, enable);
                this.EnableControl(this.btnColumnUnselectAll, enable);
                this.EnableControl(this.gbExportTo, enable);
                this.EnableControl(this.gbOutputFormat, enable);

                // The progress bar is visible only while an export is running.
                this.SetToolstripItemVisible(tsProgressBar, !enable);
            }
            catch { }
        }

        /// <summary>
        /// Runs on the worker thread. It opens the output, then for each checked object queries the
        /// selected columns and writes them in the chosen format. In single-file mode one writer
        /// receives every object. In directory mode each object gets its own file. Any exception
        /// ends the whole export with an error status and a message box, and the finally block
        /// closes whichever writers are open.
        /// </summary>
        private void ExportTables()
        {
            object myObj = null;
            StreamWriter SWMulti = null;
            StreamWriter SWFile = null;
            string DirOut = null;

            try
            {
                string fName;

                // The file path is used when "To file" is selected. Otherwise the export goes to a
                // directory.
                if (GetRadioButtonChecked(rbToFile))
                {
                    fName = GetControlText(tbFileName).Trim();
                    if (fName.Length == 0) throw new Exception("Invalid file name entered for export.");
                    // FileMode.Create overwrites an existing file. AutoFlush writes each line to
                    // disk as soon as it is written.
                    SWFile = new StreamWriter(new FileStream(fName, FileMode.Create));
                    SWFile.AutoFlush = true;
                }
                else
                {
                    DirOut = GetControlText(tbExportDir).Trim();
                    if (DirOut.Length == 0) throw new Exception("Invalid output directory entered for export.");
                    // A missing output directory is created, including any missing parent
                    // directories, before any file is opened in it.
                    if (!Directory.Exists(DirOut))
                        Directory.CreateDirectory(DirOut);
                }

                DBBaseObject zBaseObj;
                List<DBColumn> Cols;
                // The checked indices are read on the UI thread. Objects that are highlighted but
                // not checked are not exported.
                CheckedListBox.CheckedIndexCollection CI = GetCheckedIndexes(clbTables);

                foreach (int i in CI)
                {
                    UpdateProgressBar(this.tsProgressBar, 0);
                    // Fetched through Invoke because clbTables belongs to the UI thread.
                    myObj = GetCheckedListItem(clbTables, i);
                    zBaseObj = myObj as DBBaseObject; ;

                    SetStatusLabel("Exporting " + zBaseObj.FullName);
                    Application.DoEvents();

                    // In single-file mode SWMulti points at the same writer, so objects follow one
                    // another in that file.
                    if (SWFile != null)
                    {
                        SWMulti = SWFile;
                    }
                    else
                    {
                        try
                        {
                            // Closes the previous object's file before the next one is opened.
                            if (SWMulti != null) SWMulti.Close();
                            SWMulti = null;
                        }
                        catch { }

                        // Dots in the full name become underscores, so for example dbo.Orders is
                        // written to dbo_Orders.sql in DirOut.
                        fName = System.IO.Path.Combine(DirOut, zBaseObj.FullName.Replace(".", "_") + ".sql");
                        SWMulti = new StreamWriter(new FileStream(fName, FileMode.Create));
                        SWMulti.AutoFlush = true;
                    }

                    if (myObj is DBTable) Cols = (myObj as DBTable).Columns;
                    else Cols = (myObj as DBView).Columns;

                    // The query is built from the selected column names and the schema and name,
                    // each quoted as the provider quotes identifiers. If no column is selected, the
                    // column list is empty.
                    string quotedName = DBUtils.BuldQualifiedName(QuoteName(zBaseObj.Schema), QuoteName(zBaseObj.Name));
                    DataTable dataDT = DBAxs.GetDatatable("Select " + GetColumnList(Cols, true) + " From " + quotedName);

                    // INSERT output uses the quoted name, so the statements name the object as the
                    // query did. Delimited output receives the plain full name.
                    if (GetRadioButtonChecked(rbInsertStatement))
                        ExportASInsert(quotedName, Cols, dataDT, SWMulti);
                    else
                        ExportASDelimited(zBaseObj.FullName, Cols, dataDT, SWMulti);

                    // Cancellation is checked after each object. The early return skips the
                    // "Exporting Complete" status, and the finally block still closes the writers.
                    if (bgwExport.CancellationPending)
                    {
                        SetStatusLabel("Exporting Cancelled");
                        return;
                    }
                }

                // Reached only when every checked object was written without cancellation or
                // error.
                SetStatusLabel("Exporting Complete");
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user and not rethrown, so
                // RunWorkerCompleted still runs and re-enables the form.
                SetStatusLabel("Error Exporting");
                MessageBox.Show("Cound not export records:" + Environment.NewLine + ex.Message, 
                    "Error Exporting", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // SWMulti and SWFile can be the same writer in single-file mode, so the same
                // writer may be closed twice. Any exception during closing is swallowed.
                try
                {
                    if (SWMulti != null) SWMulti.Close();
                    if (SWFile != null) SWFile.Close();

                    SWMulti = null;
                    SWFile = null;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Writes one line per row, holding the selected columns' values as formatted by GetValue
        /// and joined by the chosen delimiter, optionally after a header line of column names. The
        /// tableName argument is not read here.
        /// </summary>
        private void ExportASDelimited(string tableName, List<DBColumn> COLS, DataTable DT, StreamWriter SW)
        {
            StringBuilder SBCols = new StringBuilder();
            char delim = ',';
            string DelimType;
            int i, tCount;

            bool isLicensed = (QUAVAREL.EssentialSQL.Utils.QUAVARELUtils._license != null);

            try
            {
                // The delimiter is taken from the combo text, so both the listed entries and typed
                // text work. Listed entries are matched by their leading word, for example "Tab
                // [\t]" gives a tab character.
                DelimType = GetControlText(cbDelimiter).ToUpper();
                if (DelimType.StartsWith("COMMA")) delim = ',';
                else if (DelimType.StartsWith("COLON")) delim = ':';
                else if (DelimType.StartsWith("SEMI")) delim = ';';
                else if (DelimType.StartsWith("TAB")) delim = '\t';
                else if (DelimType.StartsWith("VERT")) delim = '|';
                else char.TryParse(DelimType, out delim);

                // Text that does not match a listed entry goes through char.TryParse, which leaves
                // '\0' unless the text is exactly one character, so such text ends the export with
                // this error.
                if (delim == '\0') throw new Exception("Invalid delimiter entered.");

                if (GetCheckBoxChecked(cbIncludeHeader))
                {
                    // The header uses the unquoted names joined by commas, with every comma then
                    // replaced by the delimiter, for example Id|Name for the vertical bar.
                    SW.WriteLine(GetColumnList(COLS).Replace(',', delim));
                }

                i = 0;
                tCount = DT.Rows.Count;

                foreach (DataRow dr in DT.Rows)
                {
                    SBCols = new StringBuilder();

                    foreach (DBColumn col in COLS)
                    {
                        if (col.IsSelected)
                            SBCols.Append(GetValue(dr, col)).Append(delim);
                    }

                    // Every value is followed by the delimiter, and trimming removes the last one:
                    // the values 5 and 'ab' with ';' give "5;'ab';", which is written as 5;'ab'.
                    SW.WriteLine(SBCols.ToString().Trim().Trim(delim));

                    // The row is written before cancellation is checked, so a cancelled export
                    // keeps the row it had just written.
                    if (bgwExport.CancellationPending) { break; }

                    i += 1;
                    // The percentage is rows written over the total times 100. For example, 3 of
                    // 12 rows gives 25. With no rows the loop never runs, so there is no division
                    // by zero.
                    decimal det = (decimal)i / (decimal)tCount * 100.0M;
                    bgwExport.ReportProgress(Convert.ToInt32(det));

                    // Without a license the loop stops after the 100th row and writes a notice
                    // line in place of the remaining rows.
                    if (!isLicensed && i >= 100)
                    {
                        SW.WriteLine("******** Export is limited in trial version. ********");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one INSERT statement per row for the selected columns. When the "every n lines"
        /// option is on, it also writes the separator text on its own line after every n
        /// statements.
        /// </summary>
        private void ExportASInsert(string tableName, List<DBColumn> COLS, DataTable DT, StreamWriter SW)
        {
            StringBuilder SB = new StringBuilder();
            StringBuilder SBInsBase = new StringBuilder();
            StringBuilder SBColVal = new StringBuilder();
            int i, n;
            string stmtSep;
            bool useSeperator;
            int tCount;

            bool isLicensed = (QUAVAREL.EssentialSQL.Utils.QUAVARELUtils._license != null);

            try
            {
                useSeperator = GetCheckBoxChecked(cbInsertStmt);
                // The value comes from a NumericUpDown with a maximum of 1,000,000, so it always
                // fits in an int.
                n = Convert.ToInt32(GetNUDValue(nudInsertLines));
                stmtSep = GetControlText(tbInsert);

                // The statement prefix is built once per object and reused for every row.
                SBInsBase = GenerateInsertBase(tableName, COLS);

                i = 0;
                tCount = DT.Rows.Count;

                foreach (DataRow dr in DT.Rows)
                {
                    SB = new StringBuilder();
                    SBColVal = new StringBuilder();

                    foreach (DBColumn col in COLS)
                    {
                        if (col.IsSelected)
                            SBColVal.Append(GetValue(dr, col)).Append(",");
                    }

                    // Prefix, values and closing text together give, for example, INSERT INTO
                    // [dbo].[T]([Id],[Name]) VALUES(1,'a'); followed by a line break.
                    SB.Append(SBInsBase.ToString());
                    SB.Append(SBColVal.ToString().Trim().Trim(',')).AppendLine(");");

                    SW.Write(SB.ToString());

                    i += 1;
                    // With n = 100, the separator follows statements 100, 200 and so on. When n is
                    // 0, no separator is ever written.
                    if (useSeperator && n > 0 && (i % n) == 0)
                        SW.WriteLine(stmtSep);

                    // The break comes before ReportProgress, so a cancelled object does not report
                    // its last percentage.
                    if (bgwExport.CancellationPending) { break; }
                    bgwExport.ReportProgress(Convert.ToInt32((decimal)i / (decimal)tCount * 100.0M));

                    if (!isLicensed && i >= 100)
                    {
                        SW.WriteLine("******** Export is limited in trial version. ********");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns one cell into an SQL literal. DBNull gives NULL, the listed numeric types give
        /// invariant-culture text with no quotes, byte[] gives a hex literal, and anything else
        /// gives quoted text.
        /// </summary>
        private object GetValue(DataRow DR, DBColumn col)
        {
            object zValue = null;
            DataColumn DC = DR.Table.Columns[col.Name];
            object colVal;

            colVal = DR[col.Name];

            // The value is compared against DBNull itself, so a NULL cell becomes the bare word
            // NULL with no quotes in both output formats.
            if (colVal == System.DBNull.Value) return "NULL";

            // Only these numeric CLR types are written unquoted, with a '.' decimal point
            // whatever the culture. Every other type, including dates, Boolean, Guid, SByte and
            // the unsigned types, goes through the quoted branch.
            if (DC.DataType.Equals(typeof(System.Int16)) ||
                DC.DataType.Equals(typeof(System.Int32)) ||
                DC.DataType.Equals(typeof(System.Int64)) ||
                DC.DataType.Equals(typeof(System.Single)) ||
                DC.DataType.Equals(typeof(System.Double)) ||
                DC.DataType.Equals(typeof(System.Decimal)) ||
                DC.DataType.Equals(typeof(System.Byte))
                )
            {
                zValue = Convert.ToString(colVal, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (colVal is byte[])
            {
                // Binary values are written as a hexadecimal literal, for example X'0A1B'.
                zValue = "X'" + BitConverter.ToString((byte[])colVal).Replace("-", "") + "'";
            }
            else
            {
                // Text is formatted by the current culture, trimmed and wrapped in single quotes,
                // with inner quotes doubled. For example, O'Neil with a trailing space becomes
                // 'O''Neil'.
                zValue = "'" + Convert.ToString(colVal).Trim().Replace("'", "''") + "'";
            }

            return zValue;
        }

        /// <summary>
        /// Builds the part of the statement that is the same for every row, for example INSERT INTO
        /// [dbo].[T]([Id],[Name]) VALUES( — only selected columns appear, quoted through QuoteName.
        /// </summary>
        private StringBuilder GenerateInsertBase(string FullName, List<DBColumn> Columns)
        {
            StringBuilder SB = new StringBuilder();

            try
            {
                SB.Append("INSERT INTO ").Append(FullName);
                SB.Append("(").Append(GetColumnList(Columns, true)).Append(") VALUES(");
            }
            catch { }


            return SB;
        }

        /// <summary>
        /// Joins the names of the selected columns with commas, quoting each one through QuoteName
        /// when quoted is true. It is used for the query, the INSERT column list and the delimited
        /// header.
        /// </summary>
        private string GetColumnList(List<DBColumn> Columns, bool quoted = false)
        {
            StringBuilder SBColVal = new StringBuilder();
            string ColVals;

            try
            {
                foreach (DBColumn col in Columns)
                {
                    if (col.IsSelected) SBColVal.Append(quoted ? QuoteName(col.Name) : col.Name).Append(",");
                }

                // Every name is followed by a comma, and trimming removes the last one. With no
                // selected columns the result is an empty string.
                ColVals = SBColVal.ToString().Trim().Trim(',');
            }
            catch
            { ColVals = ""; }

            return ColVals;
        }

        /// <summary>
        /// The name quoted as the connection's provider quotes identifiers, for example "unit price"
        /// or `order`, so that names with spaces or reserved words stay valid SQL. An empty name
        /// stays empty.
        /// </summary>
        private string QuoteName(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            // ODBC and OLE DB builders take the connection so they can ask the provider for its
            // quote characters.
            if (DBAxs.CXN is OdbcConnection) return new OdbcCommandBuilder().QuoteIdentifier(name, (OdbcConnection)DBAxs.CXN);
            if (DBAxs.CXN is OleDbConnection) return new OleDbCommandBuilder().QuoteIdentifier(name, (OleDbConnection)DBAxs.CXN);
            // SqlCommandBuilder quotes with square brackets by default, for example [order].
            if (DBAxs.CXN is SqlConnection) return new SqlCommandBuilder().QuoteIdentifier(name);
            // Other connection types fall back to double quotes with inner quotes doubled: a"b
            // becomes "a""b".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// A path chosen in the dialog only fills the text box. The export reads the box, so a
        /// typed path works as well.
        /// </summary>
        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                tbFileName.Text = saveFileDialog.FileName;
        }

        /// <summary>
        /// Fills the directory box with the chosen folder. The export creates that folder if it is
        /// missing.
        /// </summary>
        private void btnBrowseDirectory_Click(object sender, EventArgs e)
        {
            if (folderBrowser.ShowDialog() == DialogResult.OK)
                tbExportDir.Text = folderBrowser.SelectedPath;
        }

        /// <summary>
        /// If called off the UI thread, it calls itself again on the status strip's thread with the
        /// same arguments. Exceptions, such as a value outside the bar's range, are swallowed.
        /// </summary>
        private void UpdateProgressBar(ToolStripProgressBar ctl, int value)
        {
            try
            {
                if (this.statusStrip.InvokeRequired)
                {
                    ToolstripProgressDelegate CD = new ToolstripProgressDelegate(UpdateProgressBar);
                    this.statusStrip.Invoke(CD, new object[] { ctl, value });
                }
                else
                {
                    ctl.Value = value;
                }
            }
            catch { }
        }

        /// <summary>
        /// Signature that lets UpdateProgressBar pass itself to Invoke.
        /// </summary>
        delegate void ToolstripProgressDelegate(ToolStripProgressBar ctl, int value);

        /// <summary>
        /// Shows or hides a status strip item. ToolStripItem has no InvokeRequired, so the check is
        /// made on the status strip that owns it.
        /// </summary>
        private void SetToolstripItemVisible(ToolStripItem ctl, bool visible)
        {
            try
            {
                if (this.statusStrip.InvokeRequired)
                {
                    ToolstripEnablerDelegate CD = new ToolstripEnablerDelegate(SetToolstripItemVisible);
                    this.statusStrip.Invoke(CD, new object[] { ctl, visible });
                }
                else
                {
                    ctl.Visible = visible;
                }
            }
            catch { }
        }

        delegate void ToolstripEnablerDelegate(ToolStripItem ctl, bool enabled);

        /// <summary>
        /// Same marshaling pattern for a control's Visible property, checking InvokeRequired on the
        /// control itself.
        /// </summary>
        private void SetControlVisible(Control ctl, bool visible)
        {
            try
            {
                if (ctl.InvokeRequired)
                {
                    ControlEnablerDelegate CD = new ControlEnablerDelegate(SetControlVisible);
                    this.Invoke(CD, new object[] { ctl, visible });
                }
                else
                {
                    ctl.Visible = visible;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets Enabled on the UI thread, calling itself again through Invoke when needed. It is
        /// used by SetEnableForGenerate from both threads.
        /// </summary>
        private void EnableControl(Control ctl, bool enabled)
        {
            try
            {
                if (ctl.InvokeRequired)
                {
                    ControlEnablerDelegate CD = new ControlEnablerDelegate(EnableControl);
                    this.Invoke(CD, new object[] { ctl, enabled });
                }
                else
                {
                    ctl.Enabled = enabled;
                }
            }
            catch { }
        }

        delegate void ControlEnablerDelegate(Control ctl, bool enabled);

        /// <summary>
        /// Sets the status text on the UI thread. It is called from the worker for each object and
        /// for the final status.
        /// </summary>
        private void SetStatusLabel(string msg)
        {
            try
            {
                if (this.statusStrip.InvokeRequired)
                {
                    StringControlDelegate CD = new StringControlDelegate(SetStatusLabel);
                    this.statusStrip.Invoke(CD, new object[] { msg });
                }
                else
                {
                    this.tsslStatus.Text = msg;
                }
            }
            catch { }
        }

        delegate void StringControlDelegate(string txt);

        /// <summary>
        /// Reads a control's Text on the UI thread and returns it to the calling thread. Invoke
        /// blocks the worker until the UI thread has answered.
        /// </summary>
        private String GetControlText(Control ctl)
        {
            if (ctl.InvokeRequired)
            {
                GetTextValueDelegate D = new GetTextValueDelegate(GetControlText);
                return (String)this.Invoke(D, new object[] { ctl });
            }
            else
            {
                return ctl.Text;
            }
        }

        delegate String GetTextValueDelegate(Control TB);

        /// <summary>
        /// Same pattern as GetControlText, for a radio button's Checked state.
        /// </summary>
        private bool GetRadioButtonChecked(RadioButton ctl)
        {
            if (ctl.InvokeRequired)
            {
                GetRBCheckedValueDelegate D = new GetRBCheckedValueDelegate(GetRadioButtonChecked);
                return (bool)this.Invoke(D, new object[] { ctl });
            }
            else
            {
                return ctl.Checked;
            }
        }

        delegate bool GetRBCheckedValueDelegate(RadioButton TB);

        /// <summary>
        /// Same pattern as GetControlText, for a check box's Checked state.
        /// </summary>
        private bool GetCheckBoxChecked(CheckBox ctl)
        {
            if (ctl.InvokeRequired)
            {
                GetCBCheckedValueDelegate D = new GetCBCheckedValueDelegate(GetCheckBoxChecked);
                return (bool)this.Invoke(D, new object[] { ctl });
            }
            else
            {
                return ctl.Checked;
            }
        }

        delegate bool GetCBCheckedValueDelegate(CheckBox CB);

        /// <summary>
        /// Returns the NumericUpDown value read on the UI thread.
        /// </summary>
        private decimal GetNUDValue(NumericUpDown ctl)
        {
            if (ctl.InvokeRequired)
            {
                GetNUDValueDelegate D = new GetNUDValueDelegate(GetNUDValue);
                return (decimal)this.Invoke(D, new object[] { ctl });
            }
            else
            {
                return ctl.Value;
            }
        }

        delegate decimal GetNUDValueDelegate(NumericUpDown ctl);

        /// <summary>
        /// Returns the list's CheckedIndices collection, obtained on the UI thread.
        /// </summary>
        private CheckedListBox.CheckedIndexCollection GetCheckedIndexes(CheckedListBox clb)
        {
            if (clb.InvokeRequired)
            {
                GetCheckedIndexesDelegate D = new GetCheckedIndexesDelegate(GetCheckedIndexes);
                return (CheckedListBox.CheckedIndexCollection)this.Invoke(D, new object[] { clb });
            }
            else
            {
                return clb.CheckedIndices;
            }
        }

        delegate CheckedListBox.CheckedIndexCollection GetCheckedIndexesDelegate(CheckedListBox clb);

        /// <summary>
        /// Returns the item at idx, read on the UI thread. The caller casts it back to DBTable,
        /// DBView or DBBaseObject.
        /// </summary>
        private object GetCheckedListItem(CheckedListBox clb, int idx)
        {
            if (clb.InvokeRequired)
            {
                GetCheckedListItemDelegate D = new GetCheckedListItemDelegate(GetCheckedListItem);
                return (object)this.Invoke(D, new object[] { clb, idx });
            }
            else
            {
                return clb.Items[idx];
            }
        }

        delegate object GetCheckedListItemDelegate(CheckedListBox clb, int idx);

    }
}

/*
 * Provides a dockable window for designing a database table, either a new one or the columns of an
 * existing one, and turns the edits into SQL. Edits live in _ColTable, which the grid is bound to;
 * each row keeps the current Name, DataType and IsNullable beside Orig copies loaded from the
 * database. GenerateSQL compares the two sets of values to produce CREATE or ALTER statements, and
 * columns deleted from the grid are remembered in DroppedColumns. The Connection setter must run
 * before anything else, because it creates DBAxs, and IDBS (which writes every dialect-specific
 * statement) is taken from DBAxs. Save runs all statements in one transaction and then reloads the
 * form in edit mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using QUAVAREL.Database;
using System.Data;
using QUAVAREL.Database.Schema;
using WeifenLuo.WinFormsUI.Docking;

namespace QUAVAREL.EssentialSQL
{
    public partial class TableBuilder : DockContent
    {
        #region Members

        /// <summary>
        /// Replaced, and the previous instance closed and disposed, whenever Connection is set.
        /// </summary>
        private DatabaseAccess DBAxs;
        private string _Connection;
        /// <summary>
        /// Backing table for the grid; the Orig columns stay DBNull for rows the user added, which
        /// is how GenerateAlterSQL tells new columns from existing ones.
        /// </summary>
        private DataTable _ColTable;
        /// <summary>
        /// Obtained once in the constructor from the DBAxs in place at that time; it is not
        /// refreshed if Connection is set again later.
        /// </summary>
        private IDBSchema IDBS;
        /// <summary>
        /// Holds the OrigName of each row deleted through the context menu; rows that never came
        /// from the database add an empty string, which GenerateAlterSQL skips.
        /// </summary>
        private List<string> DroppedColumns;
        private QAMainForm _MainForm;
        private string _SchemaName;
        private string _FullTableName;
        private string _TableName;
        private int _WindowNumber = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// The order matters: Connection creates DBAxs, IDBS is read from it, and ResetForm needs
        /// both to load an existing table. A null fullTableName opens the form for a new table.
        /// </summary>
        public TableBuilder(string CxnName, string fullTableName)
        {
            InitializeComponent();
            // The grid keeps only its designer columns, which bind to _ColTable through their
            // DataPropertyName values.
            dgvTable.AutoGenerateColumns = false;
            Connection = CxnName;
            IDBS = DBAxs.GetDatabaseIFace();
            LoadDataTypes();
            ResetForm(fullTableName);
        }

        #endregion

        #region Properties

        public QAMainForm MainForm
        {
            get { return _MainForm; }
            set { _MainForm = value; }
        }

        #endregion

        #region Local Functions

        /// <summary>
        /// Rebuilds all editing state: a fresh table and dropped-column list, the name split into
        /// schema and table, the existing columns if there is a name, and finally the trailing
        /// blank row. Save calls it again with the new name, so after a create the form continues
        /// in edit mode for that table.
        /// </summary>
        private void ResetForm(string fullTableName)
        {
            SetupDataTable();
            DroppedColumns = new List<string>();
            FullTableName = fullTableName;

            if (FullTableName != null)
                LoadExistingTable();
            // Added after the loaded rows so that the blank row ends up last, which the
            // ColumnChanged handler relies on.
            _ColTable.Rows.Add(_ColTable.NewRow());

            SetEnables();
        }

        private void SetEnables()
        {
            // An existing table cannot be renamed here; GenerateAlterSQL takes the name from
            // TableName, not from the text box.
            tbTableName.ReadOnly = (FullTableName != null);
        }

        /// <summary>
        /// Fills the reference list with each provider type name, adding its create parameters in
        /// brackets, so "decimal" with "precision,scale" shows as "decimal(precision,scale)". Any
        /// failure leaves the list partly or fully empty without a message.
        /// </summary>
        private void LoadDataTypes()
        {
            try
            {
                DataTable dataTypes;
                ColumnNames colName = new ColumnNames();
                dataTypes = DBAxs.GetSchema("DataTypes");
                // Maps the provider's schema column names onto the properties read below, so the
                // loop does not depend on one provider's naming.
                colName.SetColumnNames(ColNameTableType.DataType, dataTypes);

                foreach (DataRow dr in dataTypes.Rows)
                {
                    string type = Convert.ToString(dr[colName.DataType_TypeName]);
                    string parms = Convert.ToString(dr[colName.DataType_CreateParameters]).Trim();

                    if (!string.IsNullOrEmpty(parms))
                        type = type + "(" + parms + ")";

                    lbTypes.Items.Add(type);
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the six-column backing table and binds the grid to it; it runs again on every
        /// reset, which discards any unsaved edits.
        /// </summary>
        private void SetupDataTable()
        {
            _ColTable = new DataTable("Columns");
            DataColumn dc;
            dc = new DataColumn("Name");
            _ColTable.Columns.Add(dc);
            dc = new DataColumn("DataType");
            _ColTable.Columns.Add(dc);
            dc = new DataColumn("IsNullable", typeof(Boolean));
            _ColTable.Columns.Add(dc);
            dc = new DataColumn("OrigName");
            _ColTable.Columns.Add(dc);
            dc = new DataColumn("OrigDataType");
            _ColTable.Columns.Add(dc);
            dc = new DataColumn("OrigIsNullable", typeof(Boolean));
            _ColTable.Columns.Add(dc);
            // The grid's own new-row line is off (Mono's bound grid breaks it); a blank row at the
            // end stands in for it, and a new one follows as soon as the last row gets a value.
            _ColTable.ColumnChanged += delegate(object sender, DataColumnChangeEventArgs e)
            {
                // Only a non-empty value in the last row adds a row, so typing into any other row
                // or clearing a cell never grows the table.
                if (e.Row == _ColTable.Rows[_ColTable.Rows.Count - 1] && Convert.ToString(e.ProposedValue) != "")
                    _ColTable.Rows.Add(_ColTable.NewRow());
            };

            dgvTable.DataSource = _ColTable;
        }

        #endregion

        #region Properties

        string SchemaName
        {
            get { return _SchemaName; }
            set { _SchemaName = value; }
        }

        /// <summary>
        /// Setting this also updates the text box and the tab text and splits the name on dots:
        /// "dbo.Orders" gives schema "dbo" and table "Orders", "Orders" gives an empty schema, and
        /// "a.b.c" gives schema "a" and table "b". Null sets both parts to null, which puts
        /// GenerateSQL in create mode.
        /// </summary>
        string FullTableName
        {
            get { return _FullTableName; }
            set 
            { 
                _FullTableName = value;
                tbTableName.Text = _FullTableName;
                SetTabText();
                string schemaName = "";
                
                if (_FullTableName != null)
                {
                    string tableName = _FullTableName;

                    string[] split = _FullTableName.Split('.');
                    if (split.Length == 1)
                        tableName = split[0];
                    else
                    {
                        schemaName = split[0];
                        tableName = split[1];
                    }

                    SchemaName = schemaName;
                    TableName = tableName;
                }
                else
                {
                    SchemaName = null;
                    TableName = null;
                }
            }
        }

        string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public int WindowNumber
        {
            get { return _WindowNumber; }
            set
            {
                _WindowNumber = value;
                SetTabText();
            }
        }

        /// <summary>
        /// Builds a caption such as "[3] - MyConn (New Table)" or "[3] - MyConn (dbo.Orders)",
        /// leaving out the connection part when there is none.
        /// </summary>
        private void SetTabText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[" + _WindowNumber.ToString() + "]");
            if (!string.IsNullOrEmpty(Connection))
                sb.Append(" - " + Connection);

            if (string.IsNullOrEmpty(FullTableName))
                sb.Append(" (New Table)");
            else
                sb.Append(" (" + FullTableName + ")");

            this.Text = sb.ToString();
        }

        /// <summary>
        /// Each assignment replaces the database access object; errors while closing the old one or
        /// opening the new one are swallowed, so a bad name gives no message here.
        /// </summary>
        public string Connection
        {
            get { return _Connection; }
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
                    DBAxs = new DatabaseAccess(_Connection);
                    DBAxs.CommandTimeout = 0;
                }
                catch { }
            }
        }

        /// <summary>
        /// Each column is added with its current values equal to its Orig values, so an unchanged
        /// row generates no ALTER statement. The grid is unbound during the load and rebound
        /// afterwards; an error is shown in a message box and leaves the rows added up to that
        /// point.
        /// </summary>
        private void LoadExistingTable()
        {
            try
            {
                dgvTable.DataSource = null;
                dgvTable.Refresh();
                DBTable t = IDBS.GetTable(SchemaName, TableName);
                foreach (DBColumn col in t.Columns)
                {
                    _ColTable.Rows.Add(col.Name, col.DataTypeDisplay, col.IsNullable,
                        col.Name, col.DataTypeDisplay, col.IsNullable);
                }
                dgvTable.DataSource = _ColTable;
                dgvTable.Refresh();
            }
            catch (Exception er)
            {
                MessageBox.Show("Error loading table information." + Environment.NewLine + er.Message, "Error Loading",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Validates the name and that at least one column is named, then runs every generated
        /// statement in one transaction. If any statement fails, a rollback is attempted and the
        /// error is shown; on success the form is reloaded from the database.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> sql;
                string tableName = tbTableName.Text.Trim();
                

                sql = GenerateSQL();
                if (string.IsNullOrEmpty(tableName))
                {
                    MessageBox.Show("Please enter a table name.", "Invalid Entry", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    tbTableName.Focus();
                    return;
                }

                // DataTable filter: the blank trailing row has a null name, and the comparison is
                // false for it, so it does not count as a column.
                if (_ColTable.Select("Name <> ''").Length == 0)
                {
                    MessageBox.Show("Please specify at least one column.", "Invalid Entry", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    tbTableName.Focus();
                    return;
                }

                // In create mode this check never triggers, because GenerateCreateSQL always
                // returns one statement; only an ALTER with no changes gives an empty list.
                if (sql.Count == 0)
                {
                    MessageBox.Show("No SQL has been generated. Please make changes to table before generating sql.",
                        "No SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                

                DBAxs.StartTransaction();
                foreach (string s in sql)
                    DBAxs.ExecuteNonQuery(s);
                DBAxs.CommitTransaction();
                ResetForm(tableName);
                MessageBox.Show("Table Created/Altered. " + FullTableName, "Table Created/Altered", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                try
                {
                    DBAxs.RollbackTransaction();
                }
                catch { }
                MessageBox.Show("Could not add/alter table." + Environment.NewLine + er.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the statements without running them, in a new query window opened through
        /// MainForm, which must be set first; a null MainForm ends in the error message below.
        /// </summary>
        private void btnViewSQL_Click(object sender, EventArgs e)
        {

            try
            {
                List<string> sql = GenerateSQL();

                if (sql.Count == 0)
                {
                    MessageBox.Show("No SQL has been generated. Please make changes to table before generating sql.",
                        "No SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                StringBuilder sb = new StringBuilder();
                foreach (string s in sql)
                    sb.Append(s).Append(Environment.NewLine);

                MainForm.OpenNewWindow(DBAxs.Name, sb.ToString());
            }
            catch (Exception er)
            {
                MessageBox.Show("Could not generate sql." + Environment.NewLine + er.Message, "Error Generating SQL",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The mode depends on TableName, which is null only when the form was opened or reset
        /// without a name.
        /// </summary>
        private List<string> GenerateSQL()
        {
            if (TableName == null)
                return GenerateCreateSQL();
            else
                return GenerateAlterSQL();
        }

        /// <summary>
        /// Reads the grid in display order and writes one line per named column. For example, id
        /// int unchecked and name varchar(50) checked give "CREATE TABLE t (id int NOT NULL, name
        /// varchar(50) NULL);", with tabs between the parts and NULL written only when IDBS asks
        /// for it.
        /// </summary>
        private List<string> GenerateCreateSQL()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbCols = new StringBuilder();
            List<string> list = new List<string>();
            try
            {
                string getTableName = tbTableName.Text.Trim();
                sb.Append("CREATE TABLE ").Append(getTableName).Append(" (");

                bool isNullable;

                foreach (DataGridViewRow dr in dgvTable.Rows)
                {
                    // A row without a name, such as the blank row at the end, is no column.
                    if (dr.IsNewRow || Convert.ToString(dr.Cells["colColumn"].Value) == "")
                        continue;
                        
                        
                    sbCols.Append(dr.Cells["colColumn"].Value);
                    sbCols.Append("\t" + dr.Cells["colDataType"].Value);
                    // An unticked box can hold DBNull rather than false; both give NOT NULL.
                    isNullable = (dr.Cells["colNullable"].Value != DBNull.Value) 
                        &&  Convert.ToBoolean(dr.Cells["colNullable"].Value);
                    if (!isNullable)
                        sbCols.Append("\tNOT NULL");
                    else if (IDBS.IncludeNullInNulableColumns)
                        sbCols.Append("\tNULL");
                    sbCols.Append(",");
                    sbCols.Append(System.Environment.NewLine);
                }

                // Trimming first removes the final newline so that Trim(',') can strip the
                // trailing comma of the last column.
                string temp = sbCols.ToString().Trim();
                string strCols = temp.Trim(',');
                sb.Append(strCols);
                sb.Append(System.Environment.NewLine).Append(");");
                list.Add(sb.ToString());
                return list;
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Produces drops first, then renames in row order, then adds, then modifications.
        /// Modifications come after renames because they use the new column name, which exists only
        /// once the rename has run.
        /// </summary>
        private List<string> GenerateAlterSQL()
        {
            string tableName;
            List<string> list = new List<string>();
            try
            {
                if (!string.IsNullOrEmpty(SchemaName))
                    tableName = SchemaName + "." + TableName;
                else
                    tableName = TableName;

                foreach (string colToDrop in DroppedColumns)
                {
                    if (string.IsNullOrEmpty(colToDrop))
                        continue;
                    list.Add(IDBS.sqlColumnDrop(tableName, colToDrop));
                }

                
                List<DBColumn> addCols = new List<DBColumn>();
                List<DBColumn> modColsList = new List<DBColumn>();
                DBColumn addCol, modCol;
                object isNullable, isOrigNullable;
                foreach (DataRow dr in _ColTable.Rows)
                {
                    // A row without a name, such as the blank row at the end, is no column.
                    if (Convert.ToString(dr["Name"]) == "")
                        continue;
                    // No original name means the row was added in this session, so it becomes an
                    // ADD.
                    if (dr["OrigName"] == DBNull.Value)
                    {
                        addCol = new DBColumn();
                        addCol.Name = Convert.ToString(dr["Name"]);
                        addCol.DataTypeDisplay = Convert.ToString(dr["DataType"]);
                        addCol.IsNullable = (dr["IsNullable"] != DBNull.Value) && Convert.ToBoolean(dr["IsNullable"]);
                        addCols.Add(addCol);
                    }
                    else
                    {
                        // A rename passes both the original and the new definition to IDBS; a
                        // changed type or nullability on the same row is then also picked up by
                        // the check below.
                        if (Convert.ToString(dr["OrigName"]) != Convert.ToString(dr["Name"]))
                        {
                            addCol = new DBColumn();
                            addCol.Name = Convert.ToString(dr["OrigName"]);
                            addCol.DataTypeDisplay = Convert.ToString(dr["OrigDataType"]);
                            addCol.IsNullable = (dr["OrigIsNullable"] != DBNull.Value) &&
                                                        Convert.ToBoolean(dr["OrigIsNullable"]);
                            modCol = new DBColumn();
                            modCol.Name = Convert.ToString(dr["Name"]);
                            modCol.DataTypeDisplay = Convert.ToString(dr["DataType"]);
                            modCol.IsNullable = (dr["IsNullable"] != DBNull.Value) && Convert.ToBoolean(dr["IsNullable"]);
                            list.Add(IDBS.sqlColumnRename(tableName, addCol, modCol));
                        }
                        isNullable = dr["IsNullable"];
                        isOrigNullable = dr["OrigIsNullable"];
                        // object.Equals compares the boxed values, so true against false, or a
                        // value against DBNull, counts as a change.
                        if (Convert.ToString(dr["DataType"]) != Convert.ToString(dr["OrigDataType"]) ||
                            !object.Equals(isNullable, isOrigNullable))
                        {
                            modCol = new DBColumn();
                            modCol.Name = Convert.ToString(dr["Name"]);
                            modCol.DataTypeDisplay = Convert.ToString(dr["DataType"]);
                            modCol.IsNullable = (dr["IsNullable"] != DBNull.Value) 
                                                    && Convert.ToBoolean(dr["IsNullable"]);
                            modColsList.Add(modCol);
                        }
                    }
                }

                if (addCols.Count > 0)
                {
                    list.AddRange(IDBS.sqlColumnAdd(tableName, addCols.ToArray()));
                }

                if (modColsList.Count > 0)
                {
                    list.AddRange(IDBS.sqlColumnModify(tableName, modColsList.ToArray()));
                }

                return list;

            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Records the row's original name for a later DROP and removes it from the backing table;
        /// errors, including having no current row, are ignored.
        /// </summary>
        private void deleteColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = dgvTable.CurrentRow;
                DataRow row = ((DataRowView)r.DataBoundItem).Row;
                DroppedColumns.Add(Convert.ToString(row["OrigName"]));
                // Deleted in the bound table itself: Mono's grid does not pass Rows.Remove on to its
                // source, and it writes the current cell's value into the row that takes the deleted
                // one's place unless the current cell is cleared first.
                dgvTable.CurrentCell = null;
                row.Delete();
                dgvTable.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Inserts an empty row above the current one; its table position is taken from the bound
        /// row, and rIndex is used to select the first cell of the new row, which now sits at that
        /// grid index.
        /// </summary>
        private void insertColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = dgvTable.CurrentRow;
                int rIndex = r.Index;
                // The blank row goes above the current one and has no Orig values, so it is
                // generated as an added column. The current cell is cleared first, or Mono's grid
                // writes its value into the row that takes its place.
                dgvTable.CurrentCell = null;
                _ColTable.Rows.InsertAt(_ColTable.NewRow(), _ColTable.Rows.IndexOf(((DataRowView)r.DataBoundItem).Row));
                dgvTable.Refresh();
                dgvTable.Rows[rIndex].Cells[0].Selected = true;
            }
            catch { }
        }

        #endregion

    }
}

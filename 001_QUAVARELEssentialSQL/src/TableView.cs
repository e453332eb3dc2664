using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using QUAVAREL.Database;

namespace QUAVAREL.EssentialSQL
{
    public partial class TableView : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// The worker sets this field and SetEnables reads it after the load completes.
        /// </summary>
        bool ReadOnly = false;
        #region Private Variables
        /// <summary>
        /// Window Number
        /// </summary>
        int _WindowNumber = 0;
        /// <summary>
        /// DataBaseAccess Object
        /// </summary>
        DatabaseAccess DBAxs;
        /// <summary>
        /// Table name to show
        /// </summary>
        string _TableName;
        /// <summary>
        /// Database Connection
        /// </summary>
        string _Connection;
        /// <summary>
        /// Font to use for data in the results grid
        /// </summary>
        Font _ResultFont;
        /// <summary>
        /// DataSet for results
        /// </summary>
        DataSet DS = null;
        /// <summary>
        /// IDataAdapter used to run query
        /// </summary>
        IDataAdapter IDA;
        /// <summary>
        /// The blank row at the end of an editable table, where the user types a new row: Mono's
        /// grid breaks its own new-row line when bound (it ends the new row as soon as one cell is
        /// committed), so that line is off and this row stands in for it.
        /// </summary>
        DataRow NewRow;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="CxnName">Connection</param>
        /// <param name="tableName">Table to show here</param>
        public TableView(string CxnName, string tableName)
        {
            InitializeComponent();
            tsLblRecords.Text = "";
            // The title is set from the table name before the connection opens, so the window is
            // labelled even if DatabaseAccess fails.
            TableName = tableName;
            Connection = CxnName;
        }

        #region Public Variables
        /// <summary>
        /// Table name to query for display
        /// </summary>
        string TableName
        {
            //   set table name, and update the window title
            get { return _TableName; }
            // The title has the form "[n] - table", so WindowNumber 3 with table EMP gives "[3] -
            // EMP". WindowNumber rebuilds the same format, because at construction it is still 0.
            set { _TableName = value; this.Text = "[" + _WindowNumber.ToString() + "] - " + TableName; }
        }
        /// <summary>
        /// Database connection
        /// </summary>
        string Connection
        {
            //   trigger recreation of the DBAxs object
            get { return _Connection; }
            set
            {
                _Connection = value;
                // A failing close or dispose must not stop the new connection from being set up.
                try { if (DBAxs != null) { DBAxs.CloseConnection(); DBAxs.Dispose(); } }
                catch { /* nothing I can do*/ }
                // In ADO.NET commands a timeout of 0 means waiting without limit, so a long load
                // ends only by finishing or through Cancel.
                try { DBAxs = new DatabaseAccess(_Connection); DBAxs.CommandTimeout = 0; }
                catch { }
            }
        }
        /// <summary>
        /// Font to be used for data in the results grid
        /// </summary>
        public Font ResultFont { get { return _ResultFont; } set { _ResultFont = value; dgvTable.DefaultCellStyle.Font = _ResultFont; } }
        /// <summary>
        /// Window number
        /// </summary>
        public int WindowNumber { get { return _WindowNumber; } set { _WindowNumber = value; this.Text = "[" + _WindowNumber.ToString() + "] - " + TableName; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Trigger the query and display of the data
        /// </summary>
        public void LoadTable()
        {
            bgWorker.RunWorkerAsync();
        }
        #endregion

        #region grid related, including threadsafe calls to all controls
        /// <summary>
        /// Called when the binding is complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTable_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }
        /// <summary>
        /// Handle setting nice dv nulls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null cells get a yellow background on top of the "NULL" text set as the grid's
            // NullValue.
            if (e.Value == null || e.Value == DBNull.Value) e.CellStyle.BackColor = Color.LightYellow;
        }
        private void dgvTable_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }
        #region THREAD SAFE
        /// <summary>
        /// Delegate to overcome unsafe cross thread controls
        /// </summary>
        private delegate void VoidDelegate();
        /// <summary>
        /// Delegate to overcome unsafe cross thread controls
        /// </summary>
        /// <param name="dgv">Control to use</param>
        /// <param name="values">item to add to grid</param>
        private delegate void AddRowToGridDelegate(DataGridView dgv, object[] values);
        /// <summary>
        /// ThreadSafe way to update grid
        /// </summary>
        /// <param name="dgv">Control to use</param>
        /// <param name="values">item to add to grid</param>
        private void AddRowToGrid(DataGridView dgv, object[] values)
        {
            try
            {
                // Invoke blocks the worker until the UI thread has run the call. Any failure,
                // including one from a window already closed, is discarded.
                if (dgv.InvokeRequired)
                {
                    AddRowToGridDelegate d = new AddRowToGridDelegate(AddRowToGrid);
                    dgv.Invoke(d, new object[] { dgv, values });
                }
                else
                {
                    dgv.Rows.Add(values);
                }
            }
            catch { /* do nothing*/}
        }
        /// <summary>
        /// delegate to overcome unsafe cross thread controls
        /// </summary>
        /// <param name="txt">text to add to control</param>
        private delegate void StringControlDelegate(string txt);
        /// <summary>
        /// ThreadSafe way to update grid with new columns 
        /// </summary>
        /// <param name="ColumnName">txt to add to control</param>
        private void AddColumnToGrid(string ColumnName)
        {
            try
            {
                if (dgvTable.InvokeRequired)
                {
                    StringControlDelegate d = new StringControlDelegate(AddColumnToGrid);
                    dgvTable.Invoke(d, new object[] { ColumnName });
                }
                else
                {
                    dgvTable.Columns.Add(ColumnName, ColumnName);
                }
            }
            catch { /* do nothing*/}
        }
        /// <summary>
        /// simple invoke so we dont need a fancy delegate
        /// </summary>
        private void ShowReadOnlyLabel()
        {
            try
            {
                if (toolStripControl.InvokeRequired)
                {
                    VoidDelegate d = new VoidDelegate(ShowReadOnlyLabel);
                    toolStripControl.Invoke(d, new object[] { });
                }
                else
                {
                    // Showing the label also locks the grid against adding, deleting and editing.
                    // The grid call runs directly because this branch is already on the UI thread.
                    tslReadOnly.Visible = true;
                    DisableGridEditing();
                }
            }
            catch { /* do nothing*/}
        }
        /// <summary>
        /// simple invoke so we dont need a fancy delegate DisableGridEditing
        /// </summary>
        private void DisableGridEditing()
        {
            try
            {
                if (dgvTable.InvokeRequired)
                {
                    VoidDelegate d = new VoidDelegate(DisableGridEditing);
                    dgvTable.Invoke(d, new object[] { });
                }
                else
                {
                    dgvTable.AllowUserToAddRows = false;
                    dgvTable.AllowUserToDeleteRows = false;
                    dgvTable.ReadOnly = true;
                }
            }
            catch { /* do nothing*/}
        }
        /// <summary>
        /// simple invoke so we dont need a fancy delegate RefreshGrid
        /// </summary>
        private void RefreshGrid()
        {
            try
            {
                if (dgvTable.InvokeRequired)
                {
                    VoidDelegate d = new VoidDelegate(RefreshGrid);
                    dgvTable.Invoke(d, new object[] { });
                }
                else
                {
                    dgvTable.Refresh();
                }
            }
            catch { /* do nothing*/}
        }
        /// <summary>
        /// delegate to overcome unsafe cross thread controls
        /// </summary>
        /// <param name="TB">control to use</param>
        /// <param name="txt">text to add to control</param>
        private delegate void ControlTextValueDelegate(TextBox TB, string txt);
        /// <summary>
        /// delegate to overcome unsafe cross thread controls
        /// </summary>
        /// <param name="txt">text to show</param>
        private delegate void StatusLabelDelegate(string txt);

        /// <summary>
        /// simple invoke so we dont need a fancy delegate NEW
        /// </summary>
        private delegate void ObjectControlDelegate(object obj);
        /// <summary>
        /// simple invoke so we dont need a fancy delegate
        /// </summary>
        private void SetGridDataSource(object DS)
        {
            try
            {
                if (dgvTable.InvokeRequired)
                {
                    ObjectControlDelegate d = new ObjectControlDelegate(SetGridDataSource);
                    dgvTable.Invoke(d, new object[] { DS });
                }
                else
                {
                    dgvTable.DataSource = DS;
                }
            }
            catch { /* do nothing*/}
        }
        private void SuspendGridLayout()
        {
            try
            {
                if (dgvTable.InvokeRequired)
                {
                    VoidDelegate d = new VoidDelegate(SuspendGridLayout);
                    dgvTable.Invoke(d, new object[] { });
                }
                else
                {
                    dgvTable.SuspendLayout();
                }
            }
            catch { /* do nothing*/}
        }
        private void ResumeGridLayout()
        {
            try
            {
                if (dgvTable.InvokeRequired)
                {
                    VoidDelegate d = new VoidDelegate(ResumeGridLayout);
                    dgvTable.Invoke(d, new object[] { });
                }
                else
                {
                    dgvTable.ResumeLayout();
                }
            }
            catch { /* do nothing*/}
        }
        #endregion
        #endregion

        #region BGWorker for ThreadSafe data actions
        /// <summary>
        /// delegate to overcome unsafe cross thread controls
        /// </summary>
        /// <param name="tsb">button to use</param>
        /// <param name="Enabled">enabled state to set</param>
        private delegate void ToolStripControlDelegate(ToolStripButton tsb, bool Enabled);
        /// <summary>
        /// ThreadSafe way to enable or disable a toolstrip button
        /// </summary>
        private void SetToolStripButtonEnable(ToolStripButton tsb, bool enabled)
        {
            try
            {
                if (toolStripControl.InvokeRequired)
                {
                    ToolStripControlDelegate d = new ToolStripControlDelegate(SetToolStripButtonEnable);
                    toolStripControl.Invoke(d, new object[] { tsb, enabled });
                }
                else
                {
                    tsb.Enabled = enabled;
                }
            }
            catch { }
        }
        /// <summary>
        /// Event to fire off after bgWorker completes its execution.  
        /// Used to reset the interface.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // SetEnables runs first so the buttons come back even when CurrentRow is null on
                // an empty grid and the next line throws.
                SetEnables(true);
                // The counter is refreshed by hand because binding a new source does not fire
                // RowEnter for the current row.
                dgvTable_RowEnter(dgvTable, new DataGridViewCellEventArgs(0, dgvTable.CurrentRow.Index));
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Pervasive method to set the buttons' enable/disbale for 2 states.
        /// </summary>
        /// <param name="isIdle">State of the execution.  Is it in progress, or done.</param>
        private void SetEnables(bool isIdle)
        {
            try
            {
                SetToolStripButtonEnable(tsbCancel, !isIdle);
                // Delete is available only when idle and the table is editable.
                SetToolStripButtonEnable(tsbDelete, isIdle && !ReadOnly);
                SetToolStripButtonEnable(tsbRefresh, isIdle);
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Guts of the process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //make sure to disable controls when this happens
            try
            {
                // The buttons are switched to the busy state first, so Refresh is disabled while
                // the worker runs. RunWorkerAsync throws if it is called again on a busy worker.
                SetEnables(false);
                // The old binding is dropped and the grid repainted empty before the new table
                // arrives. SuspendGridLayout pairs with ResumeGridLayout further down.
                SetGridDataSource(null);
                RefreshGrid();
                SuspendGridLayout();
                // TableName goes into the query text exactly as given, so it must already be in a
                // form the provider accepts as a table reference.
                string queryString = "Select * From " + TableName;
                IDA = DBAxs.GetDataAdapter(queryString);
                try
                {
                    // The ADO.NET command builders throw from GetUpdateCommand/GetDeleteCommand
                    // when the select returns no key column information. Any such failure lands in
                    // the catch below and turns the view read-only. AddWithKey makes Fill load the
                    // primary key, so each DataRow can be matched to its database row.
                    if (IDA is OdbcDataAdapter)
                    {
                        OdbcCommandBuilder cmdbldr = new OdbcCommandBuilder(IDA as OdbcDataAdapter);
                        (IDA as OdbcDataAdapter).MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        (IDA as OdbcDataAdapter).AcceptChangesDuringUpdate = true;

                        (IDA as OdbcDataAdapter).UpdateCommand = cmdbldr.GetUpdateCommand();
                        (IDA as OdbcDataAdapter).DeleteCommand = cmdbldr.GetDeleteCommand();
                        (IDA as OdbcDataAdapter).InsertCommand = cmdbldr.GetInsertCommand();
                    }
                    else if (IDA is OleDbDataAdapter)
                    {
                        OleDbCommandBuilder cmdbldr = new OleDbCommandBuilder(IDA as OleDbDataAdapter);
                        (IDA as OleDbDataAdapter).MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        (IDA as OleDbDataAdapter).AcceptChangesDuringUpdate = true;

                        (IDA as OleDbDataAdapter).UpdateCommand = cmdbldr.GetUpdateCommand();
                        (IDA as OleDbDataAdapter).DeleteCommand = cmdbldr.GetDeleteCommand();
                        (IDA as OleDbDataAdapter).InsertCommand = cmdbldr.GetInsertCommand();
                    }
                    else if (IDA is SqlDataAdapter)
                    {
                        SqlCommandBuilder cmdbldr = new SqlCommandBuilder(IDA as SqlDataAdapter);
                        (IDA as SqlDataAdapter).MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        (IDA as SqlDataAdapter).AcceptChangesDuringUpdate = true;

                        (IDA as SqlDataAdapter).UpdateCommand = cmdbldr.GetUpdateCommand();
                        (IDA as SqlDataAdapter).DeleteCommand = cmdbldr.GetDeleteCommand();
                        (IDA as SqlDataAdapter).InsertCommand = cmdbldr.GetInsertCommand();
                    }
                    else if (IDA is OracleDataAdapter)
                    {
                        OracleCommandBuilder cmdbldr = new OracleCommandBuilder(IDA as OracleDataAdapter);
                        (IDA as OracleDataAdapter).MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        (IDA as OracleDataAdapter).AcceptChangesDuringUpdate = true;

                        (IDA as OracleDataAdapter).UpdateCommand = cmdbldr.GetUpdateCommand();
                        (IDA as OracleDataAdapter).DeleteCommand = cmdbldr.GetDeleteCommand();
                        (IDA as OracleDataAdapter).InsertCommand = cmdbldr.GetInsertCommand();
                    }
                }
                catch (Exception ex)
                {
                    // ReadOnly is set before the label is shown so that SetEnables(true) in
                    // RunWorkerCompleted keeps Delete disabled. Nothing shown here sets it back to
                    // false, so a reload keeps the window read-only.
                    ReadOnly = true;
                    ShowReadOnlyLabel();
                }
                DS = new DataSet("Results");
                DataTable dt;
                try
                {
                    IDA.Fill(DS);
                    dt = DS.Tables[0];
                }
                catch
                {   //strings probably too long.
                    // This retry runs without adding key schema into a new DataSet, so no partial
                    // table or constraint of the first try remains, and a second failure goes to
                    // the outer catch. Only this adapter is relaxed, because each load builds a
                    // new one.
                    DS = new DataSet("Results");
                    IDA.MissingSchemaAction = MissingSchemaAction.Ignore;
                    IDA.MissingMappingAction = MissingMappingAction.Passthrough;
                    IDA.Fill(DS);
                    dt = DS.Tables[0];
                }
                if (!ReadOnly)
                {
                    // The blank row holds no key yet, so the table's own constraints are left to the database.
                    DS.EnforceConstraints = false;
                    AddNewRow(dt);
                }
                BindingSource bSource = new BindingSource();
                bSource.DataSource = dt;
                // Every change of current row pushes all pending edits with IDA.Update, so an
                // edited row is written when the user leaves it.
                bSource.PositionChanged += new EventHandler(bSource_PositionChanged);
                SetGridDataSource(bSource);
                // CancelAsync only raises this flag. It is checked once, after the data is already
                // bound, so it cannot stop a Fill that is still running; the layout resumes
                // either way.
                e.Cancel = bgWorker.CancellationPending;
                ResumeGridLayout();
            }
            catch (Exception ex)
            {
                // This also reports a DBAxs that failed to build in the Connection setter, which
                // shows up here as a null reference.
                MessageBox.Show("Error retrieving table: '" + TableName + "'" + Environment.NewLine + ex.Message, "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// A blank row at the end of the table; it stays unchanged, so Update leaves it out.
        /// </summary>
        private void AddNewRow(DataTable dt)
        {
            NewRow = dt.NewRow();
            dt.Rows.Add(NewRow);
            NewRow.AcceptChanges();
        }
        /// <summary>
        /// Commit each change as it happens
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bSource_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                // The blank row that the user typed into becomes a new row, and a new blank row
                // follows it.
                if (NewRow != null && NewRow.RowState == DataRowState.Modified)
                {
                    NewRow.AcceptChanges();
                    NewRow.SetAdded();
                    AddNewRow(NewRow.Table);
                }
                // Because AcceptChanges only runs after a successful write, a row that the
                // database refused keeps its changed state in DS, and the user is told.
                IDA.Update(DS);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Saving Row:" + Environment.NewLine + ex.Message, "Error Saving", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Delegate method to handle delete request
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to delete the selected row?", "Comfirm Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Removing the current row from the grid's binding source deletes it in the
                    // bound DataTable (Mono's grid does not pass Rows.Remove on to its source).
                    // Update then sends the DELETE. With no current row the catch reports it.
                    ((BindingSource)dgvTable.DataSource).RemoveCurrent();
                    IDA.Update(DS);
                }
            }
            catch (Exception ex) { MessageBox.Show("Error Deleting Row:" + Environment.NewLine + ex.Message, "Error Deleting", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// Event to handle dgv delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTable_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Only an explicit No cancels, and a cancelled row stays in the grid and the
                // table.
                if (MessageBox.Show("Are you sure you want to delete the selected row?", "Comfirm Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) e.Cancel = true;
            }
            catch (Exception ex) { MessageBox.Show("Error Deleting Row:" + Environment.NewLine + ex.Message, "Error Deleting", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// Event to handle dgv delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTable_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // By this point the row is already gone from the bound table, so Update writes the
                // deletion.
                IDA.Update(DS);
            }
            catch (Exception ex) { MessageBox.Show("Error Deleting Row:" + Environment.NewLine + ex.Message, "Error Deleting", MessageBoxButtons.OK, MessageBoxIcon.Error); }

        }
        /// <summary>
        /// Event to handle dvg rows being removed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTable_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                // RowsRemoved also fires when the data source is cleared. An empty grid leaves
                // nothing to select.
                if (dgvTable.Rows.Count == 0) { return; }
                // This selects the row that moved into the removed slot, or the one above it.
                // Example: with Count 4 after removing index 2, row 2 is selected. With Count 3
                // after removing index 3, row 2 is selected. Index 0 with Count 1 gives Rows[-1],
                // which throws into the catch.
                if (dgvTable.Rows.Count > e.RowIndex + 1)
                {
                    dgvTable.Rows[e.RowIndex].Selected = true;
                }
                else
                {
                    dgvTable.Rows[e.RowIndex - 1].Selected = true;
                }
            }
            catch { }
        }
        /// <summary>
        /// Cancel the running query
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            try
            {
                bgWorker.CancelAsync();
                DBAxs.Cancel();
            }
            catch (Exception ex) { }
        }
        #endregion
        #region Control operations outside main running

        private void dgvTable_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Row indexes are zero-based but shown one-based, so index 0 appears as "1".
            tstbRecord.Text = (e.RowIndex + 1).ToString();
            // The blank row at the bottom of an editable table is not a record.
            tsLblRecords.Text = "of " + (dgvTable.RowCount - (ReadOnly ? 0 : 1)).ToString();
        }

        private void tstbRecord_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                int i;
                if (int.TryParse(tstbRecord.Text, out i))
                {
                    // The typed one-based number is made zero-based and clamped into range. With
                    // 50 rows, 999 goes to index 49 and 0 goes to index 0. The current column is
                    // kept.
                    i--;
                    if (i >= dgvTable.Rows.Count) i = dgvTable.Rows.Count - 1;
                    if (i < 0) i = 0;
                    dgvTable.CurrentCell = dgvTable.Rows[i].Cells[dgvTable.CurrentCell.ColumnIndex];
                }
                else
                {
                    // Text that is not a number is replaced with the current row number.
                    tstbRecord.Text = (dgvTable.CurrentCell.RowIndex + 1).ToString();
                }
            }
        }

        private void tstbRecord_Leave(object sender, EventArgs e)
        {
            try
            {
                int i;
                if (int.TryParse(tstbRecord.Text, out i))
                {
                    // This handler has no lower clamp. A value below 1 throws at the row lookup,
                    // and the catch leaves the current cell as it was.
                    i--;
                    if (i >= dgvTable.Rows.Count) i = dgvTable.Rows.Count - 1;
                    dgvTable.CurrentCell = dgvTable.Rows[i].Cells[dgvTable.CurrentCell.ColumnIndex];
                }
                else
                {
                    tstbRecord.Text = (dgvTable.CurrentCell.RowIndex + 1).ToString();
                }
            }
            catch
            {

            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            LoadTable();
        }

        private void dgvTable_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // This suppresses the grid's default error dialog and cancels the action that
                // raised it, so invalid input gets no message.
                e.ThrowException = false;
                e.Cancel = true;
            }
            catch { }
        }
        #endregion
    }
}

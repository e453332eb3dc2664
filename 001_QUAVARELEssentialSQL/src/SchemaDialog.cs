/*
 * Opens a DatabaseAccess for the named connection and fills a drop-down with the collection names
 * that the provider lists under "MetaDataCollections". Choosing a name loads that collection into
 * a read-only grid. The access object is kept for the dialog's whole life and disposed when the
 * dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QUAVAREL.Database;

namespace QUAVAREL.EssentialSQL
{
    /// <summary>
    /// Shows the schema collections that a connection's provider reports, one at a time.
    /// </summary>
    public class SchemaDialog : Form
    {
        private ComboBox cbCollections;
        private DataGridView dgvSchema;
        private DatabaseAccess DBAxs;

        public SchemaDialog(string connectionName)
        {
            InitializeComponent();
            this.Text = "Schema - " + connectionName;
            // On failure the dialog still opens with an empty list after the message, and DBAxs
            // may remain null.
            try
            {
                DBAxs = new DatabaseAccess(connectionName);
                foreach (DataRow dr in DBAxs.GetSchema("MetaDataCollections").Rows)
                    cbCollections.Items.Add(Convert.ToString(dr["CollectionName"]));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading schema collections." + Environment.NewLine + ex.Message, "Schema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cbCollections_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dgvSchema.DataSource = DBAxs.GetSchema(Convert.ToString(cbCollections.SelectedItem));
            }
            catch (Exception ex)
            {
                // Clearing the grid keeps the previous collection from appearing as the result of
                // the failed one.
                dgvSchema.DataSource = null;
                MessageBox.Show(ex.Message, "Schema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // DBAxs is null when the constructor could not create it.
            if (DBAxs != null) DBAxs.Dispose();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.cbCollections = new ComboBox();
            this.dgvSchema = new DataGridView();
            this.SuspendLayout();
            // 
            // cbCollections
            // 
            this.cbCollections.Dock = DockStyle.Top;
            this.cbCollections.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCollections.Name = "cbCollections";
            this.cbCollections.SelectedIndexChanged += new EventHandler(this.cbCollections_SelectedIndexChanged);
            // 
            // dgvSchema
            // 
            this.dgvSchema.AllowUserToAddRows = false;
            this.dgvSchema.Dock = DockStyle.Fill;
            this.dgvSchema.Name = "dgvSchema";
            this.dgvSchema.ReadOnly = true;
            // 
            // SchemaDialog
            // 
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.dgvSchema);
            this.Controls.Add(this.cbCollections);
            this.Name = "SchemaDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}

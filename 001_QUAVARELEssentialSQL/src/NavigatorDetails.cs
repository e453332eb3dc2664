/*
 * Fills a two-column list view with details of the navigator's selected tree node. The
 * connection's name, server, data source and database come first, taken from Structure. For a node
 * tagged with anything other than that structure, it then shows the node's text, and either the
 * tag's item count when the tag is a collection, or each public non-indexed property and public
 * field of the tag read through reflection. Structure must be assigned before SelectedNode,
 * because the setter reads it at once. AddItem turns each value into display text.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using QUAVAREL.Database.Schema;

namespace QUAVAREL.EssentialSQL
{
    /// <summary>
    /// Docked beside the navigator: shows what the loaded structure holds for the selected node.
    /// </summary>
    public class NavigatorDetails : DockContent
    {
        private ListView lvDetails;
        /// <summary>
        /// Read only while SelectedNode is being set; assigning a new structure does not refresh
        /// the rows already shown.
        /// </summary>
        private DBStructure _Structure;

        public NavigatorDetails()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// The structure of the connection the selected node belongs to.
        /// </summary>
        public DBStructure Structure
        {
            get { return _Structure; }
            set { _Structure = value; }
        }

        /// <summary>
        /// Lists the connection's server, then every value the node's object holds; a list shows
        /// its count.
        /// </summary>
        public TreeNode SelectedNode
        {
            set
            {
                // BeginUpdate holds repainting until EndUpdate below, so the list redraws once
                // rather than per added row.
                lvDetails.BeginUpdate();
                lvDetails.Items.Clear();
                if (_Structure != null)
                {
                    AddItem("Connection", _Structure.Name);
                    AddItem("Server", _Structure.ServerType + " " + _Structure.ServerVersion);
                    AddItem("Data Source", _Structure.DataSource);
                    AddItem("Database", _Structure.DatabaseName);
                }
                // A null node still gets the connection rows when a structure is set.
                object obj = value == null ? null : value.Tag;
                // A node tagged with the structure itself adds nothing here, since its connection
                // rows are already listed above.
                if (obj != null && !(obj is DBStructure))
                {
                    AddItem("", "");
                    AddItem("Selected", value.Text);
                    // A collection tag shows only its size: a node tagged with a list of 12 tables
                    // gives the row "Count" / "12", not the tables.
                    if (obj is ICollection)
                        AddItem("Count", ((ICollection)obj).Count);
                    else
                    {
                        foreach (PropertyInfo prop in obj.GetType().GetProperties())
                            if (prop.GetIndexParameters().Length == 0) AddItem(prop.Name, prop.GetValue(obj, null));
                        foreach (FieldInfo field in obj.GetType().GetFields())
                            AddItem(field.Name, field.GetValue(obj));
                    }
                }
                lvDetails.EndUpdate();
            }
        }
        #endregion

        private void AddItem(string name, object value)
        {
            string text;
            // A collection value becomes its count and items: a Columns list holding columns A, B
            // and C shows "[3] A, B, C", each item's text coming from its ToString.
            if (value is ICollection && !(value is string))
            {
                ICollection list = (ICollection)value;
                string[] items = new string[list.Count];
                int i = 0;
                foreach (object item in list) items[i++] = Convert.ToString(item);
                text = "[" + list.Count + "] " + string.Join(", ", items);
            }
            else
                text = value == null ? "(null)" : Convert.ToString(value);
            lvDetails.Items.Add(new ListViewItem(new string[] { name, text }));
        }

        private void InitializeComponent()
        {
            this.lvDetails = new ListView();
            this.SuspendLayout();
            // 
            // lvDetails
            // 
            this.lvDetails.Columns.Add("Property", 120);
            this.lvDetails.Columns.Add("Value", 240);
            this.lvDetails.Dock = DockStyle.Fill;
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.GridLines = true;
            this.lvDetails.Name = "lvDetails";
            this.lvDetails.View = View.Details;
            // 
            // NavigatorDetails
            // 
            this.ClientSize = new System.Drawing.Size(380, 400);
            this.Controls.Add(this.lvDetails);
            this.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.HideOnClose = false;
            this.Name = "NavigatorDetails";
            this.ShowHint = DockState.DockRight;
            this.TabText = "Details";
            this.Text = "Details";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds data classes in C# or VB source from the tables and views of a chosen database
 * connection, inside a dockable window. Picking a connection creates a DatabaseAccess, loads its
 * schema interface and fills the list with tables and views, each item carrying its ClassGenObject
 * in Tag. Generating walks the selected items, loads each object's column and foreign-key details,
 * and hands them to GenerateCSClass or GenerateVBClass. These generators share GetColumnDetails,
 * which maps database type names to .NET types through a cached DataTypes schema table. Results
 * accumulate in the syntax editor, and copying from it is refused while no license is set.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using WeifenLuo.WinFormsUI.Docking;

using QUAVAREL.Database;
using QUAVAREL.Database.Schema;

namespace QUAVAREL.EssentialSQL
{
    /// <summary>
    /// Docking window that turns table and view schemas into class source text; the connection
    /// toolbar is built here but hidden, and is exposed through MainToolStrip.
    /// </summary>
    public class ClassBuilder : DockContent
    {
        #region Private Variables

        /// <summary>
        /// Created anew for each connection picked in tscbConnection; LoadTables and
        /// GetColumnDetails both read from it, so nothing works before a connection is chosen.
        /// </summary>
        private DatabaseAccess DBAxs;
        /// <summary>
        /// Schema interface from the current connection, set in LoadTables and used by
        /// ProcessSelections to load each object's details before generation.
        /// </summary>
        private IDBSchema IDBS;
        /// <summary>
        /// Cached DataTypes schema table for the current connection; it is reset to null on a
        /// connection change so GetColumnDetails reloads it on its next call.
        /// </summary>
        private DataTable DTDataTypes;
        /// <summary>
        /// Maps the column names of DTDataTypes; built in the same step as the cache so the two
        /// always describe the same table.
        /// </summary>
        private ColumnNames ColNames;

        #endregion

        #region Public Properties

        /// <summary>
        /// Font of the output editor, so the host can apply a shared editor font.
        /// </summary>
        public System.Drawing.Font EditorFont
        {
            set { seResults.Font = value; }
            get { return seResults.Font; }
        }
        public ToolStrip MainToolStrip
        {
            get { return this.tsMainToolStrip; }
        }

        #endregion

        /// <summary>
        /// Setting tscbGenType.SelectedIndex to 0 raises cbGenType_SelectedIndexChanged, which
        /// loads the C# syntax file before any output exists.
        /// </summary>
        public ClassBuilder()
        {
            InitializeComponent();
            SetStatusLabel("");
            toolStripProgressBar1.Visible = false;
            LoadDatabases();
            tscbGenType.SelectedIndex = 0;
            tsMainToolStrip.Visible = false;
        }

        #region Private Methods

        /// <summary>
        /// Only connection names go into the combo; cbDatabase_SelectedIndexChanged passes the
        /// selected name straight to DatabaseAccess, so the names must be ones that constructor
        /// accepts.
        /// </summary>
        private void LoadDatabases()
        {
            tscbConnection.Items.Clear();
            List<DatabaseConnectionItem> DBList = ConnectionInformation.GetAvailableDatabaseConnectionList();

            foreach (DatabaseConnectionItem item in DBList)
                tscbConnection.Items.Add(item.ConnectionName);
        }

        /// <summary>
        /// Picks the highlighting grammar for the output editor: "VB" loads the VB file and any
        /// other choice loads the C# one; a failed load is ignored and leaves the previous grammar
        /// in place.
        /// </summary>
        private void cbGenType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToString(tscbGenType.SelectedItem) == "VB")
                    seResults.LoadLanguageFromXml("SyntaxFiles\\VBDotNet.xml", 0);
                else
                    seResults.LoadLanguageFromXml("SyntaxFiles\\CSharp.xml", 0);
            }
            catch { }   //DON'T CARE
        }

        /// <summary>
        /// The new DatabaseAccess is assigned before the cache is cleared and tables are reloaded,
        /// so both steps see the new connection; a failure shows a message box and leaves the
        /// earlier list in place.
        /// </summary>
        private void cbDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DBAxs = new DatabaseAccess(Convert.ToString(tscbConnection.SelectedItem));
                DTDataTypes = null;     //THE CACHED TYPES BELONG TO THE PREVIOUS CONNECTION...
                LoadTables();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills lvTables from the schema interface; does nothing while no connection is selected.
        /// </summary>
        private void LoadTables()
        {
            try
            {
                if (DBAxs == null)
                    return;

                IDBS = DBAxs.GetDatabaseIFace();
                ListViewItem li;

                List<ClassGenObject> Objects = IDBS.GetClassGenObjectList();
                lvTables.Items.Clear();

                // Tables go to the "LVGTables" group with the "table" image and anything else to
                // "LVGViews" with "view"; these keys must match the names set in
                // InitializeComponent.
                foreach (ClassGenObject item in Objects)
                {
                    if (item.Type == ClassGenObjectType.Table)
                        li = new ListViewItem(item.FullName, "table", lvTables.Groups["LVGTables"]);
                    else
                        li = new ListViewItem(item.FullName, "view", lvTables.Groups["LVGViews"]);

                    // The Tag holds the ClassGenObject itself, which ProcessSelections reads back,
                    // so the same instance is reused on every generation.
                    li.Tag = item;
                    lvTables.Items.Add(li);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// One string-argument delegate shared by SetRTBOutput, AppendRTBOutput and SetStatusLabel
        /// for marshalling onto the UI thread.
        /// </summary>
        delegate void SingleStringDelegate(string msg);
        /// <summary>
        /// Replaces the whole editor text, calling itself through Invoke when reached from a thread
        /// other than the editor's.
        /// </summary>
        private void SetRTBOutput(string msg)
        {
            if (seResults.InvokeRequired)
            {
                SingleStringDelegate del = new SingleStringDelegate(SetRTBOutput);
                seResults.Invoke(del, new object[] { msg });
            }
            else
                seResults.Text = msg;
        }
        /// <summary>
        /// On the UI thread, adds msg to the end of the editor text, which is how several generated
        /// classes end up one after another in one output.
        /// </summary>
        private void AppendRTBOutput(string msg)
        {
            if (seResults.InvokeRequired)
            {
                SingleStringDelegate del = new SingleStringDelegate(SetRTBOutput);
                seResults.Invoke(del, new object[] { msg });
            }
            else
                seResults.Text += msg;
        }

        /// <summary>
        /// Marshals through the status strip because the label is a ToolStripItem, not a Control,
        /// and has no InvokeRequired of its own.
        /// </summary>
        private void SetStatusLabel(string msg)
        {
            if (statusStrip.InvokeRequired)
            {
                SingleStringDelegate del = new SingleStringDelegate(SetStatusLabel);
                statusStrip.Invoke(del, new object[] { msg });
            }
            else
                toolStripStatusLabel1.Text = msg;
        }

        delegate void ToolstripProgressDelegate(ToolStripProgressBar ctl, int value);
        /// <summary>
        /// Checks statusStrip.InvokeRequired since the progress bar item cannot be invoked on; any
        /// error, such as a value outside the bar's range, is swallowed.
        /// </summary>
        private void UpdateProgressBar(ToolStripProgressBar ctl, int value)
        {
            try
            {
                if (statusStrip.InvokeRequired)
                {
                    ToolstripProgressDelegate del = new ToolstripProgressDelegate(UpdateProgressBar);
                    statusStrip.Invoke(del, new object[] { ctl, value });
                }
                else
                    ctl.Value = value;
            }
            catch { }   //DON'T CARE
        }

        delegate void ToolstripEnablerDelegate(ToolStripItem ctl, bool enabled);
        /// <summary>
        /// Shows or hides a toolstrip item, marshalled through statusStrip for the same reason as
        /// UpdateProgressBar.
        /// </summary>
        private void SetToolstripItemVisible(ToolStripItem ctl, bool visible)
        {
            try
            {
                if (statusStrip.InvokeRequired)
                {
                    ToolstripEnablerDelegate del = new ToolstripEnablerDelegate(SetToolstripItemVisible);
                    statusStrip.Invoke(del, new object[] { ctl, visible });
                }
                else
                    ctl.Visible = visible;
            }
            catch { }   //DON'T CARE
        }

        delegate ListView.SelectedIndexCollection GetSelectedIndexesDelegate(ListView clb);
        /// <summary>
        /// Reads the selected indices on the list's own thread, returning the collection through
        /// Invoke when called off it.
        /// </summary>
        private ListView.SelectedIndexCollection GetSelectedIndexes(ListView clb)
        {
            if (clb.InvokeRequired)
            {
                GetSelectedIndexesDelegate del = new GetSelectedIndexesDelegate(GetSelectedIndexes);
                return (ListView.SelectedIndexCollection)clb.Invoke(del, new object[] { clb });
            }
            else
                return clb.SelectedIndices;
        }

        delegate object GetListItemDelegate(ListView clb, int idx);
        /// <summary>
        /// Returns the ListViewItem at idx as object; callers cast it back with as ListViewItem.
        /// </summary>
        private object GetListItem(ListView clb, int idx)
        {
            if (clb.InvokeRequired)
            {
                GetListItemDelegate del = new GetListItemDelegate(GetListItem);
                return clb.Invoke(del, new object[] { clb, idx });
            }
            else
                return clb.Items[idx];
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Keeps the single header-less column as wide as the list so names are not cut off.
        /// </summary>
        private void lvTables_Resize(object sender, EventArgs e)
        {
            tblColumn.Width = lvTables.Width;
        }

        private void btnGenerateClass_Click(object sender, EventArgs e)
        {
            ProcessSelections(Convert.ToString(tscbGenType.SelectedItem));
        }

        /// <summary>
        /// Runs on the UI thread, so Application.DoEvents after each status or progress change lets
        /// the window repaint during a long run.
        /// </summary>
        private void ProcessSelections(string szLanguage)
        {
            try
            {
                SetRTBOutput("");
                seResults.Text = "";

                // An empty selection stops here with a message, before the progress bar is shown.
                if (lvTables.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select a table or view to process.", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                UpdateProgressBar(toolStripProgressBar1, 0);
                SetToolstripItemVisible(toolStripProgressBar1, true);
                ClassGenObject CO;
                // Counts finished objects as a decimal so the percentage below is not cut down by
                // integer division.
                decimal d = new decimal(0);

                ListView.SelectedIndexCollection col = GetSelectedIndexes(lvTables);
                decimal total = Convert.ToDecimal(col.Count);

                foreach (int i in col)
                {
                    CO = (GetListItem(lvTables, i) as ListViewItem).Tag as ClassGenObject;
                    // Items whose Tag is not a ClassGenObject are skipped without counting toward
                    // progress.
                    if (CO == null)
                        continue;

                    SetStatusLabel("Building Class: " + CO.FullName);
                    Application.DoEvents();

                    // The Tag instance is reused across clicks, so its lists are cleared before
                    // details are loaded again by reference.
                    CO.ClearLists();
                    IDBS.LoadClassGenObjectDetails(ref CO);

                    if (szLanguage == "VB")
                        GenerateVBClass(CO);
                    else
                        GenerateCSClass(CO);

                    // With three objects selected, d/total*100 gives 33.33, 66.67 and 100, which
                    // Convert.ToInt32 rounds to 33, 67 and 100.
                    d++;
                    UpdateProgressBar(toolStripProgressBar1, Convert.ToInt32((d / total) * 100));
                    Application.DoEvents();
                }

                UpdateProgressBar(toolStripProgressBar1, 100);
                SetStatusLabel("*** DONE ***");
                Application.DoEvents();

                // Holds the full bar on screen for half a second before hiding it; this blocks the
                // UI thread for that time.
                System.Threading.Thread.Sleep(500);
                SetToolstripItemVisible(toolStripProgressBar1, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region C# Generation
        
        /// <summary>
        /// Builds one C# class in five buffers: SBMain holds the header and constructors, SBClasses
        /// the private fields, SBMethods the properties, SBLoaders the list initialisers for the
        /// constructor, and SBLoadMethod the Load body. They are joined at the end into one block
        /// appended to the editor. Any exception drops the whole class and writes nothing for it.
        /// </summary>
        private void GenerateCSClass(ClassGenObject CO)
        {
            StringBuilder SBMain = new StringBuilder();
            StringBuilder SBClasses = new StringBuilder();
            StringBuilder SBMethods = new StringBuilder();
            StringBuilder SBLoaders = new StringBuilder();
            StringBuilder SBLoadMethod = new StringBuilder();
            // Placeholder line left in the default constructor; when foreign keys are added it is
            // replaced by the list initialisers, otherwise it stays in the output.
            string CONSTRUCTORID = "\t\t//ADD CONSTRUCTOR CODE HERE";
            // Format slots are {0} column name, {1} C# type, {2} default; a non-null Int32 column
            // Age yields "Age = DR["Age"] == DBNull.Value ? 0 : (Int32)DR["Age"];".
            string COLVALUE = "\t\t{0} = DR[\"{0}\"] == DBNull.Value ? {2} : ({1})DR[\"{0}\"];";
            // Used for String columns so the loaded text has surrounding whitespace removed, with
            // null as the default when the value is DBNull.
            string COLVALUETRIM = "\t\t{0} = DR[\"{0}\"] == DBNull.Value ? {2} : (({1})DR[\"{0}\"]).Trim();";
            bool showattributes;
            bool addfk;
            bool addload;
            string szDefaultLoadValue = null;
            string szColumnType = null;
            try
            {
                showattributes = cbAttributes.Checked;
                addfk = cdAddForeignKeys.Checked;
                addload = cbLoadMethod.Checked;

                SBLoadMethod.AppendLine("\tpublic void Load(DataRow DR)");
                SBLoadMethod.AppendLine("\t{");

                SBMain.AppendLine("[Serializable]");
                SBMain.AppendLine("public class " + CO.ClassName);
                SBMain.AppendLine("{");
                SBMain.AppendLine("\tpublic " + CO.ClassName + "()");
                SBMain.AppendLine("\t{");
                SBMain.AppendLine(CONSTRUCTORID);
                SBMain.AppendLine("\t}");
                SBMain.AppendLine("");
                // The DataRow constructor chains to the parameterless one, so foreign-key lists
                // are created before Load runs.
                if (addload)
                {
                    SBMain.AppendLine("\tpublic " + CO.ClassName + "(DataRow dr) : this()");
                    SBMain.AppendLine("\t{");
                    SBMain.AppendLine("\t\tLoad(dr);");
                    SBMain.AppendLine("\t}");
                    SBMain.AppendLine("");
                }

                //ADD THE COLUMNS HERE...
                foreach (DBColumn item in CO.Columns)
                {
                    GetColumnDetails(item, out szColumnType, out szDefaultLoadValue);

                    // These overrides match only the non-nullable names: "Int16?" or "Guid?" does
                    // not equal "Int16" or "Guid", so nullable columns keep null as their default.
                    if (szColumnType.Equals("Int16", StringComparison.OrdinalIgnoreCase))
                        szDefaultLoadValue = "(Int16)0";
                    else if (szColumnType.Equals("Guid", StringComparison.OrdinalIgnoreCase))
                        szDefaultLoadValue = "new Guid()";

                    SBClasses.AppendLine("\tprivate " + szColumnType + " _" + item.Name + ";");

                    AddCSComment(ref SBMethods, item.Comments, 1);
                    // XmlSerializer attributes are not applied to nullable value types, so the
                    // attribute is written only when the type does not end in "?".
                    if (showattributes)     //SKIP XML ATTRIBUTE IF THIS IS A NULLABLE TYPE...
                        if (!szColumnType.EndsWith("?"))
                            SBMethods.AppendLine("\t[XmlAttribute(\"" + item.Name + "\")]");

                    SBMethods.AppendLine("\tpublic " + szColumnType + " " + item.Name);
                    SBMethods.AppendLine("\t{");
                    SBMethods.AppendLine("\t\tget { return _" + item.Name + "; }");
                    SBMethods.AppendLine("\t\tset { _" + item.Name + " = value; }");
                    SBMethods.AppendLine("\t}");


                    // Compared without case, so "String" from GetColumnDetails takes the trimming
                    // template.
                    if (szColumnType.Equals("String", StringComparison.OrdinalIgnoreCase))
                        SBLoadMethod.AppendFormat(COLVALUETRIM, item.Name, szColumnType, szDefaultLoadValue);
                    else
                        SBLoadMethod.AppendFormat(COLVALUE, item.Name, szColumnType, szDefaultLoadValue);
                    SBLoadMethod.AppendLine();
                }

                if (addfk)
                {
                    //ADD THE FOREIGN KEYS HERE...
                    SetStatusLabel("Adding FK References:" + CO.ClassName);
                    Application.DoEvents();

                    // Each referencing object becomes a List field, a property and an initialiser
                    // line for the constructor.
                    foreach (ClassObjFKReferences item in CO.ReferencedBy)
                    {
                        SBClasses.AppendLine("\tprivate List<" + item.ReferenceName + "> _" + item.VariableName + "List;");

                        AddCSComment(ref SBMethods, item.Comments, 1);
                        SBMethods.AppendLine("\tpublic List<" + item.ReferenceName + "> " + item.VariableName + "List");
                        SBMethods.AppendLine("\t{");
                        SBMethods.AppendLine("\t\tget { return _" + item.VariableName + "List; }");
                        SBMethods.AppendLine("\t\tset { _" + item.VariableName + "List = value; }");
                        SBMethods.AppendLine("\t}");

                        SBLoaders.AppendLine("\t\t_" + item.VariableName + "List = new List<" + item.ReferenceName + ">();");
                    }
                    // Replacing after the loop puts every initialiser in the constructor at once;
                    // with no references SBLoaders is empty and the placeholder simply disappears,
                    // leaving a blank line.
                    SBMain.Replace(CONSTRUCTORID, SBLoaders.ToString());
                }

                SBMain.AppendLine("\t#region ******** Private Variables ********");
                SBMain.AppendLine(SBClasses.ToString());
                SBMain.AppendLine("\t#endregion");
                SBMain.AppendLine("");
                SBMain.AppendLine("\t#region ******** Public Properties ********");
                SBMain.AppendLine(SBMethods.ToString());
                SBMain.AppendLine("\t#endregion");

                // The Load method's closing brace is added only here, so SBLoadMethod is left
                // unfinished when the load option is off.
                if (addload)
                {
                    SBMain.AppendLine("");
                    SBMain.AppendLine("\t#region ******** Methods ********");
                    SBLoadMethod.AppendLine("\t}");
                    SBMain.AppendLine(SBLoadMethod.ToString());
                    SBMain.AppendLine("\t#endregion");
                }

                SBMain.AppendLine("}");

                AppendRTBOutput(SBMain.ToString());
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes an XML doc summary indented by iLevel tabs. Each "\r\n" inside the comment is
        /// followed by the tabs and "///", so "A\r\nB" at level 1 becomes "\t/// A" and "\t///B". A
        /// null comment makes Replace throw, and the catch then skips the block entirely.
        /// </summary>
        private void AddCSComment(ref StringBuilder SBuild, string comments, int iLevel)
        {
            string strTabs = "";
            try
            {
                for (int i = 0; i < iLevel; i++)
                    strTabs += "\t";

                comments = comments.Replace("\r\n", "\r\n" + strTabs + "///");
                SBuild.AppendLine(strTabs + "/// <summary>");
                SBuild.AppendLine(strTabs + "/// " + comments);
                SBuild.AppendLine(strTabs + "/// </summary>");
            }
            catch { }   //Don't care here...
        }

        /// <summary>
        /// Returns the .Net Data Type in an out param
        /// </summary>
        /// <param name="DBC">The Column to Process</param>
        /// <param name="dataType">The string to hold the type</param>
        /// <param name="defaultLoadValue">The value assigned to the out param</param>
        private void GetColumnDetails(DBColumn DBC, out string dataType, out string defaultLoadValue)
        {
            // Starting values: a column whose lookup throws keeps a null type and a "null"
            // default.
            dataType = null;
            defaultLoadValue = "null";
            try
            {
                //CACHE BOTH THE TABLE AND THE COLUMNNAMES OBJECT...
                if (DTDataTypes == null)
                {
                    ColNames = new ColumnNames();
                    DTDataTypes = DBAxs.GetSchema("DataTypes");
                    ColNames.SetColumnNames(ColNameTableType.DataType, DTDataTypes);
                }

                string dbType = DBC.DataType;

                // The first row whose type name equals the column's database type wins; its system
                // type is a full name such as "System.Int32".
                foreach (DataRow DR in DTDataTypes.Rows)
                {
                    if (Convert.ToString(DR[ColNames.DataType_TypeName]) == DBC.DataType)
                    {
                        dataType = Convert.ToString(DR[ColNames.DataType_SystemType]);
                        break;
                    }
                }

                if (dataType != null)
                {
                    // Type.GetType resolves the full name to test IsValueType; all "System."
                    // occurrences are then stripped, so "System.Byte[]" becomes "Byte[]".
                    Type T = Type.GetType(dataType);
                    dataType = dataType.Replace("System.", "");
                    if (T.IsValueType)
                    {
                        // A nullable value-type column gets "?" appended; only reference types and
                        // non-nullable value types stay bare.
                        if (DBC.IsNullable != null && DBC.IsNullable.Value)
                            dataType = dataType + "?";  //NULLABLE TYPE...

                        // Runs after the "?" is added, so "Int32?" matches no case and falls to
                        // "null", giving nullable columns null as their DBNull default while
                        // "Int32" gets "0".
                        switch (dataType)
                        {
                            case "Int16":
                            case "Int32":
                            case "Int64":
                            case "Single":
                                defaultLoadValue = "0";
                                break;
                            case "Boolean":
                                defaultLoadValue = "false";
                                break;
                            case "DateTime":
                                defaultLoadValue = "DateTime.MinValue";
                                break;
                            case "TimeSpan":
                                defaultLoadValue = "TimeSpan.MinValue";
                                break;
                            case "Double":
                                defaultLoadValue = "0.0";
                                break;
                            case "Decimal":
                                defaultLoadValue = "0.0m";
                                break;
                            case "Byte":
                                defaultLoadValue = "Convert.ToByte(0)";
                                break;
                            default:
                                defaultLoadValue = "null";
                                break;
                        }
                    }
                }
                else
                    dataType = "Object";

            }
            catch { }   //Don't care here...
        }

        #endregion

        #region VB Generation

        /// <summary>
        /// Builds the VB version of a class from the same column details, translating C# type text
        /// and defaults into VB forms. It uses the same buffer layout, options and placeholder
        /// replacement as GenerateCSClass. The Int16 and Guid default overrides of the C# generator
        /// are not applied here.
        /// </summary>
        private void GenerateVBClass(ClassGenObject CO)
        {
            StringBuilder SBMain = new StringBuilder();
            StringBuilder SBClasses = new StringBuilder();
            StringBuilder SBMethods = new StringBuilder();
            StringBuilder SBLoaders = new StringBuilder();
            StringBuilder SBLoadMethod = new StringBuilder();
            // Unlike the C# placeholder this one ends in a line break, so the Replace also removes
            // one of the two breaks that AppendLine leaves after it.
            string CONSTRUCTORID = "\t\t'ADD CONSTRUCTOR CODE HERE" + Environment.NewLine;
            string COLVALUE = "\t\t{0} = If(DR(\"{0}\").Equals(DBNull.Value), {2} , DirectCast(DR(\"{0}\"), {1}))";
            // Used for nullable columns: the value is cast to System.Nullable(Of T), and the
            // default is usually Nothing.
            string COLVALUENULL = "\t\t{0} = If(DR(\"{0}\").Equals(DBNull.Value), {2} , DirectCast(DR(\"{0}\"), System.Nullable(Of {1})))";
            string COLVALUETRIM = "\t\t{0} = If(DR(\"{0}\").Equals(DBNull.Value), {2} , (DirectCast(DR(\"{0}\"), {1})).Trim())";
            bool showattributes;
            bool addfk;
            bool addload;
            string szDefaultLoadValue = null;
            string szColumnType = null;
            try
            {
                showattributes = cbAttributes.Checked;
                addfk = cdAddForeignKeys.Checked;
                addload = cbLoadMethod.Checked;

                SBLoadMethod.AppendLine("\tPublic Sub Load(DR As DataRow)");

                SBMain.AppendLine("<Serializable> _");
                SBMain.AppendLine("Public Class " + CO.ClassName);
                SBMain.AppendLine("\tPublic Sub New()");
                SBMain.AppendLine(CONSTRUCTORID);
                SBMain.AppendLine("\tEnd Sub");
                SBMain.AppendLine("");
                if (addload)
                {
                    SBMain.AppendLine("\tPublic Sub New(dr As DataRow)");
                    SBMain.AppendLine("\t\tMe.New()");
                    SBMain.AppendLine("\t\tLoad(dr)");
                    SBMain.AppendLine("\tEnd Sub");
                    SBMain.AppendLine("");
                }

                bool bNullable;
                //ADD THE COLUMNS HERE...
                foreach (DBColumn item in CO.Columns)
                {
                    GetColumnDetails(item, out szColumnType, out szDefaultLoadValue);
                    AddVBComment(ref SBMethods, item.Comments, 1);

                    if (showattributes)     //SKIP XML ATTRIBUTE IF THIS IS A NULLABLE TYPE...
                        if (!szColumnType.EndsWith("?"))
                            SBMethods.AppendLine("\t<XmlAttribute(\"" + item.Name + "\")> _");

                    // The "?" is noted and removed because VB spells nullable types as
                    // System.Nullable(Of T), which is written out below.
                    bNullable = szColumnType.EndsWith("?");
                    szColumnType = szColumnType.Trim(new char[]{'?'});

                    // The C# array type text "Byte[]" becomes VB "[Byte]()".
                    if (szColumnType == "Byte[]")
                        szColumnType = "[Byte]()";

                    // C# default texts are translated: "null" becomes Nothing and the decimal
                    // literal "0.0m" becomes "0D"; the other defaults are also valid VB as
                    // written.
                    if (szDefaultLoadValue == "null")
                        szDefaultLoadValue = "Nothing";
                    else if (szDefaultLoadValue == "0.0m")
                        szDefaultLoadValue = "0D";

                    if (bNullable)
                    {
                        SBClasses.AppendLine("\tPrivate _" + item.Name + " As System.Nullable(Of " + szColumnType + ")");
                        SBMethods.AppendLine("\tPublic Property " + item.Name + "() As System.Nullable(Of " + szColumnType + ")");
                        SBLoadMethod.AppendFormat(COLVALUENULL, item.Name, szColumnType, szDefaultLoadValue);
                    }
                    else
                    {
                        SBClasses.AppendLine("\tPrivate _" + item.Name + " As " + szColumnType);
                        SBMethods.AppendLine("\tPublic Property " + item.Name + "() As " + szColumnType);

                        // Compared with exact case, matching the "String" name GetColumnDetails
                        // produces for nullable and non-nullable strings alike.
                        if (szColumnType == "String")
                        {
                            SBLoadMethod.AppendFormat(COLVALUETRIM, item.Name, szColumnType, szDefaultLoadValue);
                        }
                        else
                        {
                            SBLoadMethod.AppendFormat(COLVALUE, item.Name, szColumnType, szDefaultLoadValue);
                        }
                    }
                    SBLoadMethod.AppendLine();

                    SBMethods.AppendLine("\t\tGet");
                    SBMethods.AppendLine("\t\t\tReturn _" + item.Name);
                    SBMethods.AppendLine("\t\tEnd Get");
                    SBMethods.AppendLine("\t\tSet");
                    SBMethods.AppendLine("\t\t\t_" + item.Name + " = value");
                    SBMethods.AppendLine("\t\tEnd Set");
                    SBMethods.AppendLine("\tEnd Property");
                    SBMethods.AppendLine("");
                }

                if (addfk)
                {
                    //ADD THE FOREIGN KEYS HERE...
                    SetStatusLabel("Adding FK References:" + CO.ClassName);
                    Application.DoEvents();

                    foreach (ClassObjFKReferences item in CO.ReferencedBy)
                    {
                        SBClasses.AppendLine("\tPrivate _" + item.VariableName + "List As List(Of " + item.ReferenceName + ")");

                        AddVBComment(ref SBMethods, item.Comments, 1);
                        SBMethods.AppendLine("\tPublic Property " + item.VariableName + "List() As List(Of " + item.ReferenceName + ")");
                        SBMethods.AppendLine("\t\tGet");
                        SBMethods.AppendLine("\t\t\tReturn _" + item.VariableName + "List");
                        SBMethods.AppendLine("\t\tEnd Get");
                        SBMethods.AppendLine("\t\tSet");
                        SBMethods.AppendLine("\t\t\t_" + item.VariableName + "List = value");
                        SBMethods.AppendLine("\t\tEnd Set");
                        SBMethods.AppendLine("\tEnd Property");

                        SBLoaders.AppendLine("\t\t_" + item.VariableName + "List = New List(Of " + item.ReferenceName + ")()");
                    }
                    // Placed after all foreign keys, as in the C# generator, so every list
                    // initialiser lands in Sub New together.
                    SBMain.Replace(CONSTRUCTORID, SBLoaders.ToString());
                }

                SBMain.AppendLine("\t#Region \"******** Private Variables ********\"");
                SBMain.AppendLine(SBClasses.ToString());
                SBMain.AppendLine("\t#End Region");
                SBMain.AppendLine("");
                SBMain.AppendLine("\t#Region \"******** Public Properties ********\"");
                SBMain.AppendLine(SBMethods.ToString());
                SBMain.AppendLine("\t#End Region");

                if (addload)
                {
                    SBMain.AppendLine("");
                    SBMain.AppendLine("\t#Region \"******** Methods ********\"");
                    SBLoadMethod.AppendLine("\tEnd Sub");
                    SBMain.AppendLine(SBLoadMethod.ToString());
                    SBMain.AppendLine("\t#End Region");
                }

                SBMain.AppendLine("End Class");

                AppendRTBOutput(SBMain.ToString());
            }
            catch(Exception) { }

        }

        /// <summary>
        /// VB twin of AddCSComment, using "'''" doc markers with the same tab indenting, line
        /// handling and silent skip on failure.
        /// </summary>
        private void AddVBComment(ref StringBuilder SBuild, string comments, int iLevel)
        {
            string strTabs = "";
            try
            {
                for (int i = 0; i < iLevel; i++)
                    strTabs += "\t";

                comments = comments.Replace("\r\n", "\r\n" + strTabs + "'''");
                SBuild.AppendLine(strTabs + "''' <summary>");
                SBuild.AppendLine(strTabs + "''' " + comments);
                SBuild.AppendLine(strTabs + "''' </summary>");
            }
            catch { }   //Don't care here...
        }
        #endregion

        #region Other Event Handlers

        /// <summary>
        /// Copying is refused while no license object is set; an empty editor is not copied, since
        /// Clipboard.SetText rejects empty text.
        /// </summary>
        private void btnCopyClip_Click(object sender, EventArgs e)
        {
            //RUN THROUGH LICENSING CHECK...
            if (Utils.QUAVARELUtils._license == null)
            {
                MessageBox.Show("This feature (copy) is not available in trial mode.", "Unlicensed Version", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (seResults.Text.Length > 0)
                // Clipboard.SetText rejects empty text, as before anything is generated.
                Clipboard.SetText(seResults.Text);
        }

        /// <summary>
        /// On a double or triple click that leaves text selected, the selection is collapsed to a
        /// zero-length range at the caret.
        /// </summary>
        private void seResults_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                if (seResults.Document.CurrentView.SelectedText.Length > 0)
                {
                    seResults.Document.CurrentView.Selection.SelectRange(seResults.Caret.Offset, 0);
                }
            }
        }

        #endregion

        /// <summary>
        /// In trial mode, anything the editor puts on the clipboard is overwritten with a notice
        /// before the refusal is shown, so the copied code is never left there for other programs.
        /// </summary>
        private void seResults_ClipboardChanged(object sender, ActiproSoftware.SyntaxEditor.ClipboardChangedEventArgs e)
        {
            //RUN THROUGH LICENSING CHECK...
            if (Utils.QUAVARELUtils._license == null)
            {
                // Overwrites the clipboard before showing the message, so the notice text replaces
                // whatever the editor put there.
                Clipboard.SetText("This feature is not available in trial mode.");
                MessageBox.Show("This feature (copy) is not available in trial mode.", "Unlicensed Version", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as imageList1, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: connection and language toolbar on top, option checkboxes, the
        /// table list beside the editor, buttons, then the status strip. Group names "LVGTables"
        /// and "LVGViews" and image keys "table" and "view" set here are the ones LoadTables looks
        /// up. The load-method and foreign-key options start checked and the attribute option
        /// starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Tables", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Views", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassBuilder));
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbAttributes = new System.Windows.Forms.CheckBox();
            this.cbLoadMethod = new System.Windows.Forms.CheckBox();
            this.cdAddForeignKeys = new System.Windows.Forms.CheckBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopyClip = new System.Windows.Forms.Button();
            this.btnGenerateClass = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvTables = new System.Windows.Forms.ListView();
            this.tblColumn = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.seResults = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.tsMainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscbConnection = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tscbGenType = new System.Windows.Forms.ToolStripComboBox();
            this.panel2.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsMainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbAttributes);
            this.panel2.Controls.Add(this.cbLoadMethod);
            this.panel2.Controls.Add(this.cdAddForeignKeys);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(945, 29);
            this.panel2.TabIndex = 2;
            // 
            // cbAttributes
            // 
            this.cbAttributes.AutoSize = true;
            this.cbAttributes.Location = new System.Drawing.Point(5, 3);
            this.cbAttributes.Name = "cbAttributes";
            this.cbAttributes.Size = new System.Drawing.Size(209, 17);
            this.cbAttributes.TabIndex = 7;
            this.cbAttributes.Text = "Set Properties as Serializable Attributes";
            this.cbAttributes.UseVisualStyleBackColor = true;
            // 
            // cbLoadMethod
            // 
            this.cbLoadMethod.AutoSize = true;
            this.cbLoadMethod.Checked = true;
            this.cbLoadMethod.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLoadMethod.Location = new System.Drawing.Point(418, 3);
            this.cbLoadMethod.Name = "cbLoadMethod";
            this.cbLoadMethod.Size = new System.Drawing.Size(127, 17);
            this.cbLoadMethod.TabIndex = 6;
            this.cbLoadMethod.Text = "Include Load Method";
            this.cbLoadMethod.UseVisualStyleBackColor = true;
            // 
            // cdAddForeignKeys
            // 
            this.cdAddForeignKeys.AutoSize = true;
            this.cdAddForeignKeys.Checked = true;
            this.cdAddForeignKeys.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cdAddForeignKeys.Location = new System.Drawing.Point(220, 3);
            this.cdAddForeignKeys.Name = "cdAddForeignKeys";
            this.cdAddForeignKeys.Size = new System.Drawing.Size(187, 17);
            this.cdAddForeignKeys.TabIndex = 4;
            this.cdAddForeignKeys.Text = "Generate Foreign Key References";
            this.cdAddForeignKeys.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip.Location = new System.Drawing.Point(0, 390);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(945, 22);
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(52, 17);
            this.toolStripStatusLabel1.Text = "_________";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCopyClip);
            this.panel1.Controls.Add(this.btnGenerateClass);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 355);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(945, 35);
            this.panel1.TabIndex = 6;
            // 
            // btnCopyClip
            // 
            this.btnCopyClip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyClip.Location = new System.Drawing.Point(785, 6);
            this.btnCopyClip.Name = "btnCopyClip";
            this.btnCopyClip.Size = new System.Drawing.Size(148, 23);
            this.btnCopyClip.TabIndex = 2;
            this.btnCopyClip.Text = "Copy To Clipboard";
            this.btnCopyClip.UseVisualStyleBackColor = true;
            this.btnCopyClip.Click += new System.EventHandler(this.btnCopyClip_Click);
            // 
            // btnGenerateClass
            // 
            this.btnGenerateClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateClass.Location = new System.Drawing.Point(594, 6);
            this.btnGenerateClass.Name = "btnGenerateClass";
            this.btnGenerateClass.Size = new System.Drawing.Size(185, 23);
            this.btnGenerateClass.TabIndex = 1;
            this.btnGenerateClass.Text = "Generate Class(es)";
            this.btnGenerateClass.UseVisualStyleBackColor = true;
            this.btnGenerateClass.Click += new System.EventHandler(this.btnGenerateClass_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 54);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lvTables);
            this.splitContainer1.Panel2.Controls.Add(this.seResults);
            this.splitContainer1.Size = new System.Drawing.Size(945, 301);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 7;
            // 
            // lvTables
            // 
            this.lvTables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.tblColumn});
            this.lvTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTables.FullRowSelect = true;
            listViewGroup1.Header = "Tables";
            listViewGroup1.Name = "LVGTables";
            listViewGroup2.Header = "Views";
            listViewGroup2.Name = "LVGViews";
            this.lvTables.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvTables.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvTables.HideSelection = false;
            this.lvTables.LabelWrap = false;
            this.lvTables.Location = new System.Drawing.Point(0, 0);
            this.lvTables.Name = "lvTables";
            this.lvTables.Size = new System.Drawing.Size(239, 301);
            this.lvTables.SmallImageList = this.imageList1;
            this.lvTables.TabIndex = 0;
            this.lvTables.UseCompatibleStateImageBehavior = false;
            this.lvTables.View = System.Windows.Forms.View.Details;
            this.lvTables.Resize += new System.EventHandler(this.lvTables_Resize);
            // 
            // tblColumn
            // 
            this.tblColumn.Width = 185;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "table");
            this.imageList1.Images.SetKeyName(1, "view");
            // 
            // seResults
            // 
            this.seResults.AllowDrop = true;
            this.seResults.AutoReplaceTriggersEnabled = false;
            this.seResults.AutoScroll = true;
            this.seResults.BracketHighlightingVisible = true;
            this.seResults.ConvertTabsToSpaces = true;
            this.seResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seResults.Font = new System.Drawing.Font("Courier New", 10F);
            this.seResults.LineModificationMarkingEnabled = true;
            this.seResults.Location = new System.Drawing.Point(0, 0);
            this.seResults.Name = "seResults";
            this.seResults.OutliningMode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.seResults.PrintSettings.DocumentTitle = "Query";
            this.seResults.Size = new System.Drawing.Size(702, 301);
            this.seResults.TabIndex = 3;
            this.seResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.seResults_MouseDown);
            this.seResults.ClipboardChanged += new ActiproSoftware.SyntaxEditor.ClipboardChangedEventHandler(this.seResults_ClipboardChanged);
            // 
            // tsMainToolStrip
            // 
            this.tsMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscbConnection,
            this.toolStripLabel2,
            this.tscbGenType});
            this.tsMainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.tsMainToolStrip.Name = "tsMainToolStrip";
            this.tsMainToolStrip.Size = new System.Drawing.Size(945, 25);
            this.tsMainToolStrip.TabIndex = 8;
            this.tsMainToolStrip.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(72, 22);
            this.toolStripLabel1.Text = "Connection:";
            // 
            // tscbConnection
            // 
            this.tscbConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tscbConnection.Name = "tscbConnection";
            this.tscbConnection.Size = new System.Drawing.Size(200, 25);
            this.tscbConnection.SelectedIndexChanged += new System.EventHandler(this.cbDatabase_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel2.Text = "Output As:";
            // 
            // tscbGenType
            // 
            this.tscbGenType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbGenType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tscbGenType.Items.AddRange(new object[] {
            "C#",
            "VB"});
            this.tscbGenType.Name = "tscbGenType";
            this.tscbGenType.Size = new System.Drawing.Size(75, 25);
            this.tscbGenType.SelectedIndexChanged += new System.EventHandler(this.cbGenType_SelectedIndexChanged);
            // 
            // ClassBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(945, 412);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tsMainToolStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ClassBuilder";
            this.Text = "Class Generator";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tsMainToolStrip.ResumeLayout(false);
            this.tsMainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// When checked, properties of non-nullable types get an XmlAttribute line in the generated
        /// code.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAttributes;
        /// <summary>
        /// Controls both the DataRow constructor and the Load method in generated classes.
        /// </summary>
        private System.Windows.Forms.CheckBox cbLoadMethod;
        /// <summary>
        /// When checked, referencing objects become List properties created in the default
        /// constructor.
        /// </summary>
        private System.Windows.Forms.CheckBox cdAddForeignKeys;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCopyClip;
        private System.Windows.Forms.Button btnGenerateClass;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListView lvTables;
        private System.Windows.Forms.ColumnHeader tblColumn;
        /// <summary>
        /// Output editor; generated classes are appended here and copied from here.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.SyntaxEditor seResults;
        private System.Windows.Forms.ToolStrip tsMainToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Selecting an entry creates the connection and reloads the table list.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tscbConnection;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// "C#" or "VB"; the text is compared with "VB" to pick both the generator and the
        /// highlighting grammar.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tscbGenType;

        #endregion

    }
}

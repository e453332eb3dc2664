/*
 * Holds, as plain data, what is loaded for a connection. DBStructure adds to the connection fields
 * one list each of user and system tables, views, procedures and functions. Every named object
 * takes its schema-qualified FullName from DBBaseObject, built and split through DBUtils. Tables
 * and views produce SELECT, INSERT, UPDATE and DELETE script text from that name and their column
 * list through the shared Script helper. ClassGenObject adapts an object for the class generator
 * and turns its name into an identifier.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace QUAVAREL.Database.Schema
{
    #region Structure
    /// <summary>
    /// What DatabaseAccess.GetDBConnectionInfo learns about a connection.
    /// </summary>
    public class DBConnection
    {
        public string Name;
        public string DataSource;
        public string ServerType;
        public string ServerVersion;
        /// <summary>
        /// Starts as UNKNOWN until the connection details are filled in.
        /// </summary>
        public DatabaseType DBType = DatabaseType.UNKNOWN;
        public IDBSchema IDBSchema_Object;
    }

    /// <summary>
    /// A connection's objects as the schema handler loads them; Name is the saved connection name.
    /// </summary>
    public class DBStructure : DBConnection
    {
        public string DatabaseName;
        /// <summary>
        /// Every list starts empty rather than null, so loaders can add to it directly and readers
        /// need no null check.
        /// </summary>
        public List<DBTable> Tables = new List<DBTable>();
        public List<DBTable> SystemTables = new List<DBTable>();
        public List<DBView> Views = new List<DBView>();
        public List<DBView> SystemViews = new List<DBView>();
        public List<DBProcedure> Procedures = new List<DBProcedure>();
        public List<DBProcedure> SystemProcedures = new List<DBProcedure>();
        public List<DBFunction> Functions = new List<DBFunction>();
        public List<DBFunction> SystemFunctions = new List<DBFunction>();
    }
    #endregion

    #region Objects
    /// <summary>
    /// Base of every schema-qualified object; Name and Schema are stored separately, and FullName
    /// is derived from them.
    /// </summary>
    public class DBBaseObject
    {
        public string Name { get; set; }
        public string Schema { get; set; }

        /// <summary>
        /// "schema.name", or the name alone when there is no schema; setting it splits at the first dot.
        /// </summary>
        public string FullName
        {
            // Computed on each read, so changing Name or Schema alone changes FullName too.
            get { return DBUtils.BuldQualifiedName(Schema, Name); }
            set
            {
                string schema, name;
                // Both parts are replaced from the split result together.
                DBUtils.SplitNameToSchemaName(value, out schema, out name);
                Schema = schema;
                Name = name;
            }
        }

        /// <summary>
        /// Lists, combo boxes and Convert.ToString display an object by its qualified name through
        /// this.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }
    }

    public class DBTable : DBBaseObject
    {
        public bool IsSystem;
        public List<DBColumn> Columns = new List<DBColumn>();
        public List<DBConstraint> Constraints = new List<DBConstraint>();
        public List<DBIndex> Indexes = new List<DBIndex>();
        public List<DBTrigger> Triggers = new List<DBTrigger>();
        public List<DBKey> Keys = new List<DBKey>();

        /// <summary>
        /// Each script uses FullName, so the generated text carries the schema when the object has
        /// one.
        /// </summary>
        public string GenerateSelect() { return Script.Select(FullName, Columns); }
        public string GenerateInsert() { return Script.Insert(FullName, Columns); }
        public string GenerateUpdate() { return Script.Update(FullName, Columns); }
        public string GenerateDelete() { return Script.Delete(FullName); }

        /// <summary>
        /// Script text for tables and views: placeholders in angle brackets stand for values and
        /// search conditions that the user fills in.
        /// </summary>
        internal static class Script
        {
            internal static string Select(string name, List<DBColumn> cols)
            {
                StringBuilder sb = new StringBuilder("SELECT ");
                // With no columns the select list is "*". Otherwise the names are joined with a
                // comma, a line break and a tab. For name "dbo.T" with columns Id and Name this
                // gives "SELECT Id," then "\tName" then "FROM dbo.T", each on its own line.
                sb.AppendLine(cols.Count == 0 ? "*" : string.Join("," + Environment.NewLine + "\t", cols.ConvertAll(c => c.Name).ToArray()));
                sb.Append("FROM ").AppendLine(name);
                return sb.ToString();
            }

            internal static string Insert(string name, List<DBColumn> cols)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO ").Append(name).AppendLine(" (");
                // Column names are listed one per tab-indented line inside the parentheses, in the
                // list's order.
                sb.Append("\t").AppendLine(string.Join("," + Environment.NewLine + "\t", cols.ConvertAll(c => c.Name).ToArray()));
                sb.AppendLine(") VALUES (");
                // Each value is a placeholder named after its column, in the same order as the
                // names above: Id becomes "<Id>".
                sb.Append("\t").AppendLine(string.Join("," + Environment.NewLine + "\t", cols.ConvertAll(c => "<" + c.Name + ">").ToArray()));
                sb.AppendLine(")");
                return sb.ToString();
            }

            internal static string Update(string name, List<DBColumn> cols)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("UPDATE ").AppendLine(name);
                // Only the first assignment follows "SET "; the rest are on tab-indented lines.
                // Columns Id and Name give "SET Id = <Id>," then "\tName = <Name>".
                sb.Append("SET ").AppendLine(string.Join("," + Environment.NewLine + "\t", cols.ConvertAll(c => c.Name + " = <" + c.Name + ">").ToArray()));
                // The search condition is left as a placeholder for the user to replace.
                sb.AppendLine("WHERE <Search Conditions>");
                return sb.ToString();
            }

            internal static string Delete(string name)
            {
                // Needs no columns; only the name and the placeholder condition go into the text.
                return "DELETE FROM " + name + Environment.NewLine + "WHERE <Search Conditions>" + Environment.NewLine;
            }
        }
    }

    public class DBView : DBBaseObject
    {
        public List<DBColumn> Columns = new List<DBColumn>();
        public List<DBIndex> Indexes = new List<DBIndex>();
        public List<DBTrigger> Triggers = new List<DBTrigger>();

        /// <summary>
        /// Views reuse the table's internal Script helper, so table and view scripts share one
        /// layout.
        /// </summary>
        public string GenerateSelect() { return DBTable.Script.Select(FullName, Columns); }
        public string GenerateInsert() { return DBTable.Script.Insert(FullName, Columns); }
        public string GenerateUpdate() { return DBTable.Script.Update(FullName, Columns); }
        public string GenerateDelete() { return DBTable.Script.Delete(FullName); }
    }

    public class DBProcedure : DBBaseObject
    {
        public bool IsExternal;
        public List<DBParameter> Parameters = new List<DBParameter>();
    }

    public class DBFunction : DBBaseObject
    {
        public bool IsExternal;
        public List<DBParameter> Parameters = new List<DBParameter>();
    }

    public class DBTrigger : DBBaseObject
    {
        public string Type;
    }
    #endregion

    #region Parts
    public class DBColumn
    {
        public string Name;
        public string DataType;
        private string _DataTypeDisplay;
        /// <summary>
        /// The type as DDL text ("varchar(50)"); a column loaded from the schema shows its DataType.
        /// </summary>
        public string DataTypeDisplay
        {
            // Falls back to DataType while no display text is set; assigning null restores that
            // fallback.
            get { return _DataTypeDisplay ?? DataType; }
            set { _DataTypeDisplay = value; }
        }
        /// <summary>
        /// Nullable, so null stands for a length or nullability that was never set rather than for
        /// zero or false.
        /// </summary>
        public int? DataLength;
        public bool? IsNullable;
        public string DefaultValue;
        public bool IsPK;
        public bool IsFK;
        public bool IsSelected;
        public string Comments;

        public override string ToString()
        {
            return Name;
        }
    }

    public class DBParameter
    {
        public string Name;
        public string DataType;
        private string _DataTypeDisplay;
        public string DataTypeDisplay
        {
            // Same fallback as DBColumn: DataType is shown until display text is assigned.
            get { return _DataTypeDisplay ?? DataType; }
            set { _DataTypeDisplay = value; }
        }
        public int? DataLength;
        public string DefaultValue;
        /// <summary>
        /// Independent flags; nothing in this class keeps them mutually exclusive.
        /// </summary>
        public bool IsInput;
        public bool IsOutput;
        public bool IsReturn;

        public override string ToString()
        {
            return Name;
        }
    }

    public class DBIndex
    {
        public string Name;
        public string Type;
        public bool IsAscending;
        public bool IsUnique;
        public bool IsClustered;
        /// <summary>
        /// Holds column names as strings, not DBColumn objects, so a name has to be looked up in
        /// the table's Columns to get its details.
        /// </summary>
        public List<string> Columns = new List<string>();

        public override string ToString()
        {
            return Name;
        }
    }

    public class DBKey
    {
        public string Name;
        public bool IsPK;
        public bool IsFK;
        public bool IsUnique;
        public List<string> Columns = new List<string>();

        public override string ToString()
        {
            return Name;
        }
    }

    public class DBConstraint
    {
        public string Name;
        public string ConstraintType;
        public string Definition;

        public override string ToString()
        {
            return Name;
        }
    }
    #endregion

    #region Class generator
    public class ClassGenObject : DBBaseObject
    {
        public ClassGenObjectType Type;
        public List<DBColumn> Columns = new List<DBColumn>();
        public List<ClassObjFKReferences> ReferencedBy = new List<ClassObjFKReferences>();

        /// <summary>
        /// The object's name as an identifier: every character that may not stand in one becomes '_'.
        /// </summary>
        public string ClassName
        {
            // \W matches every character outside letters, digits and underscore, so "Order
            // Details" becomes "Order_Details". Only Name is used, never Schema, and a null Name
            // gives an empty string.
            get { return Regex.Replace(Name ?? "", @"\W", "_"); }
        }

        /// <summary>
        /// Empties both lists but keeps Name, Schema and Type, so the same object can be filled
        /// again.
        /// </summary>
        public void ClearLists()
        {
            Columns.Clear();
            ReferencedBy.Clear();
        }
    }

    public class ClassObjFKReferences
    {
        public string ReferenceName;
        public string VariableName;
        public string Comments;
    }
    #endregion
}

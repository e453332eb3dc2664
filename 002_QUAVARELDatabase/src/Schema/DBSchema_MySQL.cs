/*
 * Builds MySQL scripts for browsing and editing a database's structure, treating each database as
 * the schema of its objects. After the generic load, LoadStructureInfo uses information_schema to
 * map each unqualified object name to a database. Objects of the server's own databases move to
 * the system lists and only the connected database's objects stay as user objects. It then
 * attaches triggers to their tables and adds catalog details. The types and keys queries, the
 * class-generator list and the index lookups are all limited to DATABASE(), and definitions come
 * from SHOW CREATE through ShowCreate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for MySQL. MySQL has no schemas: an object's database stands in its
    /// schema's place, so "database.object" is its full name, and the server's own databases are
    /// system. Definitions come from MySQL's SHOW CREATE statements.
    /// </summary>
    public class DBSchema_MySQL : DBSchema_GENERIC
    {
        /// <summary>
        /// Compared with each object's database in lower case; a match sends the object to the
        /// matching system list.
        /// </summary>
        private static readonly string[] SystemDatabases = { "mysql", "information_schema", "performance_schema", "sys" };

        public DBSchema_MySQL(DatabaseAccess DBAxs)
            : base(DBAxs)
        {
        }

        #region Structure
        /// <summary>
        /// The generic loaders read the objects of every database the user can see, unqualified;
        /// each then takes its database from the catalog, where the connected one wins a shared
        /// name. The connected database's objects stay, once each; the server's own go to the
        /// system lists. Triggers are added to their tables.
        /// </summary>
        public override bool LoadStructureInfo(DBStructure structure)
        {
            // The generic load runs first. Any failure in the steps after it is swallowed and true
            // is still returned, keeping whatever state those steps reached.
            base.LoadStructureInfo(structure);
            try
            {
                Dictionary<string, string> databases = new Dictionary<string, string>();
                // ORDER BY table_schema = DATABASE() sorts 0 before 1, so the connected database's
                // rows come last and overwrite a same-named entry from another database. For
                // example, with orders in both shop and archive while connected to shop, the map
                // ends with orders → shop.
                foreach (DataRow dr in Select("SELECT table_schema, table_name FROM information_schema.tables ORDER BY table_schema = DATABASE()").Rows)
                    databases[Convert.ToString(dr[1])] = Convert.ToString(dr[0]);
                foreach (DataRow dr in Select("SELECT routine_schema, routine_name FROM information_schema.routines ORDER BY routine_schema = DATABASE()").Rows)
                    databases[Convert.ToString(dr[1])] = Convert.ToString(dr[0]);
                string current = Convert.ToString(Select("SELECT DATABASE()").Rows[0][0]);
                SetDatabase(databases, current, structure.Tables, structure.SystemTables);
                SetDatabase(databases, current, structure.Views, structure.SystemViews);
                SetDatabase(databases, current, structure.Procedures, structure.SystemProcedures);
                SetDatabase(databases, current, structure.Functions, structure.SystemFunctions);
                LoadTriggers();
                LoadCatalogDetails(structure.Tables, structure.Views);
            }
            catch { } // Not critical
            return true;
        }

        private static void SetDatabase<T>(Dictionary<string, string> databases, string current, List<T> user, List<T> system) where T : DBBaseObject
        {
            // Loops over a copy because the body removes from and adds to user; changing a List
            // during foreach over it would throw.
            foreach (T obj in user.ToArray())
            {
                // Objects that already have a schema, or whose name is not in the catalog map, are
                // left where they are.
                if (!string.IsNullOrEmpty(obj.Schema) || !databases.ContainsKey(obj.Name)) continue;
                obj.Schema = databases[obj.Name];
                // Each matched object is removed, then sent to the system list or re-added at the
                // end only when it is in the connected database and its FullName is not yet
                // present. This keeps one copy when the base load listed a name twice, and drops
                // objects from other user databases.
                user.Remove(obj);
                if (Array.IndexOf(SystemDatabases, obj.Schema.ToLower()) >= 0)
                    system.Add(obj);
                else if (obj.Schema == current && !user.Exists(o => o.FullName == obj.FullName))
                    user.Add(obj);
            }
        }

        protected override string TypesQuery
        {
            // column_type holds MySQL's full type text, such as varchar(50) or int unsigned, for
            // the connected database's columns only.
            get { return "SELECT table_schema, table_name, column_name, column_type FROM information_schema.columns WHERE table_schema = DATABASE()"; }
        }

        /// <summary>
        /// A check constraint's text comes from the catalog; the generic handler writes out the keys'.
        /// </summary>
        protected override string KeysQuery
        {
            get
            {
                // The key_column_usage join gives one row per key column, and a check constraint,
                // having none there, gets one row with a null column. check_constraints joins only
                // to CHECK rows, and CONCAT with NULL yields NULL, so definition is null for other
                // constraints. A clause qty > 0 becomes CHECK (qty > 0).
                return "SELECT t.table_schema, t.table_name, t.constraint_name, t.constraint_type, k.column_name," +
                    " k.referenced_table_schema AS ref_schema, k.referenced_table_name AS ref_table, CONCAT('CHECK (', c.check_clause, ')') AS definition" +
                    " FROM information_schema.table_constraints t LEFT JOIN information_schema.key_column_usage k" +
                    " ON k.constraint_schema = t.constraint_schema AND k.table_name = t.table_name AND k.constraint_name = t.constraint_name" +
                    " LEFT JOIN information_schema.check_constraints c" +
                    " ON t.constraint_type = 'CHECK' AND c.constraint_schema = t.constraint_schema AND c.constraint_name = t.constraint_name" +
                    " WHERE t.table_schema = DATABASE() ORDER BY t.table_name, t.constraint_name, k.ordinal_position";
            }
        }

        private void LoadTriggers()
        {
            foreach (DataRow dr in Select("SELECT trigger_schema, trigger_name, event_object_table FROM information_schema.triggers" +
                " WHERE event_object_schema = DATABASE() ORDER BY trigger_name").Rows)
            {
                // Tables are matched by name alone, since all rows come from the connected
                // database. A trigger whose table is not in the list is skipped.
                DBTable owner = DBC.Tables.Find(t => t.Name == Convert.ToString(dr[2]));
                if (owner != null)
                    owner.Triggers.Add(new DBTrigger { Schema = Convert.ToString(dr[0]), Name = Convert.ToString(dr[1]), Type = "TRIGGER" });
            }
        }
        #endregion

        #region Class Generator
        /// <summary>
        /// The connected database's tables and views; the base list holds every database's,
        /// unqualified, and is called for the column restrictions that it sets up. Their schema
        /// stays empty: MySQL's driver takes no schema in its column restrictions.
        /// </summary>
        public override List<ClassGenObject> GetClassGenObjectList()
        {
            List<ClassGenObject> list = base.GetClassGenObjectList();
            list.Clear();
            // table_type is BASE TABLE or VIEW here, so sorting by it lists tables first. Any type
            // other than VIEW is treated as a table.
            foreach (DataRow dr in Select("SELECT table_name, table_type FROM information_schema.tables WHERE table_schema = DATABASE()" +
                " ORDER BY table_type, table_name").Rows)
                list.Add(new ClassGenObject { Schema = "", Name = Convert.ToString(dr[0]),
                    Type = Convert.ToString(dr[1]) == "VIEW" ? ClassGenObjectType.View : ClassGenObjectType.Table });
            return list;
        }
        #endregion

        #region Column Statements
        public override List<string> sqlColumnModify(string table, DBColumn[] columns)
        {
            List<string> list = new List<string>();
            // MODIFY COLUMN restates the column's full type and nullability from the DBColumn.
            foreach (DBColumn col in columns)
                list.Add("ALTER TABLE " + table + " MODIFY COLUMN " + col.Name + " " + col.DataTypeDisplay + NullText(col) + ";");
            return list;
        }

        /// <summary>
        /// CHANGE COLUMN renames and restates the column's type and nullability.
        /// </summary>
        public override string sqlColumnRename(string table, DBColumn origCol, DBColumn newCol)
        {
            // The type and nullability come from newCol. Renaming qty to quantity as int not null
            // gives ALTER TABLE t CHANGE COLUMN qty quantity int NOT NULL;
            return "ALTER TABLE " + table + " CHANGE COLUMN " + origCol.Name + " " + newCol.Name + " " + newCol.DataTypeDisplay + NullText(newCol) + ";";
        }

        private static string NullText(DBColumn col)
        {
            // A null IsNullable counts as false, giving NOT NULL.
            return (col.IsNullable ?? false) ? " NULL" : " NOT NULL";
        }
        #endregion

        #region Definitions
        public override string sqlTableDefinition(string schema, string table)
        {
            // Each SHOW CREATE kind returns its statement under its own column name. A trigger's
            // statement is in SQL Original Statement, which is why each caller passes the column.
            return ShowCreate("TABLE", schema, table, "Create Table");
        }

        public override string sqlViewDefinition(string schema, string view)
        {
            return ShowCreate("VIEW", schema, view, "Create View");
        }

        public override string sqlProcedureDefinition(string schema, string procedure)
        {
            return ShowCreate("PROCEDURE", schema, procedure, "Create Procedure");
        }

        public override string sqlFunctionDefinition(string schema, string function)
        {
            return ShowCreate("FUNCTION", schema, function, "Create Function");
        }

        public override string sqlTriggerDefinition(string schema, string trigger)
        {
            return ShowCreate("TRIGGER", schema, trigger, "SQL Original Statement");
        }

        /// <summary>
        /// CREATE INDEX from the catalog's columns of the index, in their order.
        /// </summary>
        public override string sqlIndexDefinition(string idxName)
        {
            // IndexColumns throws when no row is found, so Rows[0] exists. non_unique is 0 for a
            // unique index, and columns come in seq_in_index order.
            DataTable dt = IndexColumns(idxName);
            List<string> cols = new List<string>();
            foreach (DataRow dr in dt.Rows) cols.Add(Convert.ToString(dr["column_name"]));
            DataRow first = dt.Rows[0];
            return "CREATE " + (Convert.ToInt32(first["non_unique"]) == 0 ? "UNIQUE " : "") + "INDEX " + idxName + " ON " +
                first["table_schema"] + "." + first["table_name"] + " (" + string.Join(", ", cols.ToArray()) + ");" + Environment.NewLine;
        }

        private DataTable IndexColumns(string idxName)
        {
            // Limited to the connected database, so an index of the same name elsewhere is not
            // found.
            DataTable dt = Select("SELECT table_schema, table_name, non_unique, column_name FROM information_schema.statistics" +
                " WHERE table_schema = DATABASE() AND index_name = ? ORDER BY seq_in_index", idxName);
            if (dt.Rows.Count == 0) throw new Exception("Index " + idxName + " not found.");
            return dt;
        }

        /// <summary>
        /// Identifiers cannot be parameters, so they go in quoted with backticks.
        /// </summary>
        private string ShowCreate(string kind, string schema, string name, string column)
        {
            // Backticks inside a name are doubled, so a`b becomes `a``b`. An empty schema leaves
            // the bare name, which MySQL resolves in the connected database. The named column of
            // the single result row is returned with a semicolon and newline added.
            string quoted = "`" + name.Replace("`", "``") + "`";
            if (!string.IsNullOrEmpty(schema)) quoted = "`" + schema.Replace("`", "``") + "`." + quoted;
            return Convert.ToString(Select("SHOW CREATE " + kind + " " + quoted).Rows[0][column]) + ";" + Environment.NewLine;
        }
        #endregion

        #region Drops and Renames
        public override string sqlIndexDrop(string idxName)
        {
            // Reuses IndexColumns, so an unknown name throws its not-found exception. MySQL's DROP
            // INDEX needs ON with the table.
            DataRow dr = IndexColumns(idxName).Rows[0];
            return "DROP INDEX " + idxName + " ON " + dr["table_schema"] + "." + dr["table_name"] + ";";
        }

        /// <summary>
        /// RENAME TABLE renames views too.
        /// </summary>
        public override List<string> sqlTableRename(string origName, string newName)
        {
            // Both names are inserted as given, without quoting.
            return new List<string> { "RENAME TABLE " + origName + " TO " + newName + ";" };
        }

        public override List<string> sqlViewRename(string origName, string newName)
        {
            return sqlTableRename(origName, newName);
        }
        #endregion

        #region Execute
        public override string sqlProcedureExecute(string schema, string procedure, List<DBParameter> paramList)
        {
            return CallStatement(schema, procedure, paramList);
        }
        #endregion

        #region Templates
        /// <summary>
        /// Each template returns text with &lt;...&gt; placeholders for the user to replace before
        /// running it.
        /// </summary>
        public override string sqlViewCreateTemplate()
        {
            return "CREATE VIEW <view_name> AS" + Environment.NewLine + "SELECT <columns>" + Environment.NewLine + "FROM <table_name>;" + Environment.NewLine;
        }

        public override string sqlProcedureCreateTemplate()
        {
            return "CREATE PROCEDURE <procedure_name>(IN <param1> <data_type>, OUT <param2> <data_type>)" + Environment.NewLine +
                "BEGIN" + Environment.NewLine + "\t-- Insert statements for procedure here" + Environment.NewLine + "END;" + Environment.NewLine;
        }

        public override string sqlFunctionCreateTemplate()
        {
            return "CREATE FUNCTION <function_name>(<param1> <data_type>)" + Environment.NewLine +
                "RETURNS <return_type> DETERMINISTIC" + Environment.NewLine + "BEGIN" + Environment.NewLine +
                "\tRETURN <value>;" + Environment.NewLine + "END;" + Environment.NewLine;
        }

        /// <summary>
        /// Each &lt;… | …&gt; group offers choices, of which one is kept.
        /// </summary>
        public override string sqlTriggerCreateTemplate()
        {
            return "CREATE TRIGGER <trigger_name>" + Environment.NewLine +
                "<BEFORE | AFTER> <INSERT | UPDATE | DELETE> ON <table_name>" + Environment.NewLine +
                "FOR EACH ROW" + Environment.NewLine + "BEGIN" + Environment.NewLine + "\t-- Insert statements for trigger here" + Environment.NewLine + "END;" + Environment.NewLine;
        }

        public override string sqlIndexCreateTemplate()
        {
            // Square brackets mark optional parts, and [ ,...n ] stands for further columns.
            return "CREATE [ UNIQUE ] INDEX <index_name>" + Environment.NewLine +
                "ON <table_name> ( <column_name> [ ASC | DESC ] [ ,...n ] );" + Environment.NewLine;
        }
        #endregion
    }
}

/*
 * Adapts the generic schema reader to PostgreSQL by querying its system catalogs and
 * information_schema. LoadStructureInfo runs the base loader, moves schema public objects from the
 * system lists to the user lists, then loads routines, triggers and further catalog details, each
 * step catching its own exception. The sql* overrides build statement text: definitions come from
 * PostgreSQL's pg_get_*def functions, while renames, drops and column changes are put together
 * from the names passed in. Values reach the catalog queries through the '?' placeholders that
 * Select takes after the query text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for PostgreSQL: the generic loaders read tables, views, columns and
    /// indexes; routines, triggers and every script come from PostgreSQL's own catalog.
    /// </summary>
    public class DBSchema_POSTGRE : DBSchema_GENERIC
    {
        public DBSchema_POSTGRE(DatabaseAccess DBAxs)
            : base(DBAxs)
        {
        }

        #region Structure
        /// <summary>
        /// User objects live in schema public, which DBUtils counts as system; PostgreSQL's own
        /// schemas (pg_catalog, information_schema) stay system.
        /// </summary>
        public override bool LoadStructureInfo(DBStructure structure)
        {
            // The base loader must fill the lists first, or MovePublic finds nothing to move.
            base.LoadStructureInfo(structure);
            // Public objects are inserted at the front of the user lists, keeping the order the
            // base loader gave them.
            MovePublic(structure.SystemTables, structure.Tables);
            MovePublic(structure.SystemViews, structure.Views);
            // Each load has its own try, so an exception in one still lets the next run. A load
            // that fails part-way keeps whatever it had added before the exception.
            try { LoadRoutines(); }
            catch { } // Not critical
            try { LoadTriggers(); }
            catch { } // Not critical
            try { LoadCatalogDetails(structure.Tables, structure.Views); }
            catch { } // Not critical
            // True is returned even when one of the catalog loads failed.
            return true;
        }

        /// <summary>
        /// A type's name as the driver gives it ("varchar") with its declared modifier ("(40)").
        /// </summary>
        protected override string TypesQuery
        {
            get
            {
                // typname is the driver-level name ("varchar", "int4"). The regex pulls the
                // parenthesised modifier out of format_type: "character varying(40)" gives "(40)",
                // so the result is "varchar(40)". A type with no modifier gets '' from coalesce
                // and stays "int4". relkind r, v, m and p cover tables, views, materialized views
                // and partitioned tables. attnum > 0 skips system columns.
                return "SELECT n.nspname, c.relname, a.attname, t.typname || coalesce(substring(format_type(a.atttypid, a.atttypmod) from '\\(.*\\)'), '')" +
                    " FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace" +
                    " JOIN pg_type t ON t.oid = a.atttypid WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relkind IN ('r', 'v', 'm', 'p')" +
                    " AND n.nspname NOT IN ('pg_catalog', 'information_schema')";
            }
        }

        /// <summary>
        /// Each constraint gives one row per column. unnest WITH ORDINALITY numbers the columns of
        /// conkey, and ORDER BY u.ord keeps a composite key's column order. The LEFT JOINs keep a
        /// constraint whose conkey yields no column, with null column_name. For kinds other than
        /// 'f', confrelid matches no class, so ref_schema and ref_table are null. Only p, f, u and
        /// c pass the WHERE clause, so the ELSE branch only ever labels 'c'.
        /// </summary>
        protected override string KeysQuery
        {
            get
            {
                return "SELECT n.nspname AS table_schema, c.relname AS table_name, k.conname AS constraint_name," +
                    " CASE k.contype WHEN 'p' THEN 'PRIMARY KEY' WHEN 'f' THEN 'FOREIGN KEY' WHEN 'u' THEN 'UNIQUE' ELSE 'CHECK' END AS constraint_type," +
                    " a.attname AS column_name, rn.nspname AS ref_schema, r.relname AS ref_table, pg_get_constraintdef(k.oid) AS definition" +
                    " FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid JOIN pg_namespace n ON n.oid = c.relnamespace" +
                    " LEFT JOIN LATERAL unnest(k.conkey) WITH ORDINALITY AS u(attnum, ord) ON true" +
                    " LEFT JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = u.attnum" +
                    " LEFT JOIN pg_class r ON r.oid = k.confrelid LEFT JOIN pg_namespace rn ON rn.oid = r.relnamespace" +
                    " WHERE k.contype IN ('p', 'f', 'u', 'c') AND n.nspname NOT IN ('pg_catalog', 'information_schema')" +
                    " ORDER BY n.nspname, c.relname, k.conname, u.ord";
            }
        }

        /// <summary>
        /// The match on "public" is exact and case-sensitive.
        /// </summary>
        private static void MovePublic<T>(List<T> system, List<T> user) where T : DBBaseObject
        {
            // FindAll keeps the relative order, and InsertRange at 0 puts all public objects ahead
            // of those already in the user list.
            List<T> found = system.FindAll(o => o.Schema == "public");
            system.RemoveAll(o => o.Schema == "public");
            user.InsertRange(0, found);
        }

        /// <summary>
        /// Functions and procedures outside PostgreSQL's own schemas, with their parameters; a
        /// function's result is its return parameter. Routines in C or internal code cannot be scripted.
        /// </summary>
        private void LoadRoutines()
        {
            // Both lists are emptied first, so a repeated load does not add each routine twice.
            DBC.Procedures.Clear();
            DBC.Functions.Clear();
            // The LEFT JOIN gives a routine without parameters one row with null parameter
            // columns. ORDER BY specific_name keeps the rows of each overload together, and
            // ordinal_position keeps its parameters in declared order.
            DataTable dt = Select(
                "SELECT r.specific_name, r.routine_schema, r.routine_name, r.routine_type, r.data_type, r.external_language," +
                " p.parameter_name, p.parameter_mode, p.data_type AS parameter_type" +
                " FROM information_schema.routines r LEFT JOIN information_schema.parameters p" +
                " ON p.specific_schema = r.specific_schema AND p.specific_name = r.specific_name" +
                " WHERE r.routine_schema NOT IN ('pg_catalog', 'information_schema')" +
                " ORDER BY r.routine_schema, r.routine_name, r.specific_name, p.ordinal_position");
            // A new routine object is started each time specific_name changes. This relies on the
            // ORDER BY grouping each routine's rows together.
            string specific = null;
            List<DBParameter> parameters = null;
            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToString(dr["specific_name"]) != specific)
                {
                    specific = Convert.ToString(dr["specific_name"]);
                    // A null language converts to "" and so counts as not external. Both
                    // comparisons are made on the upper-cased text.
                    bool external = Convert.ToString(dr["external_language"]).ToUpper() == "C" || Convert.ToString(dr["external_language"]).ToUpper() == "INTERNAL";
                    // Any routine_type other than PROCEDURE, including null, is built as a
                    // function.
                    if (Convert.ToString(dr["routine_type"]) == "PROCEDURE")
                    {
                        DBProcedure proc = new DBProcedure { Schema = Convert.ToString(dr["routine_schema"]), Name = Convert.ToString(dr["routine_name"]), IsExternal = external };
                        DBC.Procedures.Add(proc);
                        parameters = proc.Parameters;
                    }
                    else
                    {
                        DBFunction func = new DBFunction { Schema = Convert.ToString(dr["routine_schema"]), Name = Convert.ToString(dr["routine_name"]), IsExternal = external };
                        // The return parameter goes in first, typed from the routine's data_type,
                        // for example "integer", so declared parameters follow it.
                        func.Parameters.Add(new DBParameter { Name = "Return", DataType = Convert.ToString(dr["data_type"]), IsReturn = true, IsOutput = true });
                        DBC.Functions.Add(func);
                        parameters = func.Parameters;
                    }
                }
                // The single row of a parameterless routine has a null mode. The routine is
                // already created, and only the parameter is skipped.
                if (dr["parameter_mode"] == DBNull.Value) continue;
                // Modes are IN, OUT or INOUT. Contains gives INOUT both flags: "INOUT" contains
                // "IN" and "OUT".
                string mode = Convert.ToString(dr["parameter_mode"]);
                parameters.Add(new DBParameter
                {
                    Name = Convert.ToString(dr["parameter_name"]),
                    DataType = Convert.ToString(dr["parameter_type"]),
                    IsInput = mode.Contains("IN"),
                    IsOutput = mode.Contains("OUT")
                });
            }
        }

        private void LoadTriggers()
        {
            // tgisinternal excludes triggers PostgreSQL creates itself, such as those enforcing
            // foreign keys. Sorting by tgname leaves each table's triggers in name order.
            DataTable dt = Select(
                "SELECT n.nspname, c.relname, t.tgname FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid" +
                " JOIN pg_namespace n ON n.oid = c.relnamespace WHERE NOT t.tgisinternal ORDER BY t.tgname");
            foreach (DataRow dr in dt.Rows)
            {
                string schema = Convert.ToString(dr["nspname"]), table = Convert.ToString(dr["relname"]);
                // The table is sought among user tables first, then system tables. A trigger whose
                // table is in neither list is not added.
                DBTable owner = DBC.Tables.Find(t => t.Schema == schema && t.Name == table)
                    ?? DBC.SystemTables.Find(t => t.Schema == schema && t.Name == table);
                if (owner != null)
                    owner.Triggers.Add(new DBTrigger { Schema = schema, Name = Convert.ToString(dr["tgname"]), Type = "TRIGGER" });
            }
        }
        #endregion

        #region Class Generator
        /// <summary>
        /// The base list leaves out schema public with the system schemas; its tables and views
        /// come first here.
        /// </summary>
        public override List<ClassGenObject> GetClassGenObjectList()
        {
            List<ClassGenObject> list = base.GetClassGenObjectList();
            List<ClassGenObject> user = new List<ClassGenObject>();
            // 'BASE TABLE' sorts before 'VIEW', so tables come before views. Any table_type other
            // than VIEW becomes a Table.
            foreach (DataRow dr in Select("SELECT table_name, table_type FROM information_schema.tables WHERE table_schema = 'public'" +
                " ORDER BY table_type, table_name").Rows)
                user.Add(new ClassGenObject { Schema = "public", Name = Convert.ToString(dr[0]),
                    Type = Convert.ToString(dr[1]) == "VIEW" ? ClassGenObjectType.View : ClassGenObjectType.Table });
            // The public objects go ahead of everything the base list returned.
            list.InsertRange(0, user);
            return list;
        }
        #endregion

        #region Column Statements
        /// <summary>
        /// One statement per column that sets its type and its nullability.
        /// </summary>
        public override List<string> sqlColumnModify(string table, DBColumn[] columns)
        {
            // Type and nullability are set by one ALTER TABLE with two actions. A null IsNullable
            // counts as false and gives SET NOT NULL. For a nullable column name of varchar(40) on
            // t: "ALTER TABLE t ALTER COLUMN name TYPE varchar(40), ALTER COLUMN name DROP NOT
            // NULL;".
            List<string> list = new List<string>();
            foreach (DBColumn col in columns)
                list.Add("ALTER TABLE " + table + " ALTER COLUMN " + col.Name + " TYPE " + col.DataTypeDisplay +
                    ", ALTER COLUMN " + col.Name + ((col.IsNullable ?? false) ? " DROP NOT NULL;" : " SET NOT NULL;"));
            return list;
        }

        public override string sqlColumnRename(string table, DBColumn origCol, DBColumn newCol)
        {
            return "ALTER TABLE " + table + " RENAME COLUMN " + origCol.Name + " TO " + newCol.Name + ";";
        }
        #endregion

        #region Definitions
        /// <summary>
        /// CREATE TABLE from the catalog: columns with their types, defaults and nullability, then
        /// the primary key.
        /// </summary>
        public override string sqlTableDefinition(string schema, string table)
        {
            // The qualified name is cast with ?::regclass in both queries, so PostgreSQL resolves
            // it by its own identifier rules.
            string name = DBUtils.BuldQualifiedName(schema, table);
            List<string> lines = new List<string>();
            foreach (DataRow dr in Select(
                "SELECT a.attname, format_type(a.atttypid, a.atttypmod) AS type, pg_get_expr(d.adbin, d.adrelid) AS def, a.attnotnull::int AS notnull" +
                " FROM pg_attribute a LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum" +
                " WHERE a.attrelid = ?::regclass AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", name).Rows)
            {
                // format_type gives the full SQL type, such as "character varying(40)". Each
                // column line is indented with a tab.
                StringBuilder col = new StringBuilder("\t" + dr["attname"] + " " + dr["type"]);
                // pg_get_expr renders the stored default as SQL text, such as a nextval call for a
                // serial column.
                if (dr["def"] != DBNull.Value) col.Append(" DEFAULT ").Append(dr["def"]);
                // attnotnull is cast to int in the query, so 1 here means NOT NULL.
                if (Convert.ToInt32(dr["notnull"]) == 1) col.Append(" NOT NULL");
                lines.Add(col.ToString());
            }
            // Only the primary key (contype 'p') is scripted. pg_get_constraintdef gives text such
            // as "PRIMARY KEY (id)".
            foreach (DataRow dr in Select(
                "SELECT conname, pg_get_constraintdef(oid) AS def FROM pg_constraint WHERE conrelid = ?::regclass AND contype = 'p'", name).Rows)
                lines.Add("\tCONSTRAINT " + dr["conname"] + " " + dr["def"]);
            // The list is empty only when neither a live column nor a primary key was found.
            if (lines.Count == 0)
                throw new Exception("Table " + name + " not found.");
            // For two columns this gives "CREATE TABLE s.t (", the lines joined by ",", then ");",
            // each on its own line.
            return "CREATE TABLE " + name + " (" + Environment.NewLine + string.Join("," + Environment.NewLine, lines.ToArray()) +
                Environment.NewLine + ");" + Environment.NewLine;
        }

        public override string sqlViewDefinition(string schema, string view)
        {
            string name = DBUtils.BuldQualifiedName(schema, view);
            // pg_get_viewdef with pretty set to true returns only the SELECT body, so the CREATE
            // OR REPLACE VIEW header is added here.
            return "CREATE OR REPLACE VIEW " + name + " AS" + Environment.NewLine +
                Convert.ToString(Select("SELECT pg_get_viewdef(?::regclass, true)", name).Rows[0][0]) + Environment.NewLine;
        }

        public override string sqlFunctionDefinition(string schema, string function)
        {
            return RoutineDefinition(schema, function);
        }

        public override string sqlProcedureDefinition(string schema, string procedure)
        {
            return RoutineDefinition(schema, procedure);
        }

        /// <summary>
        /// All overloads sharing the name match, so each full definition is appended in turn.
        /// Trailing whitespace is trimmed and ";" ends the line. With no match the result is "". A
        /// null schema means public.
        /// </summary>
        private string RoutineDefinition(string schema, string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in Select(
                "SELECT pg_get_functiondef(p.oid) FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace" +
                " WHERE n.nspname = ? AND p.proname = ?", schema ?? "public", name).Rows)
                sb.Append(Convert.ToString(dr[0]).TrimEnd()).AppendLine(";");
            return sb.ToString();
        }

        public override string sqlTriggerDefinition(string schema, string trigger)
        {
            // Trigger names are unique per table, not per schema, so several rows can match and
            // the first is taken. With no match, Rows[0] throws.
            return Convert.ToString(Select(
                "SELECT pg_get_triggerdef(t.oid, true) FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid" +
                " JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = ? AND t.tgname = ? AND NOT t.tgisinternal",
                schema ?? "public", trigger).Rows[0][0]) + ";" + Environment.NewLine;
        }

        public override string sqlIndexDefinition(string idxName)
        {
            // The index name is resolved as a regclass, so an unqualified name follows the
            // session's search_path.
            return Convert.ToString(Select("SELECT pg_get_indexdef(?::regclass)", idxName).Rows[0][0]) + ";" + Environment.NewLine;
        }
        #endregion

        #region Drops and Renames
        /// <summary>
        /// A trigger is dropped and renamed on its table, which the catalog names.
        /// </summary>
        public override string sqlTriggerDrop(string schema, string trigger)
        {
            // PostgreSQL's DROP TRIGGER needs the table, given here as "schema.table" from the
            // catalog.
            return "DROP TRIGGER " + trigger + " ON " + TriggerTable(schema, trigger) + ";";
        }

        public override List<string> sqlTriggerRename(string origName, string newName)
        {
            string schema, trigger, newSchema, newTrigger;
            // Both names are split, but newSchema is not used, since a trigger is renamed on its
            // table. "s.trg" to "s.trg2" gives "ALTER TRIGGER trg ON s.tab RENAME TO trg2;".
            DBUtils.SplitNameToSchemaName(origName, out schema, out trigger);
            DBUtils.SplitNameToSchemaName(newName, out newSchema, out newTrigger);
            return new List<string> { "ALTER TRIGGER " + trigger + " ON " + TriggerTable(schema, trigger) + " RENAME TO " + newTrigger + ";" };
        }

        private string TriggerTable(string schema, string trigger)
        {
            // Takes the first matching trigger's table. When none matches, Rows[0] throws.
            DataRow dr = Select(
                "SELECT n.nspname, c.relname FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid" +
                " JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = ? AND t.tgname = ? AND NOT t.tgisinternal",
                schema ?? "public", trigger).Rows[0];
            return dr["nspname"] + "." + dr["relname"];
        }

        public override List<string> sqlTableRename(string origName, string newName)
        {
            return Rename("TABLE", origName, newName);
        }

        public override List<string> sqlViewRename(string origName, string newName)
        {
            return Rename("VIEW", origName, newName);
        }

        /// <summary>
        /// PostgreSQL needs no argument list where the routine's name is unique in its schema.
        /// </summary>
        public override List<string> sqlFunctionRename(string origName, string newName)
        {
            return Rename("FUNCTION", origName, newName);
        }

        public override List<string> sqlProcedureRename(string origName, string newName)
        {
            return Rename("PROCEDURE", origName, newName);
        }

        private static List<string> Rename(string kind, string origName, string newName)
        {
            string newSchema, name;
            // Only the name part of newName is used, and origName goes in whole. "public.orders"
            // to "sales.old" gives "ALTER TABLE public.orders RENAME TO old;", which leaves the
            // object in its own schema.
            DBUtils.SplitNameToSchemaName(newName, out newSchema, out name);
            return new List<string> { "ALTER " + kind + " " + origName + " RENAME TO " + name + ";" };
        }
        #endregion

        #region Execute and Select
        public override string sqlProcedureExecute(string schema, string procedure, List<DBParameter> paramList)
        {
            return CallStatement(schema, procedure, paramList);
        }
        #endregion

        #region Templates
        public override string sqlViewCreateTemplate()
        {
            // Angle-bracketed parts are placeholders for the user to replace before running.
            return "CREATE VIEW <schema_name>.<view_name> AS" + Environment.NewLine +
                "SELECT <columns>" + Environment.NewLine + "FROM <table_name>;" + Environment.NewLine;
        }

        public override string sqlProcedureCreateTemplate()
        {
            // The procedure and function templates use plpgsql bodies quoted with $$, so
            // semicolons inside the body do not end the statement.
            return "CREATE PROCEDURE <schema_name>.<procedure_name>(<param1> <data_type>, <param2> <data_type>)" + Environment.NewLine +
                "LANGUAGE plpgsql" + Environment.NewLine + "AS $$" + Environment.NewLine + "BEGIN" + Environment.NewLine +
                "\t-- Insert statements for procedure here" + Environment.NewLine + "END;" + Environment.NewLine + "$$;" + Environment.NewLine;
        }

        public override string sqlFunctionCreateTemplate()
        {
            return "CREATE FUNCTION <schema_name>.<function_name>(<param1> <data_type>)" + Environment.NewLine +
                "RETURNS <return_type>" + Environment.NewLine + "LANGUAGE plpgsql" + Environment.NewLine + "AS $$" + Environment.NewLine +
                "BEGIN" + Environment.NewLine + "\tRETURN <value>;" + Environment.NewLine + "END;" + Environment.NewLine + "$$;" + Environment.NewLine;
        }

        public override string sqlTriggerCreateTemplate()
        {
            return "CREATE TRIGGER <trigger_name>" + Environment.NewLine +
                "\t<BEFORE | AFTER> <INSERT | UPDATE | DELETE> ON <schema_name>.<table_name>" + Environment.NewLine +
                "\tFOR EACH ROW EXECUTE FUNCTION <schema_name>.<trigger_function>();" + Environment.NewLine;
        }

        public override string sqlIndexCreateTemplate()
        {
            return "CREATE [ UNIQUE ] INDEX <index_name>" + Environment.NewLine +
                "ON <schema_name>.<table_name> ( <column_name> [ ASC | DESC ] [ ,...n ] );" + Environment.NewLine;
        }
        #endregion
    }
}

/*
 * Builds SQL Server scripts for browsing and editing a database's structure from the sys catalog
 * views. After the generic load it adds catalog details, and it supplies a keys query that the
 * generic code reads. Views, procedures, functions and triggers all get their definitions from one
 * OBJECT_DEFINITION lookup. Their alters reuse that text with ALTER in place of CREATE, so every
 * alter reads the live definition again. Names sent to queries go as ? parameters, while names
 * placed inside sp_rename strings have their quotes doubled by Literal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for SQL Server: the generic loaders read the structure (they split
    /// the "name;1" procedure names and read the function type codes); definitions come from SQL
    /// Server's catalog, and every script runs as one batch, with no GO.
    /// </summary>
    public class DBSchema_MSSQL : DBSchema_GENERIC
    {
        public DBSchema_MSSQL(DatabaseAccess DBAxs)
            : base(DBAxs)
        {
        }

        #region Structure
        /// <summary>
        /// Runs the generic load first, then LoadCatalogDetails over the resulting tables and
        /// views. Any exception in that second step is swallowed and true is returned either way,
        /// so the structure from the first step is kept.
        /// </summary>
        public override bool LoadStructureInfo(DBStructure structure)
        {
            base.LoadStructureInfo(structure);
            try { LoadCatalogDetails(structure.Tables, structure.Views); }
            catch { } // Not critical
            return true;
        }

        /// <summary>
        /// Primary and unique keys with their index's columns, foreign keys with their columns and
        /// referenced table, and check constraints with their text.
        /// </summary>
        protected override string KeysQuery
        {
            get
            {
                // The three UNION ALL branches share nine columns, padded with NULLs, and the
                // ORDER BY uses the first branch's aliases. ord keeps the column order:
                // key_ordinal for keys, constraint_column_id for foreign keys, and 0 for checks,
                // which have no columns. A key_constraints type other than PK shows as UNIQUE. For
                // example, a primary key on (OrderId, LineNo) gives two rows with ord 1 and 2.
                return "SELECT SCHEMA_NAME(t.schema_id) AS table_schema, t.name AS table_name, k.name AS constraint_name," +
                    " CASE k.type WHEN 'PK' THEN 'PRIMARY KEY' ELSE 'UNIQUE' END AS constraint_type, c.name AS column_name," +
                    " NULL AS ref_schema, NULL AS ref_table, NULL AS definition, ic.key_ordinal AS ord" +
                    " FROM sys.key_constraints k JOIN sys.tables t ON t.object_id = k.parent_object_id" +
                    " JOIN sys.index_columns ic ON ic.object_id = k.parent_object_id AND ic.index_id = k.unique_index_id" +
                    " JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id" +
                    " UNION ALL SELECT SCHEMA_NAME(t.schema_id), t.name, f.name, 'FOREIGN KEY', c.name, SCHEMA_NAME(r.schema_id), r.name, NULL, fc.constraint_column_id" +
                    " FROM sys.foreign_keys f JOIN sys.tables t ON t.object_id = f.parent_object_id JOIN sys.tables r ON r.object_id = f.referenced_object_id" +
                    " JOIN sys.foreign_key_columns fc ON fc.constraint_object_id = f.object_id" +
                    " JOIN sys.columns c ON c.object_id = fc.parent_object_id AND c.column_id = fc.parent_column_id" +
                    " UNION ALL SELECT SCHEMA_NAME(t.schema_id), t.name, k.name, 'CHECK', NULL, NULL, NULL, 'CHECK ' + k.definition, 0" +
                    " FROM sys.check_constraints k JOIN sys.tables t ON t.object_id = k.parent_object_id" +
                    " ORDER BY table_schema, table_name, constraint_name, ord";
            }
        }
        #endregion

        #region Column Statements
        /// <summary>
        /// One ALTER COLUMN per column, each restating the type. A null IsNullable counts as false,
        /// so unknown nullability writes NOT NULL.
        /// </summary>
        public override List<string> sqlColumnModify(string table, DBColumn[] columns)
        {
            List<string> list = new List<string>();
            foreach (DBColumn col in columns)
                list.Add("ALTER TABLE " + table + " ALTER COLUMN " + col.Name + " " + col.DataTypeDisplay + ((col.IsNullable ?? false) ? " NULL;" : " NOT NULL;"));
            return list;
        }

        public override string sqlColumnRename(string table, DBColumn origCol, DBColumn newCol)
        {
            // sp_rename takes 'table.column' and the bare new name. Both pass through Literal, so
            // a name such as O'Hara is written O''Hara inside the literal.
            return "EXEC sp_rename '" + Literal(table + "." + origCol.Name) + "', '" + Literal(newCol.Name) + "', 'COLUMN';";
        }
        #endregion

        #region Definitions
        /// <summary>
        /// CREATE TABLE from the catalog: columns with their types, defaults and nullability, then
        /// the primary key.
        /// </summary>
        public override string sqlTableDefinition(string schema, string table)
        {
            string name = DBUtils.BuldQualifiedName(schema, table);
            List<string> lines = new List<string>();
            // One row per column in column_id order. The LEFT JOIN gives DBNull as definition for
            // columns with no default constraint.
            foreach (DataRow dr in Select(
                "SELECT c.name, TYPE_NAME(c.user_type_id) AS type, c.max_length, c.precision, c.scale, c.is_nullable, d.definition" +
                " FROM sys.columns c LEFT JOIN sys.default_constraints d ON d.object_id = c.default_object_id" +
                " WHERE c.object_id = OBJECT_ID(?) ORDER BY c.column_id", name).Rows)
            {
                string type = Convert.ToString(dr["type"]);
                int length = Convert.ToInt32(dr["max_length"]);
                // max_length is in bytes and is -1 for max. n-prefixed types store two bytes per
                // character, so nvarchar with max_length 100 becomes nvarchar(50), while varbinary
                // with -1 becomes varbinary(max). Types such as int or datetime get no suffix.
                if (type.EndsWith("char") || type.EndsWith("binary"))
                    type += "(" + (length == -1 ? "max" : (type.StartsWith("n") ? length / 2 : length).ToString()) + ")";
                else if (type == "decimal" || type == "numeric")
                    type += "(" + dr["precision"] + ", " + dr["scale"] + ")";
                StringBuilder col = new StringBuilder("\t" + dr["name"] + " " + type);
                if (dr["definition"] != DBNull.Value) col.Append(" DEFAULT ").Append(dr["definition"]);
                col.Append(Convert.ToBoolean(dr["is_nullable"]) ? " NULL" : " NOT NULL");
                lines.Add(col.ToString());
            }
            // No column rows means OBJECT_ID matched nothing, so the name is reported as not found
            // rather than returning an empty CREATE TABLE.
            if (lines.Count == 0)
                throw new Exception("Table " + name + " not found.");
            List<string> key = new List<string>();
            string keyName = null;
            // Primary key columns in key order. keyName is set again on every row, but all rows
            // share one name because a table has at most one primary key. With no key, keyName
            // stays null and no CONSTRAINT line is added.
            foreach (DataRow dr in Select(
                "SELECT k.name AS key_name, c.name FROM sys.key_constraints k" +
                " JOIN sys.index_columns ic ON ic.object_id = k.parent_object_id AND ic.index_id = k.unique_index_id" +
                " JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id" +
                " WHERE k.parent_object_id = OBJECT_ID(?) AND k.type = 'PK' ORDER BY ic.key_ordinal", name).Rows)
            {
                keyName = Convert.ToString(dr["key_name"]);
                key.Add(Convert.ToString(dr["name"]));
            }
            if (keyName != null)
                lines.Add("\tCONSTRAINT " + keyName + " PRIMARY KEY (" + string.Join(", ", key.ToArray()) + ")");
            // Lines are joined with a comma and newline, so the last line has no trailing comma.
            return "CREATE TABLE " + name + " (" + Environment.NewLine + string.Join("," + Environment.NewLine, lines.ToArray()) +
                Environment.NewLine + ");" + Environment.NewLine;
        }

        /// <summary>
        /// The view, procedure, function and trigger definitions all come through ModuleDefinition.
        /// </summary>
        public override string sqlViewDefinition(string schema, string view)
        {
            return ModuleDefinition(schema, view);
        }

        public override string sqlProcedureDefinition(string schema, string procedure)
        {
            return ModuleDefinition(schema, procedure);
        }

        public override string sqlFunctionDefinition(string schema, string function)
        {
            return ModuleDefinition(schema, function);
        }

        public override string sqlTriggerDefinition(string schema, string trigger)
        {
            return ModuleDefinition(schema, trigger);
        }

        /// <summary>
        /// The module text of a view, procedure, function or trigger as it was created.
        /// </summary>
        private string ModuleDefinition(string schema, string name)
        {
            // A SELECT with no FROM always returns one row, so Rows[0] exists. The value is NULL
            // when the name does not resolve or the module text cannot be read, and that case is
            // turned into an exception.
            object def = Select("SELECT OBJECT_DEFINITION(OBJECT_ID(?))", DBUtils.BuldQualifiedName(schema, name)).Rows[0][0];
            if (def == DBNull.Value)
                throw new Exception("No definition found for " + DBUtils.BuldQualifiedName(schema, name) + ".");
            return Convert.ToString(def);
        }

        public override string sqlIndexDefinition(string idxName)
        {
            // The index is found by name alone. is_included_column = 0 leaves out INCLUDE columns,
            // so only key columns appear, in key order.
            DataTable dt = Select(
                "SELECT SCHEMA_NAME(o.schema_id) AS schema_name, o.name AS table_name, i.is_unique, i.type_desc, c.name, ic.is_descending_key" +
                " FROM sys.indexes i JOIN sys.objects o ON o.object_id = i.object_id" +
                " JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id AND ic.is_included_column = 0" +
                " JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id" +
                " WHERE i.name = ? ORDER BY ic.key_ordinal", idxName);
            if (dt.Rows.Count == 0)
                throw new Exception("Index " + idxName + " not found.");
            List<string> cols = new List<string>();
            foreach (DataRow dr in dt.Rows)
                cols.Add(dr["name"] + (Convert.ToBoolean(dr["is_descending_key"]) ? " DESC" : " ASC"));
            // The first row supplies the table, uniqueness and type_desc. type_desc (for example
            // NONCLUSTERED) goes between UNIQUE and INDEX, giving e.g. CREATE UNIQUE NONCLUSTERED
            // INDEX IX_A ON dbo.Orders (Customer ASC, Placed DESC);
            DataRow first = dt.Rows[0];
            return "CREATE " + (Convert.ToBoolean(first["is_unique"]) ? "UNIQUE " : "") + first["type_desc"] + " INDEX " + idxName +
                " ON " + first["schema_name"] + "." + first["table_name"] + " (" + string.Join(", ", cols.ToArray()) + ");" + Environment.NewLine;
        }
        #endregion

        #region Alters, Drops and Renames
        /// <summary>
        /// CREATE must start its batch in SQL Server, so an alter is the definition with ALTER for
        /// CREATE rather than a drop before it.
        /// </summary>
        public override string sqlViewAlter(string schema, string view)
        {
            return DBUtils.ReplaceCreateWithAlter(sqlViewDefinition(schema, view));
        }

        public override string sqlProcedureAlter(string schema, string procedure)
        {
            return DBUtils.ReplaceCreateWithAlter(sqlProcedureDefinition(schema, procedure));
        }

        public override string sqlFunctionAlter(string schema, string function)
        {
            return DBUtils.ReplaceCreateWithAlter(sqlFunctionDefinition(schema, function));
        }

        public override string sqlTriggerAlter(string schema, string trigger)
        {
            return DBUtils.ReplaceCreateWithAlter(sqlTriggerDefinition(schema, trigger));
        }

        public override string sqlIndexDrop(string idxName)
        {
            // SQL Server's DROP INDEX needs the owning table, so its schema and name are looked
            // up. An unknown index name leaves no row, and Rows[0] throws.
            DataRow dr = Select("SELECT SCHEMA_NAME(o.schema_id), o.name FROM sys.indexes i JOIN sys.objects o ON o.object_id = i.object_id WHERE i.name = ?", idxName).Rows[0];
            return "DROP INDEX " + idxName + " ON " + dr[0] + "." + dr[1] + ";";
        }

        public override List<string> sqlTableRename(string origName, string newName)
        {
            // All five renames share Rename, since sp_rename accepts tables, views, procedures,
            // functions and triggers alike.
            return Rename(origName, newName);
        }

        public override List<string> sqlViewRename(string origName, string newName)
        {
            return Rename(origName, newName);
        }

        public override List<string> sqlProcedureRename(string origName, string newName)
        {
            return Rename(origName, newName);
        }

        public override List<string> sqlFunctionRename(string origName, string newName)
        {
            return Rename(origName, newName);
        }

        public override List<string> sqlTriggerRename(string origName, string newName)
        {
            return Rename(origName, newName);
        }

        /// <summary>
        /// sp_rename takes the new name without its schema; an object keeps its schema.
        /// </summary>
        private static List<string> Rename(string origName, string newName)
        {
            string newSchema, name;
            // Only the name part split off newName reaches sp_rename. origName goes in whole, so
            // it may carry its schema.
            DBUtils.SplitNameToSchemaName(newName, out newSchema, out name);
            return new List<string> { "EXEC sp_rename '" + Literal(origName) + "', '" + Literal(name) + "';" };
        }

        private static string Literal(string text)
        {
            // Doubling a single quote is how T-SQL escapes it inside a string literal. This is
            // applied only to text placed between quotes here.
            return text.Replace("'", "''");
        }
        #endregion

        #region Execute
        /// <summary>
        /// EXECUTE with each parameter named, its value a placeholder such as &lt;@id,int&gt;; output
        /// parameters are marked OUTPUT.
        /// </summary>
        public override string sqlProcedureExecute(string schema, string procedure, List<DBParameter> paramList)
        {
            List<string> args = new List<string>();
            // The return value is skipped because it cannot be passed as an argument. Each other
            // parameter becomes, for example, @id = <@id,int>, and an output one such as @total =
            // <@total,money> OUTPUT.
            foreach (DBParameter param in paramList)
                if (!param.IsReturn)
                    args.Add(param.Name + " = <" + param.Name + "," + param.DataTypeDisplay + ">" + (param.IsOutput ? " OUTPUT" : ""));
            // A space follows the name only when there are arguments, so a procedure with none
            // gives EXECUTE dbo.P;
            return "EXECUTE " + DBUtils.BuldQualifiedName(schema, procedure) + (args.Count > 0 ? " " : "") +
                string.Join(", ", args.ToArray()) + ";" + Environment.NewLine;
        }
        #endregion
    }
}

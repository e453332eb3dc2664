/*
 * An abstract base for database-specific schema handlers. It builds SQL text for adding, dropping,
 * altering and renaming tables, views, indexes, triggers, procedures and functions, and it reads
 * table, view and column metadata through the shared connection wrapper _DBAxs. In the base, the
 * definition methods return notice strings, so the alter and rename builders only give real SQL
 * once a subclass overrides the matching definition method. GetClassGenObjectList must run before
 * LoadClassGenObjectDetails, because it fills the column restriction slots that the detail loader
 * needs. ColNames is re-mapped to each schema table before any of that table's columns are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;
using System.Text;

namespace QUAVAREL.Database.Schema
{
    #region Class DBBaseSchema
    /// <summary>
    /// Database extended properties.
    /// </summary>
    public abstract class DBBaseSchema : IDBSchema
    {
        /// <summary>
        /// The connection wrapper used by GetDatabases, the class-generation metadata methods and
        /// Select. It is not assigned in this class, so it must be set before any of those calls.
        /// </summary>
        public DatabaseAccess _DBAxs;
        public DBStructure DBC;
        /// <summary>
        /// Created in the constructor. Each metadata step calls SetColumnNames with the schema
        /// table it has just fetched, then reads that table's rows through the mapped name
        /// properties.
        /// </summary>
        public ColumnNames ColNames;
        /// <summary>
        /// One slot per restriction row of the Columns collection, holding "SCHEMA", "TABLE" or
        /// null. It stays null until GetClassGenObjectList reaches its restrictions step, and
        /// LoadClassGenObjectDetails refuses to run while it is null.
        /// </summary>
        private string[] ColumnRestrictionsBASE;

        #region Abstract Methods
        /// <summary>
        /// Implemented per database to fill the given structure; the bool reports success to the
        /// caller.
        /// </summary>
        public abstract bool LoadStructureInfo(DBStructure structure);

        /// <summary>
        /// Implemented per database to look up one table by schema and table name.
        /// </summary>
        public abstract DBTable GetTable(string schema, string tablename);
        #endregion

        #region Constructor
        /// <summary>
        /// Creates ColNames here so the metadata methods can call SetColumnNames on it without a
        /// null check.
        /// </summary>
        public DBBaseSchema() 
        {
            ColNames = new ColumnNames();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Defaults to true, so nullable columns get an explicit NULL unless a subclass overrides
        /// the property to return false.
        /// </summary>
        private bool _IncludeNullInNulableColumns = true;
        public virtual bool IncludeNullInNulableColumns
        {
            get
            {
                return _IncludeNullInNulableColumns;
            }
        }
        #endregion

        #region Database Methods

        /// <summary>
        /// Get List of Databases
        /// </summary>
        public virtual List<string> GetDatabases()
        {
            // Starts empty, so a failure anywhere in the try block yields an empty list rather
            // than an exception.
            List<string> DBList = new List<string>();
            try
            {
                // The flag is raised before opening and lowered again in finally, whether or not
                // opening succeeded.
                _DBAxs.KeepConnectionOpen = true;
                _DBAxs.OpenConnection();
                // The list is always empty at this point, so it ends up with a single entry: the
                // database name of the opened connection.
                if (DBList.Count == 0)
                    DBList.Add(_DBAxs.CXN.Database);
            }
            catch (Exception)
            {
            }
            finally { _DBAxs.KeepConnectionOpen = false; }
            return DBList;
        }

        #endregion

        #region Table Related Return SQL Statements
        /// <summary>
        /// One ADD statement per column; a nullable column says NULL only where
        /// IncludeNullInNulableColumns asks for it.
        /// </summary>
        public virtual List<string> sqlColumnAdd(string table, DBColumn[] columns)
        {
            List<string> list = new List<string>();
            foreach (DBColumn col in columns)
            {
                // Nullability follows three cases. A null IsNullable counts as not nullable and
                // gives " NOT NULL". True gives " NULL" when IncludeNullInNulableColumns is true,
                // or nothing when it is false. For example, a nullable column Age of display type
                // int on table T, with the flag true, gives "ALTER TABLE T ADD Age int NULL;".
                string nullText = (col.IsNullable ?? false) ? (IncludeNullInNulableColumns ? " NULL" : "") : " NOT NULL";
                // Names are concatenated exactly as given, with no quoting, so the caller must
                // pass any schema prefix or delimiters it needs.
                list.Add("ALTER TABLE " + table + " ADD " + col.Name + " " + col.DataTypeDisplay + nullText + ";");
            }
            return list;
        }
        public virtual string sqlColumnDrop(string table, string column)
        {
            try
            {
                // Table and column are placed into the statement as given, with no quoting or
                // qualification.
                return "ALTER TABLE " + table + " DROP COLUMN " + column + ";";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public virtual List<string> sqlColumnModify(string table, DBColumn[] columns)
        {
            try
            {
                // The base always throws, so callers reach a working statement only through a
                // subclass override.
                throw new Exception("Column Modify Not Supported");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public virtual string sqlColumnRename(string table, DBColumn origCol, DBColumn newCol)
        {
            string origName = "";
            try
            {
                // In place of SQL, the base returns a notice string rather than throwing, unlike
                // sqlColumnModify.
                return "Column Rename Not Supported";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + origName);
            }
        }

        public virtual string sqlTableDefinition(string schema, string table)
        {
            string origName = "";
            try
            {
                // Returns a notice string in place of a definition until a subclass overrides it.
                return "Table Definition Not Supported";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + origName);
            }
        }

        public virtual string sqlTableDrop(string table)
        {
            try
            {
                // The table text is used verbatim, so a schema-qualified name must already be in
                // the argument.
                return "DROP TABLE " + table + ";";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public virtual string sqlTableTruncate(string table)
        {
            try
            {
                // Same pattern as sqlTableDrop: the name is inserted as given and the statement
                // ends with a semicolon.
                return "TRUNCATE TABLE " + table + ";";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public virtual List<string> sqlTableRename(string origName, string newName)
        {
            // Always throws in the base; a subclass has to supply rename support.
            throw new Exception("Table Rename Not Supported");
        }
        #endregion

        #region View Related Return SQL Statements

        /// <summary>
        /// Returns a notice string in the base. sqlViewAlter and sqlViewRename both embed this
        /// result, so they produce that notice until a subclass overrides this method.
        /// </summary>
        public virtual string sqlViewDefinition(string schema, string view)
        {
            try
            {
                return "View Definition Not Supported";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public virtual string sqlViewDrop(string view)
        {
            try
            {
                return "DROP VIEW " + view + ";";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The order is drop first, then a blank line, then the recreate text from
        /// sqlViewDefinition. The drop uses only the view argument, while the definition receives
        /// both schema and view.
        /// </summary>
        public virtual string sqlViewAlter(string schema, string view)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendLine(sqlViewDrop(view));
                sbSQL.AppendLine("");
                sbSQL.AppendLine(sqlViewDefinition(schema, view));
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public virtual List<string> sqlViewRename(string origName, string newName)
        {
            string origSchema; string origView;
            string newSchema; string newView;
            List<string> SQLCommands = new List<string>();
            try
            {
                // Both names are split into schema and object parts, so the definition can be
                // fetched by parts and the bare names are available as a fallback.
                DBUtils.SplitNameToSchemaName(origName, out origSchema, out origView);
                DBUtils.SplitNameToSchemaName(newName, out newSchema, out newView);

                // The full original name is replaced when it appears in the definition; otherwise
                // the bare view name is. For example, renaming "dbo.V1" to "dbo.V2" replaces
                // "dbo.V1" if present, else "V1" with "V2". Replace changes every occurrence, so
                // other text containing that substring changes too.
                string sqlDef = sqlViewDefinition(origSchema, origView);
                if (sqlDef.Contains(origName))
                    sqlDef = sqlDef.Replace(origName, newName);
                else
                    sqlDef = sqlDef.Replace(origView, newView);

                // Two commands come back in execution order: the drop of the old view, using the
                // unsplit original name, and then the edited definition.
                SQLCommands.Add(sqlViewDrop(origName));
                SQLCommands.Add(sqlDef);

                return SQLCommands;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a fill-in CREATE VIEW skeleton whose angle-bracket placeholders the user
        /// replaces.
        /// </summary>
        public virtual string sqlViewCreateTemplate()
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("-- Author:\t\t<Author_Name>");
                // Stamps the current local date, formatted year-month-day.
                sbSQL.Append("-- Create date:  ").AppendLine(System.DateTime.Now.ToString("yyyy-MM-dd"));
                sbSQL.AppendLine("-- Description:\t<Description>");
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("CREATE VIEW <View_Name> ");
                sbSQL.AppendLine("AS");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("    -- Insert SELECT statement for View here");
                sbSQL.AppendLine("");
            }
            catch { /* DO NOT THROW */}
            // Any exception while building is swallowed, so this always returns the text built so
            // far.
            return sbSQL.ToString();
        }
        #endregion

        #region Index Related Return SQL Statements
        /// <summary>
        /// Notice string in the base; a subclass override supplies a real index definition.
        /// </summary>
        public virtual string sqlIndexDefinition(string idxName)
        {
            try
            {
                return "Index Definition Not Supported";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public virtual string sqlIndexDrop(string idxName)
        {
            try
            {
                // The index name is used alone; any table part the target database needs must
                // already be in idxName.
                return "DROP INDEX " + idxName + ";";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns a bracketed syntax outline rather than runnable SQL; exceptions are swallowed as
        /// in the other templates.
        /// </summary>
        public virtual string sqlIndexCreateTemplate()
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendLine("CREATE [ UNIQUE ] [ CLUSTERED | NONCLUSTERED ] INDEX index_name");
                sbSQL.AppendLine("ON <table_name> ( <column_name> [ ASC | DESC ] [ ,...n ] )");
                sbSQL.AppendLine("");
            }
            catch { /* DO NOT THROW */}
            return sbSQL.ToString();
        }
        #endregion

        #region Trigger Related Return SQL Statements

        /// <summary>
        /// Notice string in the base; sqlTriggerAlter and sqlTriggerRename embed it until a
        /// subclass overrides this method.
        /// </summary>
        public virtual string sqlTriggerDefinition(string schema, string trigger)
        {
            try
            {
                return "Trigger Definition Not Supported";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public virtual string sqlTriggerDrop(string schema, string trigger)
        {
            try
            {
                // Schema and trigger are joined by DBUtils.BuldQualifiedName before being placed
                // after "DROP Trigger".
                return "DROP Trigger " + DBUtils.BuldQualifiedName(schema, trigger) + ";";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public virtual string sqlTriggerAlter(string schema, string trigger)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                string spName = DBUtils.BuldQualifiedName(schema, trigger);
                // Drop, blank line, then definition: the same shape as sqlViewAlter, except that
                // the drop here takes schema and trigger separately.
                sbSQL.AppendLine(sqlTriggerDrop(schema, trigger));
                sbSQL.AppendLine("");
                sbSQL.AppendLine(sqlTriggerDefinition(schema, trigger));
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public virtual List<string> sqlTriggerRename(string origName, string newName)
        {
            string origSchema; string origTrigger;
            string newSchema; string newTrigger;
            List<string> SQLCommands = new List<string>();
            try
            {
                DBUtils.SplitNameToSchemaName(origName, out origSchema, out origTrigger);
                DBUtils.SplitNameToSchemaName(newName, out newSchema, out newTrigger);

                string sqlDef = sqlTriggerDefinition(origSchema, origTrigger);
                // Same replacement rule as sqlViewRename: the full original name if the definition
                // contains it, otherwise every occurrence of the bare trigger name.
                if (sqlDef.Contains(origName))
                    sqlDef = sqlDef.Replace(origName, newName);
                else
                    sqlDef = sqlDef.Replace(origTrigger, newTrigger);

                // Unlike sqlViewRename, the drop is built from the split schema and name parts, so
                // it goes through BuldQualifiedName.
                SQLCommands.Add(sqlTriggerDrop(origSchema, origTrigger));
                SQLCommands.Add(sqlDef);

                return SQLCommands;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// CREATE TRIGGER skeleton with placeholders for schema, trigger, table and events, dated
        /// like the other templates.
        /// </summary>
        public virtual string sqlTriggerCreateTemplate()
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("-- Author:\t\t<Author_Name>");
                sbSQL.Append("-- Create date:  ").AppendLine(System.DateTime.Now.ToString("yyyy-MM-dd"));
                sbSQL.AppendLine("-- Description:\t<Description>");
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("CREATE TRIGGER <Schema_Name>.<Trigger_Name> ");
                sbSQL.AppendLine("   ON  <Schema_Name>.<Table_Name> ");
                sbSQL.AppendLine("   AFTER <INSERT,DELETE,UPDATE>");
                sbSQL.AppendLine("AS ");
                sbSQL.AppendLine("BEGIN");
                sbSQL.AppendLine("\t-- SET NOCOUNT ON added to prevent extra result sets from");
                sbSQL.AppendLine("\t-- interfering with SELECT statements.");
                sbSQL.AppendLine("\tSET NOCOUNT ON;");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("    -- Insert statements for trigger here");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("END;");
            }
            catch { /* DO NOT THROW */}
            return sbSQL.ToString();
        }
        #endregion

        #region Procedure Related Return SQL Statements

        /// <summary>
        /// Notice string in the base; sqlProcedureAlter and sqlProcedureRename embed it until it is
        /// overridden.
        /// </summary>
        public virtual string sqlProcedureDefinition(string schema, string procedure)
        {
            try
            {
                return "Procedure Definition Not Supported";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public virtual string sqlProcedureDrop(string schema, string procedure)
        {
            try
            {
                string spName = DBUtils.BuldQualifiedName(schema, procedure);
                return "DROP PROCEDURE " + spName + ";";
            }
            catch (Exception ex)
            {
                // Rethrows as a new Exception carrying only the original message text.
                throw new Exception(ex.Message);
            }
        }
        public virtual string sqlProcedureAlter(string schema, string procedure)
        {
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine(sqlProcedureDrop(schema, procedure));
                // Drop and definition follow each other with no blank line between them, unlike
                // the view, trigger and function alter builders.
                sbSQL.AppendLine(sqlProcedureDefinition(schema, procedure));
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public virtual List<string> sqlProcedureRename(string origName, string newName)
        {
            string origSchema; string origProc;
            string newSchema; string newProc;
            List<string> SQLCommands = new List<string>();
            try
            {
                DBUtils.SplitNameToSchemaName(origName, out origSchema, out origProc);
                DBUtils.SplitNameToSchemaName(newName, out newSchema, out newProc);

                string sqlDef = sqlProcedureDefinition(origSchema, origProc);
                // Same replacement rule as the view and trigger renames: the qualified original
                // name first, otherwise the bare procedure name.
                if (sqlDef.Contains(origName))
                    sqlDef = sqlDef.Replace(origName, newName);
                else
                    sqlDef = sqlDef.Replace(origProc, newProc);

                // Returns the drop built from the split parts, followed by the edited definition.
                SQLCommands.Add(sqlProcedureDrop(origSchema, origProc));
                SQLCommands.Add(sqlDef);

                return SQLCommands;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public virtual string sqlProcedureExecute(string schema, string procedure, List<DBParameter> paramList)
        {
            StringBuilder sbSQL = new StringBuilder();
            StringBuilder sbTmp = new StringBuilder();

            try
            {
                string spName = DBUtils.BuldQualifiedName(schema, procedure);

                foreach (DBParameter param in paramList)
                {
                    // Every parameter in paramList is listed, including any flagged IsReturn,
                    // unlike sqlFunctionSelect. A null paramList throws here.
                    sbTmp.Append("\t\t\t").Append(param.Name).Append(" = <VALUE>").AppendLine(",");
                }

                sbSQL.Append("EXECUTE " + spName).Append(" (");
                if (sbTmp.Length > 0)
                {
                    sbSQL.AppendLine("");
                    // Trim strips the leading tabs and trailing line break, then Trim(',') removes
                    // the final comma. For parameters @a and @b the result is "EXECUTE name (", a
                    // line break, "\t\t\t@a = <VALUE>,", a line break, "\t\t\t@b = <VALUE>", a
                    // line break and "\t\t)". With no parameters it is "EXECUTE name ();" followed
                    // by a line break, and only that case ends in a semicolon.
                    sbSQL.Append("\t\t\t").AppendLine(sbTmp.ToString().Trim().Trim(','));
                    sbSQL.Append("\t\t)");
                }
                else
                    sbSQL.AppendLine(");");

                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CREATE PROCEDURE skeleton with two sample parameters and a SELECT placeholder; the date
        /// stamp and swallowed exceptions match the other templates.
        /// </summary>
        public virtual string sqlProcedureCreateTemplate()
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("-- Author:\t\t<Author_Name>");
                sbSQL.Append("-- Create date:  ").AppendLine(System.DateTime.Now.ToString("yyyy-MM-dd"));
                sbSQL.AppendLine("-- Description:\t<Description>");
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("CREATE PROCEDURE <Procedure_Name> ");
                sbSQL.AppendLine("\t-- Add the parameters for the stored procedure here");
                sbSQL.AppendLine("\t<@Param1> <Datatype_For_Param1> = <Default_Value_For_Param1>, ");
                sbSQL.AppendLine("\t<@Param2> <Datatype_For_Param2> = <Default_Value_For_Param2>");
                sbSQL.AppendLine("AS");
                sbSQL.AppendLine("BEGIN");
                sbSQL.AppendLine("\t-- SET NOCOUNT ON added to prevent extra result sets from");
                sbSQL.AppendLine("\t-- interfering with SELECT statements.");
                sbSQL.AppendLine("\tSET NOCOUNT ON;");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("    -- Insert statements for procedure here");
                sbSQL.AppendLine("\tSELECT <@Param1, sysname, @p1>, <@Param2, sysname, @p2>");
                sbSQL.AppendLine("END;");
            }
            catch { /* DO NOT THROW */}
            return sbSQL.ToString();
        }
        #endregion

        #region Function Related Return SQL Statements

        /// <summary>
        /// Notice string in the base; sqlFunctionAlter and sqlFunctionRename embed it until it is
        /// overridden.
        /// </summary>
        public virtual string sqlFunctionDefinition(string schema, string function)
        {
            try
            {
                return "Function Definition Not Supported";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public virtual string sqlFunctionDrop(string schema, string function)
        {
            try
            {
                // The function name is qualified through DBUtils.BuldQualifiedName, as in the
                // trigger and procedure drops.
                return "DROP FUNCTION " + DBUtils.BuldQualifiedName(schema, function) + ";";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public virtual string sqlFunctionAlter(string schema, string function)
        {
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                // The chained AppendLine() adds an empty line between the drop and the definition.
                sbSQL.AppendLine(sqlFunctionDrop(schema, function)).AppendLine();
                sbSQL.AppendLine(sqlFunctionDefinition(schema, function));
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public virtual List<string> sqlFunctionRename(string origName, string newName)
        {
            string origSchema; string origFnc;
            string newSchema; string newFnc;
            List<string> SQLCommands = new List<string>();
            try
            {
                DBUtils.SplitNameToSchemaName(origName, out origSchema, out origFnc);
                DBUtils.SplitNameToSchemaName(newName, out newSchema, out newFnc);

                string sqlDef = sqlFunctionDefinition(origSchema, origFnc);
                // The qualified original name is preferred; otherwise every occurrence of the bare
                // function name in the definition is replaced.
                if (sqlDef.Contains(origName))
                    sqlDef = sqlDef.Replace(origName, newName);
                else
                    sqlDef = sqlDef.Replace(origFnc, newFnc);

                // Returns the drop of the old function, built from its parts, followed by the
                // edited definition.
                SQLCommands.Add(sqlFunctionDrop(origSchema, origFnc));
                SQLCommands.Add(sqlDef);

                return SQLCommands;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public virtual string sqlFunctionSelect(string schema, string function, List<DBParameter> paramList)
        {
            StringBuilder sbSQL = new StringBuilder();
            StringBuilder sbTmp = new StringBuilder();
            StringBuilder sbRTN = new StringBuilder();

            try
            {
                string spName = DBUtils.BuldQualifiedName(schema, function);

                sbSQL.Append("SELECT " + spName).Append("(");

                foreach (DBParameter param in paramList)
                {
                    // Return-value parameters are skipped, since only inputs go in the call's
                    // argument list.
                    if (!param.IsReturn)
                    {
                        // Each input becomes a placeholder of the form "<name,type>". For example,
                        // @id of display type int gives "<@id,int>".
                        sbRTN.Append("\t\t\t<").Append(param.Name).Append(",").Append(param.DataTypeDisplay).AppendLine(">,");
                    }
                }

                if (sbRTN.Length > 0)
                {
                    sbSQL.AppendLine("");
                    // Same trimming as sqlProcedureExecute. Here the closing "\t\t)" is followed
                    // by a line break, and neither branch's result ends in a semicolon after a
                    // parenthesis with arguments.
                    sbSQL.Append("\t\t\t").AppendLine(sbRTN.ToString().Trim().Trim(',')).AppendLine("\t\t)");
                }
                else
                    sbSQL.AppendLine(");");

                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CREATE FUNCTION skeleton with a parameter, a return type, a result variable and a RETURN
        /// placeholder.
        /// </summary>
        public virtual string sqlFunctionCreateTemplate()
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("-- Author:\t\t<Author_Name>");
                sbSQL.Append("-- Create date:  ").AppendLine(System.DateTime.Now.ToString("yyyy-MM-dd"));
                sbSQL.AppendLine("-- Description:\t<Description>");
                sbSQL.AppendLine("-- =============================================");
                sbSQL.AppendLine("CREATE FUNCTION <Function_Name> ");
                sbSQL.AppendLine("(");
                sbSQL.AppendLine("\t-- Add the parameters for the function here");
                sbSQL.AppendLine("\t<@Param1> <Data_Type_For_Param1>");
                sbSQL.AppendLine(")");
                sbSQL.AppendLine("RETURNS <Function_Data_Type>");
                sbSQL.AppendLine("AS");
                sbSQL.AppendLine("BEGIN");
                sbSQL.AppendLine("\t-- Declare the return variable here");
                sbSQL.AppendLine("\tDECLARE <@Result> <Function_Data_Type>");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("\t-- Add the SQL statements to compute the return value here");
                sbSQL.AppendLine("\tSELECT <@Result> = <@Param1>");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("\t-- Return the result of the function");
                sbSQL.AppendLine("\tRETURN <@Result>");
                sbSQL.AppendLine("");
                sbSQL.AppendLine("END;");
            }
            catch { /* DO NOT THROW */}
            return sbSQL.ToString();
        }
        #endregion

        #region SQL ClassGen Related Object Meta Data for Table/View and Column List
        /// <summary>
        /// Information schema views in most Microsoft SQL Server 2000 databases
        /// so we are using default DataTable method types.
        /// </summary>
        public virtual List<ClassGenObject> GetClassGenObjectList()
        {
            // Three independent steps follow (tables, views, column restrictions). Each one
            // catches its own exception, so a failure in one step does not stop the later steps,
            // and the list holds whatever the successful steps added.
            List<ClassGenObject> CGOList = new List<ClassGenObject>();

            ClassGenObject CO;
            DataTable schemaTable;
            DataRow schemaRow;
            Exception ERR;

            #region get tables and view
            try
            {
                schemaTable = _DBAxs.GetSchema("Tables");
                // The mapping is refreshed from this table's actual columns before Table_TableName
                // and Table_SchemaName are read.
                ColNames.SetColumnNames( ColNameTableType.Table, schemaTable);
                foreach (DataRow schemaRow2 in schemaTable.Rows)
                {
                    CO = new ClassGenObject();
                    CO.Name = Convert.ToString(schemaRow2[ColNames.Table_TableName]);
                    CO.Schema = Convert.ToString(schemaRow2[ColNames.Table_SchemaName]);
                    CO.Type = ClassGenObjectType.Table;
                    // Objects whose schema DBUtils.SchemaIndicatesSystem flags are left out of the
                    // list.
                    if (!DBUtils.SchemaIndicatesSystem(CO.Schema))
                        CGOList.Add(CO);
                }
            }
            catch (Exception exception) { ERR = exception; }
            #endregion get tables and view


            #region get View specific
            try
            {
                schemaTable = _DBAxs.GetSchema("Views");
                // The mapping is switched to the view schema table, so the View_ properties name
                // this table's columns.
                ColNames.SetColumnNames( ColNameTableType.View, schemaTable);
                foreach (DataRow schemaRow2 in schemaTable.Rows)
                {
                    CO = new ClassGenObject();
                    CO.Name = Convert.ToString(schemaRow2[ColNames.View_ViewName]);
                    CO.Schema = Convert.ToString(schemaRow2[ColNames.View_SchemaName]);
                    CO.Type = ClassGenObjectType.View;
                    if (!DBUtils.SchemaIndicatesSystem(CO.Schema))
                        CGOList.Add(CO);
                }
            }
            catch (Exception exception) { ERR = exception; }
            #endregion get View specific

            #region get Column restrictions
            try
            {
                schemaTable = _DBAxs.GetSchema("Restrictions");
                // The view is sorted on CollectionName so that FindRows can return only the
                // restriction rows that belong to the Columns collection.
                DataView dataView = new DataView(schemaTable, null,
                    "CollectionName", DataViewRowState.CurrentRows);
                DataRowView[] colRows = dataView.FindRows("Columns");

                // One slot per found row; the slot order is later reused as the order of the
                // restriction array passed to GetSchema("Columns").
                ColumnRestrictionsBASE = new string[colRows.Length];
                for (int i = 0; i < colRows.Length; i++)
                {
                    DataRowView colRow = colRows[i];
                    string name = Convert.ToString(colRow["RestrictionName"]);
                    // Matching compares each restriction's name with the table and schema column
                    // names that ColNames mapped in the first step. A restriction matching neither
                    // stays null, meaning no filter on that position.
                    if (name == ColNames.Table_SchemaName)
                    {
                        ColumnRestrictionsBASE[i] = "SCHEMA";
                    }
                    else if (name == ColNames.Table_TableName)
                    {
                        ColumnRestrictionsBASE[i] = "TABLE";
                    }
                    else
                    {
                        ColumnRestrictionsBASE[i] = null;
                    }
                }
            }
            catch (Exception exception) { ERR = exception; }
            #endregion get Column restrictions

            return CGOList;
        }

        /// <summary>
        /// Information schema views in most Microsoft SQL Server 2000 databases
        /// so we are using default DataTable method types.
        /// </summary>
        public virtual void LoadClassGenObjectDetails(ref ClassGenObject CO)
        {
            try
            {
                if (ColumnRestrictionsBASE == null)
                {
                    throw new Exception("Restrictions are null.");
                }

                string psIsNullable;
                DataTable schemaTable;
                DBColumn col;
                object oTmp;

                // The slot markers become actual values. For example, markers [null, "SCHEMA",
                // "TABLE", null] with CO "dbo.Orders" give [null, "dbo", "Orders", null]; a null
                // entry leaves that position unfiltered.
                string[] szColRestrictions = new string[ColumnRestrictionsBASE.Length];
                for (int i = 0; i < ColumnRestrictionsBASE.Length; i++)
                {
                    // An empty schema (a database without schemas) is no filter, as in the loaders.
                    if (ColumnRestrictionsBASE[i] == "SCHEMA")
                        szColRestrictions[i] = string.IsNullOrEmpty(CO.Schema) ? null : CO.Schema;
                    else if (ColumnRestrictionsBASE[i] == "TABLE")
                        szColRestrictions[i] = CO.Name;
                    else
                        szColRestrictions[i] = null;
                }

                schemaTable = _DBAxs.GetSchema("Columns", szColRestrictions);
                // The mapping is switched to the Columns schema table before any Column_ property
                // is read.
                ColNames.SetColumnNames( ColNameTableType.Column, schemaTable);
                foreach (DataRow dataRow in schemaTable.Rows)
                {
                    col = new DBColumn();

                    col.Name = Convert.ToString(dataRow[ColNames.Column_ColumnName]).Trim();
                    col.DataType = Convert.ToString(dataRow[ColNames.Column_DataType]).Trim();

                    psIsNullable = Convert.ToString(dataRow[ColNames.Column_IsNullable]).Trim();
                    // Only the exact trimmed text "NO" makes a column non-nullable. "YES", an
                    // empty value or a lower-case "no" all count as nullable.
                    col.IsNullable = (psIsNullable == "NO" ? false : true);
                    oTmp = dataRow[ColNames.Column_DefaultValue];
                    // A database null default becomes a C# null, while any other value is kept as
                    // its string form.
                    col.DefaultValue = oTmp == DBNull.Value ? null : Convert.ToString(oTmp);
                    oTmp = dataRow[ColNames.Column_DataLength];
                    // A length that is DBNull becomes an empty int?; any other value goes through
                    // Convert.ToInt32, which throws on a non-numeric value.
                    col.DataLength = oTmp != DBNull.Value ? Convert.ToInt32(oTmp) : new Nullable<int>();

                    CO.Columns.Add(col);
                }
            }
            catch (Exception exception) { throw exception; }
        }
        #endregion SQL Property Related Table and View Meta Data

        #region Catalog Queries
        /// <summary>
        /// Runs a catalog query on the handler's connection and gives its rows. The values go in as
        /// parameters for the '?' markers, in order (named @p0, @p1... for SqlClient).
        /// </summary>
        protected DataTable Select(string sql, params object[] values)
        {
            // The connection is opened here and is not closed when this method returns.
            _DBAxs.OpenConnection();
            // Only a SqlClient connection gets named parameters; other providers keep the '?'
            // markers and bind parameters by position.
            bool named = _DBAxs.CXN is System.Data.SqlClient.SqlConnection;
            using (IDbCommand cmd = _DBAxs.CXN.CreateCommand())
            {
                for (int i = 0; i < values.Length; i++)
                {
                    IDbDataParameter param = cmd.CreateParameter();
                    // A null value is sent as DBNull.Value so that the provider receives a
                    // database null.
                    param.Value = values[i] ?? DBNull.Value;
                    if (named)
                    {
                        param.ParameterName = "@p" + i;
                        // Markers are replaced left to right, one per value. For example, "a=? AND
                        // b=?" with two values becomes "a=@p0 AND b=@p1". If there are fewer '?'
                        // than values, IndexOf returns -1 and Substring throws. A '?' inside a
                        // string literal would be replaced as well.
                        int at = sql.IndexOf('?');
                        sql = sql.Substring(0, at) + param.ParameterName + sql.Substring(at + 1);
                    }
                    cmd.Parameters.Add(param);
                }
                cmd.CommandText = sql;
                DataTable dt = new DataTable();
                // DataTable.Load reads every row into the table before the reader is disposed, so
                // the returned table does not depend on the open reader.
                using (IDataReader reader = cmd.ExecuteReader())
                    dt.Load(reader);
                return dt;
            }
        }
        #endregion

        #region For Keys and Indexes
        /// <summary>
        /// search for a known index by known name.
        /// </summary>
        /// <param name="IndexList">The List to search</param>
        /// <param name="szName">The Index name</param>
        /// <returns>matchingg index or null if not found</returns>
        public DBIndex GetIndexByName(List<DBIndex> IndexList, string szName)
        {
            try
            {
                // Linear scan that returns the first element whose name matches exactly, with
                // case-sensitive Equals. Later duplicates are never reached.
                foreach (DBIndex Idx in IndexList)
                {
                    // An element with a null Name throws here; the catch then returns null even if
                    // a later element would have matched. A null list also ends in null.
                    if (Idx.Name.Equals(szName))
                        return Idx;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// search for a known key by known name.
        /// </summary>
        /// <param name="IndexList">The List to search</param>
        /// <param name="szName">The Key name</param>
        /// <returns>matchingg index or null if not found</returns>
        public DBKey GetKeyByName(List<DBKey> IndexList, string szName)
        {
            try
            {
                // Same first-match search as GetIndexByName, applied to keys; any exception,
                // including from a null Name, yields null.
                foreach (DBKey Idx in IndexList)
                {
                    if (Idx.Name.Equals(szName))
                        return Idx;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// search for a known column by known name.
        /// </summary>
        /// <param name="p">Column name</param>
        /// <returns>matching column or null if not found</returns>
        public DBColumn GetColumnByName(List<DBColumn> ColList, string p)
        {
            try
            {
                // Exact, case-sensitive comparison of column names; the first match wins, and null
                // is returned when there is no match or an exception occurs.
                foreach (DBColumn col in ColList)
                {
                    if (col.Name.Equals(p))
                        return col;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        
        /// <summary>
        /// Same first-match search over triggers; a null list or a null trigger name ends the
        /// search with null.
        /// </summary>
        public DBTrigger GetTriggerByName(List<DBTrigger> list, string szName)
        {
            try
            {
                foreach (DBTrigger trig in list)
                {
                    if (trig.Name.Equals(szName))
                        return trig;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion
    }
    #endregion Class DBBaseSchema
}

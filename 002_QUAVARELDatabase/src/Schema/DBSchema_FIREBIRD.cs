/*
 * Reads database metadata through the GetSchema collections of the wrapped DatabaseAccess and
 * builds Firebird DDL text. LoadStructureInfo opens the connection, and CacheTables fills a
 * DataTable plus a sorted DataView for each collection. LoadTables, LoadViews and LoadProcedures
 * then walk those tables to fill the shared DBStructure. Along the way, LoadColumns, LoadIndexes
 * and LoadParameters look rows up by schema and name in the cached views, so CacheTables has to
 * run before any of them. The sql* methods build statement strings from their arguments, or from
 * Firebird system tables, and hand the rest to the base schema.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;

namespace QUAVAREL.Database.Schema
    {
    /// <summary>
    /// Summary description for Database Schema Extension for Firebird
    /// </summary>
    public class DBSchema_FIREBIRD : DBBaseSchema
        {
        /// <summary>
        /// Each schema collection is kept twice: the raw DataTable, and a DataView sorted on its
        /// lookup key so that FindRows can search it. Every call to CacheTables replaces both
        /// fields of a pair.
        /// </summary>
        DataTable DTTables;
        DataView DVTables;

        DataTable DTDataTypes;
        DataView DVDataTypes;

        DataTable DTViews;
        DataView DVViews;

        DataTable DTColumns;
        DataView DVColumns;

        DataTable DTRestrictions;
        DataView DVRestrictions;

        DataTable DTProcedures;
        DataView DVProcedures;

        DataTable DTProcedureParams;
        DataView DVProcedureParams;

        /// <summary>
        /// Restriction values for the "Indexes" collection, built on the first LoadIndexes call and
        /// reused later; only the schema and table slots are rewritten per call.
        /// </summary>
        string[] IdxRestrictions;

        /// <summary>
        /// Only stores the access object in the inherited _DBAxs; nothing is queried and no
        /// connection is opened until LoadStructureInfo or GetTable runs.
        /// </summary>
        public DBSchema_FIREBIRD(DatabaseAccess DBAxs)
            : base()
            {
            _DBAxs = DBAxs;
            }

        /// <summary>
        /// Always false for this schema; the column DDL built below matches this, adding only NOT
        /// NULL and never an explicit NULL for nullable columns.
        /// </summary>
        public override bool IncludeNullInNulableColumns
            {
            get { return false; }
            }

        /// <summary>
        /// Replaces the structure held in DBC with this database's tables, views, procedures and
        /// functions, and reports true even when parts fail to load.
        /// </summary>
        public override bool LoadStructureInfo(DBStructure structure)
            {
            DBC = structure;
            // The connection is opened here and left open, because every load step below issues
            // further queries through it.
            _DBAxs.OpenConnection();
            // Each step has its own try, so a failure in one still lets the later ones run; a
            // failed CacheTables leaves the cached views null or stale, and the steps that depend
            // on them then fail silently too.
            try { CacheTables(); }
            catch { }
            try { LoadTables(); }
            catch { }
            try { LoadViews(); }
            catch { }
            try { LoadProcedures(); }
            catch { }
            return true;
            }

        /// <summary>
        /// Return table schema for given table/view name
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public override DBTable GetTable(string schema, string tablename)
            {
            // Builds one table on demand without a full LoadStructureInfo. Any failure is
            // swallowed, so the caller gets the table with whatever columns and indexes loaded
            // before the error.
            DBTable table = null;
            try
                {
                table = new DBTable();
                table.Schema = schema;
                table.Name = tablename;
                // All schema collections are fetched again on every call, because LoadColumns
                // searches the cached views.
                CacheTables();
                LoadColumns(table);
                }
            catch (Exception ex)
                {
                }
            return table;
            }

        #region Schema Columns Commands

        /// <summary>
        /// Builds a single ALTER TABLE statement that holds one ADD clause per column. For a table
        /// T with a nullable A INTEGER and a non-null B VARCHAR(10), it yields "ALTER TABLE T ADD A
        /// INTEGER ," on one line, " ADD B VARCHAR(10) NOT NULL" on the next, and ";" last. The
        /// list always holds exactly one statement.
        /// </summary>
        public override List<string> sqlColumnAdd(string table,
                 DBColumn[] columns)
            {
            StringBuilder sb = new StringBuilder();
            StringBuilder clauses = new StringBuilder();
            List<string> list = new List<string>();
            try
                {
                sb.Append("ALTER TABLE ").Append(table);
                foreach (DBColumn col in columns)
                    {
                    // ALTER TABLE TABLE_NAME ADD COLUMN NAME
                    clauses.Append(" ADD ");
                    clauses.Append(col.Name);
                    clauses.Append(" " + col.DataTypeDisplay);
                    // Nullable columns get only a space; only non-nullable columns get a NOT NULL
                    // clause.
                    if (col.IsNullable == true) clauses.Append(" "); else clauses.Append(" NOT NULL");
                    clauses.Append(",");
                    clauses.Append(System.Environment.NewLine);
                    }
                // Trim drops the trailing newline first, so that Trim(',') can then strip the
                // comma left by the last clause; in the reverse order, the comma would survive.
                sb.Append(" ").Append(clauses.ToString().Trim().Trim(','));
                sb.Append(System.Environment.NewLine).Append(";");
                list.Add(sb.ToString());
                return list;
                }
            catch (Exception ex) { throw ex; }
            }

        /// <summary>
        /// Firebird accepts DROP followed directly by the column name; the table and column names
        /// are inserted as given, without quoting.
        /// </summary>
        public override string sqlColumnDrop(string table, string column)
            {
            try
                {
                // ALTER TABLE TABLE_NAME DROP COLUMN NAME
                return "ALTER TABLE " + table + " DROP " + column + ";";
                }
            catch (Exception ex) { throw ex; }
            }

        /// <summary>
        /// Unlike sqlColumnAdd, this returns one ALTER TABLE ... ALTER COLUMN statement per column,
        /// so the list has as many entries as the array. An empty array gives an empty list.
        /// </summary>
        public override List<string> sqlColumnModify(string table, 
                 DBColumn[] columns)
            {
            StringBuilder sb = new StringBuilder();
            StringBuilder clauses = new StringBuilder();
            List<string> list = new List<string>();
            try
                {
                foreach (DBColumn col in columns)
                    {
                    sb = new StringBuilder();
                    // ALTER TABLE TABLE_NAME ALTER COLUMN NAME TO NEW_NAME
                    sb.Append("ALTER TABLE ").Append(table);
                    sb.Append(" ALTER COLUMN ").Append(col.Name);
                    sb.Append(" " + col.DataTypeDisplay);
                    // Nullable columns get no clause here, so this statement only restates the
                    // type for them.
                    if (col.IsNullable != true) sb.Append(" NOT NULL");
                    sb.Append(";");
                    list.Add(sb.ToString());
                    }
                return list;
                }
            catch (Exception ex) { throw ex; }
            }

        /// <summary>
        /// Uses the Firebird form ALTER COLUMN old TO new; both DBColumn arguments enter the text
        /// through their string conversion.
        /// </summary>
        public override string sqlColumnRename(string table,
                 DBColumn origCol, DBColumn newCol)
            {
            StringBuilder sb = new StringBuilder();
            try
                {
                sb = new StringBuilder();
                // ALTER TABLE TABLE_NAME ALTER COLUMN NAME TO NEW_NAME
                sb.Append("ALTER TABLE ").Append(table);
                sb.Append(" ALTER COLUMN ").Append(origCol);
                sb.Append(" TO " + newCol);
                sb.Append(";");
                return sb.ToString();
                }
            catch (Exception ex) { throw ex; }
            }

        #endregion

        #region Schema Tables Commands

        public override string sqlTableDefinition(string schema, string table)
            {
            return base.sqlTableDefinition(schema, table);
            }

        /// <summary>
        /// Renames by updating the Firebird system tables directly rather than through DDL. The two
        /// statements are meant to run in list order: the relation row first, then its user field
        /// rows.
        /// </summary>
        public override List<string> sqlTableRename(string origName, string newName)
            {
            List<string> list = new List<string>();
            try
                {
                string orig, origSchema, nw, nwSchema;
                // Any schema prefix is split off and discarded, because RDB$RELATION_NAME holds
                // only the bare name.
                DBUtils.SplitNameToSchemaName(origName, out origSchema, out orig);
                DBUtils.SplitNameToSchemaName(newName, out nwSchema, out nw);

                // Both names pass through SqlLiteral, so embedded quotes are doubled inside the
                // string literal.
                list.Add( String.Format("UPDATE RDB$RELATIONS SET RDB$RELATION_NAME='{0}' where RDB$RELATION_NAME='{1}'", SqlLiteral(nw), SqlLiteral(orig)) );
                list.Add( String.Format("UPDATE RDB$RELATION_FIELDS SET RDB$RELATION_NAME='{0}' where RDB$RELATION_NAME='{1}' and RDB$SYSTEM_FLAG=0;", SqlLiteral(nw), SqlLiteral(orig)) );

                return list;
                }
            catch (Exception ex) { throw ex; }
            }

        #endregion

        #region Schema Views Commands

        //==================================================
        // DEFINE VIEW
        //==================================================
        public override string sqlViewDefinition(string schema, string view)
            {
            // Kept outside the try so that the catch can append the failing query text to the
            // error message.
            string sSQL = "";
            StringBuilder sb = new StringBuilder();
            try
                {
                // RDB$VIEW_SOURCE holds only the SELECT body of the view, so the CREATE VIEW
                // header is rebuilt around it below.
                sSQL = "SELECT RDB$VIEW_SOURCE " +
                       "FROM rdb$relations " +
                       "WHERE  RDB$RELATION_NAME = '" + SqlLiteral(view) + "'";

                DataRow dataRow;
                dataRow = _DBAxs.GetDatarow(sSQL);

                //Extract the DDL
                sb = new StringBuilder();
                sb.Append("CREATE VIEW ").AppendLine(view);
                sb.AppendLine("AS");
                // Convert.ToString turns a DBNull source into an empty string, so a view with no
                // stored source still yields a header and AS.
                sb.AppendLine(Convert.ToString(dataRow["RDB$VIEW_SOURCE"]).Trim());
                return sb.ToString();
                }
            catch (Exception ex)
                {
                // The rethrown exception carries the original message plus the SQL on a new line;
                // the original stack trace is not kept.
                throw new Exception(ex.Message + Environment.NewLine + sSQL);
                }
            }

        public override string sqlViewAlter(string schema, string view)
            {
            return base.sqlViewAlter(schema, view);
            }

        /// <summary>
        /// The angle-bracket names are placeholders for the user to replace; the text is not meant
        /// to run as it stands.
        /// </summary>
        public override string sqlViewCreateTemplate()
            {
            StringBuilder sb = new StringBuilder();
            try
                {
                //////////////////
                // CREATE VIEW
                //////////////////
                sb.AppendLine("CREATE VIEW <View_Name> ");
                sb.AppendLine("AS");
                sb.AppendLine("    -- Insert SELECT statement for View here");
                sb.AppendLine("");
                }
            catch { }
            return sb.ToString();
            }

        public override string sqlViewDrop(string view)
            {
            return base.sqlViewDrop(view);
            }

        public override List<string> sqlViewRename(string origName, string newName)
            {
            return base.sqlViewRename(origName, newName);
            }

        #endregion

        #region Schema Triggers Commands

        //==================================================
        // DEFINE TRIGGER
        //==================================================
        public override string sqlTriggerDefinition(string schema, string trigger)
            {
            // Returns the stored trigger source for one trigger name. Query errors are swallowed
            // by the inner catch, so the caller gets an empty or partial string instead of an
            // exception.
            string sSQL = "";
            StringBuilder sb = new StringBuilder();
            try
                {
                try
                    {
                    sSQL = "SELECT RDB$TRIGGER_NAME,\t" +
                                "RDB$RELATION_NAME,RDB$TRIGGER_SEQUENCE, " +
                                "RDB$TRIGGER_TYPE,RDB$TRIGGER_SOURCE,RDB$TRIGGER_INACTIVE  " +
                           "FROM RDB$TRIGGERS WHERE RDB$Trigger_name = '" + SqlLiteral(trigger) + "'";

                    DataTable dataRows;
                    dataRows = _DBAxs.GetDatatable(sSQL);
                    // The source of every matching row is joined with no separator; a missing
                    // source adds nothing.
                    foreach (DataRow dataRow in dataRows.Rows)
                        {
                        sb.Append(Convert.ToString(dataRow["RDB$TRIGGER_SOURCE"]));
                        }
                    }
                catch { }
                return sb.ToString();
                }
            catch (Exception ex)
                {
                throw new Exception(ex.Message + Environment.NewLine + sSQL);
                }
            }

        /// <summary>
        /// A skeleton for the user to fill in; the commented lines list the choices for event,
        /// referencing and timing.
        /// </summary>
        public override string sqlTriggerCreateTemplate()
            {
            StringBuilder sb = new StringBuilder();
            try
                {
                sb.AppendLine("CREATE TRIGGER <Trigger_Name>");
                sb.AppendLine("-- INSERT | DELETE | UPDATE OF COLUMN_NAME");
                sb.AppendLine("ON <Schema_Name>.<Table_Name>");
                sb.AppendLine("-- REFERENCING NEW AS name OLD AS name");
                sb.AppendLine("-- FOR EACH ROW | BEFORE | AFTER");
                sb.AppendLine("-- ( insert content here )");
                sb.AppendLine("");
                }
            catch { }
            return sb.ToString();
            }

        #endregion

        #region Schema Procedure Commands

        public override string sqlProcedureDefinition(string schema, string procedure)
            {
            // Rebuilds procedure text from the body rows that the query below returns, in the
            // order it sorts them. A failing query is swallowed, so the result is then empty.
            string sSQL = "";
            StringBuilder sb = new StringBuilder();
            try
                {
                try
                    {
                    sSQL = "SELECT data,datakey,seqno,T.procid " +
                           " FROM sysProcedures T ,sysprocbody B " +
                           " WHERE T.procid = B.procid and T.procname = '" + SqlLiteral(procedure) + "' " +
                           "AND datakey  = 'T'  Order By datakey DESC,seqNo ASC";

                    DataTable dataRows;

                    dataRows = _DBAxs.GetDatatable(sSQL);
                    // Each body row is trimmed and ends with a newline, so the rows are rejoined
                    // as separate lines in seqno order.
                    foreach (DataRow dataRow in dataRows.Rows)
                        {
                        sb.AppendLine(Convert.ToString(dataRow["data"]).Trim());
                        }
                    }
                catch { }
                return sb.ToString();
                }
            catch (Exception ex)
                {
                throw new Exception(ex.Message + Environment.NewLine + sSQL);
                }
            }
        /// <summary>
        /// Reuses the base class call text and rewrites its keyword into Firebird's EXECUTE
        /// PROCEDURE form.
        /// </summary>
        public override string sqlProcedureExecute(string schema, string procedure, 
               List<DBParameter> paramList)
            {
            try
                {
                string ret = base.sqlProcedureExecute(schema, procedure, paramList);
                // Replace changes every occurrence of "EXECUTE ", including any inside parameter
                // text, not just the leading keyword.
                ret = ret.Replace("EXECUTE ", "EXECUTE PROCEDURE ");
                return ret;
                }
            catch (Exception ex) { throw ex; }
            }

        #endregion

        #region Schema Function Commands

        public override string sqlFunctionCreateTemplate()
            {
            // Any caller asking for a function template gets this exception and has to handle it.
            throw new Exception("Functions are not supported");
            }

        #endregion

        public override void LoadClassGenObjectDetails(ref ClassGenObject CO)
            {
            base.LoadClassGenObjectDetails(ref CO);
            }

        #region Index Commands

        public override string sqlIndexCreateTemplate()
            {
            return base.sqlIndexCreateTemplate();
            }

        public override string sqlIndexDefinition(string idxName)
            {
            return base.sqlIndexDefinition(idxName);
            }

        public override string sqlIndexDrop(string idxName)
            {
            return base.sqlIndexDrop(idxName);
            }

        #endregion

        #region Common Commands

        public override string sqlProcedureAlter(string schema, string procedure)
            {
            return base.sqlProcedureAlter(schema, procedure);
            }

        /// <summary>
        /// Fills a placeholder procedure skeleton; the try only guards string building, so the text
        /// is always returned.
        /// </summary>
        public override string sqlProcedureCreateTemplate()
            {
            StringBuilder sb = new StringBuilder();
            try
                {
                
                sb.AppendLine("CREATE PROCEDURE <Procedure_Name> ");
                sb.AppendLine("\t(<Param1> <Datatype_For_Param1>,  " );
                sb.AppendLine("\t<Param2> <Datatype_For_Param2>) " );
                sb.AppendLine(" " );
                sb.AppendLine("    -- Insert statements for procedure here " );
                sb.AppendLine(" " );
                sb.AppendLine("END PROCEDURE; ");
                
                }
            catch { }
            return sb.ToString();
            }

        public override string sqlProcedureDrop(string schema, string procedure)
            {
            return base.sqlProcedureDrop(schema, procedure);
            }

        public override List<string> sqlProcedureRename(string origName, string newName)
            {
            return base.sqlProcedureRename(origName, newName);
            }

        public override string sqlTableDrop(string table)
            {
            return base.sqlTableDrop(table);
            }

        public override string sqlTableTruncate(string table)
            {
            return base.sqlTableTruncate(table);
            }

        public override string sqlTriggerAlter(string schema, string trigger)
            {
            return base.sqlTriggerAlter(schema, trigger);
            }

        public override string sqlTriggerDrop(string schema, string trigger)
            {
            return base.sqlTriggerDrop(schema, trigger);
            }

        public override List<string> sqlTriggerRename(string origName, string newName)
            {
            return base.sqlTriggerRename(origName, newName);
            }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Fetches seven schema collections and builds a sorted view for each one. Every collection
        /// has its own try, so a failing collection leaves its table and view as they were (null on
        /// the first call) while the rest still load.
        /// </summary>
        protected void CacheTables()
            {
            Exception ex;
            // TABLES //
            try
                {
                DTTables = _DBAxs.GetSchema("Tables");
                // Provider column names differ, so ColNames records which columns of this table
                // hold the schema, name, type and so on; every later row access goes through these
                // recorded names.
                ColNames.SetColumnNames(ColNameTableType.Table, DTTables);
                // Sorting on schema then name is what lets the FindRows calls in LoadColumns and
                // LoadParameters take a two-value key in that same order.
                DVTables = new DataView(DTTables, null,
                    ColNames.Table_SchemaName + "," + ColNames.Table_TableName, DataViewRowState.CurrentRows);
                }
            catch (Exception ex1) { ex = ex1; }

            // DATATYPES
            try
                {
                DTDataTypes = _DBAxs.GetSchema("DataTypes");
                ColNames.SetColumnNames(ColNameTableType.DataType, DTDataTypes);
                DVDataTypes = new DataView(DTDataTypes, null,
                    ColNames.DataType_TypeID, DataViewRowState.CurrentRows);
                }
            catch (Exception ex2) { ex = ex2; }

            // Restrictions
            try
                {
                DTRestrictions = _DBAxs.GetSchema("Restrictions");
                ColNames.SetColumnNames(ColNameTableType.Restriction, DTRestrictions);
                DVRestrictions = new DataView(DTRestrictions, null,
                    ColNames.Restriction_CollectionName, DataViewRowState.CurrentRows);
                }
            catch (Exception ex3) { ex = ex3; }

            // VIEWS
            try
                {
                DTViews = _DBAxs.GetSchema("Views");
                ColNames.SetColumnNames(ColNameTableType.View, DTViews);
                DVViews = new DataView(DTViews, null,
                    ColNames.View_SchemaName + "," + ColNames.View_ViewName, DataViewRowState.CurrentRows);
                }
            catch (Exception ex4) { ex = ex4; }

            // COLUMNS
            try
                {
                DTColumns = _DBAxs.GetSchema("Columns");
                ColNames.SetColumnNames(ColNameTableType.Column, DTColumns);
                DVColumns = new DataView(DTColumns, null,
                    ColNames.Column_SchemaName + "," + ColNames.Column_TableName, DataViewRowState.CurrentRows);
                }
            catch (Exception ex5) { ex = ex5; }

            // Procedures & Functions
            try
                {
                DTProcedures = _DBAxs.GetSchema("Procedures");
                ColNames.SetColumnNames(ColNameTableType.Procedure, DTProcedures);
                DVProcedures = new DataView(DTProcedures, null,
                    ColNames.Procedure_SchemaName + "," + ColNames.Procedure_ProcedureName, DataViewRowState.CurrentRows);
                }
            catch (Exception ex6) { ex = ex6; }

            // Procedure Parameters
            try
                {
                DTProcedureParams = _DBAxs.GetSchema("ProcedureParameters");
                ColNames.SetColumnNames(ColNameTableType.ProcedureParameter, DTProcedureParams);
                DVProcedureParams = new DataView(DTProcedureParams, null,
                    ColNames.ProcedureParam_SchemaName + "," +
                    ColNames.ProcedureParam_ProcedureName, DataViewRowState.CurrentRows);
                }
            catch (Exception ex7) { ex = ex7; }

            }

        /// <summary>
        /// Clears both table lists before refilling them, so a reload does not duplicate entries.
        /// Each table costs extra queries, because LoadColumns runs per row.
        /// </summary>
        private bool LoadTables()
            {
            try
                {
                DBC.Tables.Clear();
                DBC.SystemTables.Clear();
                string sTableType;
                DBTable tbl;
                foreach (DataRow row in DTTables.Rows)
                    {
                    // Some providers have no table type column; the empty string then leaves the
                    // schema test below as the only way to mark a table as system.
                    if (ColNames.Table_TableType != null)
                        sTableType = Convert.ToString(row[ColNames.Table_TableType]).ToUpper();
                    else
                        sTableType = "";
                    tbl = new DBTable();
                    tbl.Name = Convert.ToString(row[ColNames.Table_TableName]);
                    tbl.Schema = Convert.ToString(row[ColNames.Table_SchemaName]);
                    LoadColumns(tbl);
                    // A type such as "SYSTEM TABLE" or a system-looking schema sends the table to
                    // SystemTables; everything else goes to Tables.
                    if (sTableType.Contains("SYSTEM") || DBUtils.SchemaIndicatesSystem(tbl.Schema))
                        {
                        DBC.SystemTables.Add(tbl);
                        }
                    else
                        {
                        DBC.Tables.Add(tbl);
                        }
                    }
                }
            catch (Exception ex) { throw ex; }
            return true;
            }

        /// <summary>
        /// Splits the Procedures collection into functions and procedures, each further split into
        /// system and user lists. All four lists are cleared first.
        /// </summary>
        private void LoadProcedures()
            {
            try
                {
                DBC.Procedures.Clear();
                DBC.Functions.Clear();
                DBC.SystemProcedures.Clear();
                DBC.SystemFunctions.Clear();
                string sProcedureType;
                string sProcedureName, orig;
                DBProcedure proc;
                DBFunction func;
                string[] pieces;
                foreach (DataRow row in DTProcedures.Rows)
                    {
                    sProcedureType = Convert.ToString(row[ColNames.Procedure_ProcedureType]);

                    // orig keeps the raw name for the parameter lookup, because the display name
                    // below may be shortened.
                    orig = sProcedureName = 
                        Convert.ToString(row[ColNames.Procedure_ProcedureName]);
                    if (DBC.DBType == DatabaseType.MSSQL)
                        {
                        // A name carrying one ';' suffix is split into name and type: "usp_Get;1"
                        // becomes name "usp_Get" with type "1". A name with no ';', or with more
                        // than one, is left whole.
                        pieces = sProcedureName.Split(';');
                        if (pieces.Length == 2)
                            {
                            sProcedureName = pieces[0];
                            sProcedureType = pieces[1];
                            }
                        }

                    // A row becomes a function only for MSSQL with type "0" or MYSQL with type
                    // "2"; every other row, including all rows for other database types, becomes a
                    // procedure. "usp_Get;1" under MSSQL therefore lands in Procedures.
                    if ((DBC.DBType == DatabaseType.MSSQL && sProcedureType == "0") || 
                        (DBC.DBType == DatabaseType.MYSQL && sProcedureType == "2")
                        )
                        {
                        func = new DBFunction();
                        func.Name = sProcedureName;
                        func.Schema = Convert.ToString(row[ColNames.Procedure_SchemaName]);
                        LoadParameters(func, func.Schema, orig);
                        if (DBUtils.SchemaIndicatesSystem(func.Schema))
                            {
                            DBC.SystemFunctions.Add(func);
                            }
                        else
                            {
                            DBC.Functions.Add(func);
                            }
                        }
                    else
                        {
                        proc = new DBProcedure();
                        proc.Name = sProcedureName;
                        proc.Schema = Convert.ToString(row[ColNames.Procedure_SchemaName]);
                        LoadParameters(proc, proc.Schema, orig);
                        if (DBUtils.SchemaIndicatesSystem(proc.Schema))
                            {
                            DBC.SystemProcedures.Add(proc);
                            }
                        else
                            {
                            DBC.Procedures.Add(proc);
                            }
                        }
                    }
                }
            catch (Exception ex) { throw ex; }
            }

        /// <summary>
        /// Works like LoadTables for the Views collection: it clears both lists, loads the columns
        /// of each view, and sorts each view into system or user by its type text or schema.
        /// </summary>
        private void LoadViews()
            {
            try
                {
                DBC.Views.Clear();
                DBC.SystemViews.Clear();
                string sViewType;
                DBView view;
                foreach (DataRow row in DTViews.Rows)
                    {
                    if (ColNames.View_ViewType != null)
                        sViewType = Convert.ToString(row[ColNames.View_ViewType]).ToUpper();
                    else
                        sViewType = "";
                    view = new DBView();
                    view.Name = Convert.ToString(row[ColNames.View_ViewName]);
                    view.Schema = Convert.ToString(row[ColNames.View_SchemaName]);
                    LoadColumns(view);
                    if (sViewType.Contains("SYSTEM") || DBUtils.SchemaIndicatesSystem(view.Schema))
                        {
                        DBC.SystemViews.Add(view);
                        }
                    else
                        {
                        DBC.Views.Add(view);
                        }
                    }
                }
            catch (Exception ex) { throw ex; }
            }

        /// <summary>
        /// Appends one DBParameter per row of the cached parameter view that matches the schema and
        /// raw name. Nothing here clears the target list, so calling it twice for the same object
        /// duplicates the parameters.
        /// </summary>
        private void LoadParameters(object ProcOrFunc, string schema, string name)
            {
            List<DBParameter> paramList;
            if (ProcOrFunc is DBProcedure)
                {
                paramList = ((DBProcedure)ProcOrFunc).Parameters;
                }
            else
                {
                paramList = ((DBFunction)ProcOrFunc).Parameters;
                }

            DataView viewProcParams = DVProcedureParams;
            object fldVal;
            string sVal;
            DataRowView[] rows;
            // The key order matches the schema-then-procedure sort given to DVProcedureParams in
            // CacheTables.
            rows = viewProcParams.FindRows(new object[] { schema, name });
            DBParameter proc;
            int iVal;
            foreach (DataRowView row in rows)
                {
                proc = new DBParameter();
                paramList.Add(proc);
                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_Type))
                    {
                    sVal = Convert.ToString(row[ColNames.ProcedureParam_Type]);
                    // "1" marks input and "5" marks a return value; any other code counts as
                    // output, so a return parameter also gets IsOutput true.
                    proc.IsReturn = (sVal == "5");
                    proc.IsInput = (sVal == "1") ;
                    proc.IsOutput = !proc.IsInput;
                    }
                proc.Name = Convert.ToString(row[ColNames.ProcedureParam_ParameterName]);
                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DataType))
                    {
                    sVal = Convert.ToString(row[ColNames.ProcedureParam_DataType]);
                    // Numeric type codes are turned into type names through the DataTypes
                    // collection; text values are kept as they are.
                    if (Int32.TryParse(sVal, out iVal))
                        {
                        sVal = LookupDataType(iVal);
                        }
                    proc.DataType = sVal;
                    }
                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DataLength))
                    {
                    fldVal = row[ColNames.ProcedureParam_DataLength];
                    // A DBNull length stays null instead of becoming 0.
                    proc.DataLength = (fldVal == DBNull.Value ? (int?)null : Convert.ToInt32(fldVal));
                    }
                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DefaultValue))
                    {
                    fldVal = row[ColNames.ProcedureParam_DefaultValue];
                    proc.DefaultValue = (fldVal == DBNull.Value ? null : Convert.ToString(fldVal));
                    }
                }
            }

        /// <summary>
        /// Fills columns and indexes for a table or a view. For tables, it first reads column
        /// shapes from an empty SELECT; then rows from the Columns collection add type, length and
        /// default, and create any column the SELECT did not return.
        /// </summary>
        private void LoadColumns(object TblOrView)
            {
            List<DBColumn> columnList;
            List<DBConstraint> constraints;
            List<DBIndex> idxList;
            List<DBTrigger> triggers;
            List<DBKey> keyList;
            string sSchema, sName;
            if (TblOrView is DBTable)
                {
                columnList = ((DBTable)TblOrView).Columns;
                constraints = ((DBTable)TblOrView).Constraints;
                idxList = ((DBTable)TblOrView).Indexes;
                triggers = ((DBTable)TblOrView).Triggers;
                keyList = ((DBTable)TblOrView).Keys;
                sSchema = ((DBTable)TblOrView).Schema;
                sName = ((DBTable)TblOrView).Name;
                }
            else
                {
                columnList = ((DBView)TblOrView).Columns;
                // Views have no constraint or key lists; both stay null, and nothing below reads
                // them.
                constraints = null;
                idxList = ((DBView)TblOrView).Indexes;
                triggers = ((DBView)TblOrView).Triggers;
                keyList = null;
                sSchema = ((DBView)TblOrView).Schema;
                sName = ((DBView)TblOrView).Name;
                }
            // An empty schema becomes null before it is used as the lookup key for indexes and
            // columns.
            sSchema = (string.IsNullOrEmpty(sSchema) ? null : sSchema);

            // APPEND AS SCHEMAS COLUMNS
            try
                {
                // Index loading shares this try with the table probe, so an index failure also
                // skips the probe for tables.
                LoadIndexes(idxList, sSchema, sName);

                if (TblOrView is DBTable)
                    {
                    IDataAdapter adapter;
                    DataSet schemaset;
                    // WHERE 1=0 returns no rows, but the adapter still learns the result columns
                    // and their key information.
                    adapter = _DBAxs.GetDataAdapter("SELECT * FROM " + ((DBTable)TblOrView).FullName + " WHERE 1=0");
                    schemaset = new DataSet("TblSchema");
                    //fill the schemaset with the schemes of the above query
                    adapter.MissingMappingAction = MissingMappingAction.Passthrough;
                    adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    // AddWithKey makes FillSchema fill PrimaryKey, AllowDBNull and MaxLength,
                    // which the loop below copies into each DBColumn.
                    adapter.FillSchema(schemaset, SchemaType.Mapped);

                    //retrieve the schema of the dataset into a datatable
                    DataTable schemaTable = schemaset.Tables[0];
                    DBColumn col2;
                    foreach (DataColumn col1 in schemaTable.Columns)
                        {
                        col2 = new DBColumn();
                        col2.Name = col1.ColumnName;
                        col2.IsNullable = col1.AllowDBNull;
                        // A column counts as a primary-key column when it appears in the primary
                        // key of the probed table; a composite key marks each of its columns.
                        col2.IsPK = DBUtils.ArrayContainsColumn(schemaTable.PrimaryKey, col1.ColumnName);
                        col2.DataLength = col1.MaxLength;
                        col2.DataType = null;
                        col2.DefaultValue = null;
                        columnList.Add(col2);
                        }
                    }
                }
            catch (Exception ex)
                {
                }

            DataView viewColumns = DVColumns;
            DataRowView[] rows;
            // Key order is schema then table name, matching the sort of DVColumns.
            rows = viewColumns.FindRows( new object[] { sSchema, sName } );

            int iVal;
            string sVal;
            object fldVal;
            DBColumn col;
            foreach (DataRowView row in rows)
                {
                // An existing column from the probe is reused, so its nullability from the probe
                // is kept and only type, length and default are overwritten below.
                col = GetColumnByName(columnList, Convert.ToString(row[ColNames.Column_ColumnName]));
                if (col == null )
                    {
                    col = new DBColumn();
                    columnList.Add(col);
                    col.Name = Convert.ToString(row[ColNames.Column_ColumnName]);
                    // Nullability is read in three forms: a Boolean as is, an integer where 1
                    // means nullable, or text where "YES" or "Y" means nullable and "NO" does not.
                    if (!string.IsNullOrEmpty(ColNames.Column_IsNullable))
                        {
                        fldVal = row[ColNames.Column_IsNullable];
                        if (fldVal is Boolean)
                            col.IsNullable = Convert.ToBoolean(fldVal);
                        else if (Int32.TryParse(Convert.ToString(fldVal), out iVal))
                            col.IsNullable = (iVal == 1);
                        else
                            col.IsNullable = (Convert.ToString(fldVal).ToUpper().StartsWith("Y"));
                        }
                    }
                if (!string.IsNullOrEmpty(ColNames.Column_DataType))
                    {
                    sVal = Convert.ToString(row[ColNames.Column_DataType]);
                    // Numeric type codes go through LookupDataType; a code it cannot find comes
                    // back as its own digits.
                    if (Int32.TryParse(sVal, out iVal))
                        {
                        sVal = LookupDataType(iVal);
                        }
                    col.DataType = sVal;
                    }
                if (!string.IsNullOrEmpty(ColNames.Column_DataLength))
                    {
                    fldVal = row[ColNames.Column_DataLength];
                    // For probed columns, this replaces the MaxLength read earlier, and a DBNull
                    // length sets it to null.
                    col.DataLength = (fldVal == DBNull.Value ? (int?)null : Convert.ToInt32(fldVal));
                    }
                if (!string.IsNullOrEmpty(ColNames.Column_DefaultValue))
                    {
                    fldVal = row[ColNames.Column_DefaultValue];
                    col.DefaultValue = (fldVal == DBNull.Value ? null : Convert.ToString(fldVal));
                    }
                }
            }

        /// <summary>
        /// Asks the Indexes collection for rows restricted to one schema and table. There is one
        /// row per index column, so rows with the same index name build a single DBIndex.
        /// </summary>
        private void LoadIndexes(List<DBIndex> IndexList, string schema, string name)
            {
            object fldVal;

            // The first call has to learn which restriction positions hold schema and table; later
            // calls only refill those two slots.
            if (IdxRestrictions == null)
                {
                DataRowView[] rows;
                rows = DVRestrictions.FindRows(new object[] { "Indexes" });
                // The array has one slot per restriction listed for "Indexes"; slot 0 receives a
                // temporary value only for the probe call below.
                IdxRestrictions = new string[rows.Length];
                IdxRestrictions[0] = "ABC";
                DataRowView row;
                try
                    {
                    DataTable dt = _DBAxs.GetSchema("Indexes", IdxRestrictions);
                    if (string.IsNullOrEmpty(ColNames.Index_IndexName))
                        ColNames.SetColumnNames(ColNameTableType.Index, dt);
                    }
                catch
                    {
                    // If the probe fails, index column names are resolved against the cached
                    // Tables collection instead.
                    ColNames.SetColumnNames(ColNameTableType.Index, DTTables);
                    }
                // load restrictions strings
                for (int x = 0; x < rows.Length; x++)
                    {
                    row = rows[x];
                    // Restriction names are compared with the index schema and table column names;
                    // the matching positions are stored in ColNames for reuse on later calls.
                    if (Convert.ToString(row[ColNames.Restriction_RestrictionName]) == ColNames.Index_SchemaName)
                        {
                        IdxRestrictions[x] = schema;
                        ColNames.Index_RES_SchemaIDX = x;
                        }
                    else if (Convert.ToString(row[ColNames.Restriction_RestrictionName]) == ColNames.Index_TableName)
                        {
                        IdxRestrictions[x] = name;
                        ColNames.Index_RES_TableNameIDX = x;
                        }
                    else
                        {
                        IdxRestrictions[x] = null;
                        }
                    }
                }
            else
                {
                // Relies on the two positions recorded on the first call; every other slot keeps
                // its value from then.
                IdxRestrictions[ColNames.Index_RES_TableNameIDX] = name;
                IdxRestrictions[ColNames.Index_RES_SchemaIDX] = schema;
                }

            DataTable tbl;
            // Runs with the restriction array filled for this table; an exception here leaves
            // LoadIndexes and goes up to LoadColumns.
            tbl = _DBAxs.GetSchema("Indexes", IdxRestrictions);
            if (string.IsNullOrEmpty(ColNames.Index_IndexName))
                {
                ColNames.SetColumnNames(ColNameTableType.Index, tbl);
                }

            string idxName;
            DBIndex idx;
            int iAscDec;
            foreach (DataRow row in tbl.Rows)
                {
                idxName = Convert.ToString(row[ColNames.Index_IndexName]);
                // Only the first row of each index sets its properties; later rows with the same
                // name just add their column.
                idx = GetIndexByName(IndexList, idxName);
                if (idx == null )
                    {
                    idx = new DBIndex();
                    idx.Name = Convert.ToString(row[ColNames.Index_IndexName]);
                    IndexList.Add(idx);

                    if (!string.IsNullOrEmpty(ColNames.Index_AscendingDescending))
                        {
                        fldVal = row[ColNames.Index_AscendingDescending];
                        // Any value beginning with "A" marks the index ascending; everything else,
                        // including DBNull, gives descending.
                        idx.IsAscending = (Convert.ToString(fldVal).ToUpper().StartsWith("A"))  ;
                        }
                    if (!string.IsNullOrEmpty(ColNames.Index_NonUnique))
                        {
                        fldVal = row[ColNames.Index_NonUnique];
                        // The value is parsed like a nullable flag, as a Boolean, as 1, or as text
                        // starting with "Y".
                        if (fldVal is Boolean)
                            idx.IsUnique = Convert.ToBoolean(fldVal);
                        else if (Int32.TryParse(Convert.ToString(fldVal), out iAscDec))
                            idx.IsUnique = (iAscDec == 1);
                        else
                            idx.IsUnique = (Convert.ToString(fldVal).ToUpper().StartsWith("Y"));
                        // When the provider column is named like "NON_UNIQUE", the parsed flag
                        // means non-unique and is inverted: a value of 0 parses to false, then
                        // flips to IsUnique true. The check is case-sensitive.
                        if (ColNames.Index_NonUnique.StartsWith("NON"))
                            {
                            idx.IsUnique = !idx.IsUnique;
                            }
                        }
                    if (!string.IsNullOrEmpty(ColNames.Index_Type))
                        {
                        ////////////////////
                        // DETERMINE TYPE //
                        fldVal = row[ColNames.Index_Type];
                        idx.Type = Convert.ToString(fldVal);
                        }
                    }
                // Columns are added in row order, so a multi-column index keeps the order the
                // provider returns.
                if (!string.IsNullOrEmpty(ColNames.Index_Column))
                    {
                    fldVal = row[ColNames.Index_Column];
                    idx.Columns.Add(Convert.ToString(fldVal));
                    }
                }
            }

        /// <summary>
        /// Finds a type name by its numeric id in the DataTypes view sorted on type id, and returns
        /// the name of the first match. A failed lookup or an unknown id, such as 999, gives back
        /// the number as text, "999".
        /// </summary>
        private string LookupDataType(int iType)
            {
            try
                {
                DataRowView[] rows;
                rows = DVDataTypes.FindRows( new object[] { iType } );
                if (rows.Length > 0)
                    {
                    return Convert.ToString(rows[0][ColNames.DataType_TypeName]);
                    }
                }
            catch (Exception ex) { }
            return iType.ToString();
            }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal, so "it's" becomes
        /// "it''s"; null gives an empty string.
        /// </summary>
        private static string SqlLiteral(string value)
            {
            return (value == null ? "" : value.Replace("'", "''"));
            }

        #endregion

        }
    }

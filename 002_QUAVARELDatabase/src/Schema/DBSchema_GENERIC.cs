using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for generic OLE database
    /// </summary>
    public class DBSchema_GENERIC : DBBaseSchema
    {
        // cache schema tables, views, etc (to speed up repeated access during a single run of the DB explorer)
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
        string[] IdxRestrictions;

        /// <summary>
        /// Instantiate this schema subclass from the main access class
        /// </summary>
        public DBSchema_GENERIC(DatabaseAccess DBAxs)
        { // w/DBAxs
            _DBAxs = DBAxs;
        } // DB_GENERIC()


        /// <summary>
        /// Update the structure with general info about the db schema
        /// </summary>
        public override bool LoadStructureInfo(DBStructure structure)
        { // LoadStructureInfo(DBSchema_GENERIC[0]
            DBC = structure;
            _DBAxs.OpenConnection(); // ensure open db connection
            try
            { // cache system tables for performance
                // CacheTables must run first because the loaders iterate the cached tables. If a
                // collection failed to cache, its loader throws, and that throw is swallowed here.
                CacheTables();
            }
            catch
            { } // Not critical

            // Each step has its own try, so one failing collection still leaves the others filled.
            // The method always returns true.
            try
            { // load tables from schema
                LoadTables();
            }
            catch
            { } // Not critical

            try
            { // load views from schema
                LoadViews();
            }
            catch
            { } // Not critical

            try
            { // load procedures from schema
                LoadProcedures();
            }
            catch
            { } // Not critical

            return true;
        } // LoadStructureInfo()


        /// <summary>
        /// Retrieve design for specific table by schema + name
        /// </summary>
        public override DBTable GetTable(string schema, string tablename)
        { // GetTable(string, schema, tablename
            DBTable table = null;
            try
            { // +
                // Ensure cached
                table = new DBTable();
                table.Schema = schema;
                table.Name = tablename;
                // A name given without its schema (a table the builder has just created) takes the
                // schema that the catalog's declared types list it under.
                if (string.IsNullOrEmpty(schema) && TypesQuery != null)
                    foreach (DataRow dr in Select(TypesQuery).Rows)
                        if (Convert.ToString(dr[1]) == tablename) { table.Schema = Convert.ToString(dr[0]); break; }
                // CacheTables re-reads every collection on each call; nothing here skips it when
                // the data is already cached.
                CacheTables();
                LoadColumns(table);
                LoadCatalogDetails(new List<DBTable> { table }, new List<DBView>());
            }
            catch (Exception)
            { // Not found?
            } // oops
            // The table is returned even when loading fails, holding whatever columns were added
            // before the failure.
            return table;
        } // GetTable()


        /// <summary>
        /// Perform a one-time cache the schema tables (tables, columns, indexes, etc)
        /// </summary>
        protected void CacheTables()
        { // CacheTables()
            // Each collection is fetched on its own, so one failure does not stop the rest. A
            // failed collection keeps its previously cached value because the fields are never
            // reset.
            Exception xcp;
            // Cache Tables
            try
            { // Tables
                DTTables = _DBAxs.GetSchema("Tables");
                ColNames.SetColumnNames(ColNameTableType.Table, DTTables);
                // The sort columns are the keys FindRows uses later, so the key order (schema,
                // name) must match every lookup on this view.
                DVTables = new DataView(DTTables, null, ColNames.Table_SchemaName + "," + ColNames.Table_TableName, DataViewRowState.CurrentRows);
            } // Tables
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops

            // Cache DataTypes
            try
            { // DataTypes
                DTDataTypes = _DBAxs.GetSchema("DataTypes");
                ColNames.SetColumnNames(ColNameTableType.DataType, DTDataTypes);
                // Sorting by type id lets LookupDataType find a name with a single int key.
                DVDataTypes = new DataView(DTDataTypes, null, ColNames.DataType_TypeID, DataViewRowState.CurrentRows);
            } // DataTypes
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops

            // Cache Restrictions
            try
            { // Restrictions
                DTRestrictions = _DBAxs.GetSchema("Restrictions");
                ColNames.SetColumnNames(ColNameTableType.Restriction, DTRestrictions);
                // Sorting by collection name lets LoadIndexes fetch the "Indexes" restriction
                // rows.
                DVRestrictions = new DataView(DTRestrictions, null, ColNames.Restriction_CollectionName, DataViewRowState.CurrentRows);
            } // Restrictions
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops

            // Cache Views
            try
            { // Views
                DTViews = _DBAxs.GetSchema("Views");
                ColNames.SetColumnNames(ColNameTableType.View, DTViews);
                DVViews = new DataView(DTViews, null, ColNames.View_SchemaName + "," + ColNames.View_ViewName, DataViewRowState.CurrentRows);
            } // Views
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops

            // Cache Columns
            try
            { // Columns
                DTColumns = _DBAxs.GetSchema("Columns");
                ColNames.SetColumnNames(ColNameTableType.Column, DTColumns);
                // make only columns specific to a table visible
                DVColumns = new DataView(DTColumns, null, ColNames.Column_SchemaName + "," + ColNames.Column_TableName, DataViewRowState.CurrentRows);
            } // Columns
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops

            // Cache Procedures
            try
            { // Procedures
                DTProcedures = _DBAxs.GetSchema("Procedures");
                ColNames.SetColumnNames(ColNameTableType.Procedure, DTProcedures);
                DVProcedures = new DataView(DTProcedures, null, ColNames.Procedure_SchemaName + "," + ColNames.Procedure_ProcedureName, DataViewRowState.CurrentRows);
            } // Procedures
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops

            // Cache Procedures Parameters
            try
            { // ProceduresParameters
                DTProcedureParams = _DBAxs.GetSchema("ProcedureParameters");
                ColNames.SetColumnNames(ColNameTableType.ProcedureParameter, DTProcedureParams);
                DVProcedureParams = new DataView(DTProcedureParams, null, ColNames.ProcedureParam_SchemaName + "," + ColNames.ProcedureParam_ProcedureName, DataViewRowState.CurrentRows);
            } // ProceduresParameters
            catch (Exception e)
            { // Not found?
                xcp = e;
            } // oops
        } // CacheTables()


        /// <summary>
        /// Load tables and their associated child objects
        /// </summary>
        private bool LoadTables()
        { // LoadTables()
            try
            { // execute query
                // Prepare structure for fill table
                DBC.Tables.Clear();
                // Both lists are cleared first, so a reload replaces the earlier contents instead
                // of appending to them.
                DBC.SystemTables.Clear();
                string TableType;
                DBTable table;
                foreach (DataRow dr in DTTables.Rows)
                { // foreach
                    // Create table object
                    if (ColNames.Table_TableType != null)
                        TableType = Convert.ToString(dr[ColNames.Table_TableType]).ToUpper();
                    else TableType = "";
                    table = new DBTable();
                    table.Name = Convert.ToString(dr[ColNames.Table_TableName]);
                    table.Schema = Convert.ToString(dr[ColNames.Table_SchemaName]);

                    // Columns, and with them indexes, load for every table, system tables
                    // included, and each table costs an index query and an adapter query.
                    LoadColumns(table);

                    // A type containing "SYSTEM", such as "SYSTEM TABLE", or a system schema sends
                    // the table to SystemTables. When there is no type column, only the schema
                    // decides.
                    if (TableType.Contains("SYSTEM")
                    || DBUtils.SchemaIndicatesSystem(table.Schema))
                    { // SYSTEM
                        DBC.SystemTables.Add(table);
                    } // SYSTEM
                    else
                    { // not system
                        DBC.Tables.Add(table);
                    } // not system
                } // foreach
            } // execute query
            catch (Exception xcp)
            { // 
                throw xcp;
            } // 
            return true;
        } // LoadTables()


        /// <summary>
        /// Load procedures and their associated child objects
        /// </summary>
        private void LoadProcedures()
        { // LoadProcedures()
            try
            { // execute query
                DBC.Procedures.Clear();
                DBC.Functions.Clear();
                DBC.SystemProcedures.Clear();
                DBC.SystemFunctions.Clear();
                string ProcType, procname, procname_full;
                DBProcedure procedure;
                DBFunction func;
                string[] Segments;
                foreach (DataRow dr in DTProcedures.Rows)
                { // foreach
                    ProcType = Convert.ToString(dr[ColNames.Procedure_ProcedureType]);
                    procname_full = Convert.ToString(dr[ColNames.Procedure_ProcedureName]);
                    // For MSSQL, name includes ;<type>, need to split-off, and correct type.
                    procname = procname_full;
                    if (DBC.DBType == DatabaseType.MSSQL)
                    { // decipher procname
                        // An MSSQL name such as "proc;1" splits into name "proc" and type "1".
                        // Only a name with exactly one ';' is split; any other name keeps its full
                        // text and its original type.
                        Segments = procname.Split(new char[] { ';' });
                        if (Segments.Length == 2)
                        { // break up
                            procname = Segments[0];
                            ProcType = Segments[1];
                        } // break up
                    } // decipher procname
                    
                    // Only these two type codes mark a function. Every other code or database
                    // type, including unrecognised ones, is loaded as a procedure.
                    if ((DBC.DBType == DatabaseType.MSSQL && ProcType == "0") 
                    || (DBC.DBType == DatabaseType.MYSQL && ProcType == "2"))
                    { // function
                        func = new DBFunction();
                        func.Name = procname;
                        func.Schema = Convert.ToString(dr[ColNames.Procedure_SchemaName]);
                        // Parameters are looked up under the unsplit name, because that is the
                        // form the parameter rows carry as their key.
                        LoadParameters(func, func.Schema, procname_full);

                        if (DBUtils.SchemaIndicatesSystem(func.Schema))
                        { // system function
                            DBC.SystemFunctions.Add(func);
                        } // system function
                        else
                        { // user function
                            DBC.Functions.Add(func);
                        } // user function
                    } // function
                    else
                    { // real procedure
                        procedure = new DBProcedure();
                        procedure.Name = procname;
                        procedure.Schema = Convert.ToString(dr[ColNames.Procedure_SchemaName]);
                        LoadParameters(procedure, procedure.Schema, procname_full);

                        if (DBUtils.SchemaIndicatesSystem(procedure.Schema))
                        { // system function
                            DBC.SystemProcedures.Add(procedure);
                        } // system function
                        else
                        { // user function
                            DBC.Procedures.Add(procedure);
                        } // user function
                    } // real procedure
                } // foreach
            } // execute query
            catch (Exception xcp)
            { // oops
                throw xcp;
            } // oops
            // done
        } // LoadProcedures()


        /// <summary>
        /// load views & their child objects
        /// </summary>
        private void LoadViews()
        { // LoadViews()
            try
            { // try/catch
                // execute query
                // Prepare structure for fill table
                DBC.Views.Clear();
                DBC.SystemViews.Clear();
                string ViewType;
                DBView view;
                // Process each view
                foreach (System.Data.DataRow dr in DTViews.Rows)
                { // foreach
                    // Create view object
                    if (ColNames.View_ViewType != null)
                        ViewType = Convert.ToString(dr[ColNames.View_ViewType]).ToUpper();
                    else ViewType = "";
                    view = new DBView();
                    view.Name = Convert.ToString(dr[ColNames.View_ViewName]);
                    view.Schema = Convert.ToString(dr[ColNames.View_SchemaName]);
                    
                    LoadColumns(view);

                    // Views are classified the same way as tables: a type containing "SYSTEM" or a
                    // system schema sends the view to SystemViews.
                    if (ViewType.Contains("SYSTEM")
                    || DBUtils.SchemaIndicatesSystem(view.Schema))
                    { // SYSTEM
                        DBC.SystemViews.Add(view);
                    } // SYSTEM
                    else
                    { // not system
                        DBC.Views.Add(view);
                    } // not system
                } // foreach
            } // try/catch
            catch (Exception xcp)
            { // oops
                throw xcp;
            } // oops
        } // LoadViews()


        /// <summary>
        /// Load parameter collection for correct procedure or function
        /// </summary>
        /// <param name="ProcOrFunc"></param>
        /// <param name="schema"></param>
        /// <param name="name"></param>
        private void LoadParameters(Object ProcOrFunc, string schema, string name)
        { // LoadParameters(object, string, string)
            List<DBParameter> Parameters;
            if (ProcOrFunc is DBProcedure)
            {
                Parameters = ((DBProcedure)ProcOrFunc).Parameters;
            }
            else
            {
                Parameters = ((DBFunction)ProcOrFunc).Parameters;
            }

            DataView DV = DVProcedureParams;
            Object oTmp;
            int Idx;
            string TmpTest;
            DataRowView[] DRV_Params = DV.FindRows(new Object[] { schema, name });
            DBParameter param;
            foreach (DataRowView drv in DRV_Params)
            { // foreach
                param = new DBParameter();
                // The parameter is added before its fields are set, so a failure partway through a
                // row leaves a partly filled entry in the list.
                Parameters.Add(param);


                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_Type))
                { // type
                    TmpTest = Convert.ToString(drv[ColNames.ProcedureParam_Type]);
                    // Only "5" marks a return value and only "1" marks input. Any other code, a
                    // return value included, leaves IsInput false and IsOutput true.
                    param.IsReturn = (TmpTest == "5");
                    param.IsInput = (TmpTest == "1"); // input/output
                    param.IsOutput = !param.IsInput;
                } // type

                param.Name = Convert.ToString(drv[ColNames.ProcedureParam_ParameterName]);

                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DataType))
                { // data type
                    TmpTest = Convert.ToString(drv[ColNames.ProcedureParam_DataType]);
                    // Numeric type codes are translated through the DataTypes cache; type names
                    // that are not numeric are kept as they are.
                    if (int.TryParse(TmpTest, out Idx))
                    { // data type integer?
                        TmpTest = LookupDataType(Idx);
                    } // data type integer?
                    param.DataType = TmpTest;
                } // data type

                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DataLength))
                { // data length
                    oTmp = drv[ColNames.ProcedureParam_DataLength];
                    // DBNull becomes a null length; any other value must convert to Int32.
                    param.DataLength = (oTmp == System.DBNull.Value)
                        ? null
                        : new Nullable<int>(Convert.ToInt32(oTmp));
                } // data length

                if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DefaultValue))
                { // default value
                    oTmp = drv[ColNames.ProcedureParam_DefaultValue];
                    param.DefaultValue = (oTmp == System.DBNull.Value)
                        ? null
                        : Convert.ToString(oTmp);
                } // default value
            } // foreach
        } // LoadParameters(0)


        /// <summary>
        /// Load columns for a particular table or view
        /// - Incorporates a hybrid of two methods (adapter fill schema and schema meta data);
        ///   this will help trap columns from a direct query that may not be represented in 
        ///   the schema meta data view
        /// </summary>
        /// <param name="TblOrView"></param>
        private void LoadColumns(object TblOrView)
        { // LoadColumns(object)
            List<DBColumn> Columns;
            List<DBConstraint> Constraints;
            List<DBIndex> Indexes;
            List<DBTrigger> Triggers;
            List<DBKey> Keys;

            string Schema, TableName, FullName;
            object dvVal;
            DataRowView[] DRV_Columns;
            DBColumn column;
            int Idx;
            string TmpTest;
            
            if (TblOrView is DBTable)
            {
                Columns = ((DBTable)TblOrView).Columns;
                Constraints = ((DBTable)TblOrView).Constraints;
                Indexes = ((DBTable)TblOrView).Indexes;
                Triggers = ((DBTable)TblOrView).Triggers;
                Keys = ((DBTable)TblOrView).Keys;
                Schema = ((DBTable)TblOrView).Schema;
                TableName = ((DBTable)TblOrView).Name;
                FullName = ((DBTable)TblOrView).FullName;
            }
            else
            {
                Columns = ((DBView)TblOrView).Columns;
                Constraints = null;
                Indexes = ((DBView)TblOrView).Indexes;
                Triggers = ((DBView)TblOrView).Triggers;
                Keys = null;
                Schema = ((DBView)TblOrView).Schema;
                TableName = ((DBView)TblOrView).Name;
                FullName = ((DBView)TblOrView).FullName;
            }
            // An empty schema is searched as null rather than as an empty string, both for the
            // index restrictions and for the column lookup below; a provider whose column rows
            // hold an empty schema (SQLite) is looked up again with one.
            Schema = string.IsNullOrEmpty(Schema) ? null : Schema;

            try
            { // try/catch
                // Get indexes for table columns; a provider that reports none leaves the columns
                // below to load all the same.
                try { LoadIndexes(Indexes, Schema, TableName); }
                catch (Exception) { }

                if (TblOrView is DBTable)
                { // table columns
                    // Attempts to find columns directly form the table w/adapter fill schema
                    IDataAdapter dataAdapter;
                    DataSet ds;
                    
                    // "WHERE 1=0" returns no rows but still exposes the column shape. FullName is
                    // placed into the SQL text as it stands.
                    dataAdapter = _DBAxs.GetDataAdapter("SELECT * FROM " + FullName + " WHERE 1=0");
                    ds = new DataSet("TblSchema");
                    dataAdapter.MissingMappingAction = MissingMappingAction.Passthrough;
                    // AddWithKey makes FillSchema fill PrimaryKey, which IsPK depends on.
                    // Passthrough keeps the source column names unmapped.
                    dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    dataAdapter.FillSchema(ds, SchemaType.Mapped);
                    DataTable dtMapping = ds.Tables[0];
                    foreach (DataColumn dtColMap in dtMapping.Columns)
                    { // column
                        column = new DBColumn();
                        column.Name = dtColMap.ColumnName;
                        column.IsNullable = dtColMap.AllowDBNull;
                        column.IsPK = DBUtils.ArrayContainsColumn(dtMapping.PrimaryKey, dtColMap.ColumnName);
                        // DataColumn.MaxLength is -1 for columns without a length. The metadata
                        // pass below may overwrite it with a value or null.
                        column.DataLength = dtColMap.MaxLength;
                        column.DataType = null;
                        column.DefaultValue = null;
                        Columns.Add(column);
                    } // column
                } // table columns
            } // try/catch
            catch(Exception)
            { // -flow
            } // -flow
            // Now get list from the schema meta data, this will add any extra/missing columns that 
            // may not have been returned in the dtMapping actual columns, and fill in their details
            // Fill Columns
            DataView DV = DVColumns;
            // The key order must match the sort of DVColumns, schema first and then table name.
            DRV_Columns = DV.FindRows(new Object[] { Schema, TableName });
            if (DRV_Columns.Length == 0 && Schema == null)
                DRV_Columns = DV.FindRows(new Object[] { "", TableName });
            foreach(DataRowView drv in DRV_Columns)
            { // foreach
                // find existing
                column = GetColumnByName(Columns, Convert.ToString(drv[ColNames.Column_ColumnName]));
                // create if not found
                if (column == null)
                { // create
                    column = new DBColumn();
                    Columns.Add(column);
                    column.Name = Convert.ToString(drv[ColNames.Column_ColumnName]);

                    if (!string.IsNullOrEmpty(ColNames.Column_IsNullable))
                    { // is nullable
                        dvVal = drv[ColNames.Column_IsNullable];
                        // Nullability may arrive as a bool, as an int (1 = nullable), or as text
                        // starting with "Y". For example, "YES" gives true, while "NO" and 0 give
                        // false.
                        if (dvVal is bool)
                            column.IsNullable = Convert.ToBoolean(dvVal);
                        else if (int.TryParse(Convert.ToString(dvVal), out Idx))
                            column.IsNullable = (Idx == 1);
                        else column.IsNullable = Convert.ToString(dvVal).ToUpper().StartsWith("Y");
                    } // is nullable
                } // create

                if (!string.IsNullOrEmpty(ColNames.Column_DataType))
                { // data type
                    TmpTest = Convert.ToString(drv[ColNames.Column_DataType]);
                    if (int.TryParse(TmpTest, out Idx))
                    { // data type lookup
                        TmpTest = LookupDataType(Idx);
                    } // data type lookup
                    column.DataType = TmpTest;
                } // data type

                if (!string.IsNullOrEmpty(ColNames.Column_DataLength))
                { // data length
                    dvVal = drv[ColNames.Column_DataLength];
                    column.DataLength = (dvVal == System.DBNull.Value) 
                        ? null
                        : new Nullable<int>(Convert.ToInt32(dvVal));
                } // data length

                if (!string.IsNullOrEmpty(ColNames.Column_DefaultValue))
                { // default value
                    dvVal = drv[ColNames.Column_DefaultValue];
                    column.DefaultValue = (dvVal == System.DBNull.Value)
                         ? null
                         : Convert.ToString(dvVal);
                } // default value
            } // foreach
        } // LoadColumns()


        /// <summary>
        /// Load & update indexes collection
        /// </summary>
        /// <param name="IndexList"></param>
        /// <param name="schema"></param>
        /// <param name="name"></param>
        private void LoadIndexes(List<DBIndex> IndexList, string schema, string name)
        { // LoadIndexes(2)
            object tmp;
            DataTable DT;
            string IndexName;
            DBIndex index;
            int iTmp;

            // NOTE: some ODBC drivers insist on settings restrictions by array count rather than names
            // that is why we find and insert each by index, rather than just by name.
            // ---------------------------------------------------------------------------------------------------
            if (IdxRestrictions == null)
            { // create
                // Load names of restriction columns
                DataView DV = DVRestrictions;
                DataRowView[] DRV_Restrictions = DV.FindRows(new object[] { "Indexes" });
                // Last 1 or so are actually restrictions (if empty, there may not be any either)
                IdxRestrictions = new string[DRV_Restrictions.Length];
                if (IdxRestrictions.Length > 0) IdxRestrictions[0] = "ABC";
                try
                { // get
                    // Restrictions: Table_qualifier, Table_owner, Table_name, later names are extra?
                    DT = _DBAxs.GetSchema("Indexes", IdxRestrictions);

                    // The index column names come from the probe result only if they are not yet
                    // known.
                    if (string.IsNullOrEmpty(ColNames.Index_IndexName))
                        ColNames.SetColumnNames(ColNameTableType.Index, DT);
                }
                catch
                { // Oh, darn, failed, use an old method
                    ColNames.SetColumnNames(ColNameTableType.Index, DTTables);
                } // name fail
                // Now actually load restrictions
                for (int i = 0; i < DRV_Restrictions.Length; i++)
                { // restrict
                    DataRowView drv = DRV_Restrictions[i];
                    // This is an exact, case-sensitive string match against the index column names
                    // found by the probe above.
                    if (Convert.ToString(drv[ColNames.Restriction_RestrictionName]) == ColNames.Index_SchemaName)
                    { // OWNER
                        IdxRestrictions[i] = schema; // OWNER
                        ColNames.Index_RES_SchemaIDX = i;
                    } // OWNER
                    else if (Convert.ToString(drv[ColNames.Restriction_RestrictionName]) == ColNames.Index_TableName)
                    { // NAME
                        IdxRestrictions[i] = name; // NAME
                        ColNames.Index_RES_TableNameIDX = i;
                    } // NAME
                    else
                    { // other restrictions
                        IdxRestrictions[i] = null;
                    } // other restrictions
                } // restrict
            } // create
            else if (IdxRestrictions.Length > 0)
            { // reset
                // On later calls the positions found on the first call are reused, so the array
                // keeps the same length and null slots for every table. A provider with no
                // restrictions keeps the empty array.
                IdxRestrictions[ColNames.Index_RES_TableNameIDX] = name;
                IdxRestrictions[ColNames.Index_RES_SchemaIDX] = schema;
            } // reset
            
            DT = _DBAxs.GetSchema("Indexes", IdxRestrictions);
            // If the names are still unknown, they are taken from this result before any row is
            // read.
            if (string.IsNullOrEmpty(ColNames.Index_IndexName))
            { // set names
                ColNames.SetColumnNames(ColNameTableType.Index, DT);
            } // set names
            // Each row is one column of one index. Rows sharing an index name merge into one
            // DBIndex, and its attributes come only from the first such row.
            foreach (DataRow dr in DT.Rows)
            { // foreach
                // One row per index column; reuse the index if already created
                IndexName = Convert.ToString(dr[ColNames.Index_IndexName]);
                index = GetIndexByName(IndexList, IndexName);

                if (index == null)
                { // create index
                    index = new DBIndex();
                    index.Name = Convert.ToString(dr[ColNames.Index_IndexName]);
                    IndexList.Add(index);
                    
                    // Additional info (first run only)
                    if (!string.IsNullOrEmpty(ColNames.Index_AscendingDescending))
                    { // ASC?
                        tmp = dr[ColNames.Index_AscendingDescending];
                        // Any value starting with "A" in any case counts as ascending. DBNull
                        // converts to an empty string, so a missing value reads as not ascending.
                        index.IsAscending = (Convert.ToString(tmp).StartsWith("A", StringComparison.OrdinalIgnoreCase));
                    } // ASC?

                    if (!string.IsNullOrEmpty(ColNames.Index_NonUnique))
                    { // uniqueness
                        tmp = dr[ColNames.Index_NonUnique];
                        if (tmp is bool) 
                            index.IsUnique = Convert.ToBoolean(tmp);
                        else if(int.TryParse(Convert.ToString(tmp), out iTmp)) 
                            index.IsUnique = (iTmp == 1);
                        else index.IsUnique = (Convert.ToString(tmp).ToUpper().StartsWith("Y"));
                        // When the metadata column name starts with "NON", the value means
                        // non-unique, so the flag is inverted. For example, NON_UNIQUE = 0 parses
                        // to IsUnique false, and the inversion makes it true.
                        if (ColNames.Index_NonUnique.StartsWith("NON"))
                        { // Non-Unique - reverse
                            index.IsUnique = !index.IsUnique;
                        } // Non-Unique - reverse
                    } // uniqueness

                    if (!string.IsNullOrEmpty(ColNames.Index_Type))
                    { // index type
                        tmp = dr[ColNames.Index_Type];
                        index.Type = Convert.ToString(tmp);
                    } // index type
                } // create index

                // Add column to index collection
                if (!string.IsNullOrEmpty(ColNames.Index_Column))
                { // column
                    tmp = dr[ColNames.Index_Column];
                    // Columns are appended in the order the provider returns the rows.
                    index.Columns.Add(Convert.ToString(tmp));
                } // column
            } // foreach
        } // LoadIndexes(2)


        #region Keys and declared types
        /// <summary>
        /// The handler's catalog query for keys and constraints, one row per constraint column in
        /// order: table_schema, table_name, constraint_name, constraint_type (PRIMARY KEY, FOREIGN
        /// KEY, UNIQUE or CHECK), column_name, a foreign key's ref_schema and ref_table, and the
        /// definition (null builds it from the key). Null where the handler reads none.
        /// </summary>
        protected virtual string KeysQuery { get { return null; } }

        /// <summary>
        /// The handler's catalog query for the columns' declared types: table_schema, table_name,
        /// column_name and the type as DDL text ("varchar(40)"). Null where the handler reads none.
        /// </summary>
        protected virtual string TypesQuery { get { return null; } }

        /// <summary>
        /// Gives the loaded columns their declared types and lengths (a length is the type's first
        /// number in brackets), and the tables their keys and constraints.
        /// </summary>
        protected void LoadCatalogDetails(List<DBTable> tables, List<DBView> views)
        {
            if (TypesQuery != null)
            {
                Dictionary<string, string> types = new Dictionary<string, string>();
                foreach (DataRow dr in Select(TypesQuery).Rows)
                    types[DBUtils.BuldQualifiedName(Convert.ToString(dr[0]), Convert.ToString(dr[1])) + "." + dr[2]] = Convert.ToString(dr[3]);
                foreach (DBTable table in tables) Declare(types, table.FullName, table.Columns);
                foreach (DBView view in views) Declare(types, view.FullName, view.Columns);
            }
            if (KeysQuery == null) return;
            foreach (DataRow dr in Select(KeysQuery).Rows)
            {
                DBTable table = tables.Find(t => t.Schema == Convert.ToString(dr["table_schema"]) && t.Name == Convert.ToString(dr["table_name"]));
                if (table == null) continue;
                string name = Convert.ToString(dr["constraint_name"]), type = Convert.ToString(dr["constraint_type"]);
                DBConstraint constraint = table.Constraints.Find(c => c.Name == name);
                if (constraint == null)
                    table.Constraints.Add(constraint = new DBConstraint { Name = name, ConstraintType = type, Definition = dr["definition"] == DBNull.Value ? null : Convert.ToString(dr["definition"]) });
                if (type == "CHECK") continue;
                DBKey key = GetKeyByName(table.Keys, name);
                if (key == null)
                    table.Keys.Add(key = new DBKey { Name = name, IsPK = type == "PRIMARY KEY", IsFK = type == "FOREIGN KEY", IsUnique = type != "FOREIGN KEY" });
                key.Columns.Add(Convert.ToString(dr["column_name"]));
                if (dr["definition"] == DBNull.Value)
                    constraint.Definition = type + " (" + string.Join(", ", key.Columns.ToArray()) + ")" + (dr["ref_table"] == DBNull.Value ? "" :
                        " REFERENCES " + DBUtils.BuldQualifiedName(Convert.ToString(dr["ref_schema"]), Convert.ToString(dr["ref_table"])));
                DBColumn column = GetColumnByName(table.Columns, Convert.ToString(dr["column_name"]));
                if (column != null) { column.IsPK |= key.IsPK; column.IsFK |= key.IsFK; }
            }
        }

        private static void Declare(Dictionary<string, string> types, string owner, List<DBColumn> columns)
        {
            string type;
            foreach (DBColumn column in columns)
            {
                if (!types.TryGetValue(owner + "." + column.Name, out type)) continue;
                column.DataTypeDisplay = type;
                Match length = Regex.Match(type, @"\((\d+)");
                column.DataLength = length.Success ? int.Parse(length.Groups[1].Value) : (int?)null;
            }
        }

        /// <summary>
        /// The foreign keys that point at the object give the generated class a list of the rows
        /// that refer to it: one per key, named after the referring table (and the key's name where
        /// that table refers twice).
        /// </summary>
        public override void LoadClassGenObjectDetails(ref ClassGenObject CO)
        {
            base.LoadClassGenObjectDetails(ref CO);
            if (KeysQuery == null) return;
            List<string> keys = new List<string>();
            foreach (DataRow dr in Select(KeysQuery).Rows)
            {
                string name = Convert.ToString(dr["constraint_name"]);
                if (Convert.ToString(dr["constraint_type"]) != "FOREIGN KEY" || Convert.ToString(dr["ref_table"]) != CO.Name || keys.Contains(name)
                    || (!string.IsNullOrEmpty(CO.Schema) && Convert.ToString(dr["ref_schema"]) != CO.Schema)) continue;
                keys.Add(name);
                ClassObjFKReferences reference = new ClassObjFKReferences();
                reference.ReferenceName = new ClassGenObject { Name = Convert.ToString(dr["table_name"]) }.ClassName;
                reference.VariableName = CO.ReferencedBy.Exists(r => r.ReferenceName == reference.ReferenceName)
                    ? reference.ReferenceName + "_" + new ClassGenObject { Name = name }.ClassName : reference.ReferenceName;
                reference.Comments = "Rows of " + DBUtils.BuldQualifiedName(Convert.ToString(dr["table_schema"]), Convert.ToString(dr["table_name"])) + " that refer to this one (" + name + ").";
                CO.ReferencedBy.Add(reference);
            }
        }
        #endregion


        /// <summary>
        /// CALL with a placeholder per parameter, such as &lt;new_id,integer&gt;, for the databases
        /// that call their procedures so (PostgreSQL, MySQL).
        /// </summary>
        protected static string CallStatement(string schema, string procedure, List<DBParameter> paramList)
        {
            List<string> args = new List<string>();
            foreach (DBParameter param in paramList)
                if (!param.IsReturn) args.Add("<" + param.Name + "," + param.DataTypeDisplay + ">");
            return "CALL " + DBUtils.BuldQualifiedName(schema, procedure) + "(" + string.Join(", ", args.ToArray()) + ");" + Environment.NewLine;
        }


        /// <summary>
        /// Lookup a data type name from its unique int key for consistency
        /// </summary>
        /// <param name="iType"></param>
        /// <returns></returns>
        private string LookupDataType(int iType)
        { // LookupDataType(string)
            try
            { // try/catch
                DataView DV = DVDataTypes;
                // The key is an int and is compared against the type id column that DVDataTypes is
                // sorted on.
                DataRowView[] DRV_Type = DV.FindRows(new object[] { iType });
                if (DRV_Type.Length > 0)
                { // found
                    return Convert.ToString(DRV_Type[0][ColNames.DataType_TypeName]);
                } // found
            } // try/catch
            catch (Exception)
            { // -flow
            } // -flow
            // An unknown or failed lookup falls back to the number as text. For example, 999
            // becomes "999".
            return iType.ToString();
        } // LookupDataType(string)

    } // class DBSchema_GENERIC
} // namespace	

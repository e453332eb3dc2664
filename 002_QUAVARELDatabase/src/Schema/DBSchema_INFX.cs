/*
 * Reads schema metadata from the database's system catalog tables (systables, syscolumns,
 * sysconstraints and others) into a DBStructure, and builds DDL text in this SQL dialect.
 * LoadStructureInfo opens the connection and runs CacheTables, which pulls columns, constraints,
 * check text, indexes, triggers, provider data types and procedure parameters into DataTables,
 * each with a sorted DataView. LoadTablesAndViews and LoadProceduresAndFunctions then walk the
 * table and procedure lists and look up each object's details in those views by (owner, name) key.
 * The caches are instance fields shared by every loader, so CacheTables must run before any
 * LoadColumns or LoadParameters call; GetTable reruns it for a single table. The sql* methods
 * return statement text, and many of them hand the work to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Schema reader and SQL generator for one database dialect. The loaders add objects into the
    /// inherited DBC structure field, and they query through _DBAxs.
    /// </summary>
    public class DBSchema_INFX : DBBaseSchema
    {
        // Caching 
        private DataTable DTColumns = null;
        /// <summary>
        /// Sorted on "owner,tabname" so that FindRows(new object[] { schema, name }) returns one
        /// table's column rows. The key order must match the sort string.
        /// </summary>
        private DataView DVColumns = null;
        private DataTable DTConstraints = null;
        private DataView DVConstraints = null;
        private DataTable DTCheck = null;
        private DataView DVCheck = null;
        private DataTable DTTrigger = null;
        private DataView DVTrigger = null;
        private DataTable DTIndex = null;
        private DataView DVIndex = null;
        /// <summary>
        /// A second view over DTIndex, sorted on the trimmed idxname, so GetColListFromIndexes can
        /// find index rows by name alone.
        /// </summary>
        private DataView DVIndexName = null;

        /// <summary>
        /// Filled from the provider's "ProcedureParameters" schema collection rather than a catalog
        /// query. Its column names are found at run time through ColNames.
        /// </summary>
        private DataTable DTProcedureParams = null;
        private DataView DVProcedureParams = null;

        private DataTable DTDataTypes = null;
        private DataView DVDataTypes = null;


        //*************************************
        // Public 
        //*************************************
        public DBSchema_INFX(DatabaseAccess DBAxs)
        {
            // Stores the access object used for every query. The connection itself is opened in
            // LoadStructureInfo, not here.
            _DBAxs = DBAxs;
        }


        #region IDBSchema Members

        /// <summary>
        /// Cache tables/views, constraints, each table's columns, and indexes
        /// </summary>
        private void CacheTables()
        {
            // Each cache section has its own try block, so a failed query leaves only that
            // section's table and view null. The sections after it still load. Later lookups
            // against a null view throw, and their callers catch the error.
            string sql;
            Exception exp_saved = null;

            // Cache down the tables
            try
            {
                // The CASE maps MOD(coltype, 256) to a type name, and LoadColumns reads that
                // result under the column name "case". The raw coltype is kept for the null test
                // in LoadColumns. With "outer sysdefaults", columns that have no default still
                // appear, with a null default.
                sql =
                    " SELECT owner,tabname, colname, syscolumns.colno, HEX(coltype), coltype, " +
                    "CASE MOD(coltype, 256) " +
                    " WHEN 0 THEN 'char'" +
                    " WHEN 1 THEN 'smallint'" +
                    " WHEN 2 THEN 'integer'" +
                    " WHEN 3 THEN 'float'" +
                    " WHEN 4 THEN 'smallfloat'" +
                    " WHEN 5 THEN 'decimal'" +
                    " WHEN 6 THEN 'serial'" +
                    " WHEN 7 THEN 'date'" +
                    " WHEN 8 THEN 'money'" +
                    " WHEN 9 THEN 'null'" +
                    " WHEN 10 THEN 'datetime'" +
                    " WHEN 11 THEN 'byte'" +
                    " WHEN 12 THEN 'text'" +
                    " WHEN 13 THEN 'varchar'" +
                    " WHEN 14 THEN 'interval'" +
                    " WHEN 15 THEN 'nchar'" +
                    " WHEN 16 THEN 'nvarchar'" +
                    " WHEN 17 THEN 'int8'" +
                    " WHEN 18 THEN 'serial8'" +
                    " WHEN 19 THEN 'set'" +
                    " WHEN 20 THEN 'multiset'" +
                    " WHEN 21 THEN 'list'" +
                    " WHEN 22 THEN 'Unnamed ROW'" +
                    " WHEN 40 THEN 'Variable-length'" +
                    " WHEN 4118 THEN 'Named ROW'" +
                    " ELSE '???'" +
                    " END CASE " +
                    ", collength, type as DefaultType, default " +

                    " FROM syscolumns, systables, outer sysdefaults" +
                    " WHERE " +
                    "   syscolumns.tabid = systables.tabid" +
                    " AND sysdefaults.tabid = systables.tabid" +
                    " AND syscolumns.colno = sysdefaults.colno" +

                    " ORDER BY tabname, syscolumns.colno ";

                DTColumns = _DBAxs.GetDatatable(sql);

                // Sorted on owner then tabname to match the (schema, name) keys passed to FindRows
                // in LoadColumns.
                DVColumns = new DataView(DTColumns, null, "owner,tabname", DataViewRowState.CurrentRows);

            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }

            // Caching down the constraints
            try
            {
                // Rows whose constrtype is 'N' are excluded. The idxName column links each
                // remaining constraint to its backing index in DTIndex.
                sql =
                    "Select T.tabname, T.owner, C.constrname,C.idxName,C.constrtype,C.constrid " +
                    " FROM systables T, sysconstraints C" +
                    " WHERE T.tabid = C.tabid AND constrtype != 'N'";

                DTConstraints = _DBAxs.GetDatatable(sql);

                DVConstraints = new DataView(DTConstraints, null, "owner,tabname", DataViewRowState.CurrentRows);

            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }

            // Caching down the Check Constraints
            try
            {
                // Only rows of type 'T' are taken. They are ordered by constrid then seqno so that
                // GetConstraintDefinition can join the text pieces of one check constraint.
                sql =
                    @"Select constrid,seqno,Type,checktext 
From syschecks
WHERE type ='T'
Order by constrid,seqno ";



                DTCheck = _DBAxs.GetDatatable(sql);

                // Sorted on constrid alone, so GetConstraintDefinition can call FindRows with a
                // single int key.
                DVCheck = new DataView(DTCheck, null, "constrid", DataViewRowState.CurrentRows);

            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }



            // Caching down the indexes
            try
            {
                // Turns each index into one row with up to 16 column names. part1 uses an inner
                // join, so every index needs at least one column, while parts 2 to 16 use outer
                // joins and come back null when unused. Only tabtype 'T' tables with tabid >= 100
                // and no leading '_' in the name are included, so views and system tables get no
                // index rows.
                sql =
                    " SELECT st.tabname, st.owner,si.idxname, idxtype,si.clustered, " +
                    " a.colname column1,b.colname column2,c.colname column3," +
                    " d.colname column4, e.colname column5,f.colname column6," +
                    " g.colname column7, h.colname column8, i.colname column9," +
                    " j.colname column10, k.colname column11,l.colname column12," +
                    " m.colname column13, n.colname column14,o.colname column15," +
                    " p.colname column16 " +
                    " FROM sysindexes si, systables st, syscolumns a, " +
                    " outer syscolumns b, outer syscolumns c, outer syscolumns d, outer syscolumns e, " +
                    " outer syscolumns f, outer syscolumns g, outer syscolumns h, " +
                    " outer syscolumns i, outer syscolumns j, outer syscolumns k, " +
                    " outer syscolumns l, outer syscolumns m, outer syscolumns n, " +
                    " outer syscolumns o, outer syscolumns p " +
                    " WHERE " +
                    " tabtype='T' " +
                    " AND tabname[1] <> '_' " +
                    " AND st.tabid >= 100 " +
                    " and st.tabid = si.tabid " +
                    " and st.tabid = a.tabid and a.colno = part1 " +
                    " and st.tabid = b.tabid and b.colno = part2 " +
                    " and st.tabid = c.tabid and c.colno = part3 " +
                    " and st.tabid = d.tabid and d.colno = part4 " +
                    " and st.tabid = e.tabid and e.colno = part5 " +
                    " and st.tabid = f.tabid and f.colno = part6 " +
                    " and st.tabid = g.tabid and g.colno = part7 " +
                    " and st.tabid = h.tabid and h.colno = part8 " +
                    " and st.tabid = i.tabid and i.colno = part9 " +
                    " and st.tabid = j.tabid and j.colno = part10 " +
                    " and st.tabid = k.tabid and k.colno = part11 " +
                    " and st.tabid = l.tabid and l.colno = part12 " +
                    " and st.tabid = m.tabid and m.colno = part13 " +
                    " and st.tabid = n.tabid and n.colno = part14 " +
                    " and st.tabid = o.tabid and o.colno = part15 " +
                    " and st.tabid = p.tabid and p.colno = part16 " +
                    " ORDER BY st.tabname,column1, column2, column3, column4, column5";

                DTIndex = _DBAxs.GetDatatable(sql);
                // Index names are trimmed here because constraint idxName values are trimmed
                // before GetColListFromIndexes looks them up. An untrimmed name with padding would
                // fail the exact-match FindRows.
                foreach (DataRow DR in DTIndex.Rows)
                    DR["idxname"] = Convert.ToString(DR["idxname"]).Trim();

                DVIndex = new DataView(DTIndex, null, "owner,tabname", DataViewRowState.CurrentRows);
                // This view shares rows with DVIndex, so the trimmed names above are also the ones
                // used for name lookups.
                DVIndexName = new DataView(DTIndex, null, "idxname", DataViewRowState.CurrentRows);

            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }

            // Caching down the triggers
            try
            {
                // Rows are keyed by owner and tabname for DVTrigger. The event column becomes
                // DBTrigger.Type.
                sql =
                    " SELECT systables.owner,tabname, trigname, event" +
                    " FROM systables, systriggers" +
                    " WHERE systables.tabid = systriggers.tabid" +
                    " ORDER BY tabname, trigname ";

                DTTrigger = _DBAxs.GetDatatable(sql);

                DVTrigger = new DataView(DTTrigger, null, "owner,tabname", DataViewRowState.CurrentRows);

            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }


            try
            {
                // SetColumnNames receives the provider table, so later code can address its
                // columns through ColNames.DataType_TypeID and ColNames.DataType_TypeName. The
                // view is sorted on the type id so LookupDataType can search by number.
                DTDataTypes = _DBAxs.GetSchema("DataTypes");
                ColNames.SetColumnNames(ColNameTableType.DataType, DTDataTypes);
                DVDataTypes = new DataView(DTDataTypes, null, ColNames.DataType_TypeID, DataViewRowState.CurrentRows);

            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }

            try
            {
                // The view is sorted on schema name then procedure name, matching the (schema,
                // name) key used by LoadParameters.
                DTProcedureParams = _DBAxs.GetSchema("ProcedureParameters");
                ColNames.SetColumnNames(ColNameTableType.ProcedureParameter, DTProcedureParams);


                DVProcedureParams = new DataView(DTProcedureParams, null,
                    ColNames.ProcedureParam_SchemaName + "," + ColNames.ProcedureParam_ProcedureName,
                    DataViewRowState.CurrentRows);
            }
            catch (Exception exp)
            {
                exp_saved = exp;
            }
        }


        /// <summary>
        /// Sorts each catalog procedure by its mode. 'O' or 'D', in either case, goes to
        /// DBC.Procedures, and any other mode goes to DBC.SystemProcedures. Errors are swallowed,
        /// so a failure leaves the lists partly filled, and the method returns true either way.
        /// </summary>
        private bool LoadProceduresAndFunctions()
        {
            try
            {
                string sql =
                " SELECT owner,procname,mode" +
                " FROM sysprocedures" +
                " ORDER BY owner,procname";

                DataTable DT = _DBAxs.GetDatatable(sql);
                string dataprocType;
                DBProcedure DBP;

                foreach (DataRow DR in DT.Rows)
                {
                    dataprocType = Convert.ToString(DR["mode"]);
                    DBP = new DBProcedure();

                    DBP.Name = Convert.ToString(DR["procname"]).Trim();
                    DBP.Schema = Convert.ToString(DR["owner"]).Trim();

                    // This relies on DVProcedureParams from CacheTables. If that view is null,
                    // LoadParameters catches the error and the procedure keeps an empty parameter
                    // list.
                    LoadParameters(DBP.Parameters, DBP.Schema, DBP.Name);

                    if (dataprocType == "O" || dataprocType == "o" || dataprocType == "D" || dataprocType == "d")
                        DBC.Procedures.Add(DBP);
                    else
                        DBC.SystemProcedures.Add(DBP);
                }
            }
            catch (Exception)
            {
            }

            return true;
        }


        /// <summary>
        /// Appends one DBParameter for each provider row matching (schema, name). Each property is
        /// set only when ColNames has a non-empty column name for it, so the provider's table
        /// decides which properties get filled.
        /// </summary>
        private void LoadParameters(List<DBParameter> ParamList, string schema, string name)
        {
            try
            {
                DataRowView[] DRVs =
                DVProcedureParams.FindRows(new object[] { schema, name });
                object o;
                string paramType;
                DBParameter DBP;
                int iType;
                string sType;

                foreach (DataRowView DRV in DRVs)
                {
                    DBP = new DBParameter();
                    ParamList.Add(DBP);

                    if (!string.IsNullOrEmpty(ColNames.ProcedureParam_Type))
                    {
                        paramType = Convert.ToString(DRV[ColNames.ProcedureParam_Type]).Trim();
                        // A type of "1" is input and "5" is return. Anything that is not input
                        // counts as output, so "5" gives IsReturn = true, IsInput = false and
                        // IsOutput = true.
                        DBP.IsReturn = paramType == "5";
                        DBP.IsInput = paramType == "1";
                        DBP.IsOutput = !DBP.IsInput;
                    }

                    DBP.Name = Convert.ToString(DRV[ColNames.ProcedureParam_ParameterName]).Trim();

                    if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DataType))
                    {
                        sType = Convert.ToString(DRV[ColNames.ProcedureParam_DataType]);
                        // Numeric type codes are turned into type names through DVDataTypes. For
                        // example, "2" becomes the name in the provider row with id 2, or stays
                        // "2" if no row matches. Text that is not numeric is kept unchanged.
                        if (int.TryParse(sType, out iType))
                        {
                            sType = LookupDataType(iType);
                        }
                        DBP.DataType = sType;
                    }

                    if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DataLength))
                    {
                        o = DRV[ColNames.ProcedureParam_DataLength];
                        // A database null maps to a null length rather than 0.
                        DBP.DataLength = (o == DBNull.Value) ? null : (int?)Convert.ToInt32(o);
                    }

                    if (!string.IsNullOrEmpty(ColNames.ProcedureParam_DefaultValue))
                    {
                        o = DRV[ColNames.ProcedureParam_DefaultValue];
                        DBP.DefaultValue = (o == DBNull.Value) ? null : Convert.ToString(o).Trim();
                    }
                }



            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Builds DBTable objects for tabtype 'T' and DBView objects for 'V'. Other types (S, P, X)
        /// are skipped. Catalog ids below 100 go to the system lists and the rest to the user
        /// lists. The caches must already be filled, because each object's details come from
        /// LoadColumns.
        /// </summary>
        private bool LoadTablesAndViews()
        {
            // cached names as used
            try
            {
                //	Tab Types:
                //		S	System table.
                //		P	Private or PUBLIC table.
                //		T	Standard base table.
                //		V	View.
                //		X	External table.

                string sql =
                "SELECT  tabid,owner,tabname,nrows,tabtype" +
                " FROM systables" +
                " ORDER BY owner,tabname";

                DataTable DT = _DBAxs.GetDatatable(sql);
                string tabType;
                int tabId;

                DBTable DBT;
                DBView DBV;

                foreach (DataRow DR in DT.Rows)
                {
                    tabType = Convert.ToString(DR["tabtype"]).Trim();
                    tabId = Convert.ToInt32(DR["tabid"]);

                    if (tabType.Equals("T", StringComparison.OrdinalIgnoreCase))
                    {
                        DBT = new DBTable();
                        DBT.Name = Convert.ToString(DR["tabname"]).Trim();
                        DBT.Schema = Convert.ToString(DR["owner"]).Trim();

                        LoadColumns(DBT.Columns, DBT.Constraints, DBT.Indexes, DBT.Triggers, DBT.Keys, DBT.Schema, DBT.Name);

                        if (tabId < 100)
                            DBC.SystemTables.Add(DBT);
                        else
                            DBC.Tables.Add(DBT);
                    }
                    else if (tabType.Equals("V", StringComparison.OrdinalIgnoreCase))
                    {
                        DBV = new DBView();
                        DBV.Name = Convert.ToString(DR["tabname"]).Trim();
                        DBV.Schema = Convert.ToString(DR["owner"]).Trim();
                        // Views pass null for the constraint and key lists. LoadColumns checks
                        // both for null before adding, so views get columns, indexes and triggers
                        // only.
                        LoadColumns(DBV.Columns, null, DBV.Indexes, DBV.Triggers, null, DBV.Schema, DBV.Name);

                        if (tabId < 100)
                            DBC.SystemViews.Add(DBV);
                        else
                            DBC.Views.Add(DBV);
                    }
                }
            }
            catch (Exception exp)
            {
                // The rethrown error reaches LoadStructureInfo, which catches it. Any objects
                // already added to DBC stay there.
                throw exp;
            }

            return true;
        }


        /// <summary>
        /// Overload used by GetTable. It fills every detail list of the given table from the cached
        /// views.
        /// </summary>
        private void LoadColumns(DBTable DBT)
        {
            LoadColumns(DBT.Columns, DBT.Constraints, DBT.Indexes, DBT.Triggers, DBT.Keys, DBT.Schema, DBT.Name);
        }


        /// <summary>
        /// Fills the lists for one table or view from the cached views in four independent steps:
        /// columns, triggers, constraints and keys, then indexes. Each step has its own try block,
        /// so a failure in one keeps the items already added and the later steps still run.
        /// Constraints must come after columns because they set IsPK and IsFK on the DBColumn
        /// objects already in ColList. The local DBC is a column and hides the DBStructure field of
        /// the same name inside this method.
        /// </summary>
        private void LoadColumns(List<DBColumn> ColList, List<DBConstraint> ConstList, List<DBIndex> IndexList, List<DBTrigger> TriggerList, List<DBKey> KeyList, string schema, string name)
        {
            // cached names as used
            object o;
            DBColumn DBC;
            DBConstraint DBConst;
            DBIndex DBI;
            DBKey DBKey;
            string constType;
            DataRowView[] DRVs;
            DataRowView DRV;
            Exception exp_saved = null;

            try
            {
                DBTrigger DBTrig;
                string constName;
                List<string> idxList;
                bool isUnique;
                bool isPK;

                /* Create the columns collection */
                try
                {
                    DRVs = DVColumns.FindRows(new object[] { schema, name });
                    foreach (DataRowView DRVColumn in DRVs)
                    {
                        DRV = DRVColumn;
                        DBC = new DBColumn();
                        ColList.Add(DBC);

                        DBC.Name = Convert.ToString(DRV["colname"]).Trim();
                        o = DRV["coltype"];
                        // A coltype of 256 or more is read as not nullable. For example, coltype
                        // 258 gives MOD 256 = 2, which is 'integer' in the query, and 258 >= 256,
                        // so IsNullable = false.
                        DBC.IsNullable = (Convert.ToInt32(o) < 256);
                        DBC.DataType = Convert.ToString(DRV["case"]).Trim();

                        // Only character-like types keep collength as a length. Every other type
                        // gets a null DataLength, even though collength holds a value for it too.
                        if (DBC.DataType.Equals("char") || DBC.DataType.Equals("varchar")
                            || DBC.DataType.Equals("nvarchar") || DBC.DataType.Equals("nchar")
                            || DBC.DataType.Equals("text"))
                        {
                            o = DRV["collength"];
                            DBC.DataLength = (o == DBNull.Value) ? null : (int?)Convert.ToInt32(o);
                        }
                        else
                        {
                            DBC.DataLength = null;
                        }

                        o = DRV["default"];
                        // The default text is kept as stored, without trimming. A missing
                        // sysdefaults row gives a null default.
                        DBC.DefaultValue = (o == DBNull.Value) ? null : Convert.ToString(o);
                    }
                }
                catch (Exception exp)
                {
                    exp_saved = exp;
                }

                // Create the Triggers collection
                try
                {
                    DRVs = DVTrigger.FindRows(new object[] { schema, name });
                    foreach (DataRowView DRVTrigger in DRVs)
                    {
                        DRV = DRVTrigger;

                        DBTrig = new DBTrigger();

                        DBTrig.Name = Convert.ToString(DRV["trigname"]).Trim();
                        DBTrig.Type = Convert.ToString(DRV["event"]).Trim();

                        TriggerList.Add(DBTrig);
                    }
                }
                catch (Exception exp)
                {
                    exp_saved = exp;
                }

                // Create the Constraint collection
                try
                {
                    // For each constraint, its backing index's columns are looked up by index
                    // name. A constraint type starting with "P" marks those columns as primary key
                    // and one starting with "R" marks them as foreign key. The flags are combined
                    // with OR, so a column in several constraints keeps any flag it already had.
                    DRVs = DVConstraints.FindRows(new object[] { schema, name });
                    foreach (DataRowView DRVConstraint in DRVs)
                    {
                        DRV = DRVConstraint;

                        o = DRV["constrtype"];
                        if (o != DBNull.Value)
                        {
                            constType = Convert.ToString(o);
                            constName = Convert.ToString(DRV["constrname"]).Trim();

                            // If the index name is blank, GetColListFromIndexes returns an empty
                            // list, so that constraint marks no columns and builds no key.
                            idxList = GetColListFromIndexes(Convert.ToString(DRV["idxName"]).Trim(), out isUnique);

                            // set columns
                            isPK = false;
                            foreach (string idxCol in idxList)
                            {
                                DBC = GetColumnByName(ColList, idxCol);
                                if (DBC != null)
                                {
                                    DBC.IsPK = DBC.IsPK || constType.StartsWith("P");
                                    DBC.IsFK = DBC.IsFK || constType.StartsWith("R");

                                    // Keys are built only for tables, since KeyList is null for
                                    // views. Columns are grouped under the constraint name through
                                    // GetKeyByName, so a two-column key gives one DBKey holding
                                    // both column names.
                                    if (KeyList != null && (DBC.IsPK || DBC.IsFK))
                                    {
                                        DBKey = GetKeyByName(KeyList, constName);

                                        if (DBKey == null)
                                        {
                                            DBKey = new DBKey();
                                            KeyList.Add(DBKey);
                                            DBKey.Name = constName;
                                            DBKey.IsPK = constType.StartsWith("P");
                                            DBKey.IsFK = constType.StartsWith("R");
                                            DBKey.IsUnique = isUnique;
                                        }
                                        DBKey.Columns.Add(idxCol);
                                    }
                                }
                            }

                            // add the constraint object
                            if (constType.Equals("C", StringComparison.OrdinalIgnoreCase) && ConstList != null)
                            {
                                DBConst = new DBConstraint();

                                DBConst.ConstraintType = Convert.ToString(o);
                                DBConst.Name = Convert.ToString(constName);
                                DBConst.Definition = GetConstraintDefinition(Convert.ToInt32(DRV["constrid"]));

                                ConstList.Add(DBConst);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    exp_saved = exp;
                }

                // Create Index collection
                try
                {
                    // Only tables get index rows here, because the index query keeps tabtype 'T'
                    // alone.
                    DRVs = DVIndex.FindRows(new object[] { schema, name });
                    foreach (DataRowView DRVIndex in DRVs)
                    {
                        DRV = DRVIndex;

                        DBI = new DBIndex();
                        IndexList.Add(DBI);

                        DBI.Name = Convert.ToString(DRV["idxname"]);
                        DBI.IsAscending = Convert.ToString(DRV["idxtype"]) == "A";
                        DBI.IsClustered = Convert.ToString(DRV["clustered"]) == "C";
                        // The same name-based lookup supplies the index's uniqueness and its
                        // column list.
                        idxList = GetColListFromIndexes(DBI.Name, out isUnique);
                        DBI.IsUnique = isUnique;
                        foreach (string col in idxList)
                        {
                            // Blank column names are skipped.
                            if (!string.IsNullOrEmpty(col.Trim()))
                                DBI.Columns.Add(col.Trim());
                        }
                    }
                }
                catch (Exception exp)
                {
                    exp_saved = exp;
                }
            }
            catch (Exception exp)
            {
                exp_saved = exp;
                // Reached only if something outside the four inner try blocks fails, and that
                // error is passed on to the caller.
                throw exp_saved;
            }
        }


        /// <summary>
        /// Joins the check text rows for one constraint id in the order FindRows returns them, with
        /// no separator. An unknown id or a null DVCheck gives an empty string.
        /// </summary>
        private string GetConstraintDefinition(int constraintId)
        {
            DataRowView[] DRVs;
            StringBuilder sb = new StringBuilder();

            try
            {
                DRVs = DVCheck.FindRows(constraintId);

                foreach (DataRowView DRV in DRVs)
                {
                    sb.Append(Convert.ToString(DRV["checktext"]));
                }
            }
            catch
            {
            }

            return sb.ToString();
        }


        /// <summary>
        /// Collects the column names of every cached index row with this name, from column1 to
        /// column16, skipping nulls. isUnique comes from idxtype 'U' on the last matching row. The
        /// lookup uses the name without a table, so rows from every table sharing that index name
        /// are merged. A null or empty name returns an empty list with isUnique = false.
        /// </summary>
        private List<string> GetColListFromIndexes(string idxName, out bool isUnique)
        {
            DataRowView[] DRVs;
            List<string> list = new List<string>();
            isUnique = false;

            try
            {
                if (string.IsNullOrEmpty(idxName))
                    return list;

                DRVs = DVIndexName.FindRows(idxName);

                foreach (DataRowView DRV in DRVs)
                {
                    isUnique = Convert.ToString(DRV["idxtype"]) == "U";

                    for (int j = 1; j <= 16; j++)
                    {
                        object o = DRV["column" + j.ToString()];
                        if (o != DBNull.Value)
                            list.Add(Convert.ToString(o).Trim());
                    }
                }
            }
            catch
            {
            }

            return list;
        }


        /// <summary>
        /// Returns the type name from the first DataTypes row whose id matches. If there is no
        /// match or the cache is missing, it returns the number as text, so 999 with no row gives
        /// "999".
        /// </summary>
        private string LookupDataType(int iType)
        {
            try
            {
                DataRowView[] DRVs = DVDataTypes.FindRows(iType);

                if (DRVs.Length > 0)
                {
                    return Convert.ToString(DRVs[0][ColNames.DataType_TypeName]);
                }

            }
            catch (Exception)
            {
            }

            return iType.ToString();
        }


        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, turning a'b
        /// into a''b. A null input stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        #endregion


        /// <summary>
        /// Stores the target structure in DBC, where every loader adds its objects, and then runs
        /// the stages in order: cache, tables and views, procedures. Each stage swallows its own
        /// failure, so the result can be partial. The method returns false only when setting up or
        /// opening the connection throws.
        /// </summary>
        public override bool LoadStructureInfo(DBStructure structure)
        {
            try
            {
                DBC = structure;

                _DBAxs.OpenConnection();

                // We cache to reduce time in the nested loop
                try
                {
                    CacheTables();
                }
                catch
                {
                }

                try
                {
                    LoadTablesAndViews();
                }
                catch
                {
                }

                try
                {
                    LoadProceduresAndFunctions();
                }

                catch
                {
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the full catalog caching on each call, then fills one table's lists from it. A
        /// DBTable with the given schema and name is returned even if loading fails, with whatever
        /// lists got filled.
        /// </summary>
        public override DBTable GetTable(string schema, string tablename)
        {
            DBTable DBT = null;

            try
            {
                DBT = new DBTable();
                DBT.Schema = schema;
                DBT.Name = tablename;

                CacheTables();
                LoadColumns(DBT);
            }
            catch (Exception)
            {
            }

            return DBT;
        }

        /// <summary>
        /// Builds one ALTER TABLE ... ADD ( ... ) statement that covers every column. Trim and
        /// Trim(',') remove the final newline and trailing comma. For example, nullable A int plus
        /// non-nullable B char(10) gives "ALTER TABLE T ADD ( A int ,", a newline, "B char(10) NOT
        /// NULL", a newline and ");". A null IsNullable is treated as NOT NULL.
        /// </summary>
        public override List<string> sqlColumnAdd(string table, DBColumn[] columns)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbStmts = new StringBuilder();
            List<string> list = new List<string>();

            try
            {
                /*
          ALTER TABLE STRUCTURE_DETAIL ADD ( STRUCTURE_DETAIL_ID DECIMAL(20,0) not null);
                */

                // Build part that creates the fields
                sb.Append("ALTER TABLE ").Append(table);

                // add the columns to the Statement
                sb.Append(" ADD ( ");
                foreach (DBColumn col in columns)
                {
                    sbStmts.Append(col.Name);
                    sbStmts.Append(" " + col.DataTypeDisplay);
                    if (col.IsNullable ?? false)
                        sbStmts.Append(" ");
                    else
                        sbStmts.Append(" NOT NULL");
                    sbStmts.Append(",");
                    sbStmts.Append(Environment.NewLine);
                }

                // build the complete sql and return it
                sb.Append(sbStmts.ToString().Trim().Trim(','));
                sb.Append(Environment.NewLine).Append(");");
                list.Add(sb.ToString());

                return list;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public override string sqlColumnDrop(string table, string column)
        {
            try
            {
                // The table and column names are inserted as given, without quoting.
                return "ALTER TABLE " + table + " DROP (" + column + ");";
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Builds one MODIFY statement per column, for example "ALTER TABLE T MODIFY (A
        /// varchar(150));" for a nullable column. A column that is not nullable, or whose
        /// IsNullable is null, gets " NOT NULL".
        /// </summary>
        public override List<string> sqlColumnModify(string table, DBColumn[] columns)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbStmts = new StringBuilder();
            List<string> list = new List<string>();

            /*
      ALTER TABLE people MODIFY (last_name varchar(150) NULL)
             */

            try
            {
                foreach (DBColumn col in columns)
                {
                    // Build part that creates the fields
                    sb = new StringBuilder();
                    sb.Append("ALTER TABLE ").Append(table);

                    sb.Append(" MODIFY (").Append(col.Name);
                    sb.Append(" " + col.DataTypeDisplay);

                    if (col.IsNullable ?? false)
                        sb.Append("");
                    else
                        sb.Append(" NOT NULL");

                    sb.Append(");");
                    list.Add(sb.ToString());
                }

                return list;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


        public override string sqlColumnRename(string table, DBColumn origCol, DBColumn newCol)
        {
            string sql = "";
            try
            {
                // SQL/2003
                sql = "RENAME COLUMN {0}.{1} TO {2}";
                // Gives "RENAME COLUMN T.a TO b". If either column object is null, the exception
                // is caught and an empty string is returned.
                sql = string.Format(sql, table, origCol.Name, newCol.Name);
            }
            catch (Exception)
            {
            }

            return sql;
        }


        public override string sqlTableDefinition(string schema, string table)
        {
            return base.sqlTableDefinition(schema, table);
        }


        /// <summary>
        /// Splits each name into two parts through DBUtils.SplitNameToSchemaName and emits a RENAME
        /// TABLE only for each part that changed. If the second parts differ, origName is renamed
        /// to the new second part. If the first parts differ, the name built from the old first
        /// part and new second part is renamed to the new first part. Identical names give an empty
        /// list.
        /// </summary>
        public override List<string> sqlTableRename(string origName, string newName)
        {
            List<string> list = new List<string>();

            try
            {
                string opt;
                string omci;
                DBUtils.SplitNameToSchemaName(origName, out omci, out opt);

                string npt;
                string nmci;
                DBUtils.SplitNameToSchemaName(newName, out nmci, out npt);

                // Alter Database and Owner don't do what renaming does

                if (opt != npt)
                    list.Add(string.Format("RENAME TABLE {0} TO {1}", origName, npt));

                if (omci != nmci)
                    list.Add(string.Format("RENAME TABLE {0} TO {1}", DBUtils.BuldQualifiedName(omci, npt), nmci));
                return list;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Joins the trimmed viewtext pieces in seqno order, with no separator. Only the view name
        /// is matched and the schema argument is ignored. Query failures are swallowed inside, so
        /// an unknown view or an error gives an empty or partial string.
        /// </summary>
        public override string sqlViewDefinition(string schema, string view)
        {
            string sql = "";
            string sqlErr = "";
            StringBuilder idxStmt = new StringBuilder();

            try
            {
                try
                {
                    sql =
                    @"SELECT 
    seqno,V.tabid,viewtext
FROM 
    sysviews V, sysTables T 
WHERE 
    V.tabid = T.tabID and
    T.tabname = '" + EscapeSqlLiteral(view) + @"' 
Order By seqno";

                    sqlErr = sql;

                    DataTable DT = _DBAxs.GetDatatable(sql);

                    foreach (DataRow DR in DT.Rows)
                    {
                        idxStmt.Append(Convert.ToString(DR["viewtext"]).Trim());
                    }
                }

                catch
                {
                }

                return idxStmt.ToString();
            }
            catch (Exception exp)
            {
                // Adds the failing query text to the error message so the caller can see which SQL
                // was run.
                throw new Exception(exp.Message + Environment.NewLine + sqlErr);
            }
        }

        public override string sqlViewAlter(string schema, string view)
        {
            return base.sqlViewAlter(schema, view);
        }

        public override string sqlViewCreateTemplate()
        {
            return base.sqlViewCreateTemplate();
        }

        public override string sqlViewDrop(string view)
        {
            return base.sqlViewDrop(view);
        }

        public override List<string> sqlViewRename(string origName, string newName)
        {
            return base.sqlViewRename(origName, newName);
        }


        /// <summary>
        /// Takes body rows with datakey 'D' or 'A'. Sorting datakey DESC puts every 'D' row before
        /// every 'A' row, each group in seqno order. The pieces are appended raw, without trimming
        /// or separators, and only the trigger name is matched.
        /// </summary>
        public override string sqlTriggerDefinition(string schema, string trigger)
        {
            string sql = "";
            string sqlErr = "";
            StringBuilder idxStmt = new StringBuilder();

            try
            {
                try
                {
                    sql =
                    @"SELECT 
    data,datakey,seqno,T.trigid
FROM 
    systriggers T ,systrigbody B
WHERE 
    T.trigid = B.trigid and
    T.trigname = '" + EscapeSqlLiteral(trigger) + @"' 
AND 
    datakey in ('A','D') " + @"
Order By datakey DESC,seqNo ASC";
                    sqlErr = sql;

                    DataTable DT = _DBAxs.GetDatatable(sql);

                    foreach (DataRow DR in DT.Rows)
                    {
                        idxStmt.Append(Convert.ToString(DR["data"]));
                    }
                }

                catch
                {
                }

                return idxStmt.ToString();
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message + Environment.NewLine + sqlErr);
            }
        }

        /// <summary>
        /// The template's placeholders are in angle brackets, and its optional clauses are written
        /// as "--" comment lines for the user to fill in.
        /// </summary>
        public override string sqlTriggerCreateTemplate()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine("CREATE TRIGGER <Schema_Name>.<Trigger_Name>");
                sb.AppendLine("-- INSERT | DELETE | UPDATE OF COLUMN_NAME");
                sb.AppendLine("ON <Schema_Name>.<Table_Name>");
                sb.AppendLine("-- REFERENCING NEW AS name OLD AS name");
                sb.AppendLine("-- FOR EACH ROW | BEFORE | AFTER");
                sb.AppendLine("-- ( insert content here )");
                sb.AppendLine("");
            }
            catch
            {
            }
            return sb.ToString();
        }


        /// <summary>
        /// Takes only body rows with datakey 'T', in seqno order. Each row is trimmed and ended
        /// with a newline, so the text keeps its line structure. Only the procedure name is
        /// matched.
        /// </summary>
        public override string sqlProcedureDefinition(string schema, string procedure)
        {
            string sql = "";
            string sqlErr = "";
            StringBuilder idxStmt = new StringBuilder();

            try
            {
                try
                {
                    sql =
                    @"SELECT 
    data,datakey,seqno,T.procid
FROM 
    sysProcedures T ,sysprocbody B
WHERE 
    T.procid = B.procid and
    T.procname = '" + EscapeSqlLiteral(procedure) + @"' 
AND 
    datakey  = 'T' 
Order By datakey DESC,seqNo ASC";

                    sqlErr = sql;

                    DataTable DT = _DBAxs.GetDatatable(sql);

                    foreach (DataRow DR in DT.Rows)
                    {
                        idxStmt.AppendLine(Convert.ToString(DR["data"]).Trim());
                    }
                }

                catch
                {
                }

                return idxStmt.ToString();
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message + Environment.NewLine + sqlErr);
            }
        }

        public override string sqlProcedureExecute(string schema, string procedure, List<DBParameter> paramList)
        {
            try
            {
                string sql = base.sqlProcedureExecute(schema, procedure, paramList);
                // Changes every "EXECUTE " in the base class text to "EXECUTE PROCEDURE ", so
                // "EXECUTE p(1)" becomes "EXECUTE PROCEDURE p(1)".
                sql = sql.Replace("EXECUTE ", "EXECUTE PROCEDURE ");
                return sql;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public override string sqlFunctionCreateTemplate()
        {
            // Always throws, so callers must be ready for a function-template request to fail.
            throw new Exception("Functions are not supported");
        }

        public override void LoadClassGenObjectDetails(ref ClassGenObject CO)
        {
            base.LoadClassGenObjectDetails(ref CO);
        }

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

        public override string sqlProcedureAlter(string schema, string procedure)
        {
            return base.sqlProcedureAlter(schema, procedure);
        }

        /// <summary>
        /// The template's placeholders are in angle brackets, and its body ends with "END
        /// PROCEDURE;".
        /// </summary>
        public override string sqlProcedureCreateTemplate()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine("CREATE PROCEDURE <Procedure_Name> ");
                sb.AppendLine("\t(<Param1> <Datatype_For_Param1>,  ");
                sb.AppendLine("\t<Param2> <Datatype_For_Param2>) ");
                sb.AppendLine(" ");
                sb.AppendLine("    -- Insert statements for procedure here ");
                sb.AppendLine(" ");
                sb.AppendLine("END PROCEDURE; ");
            }
            catch
            {
            }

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
    }
}

/*
 * Lists the database's tables from the "Tables" schema collection and builds one DBTable per row,
 * with name, schema and a system flag. It then fills each table's columns by reading the schema of
 * an empty query through a data adapter. Drivers name the schema-owner column differently, so the
 * first name found among several candidates is used. Errors are swallowed: LoadTables returns
 * whatever tables were collected before a failure.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace QUAVAREL.Database.Schema {
    public class Schema_ODBC {
        private DatabaseAccess _DBAxs;

        public Schema_ODBC(DatabaseAccess DBAxs) {
            this._DBAxs = DBAxs;
        }

        public List<DBTable> LoadTables() {
            string TABLE_SCHEM = null, TABLE_NAME = null, TABLE_TYPE = null;
            string TYPE = null;
            DBTable newTable;
            List<DBTable> foundTables = new List<DBTable>();

            try {
                DataTable dbtbls = _DBAxs.GetSchema("Tables");

                // If none of the three candidate columns exists, TABLE_SCHEM stays null and no
                // table gets a Schema value.
                if (dbtbls.Columns.Contains("TABLE_SCHEM")) TABLE_SCHEM = "TABLE_SCHEM";
                else if (dbtbls.Columns.Contains("TABLE_OWNER")) TABLE_SCHEM = "TABLE_OWNER";
                else if (dbtbls.Columns.Contains("TABLE_SCHEMA")) TABLE_SCHEM = "TABLE_SCHEMA";

                if (dbtbls.Columns.Contains("TABLE_NAME")) TABLE_NAME = "TABLE_NAME";
                if (dbtbls.Columns.Contains("TABLE_TYPE")) TABLE_TYPE = "TABLE_TYPE";

                foreach (DataRow newrow in dbtbls.Rows) {
                    // Uppercasing lets "system table" and "SYSTEM TABLE" both match the check
                    // below.
                    if (!string.IsNullOrEmpty(TABLE_TYPE)) TYPE = Convert.ToString(newrow[TABLE_TYPE]).ToUpper();

                    newTable = new DBTable();

                    if (!string.IsNullOrEmpty(TABLE_NAME)) newTable.Name = Convert.ToString(newrow[TABLE_NAME]);
                    if (!string.IsNullOrEmpty(TABLE_SCHEM)) newTable.Schema = Convert.ToString(newrow[TABLE_SCHEM]);

                    // For example, type "SYSTEM VIEW" marks the table as system even when DBUtils
                    // does not judge its schema as system.
                    if ((TYPE != null && TYPE.Contains("SYSTEM")) || DBUtils.SchemaIndicatesSystem(newTable.Schema))
                        newTable.IsSystem = true;
                    else
                        newTable.IsSystem = false;

                    foundTables.Add(newTable);
                    // The table is added before its columns load, so a failed column load still
                    // returns the table.
                    LoadColumns(newTable.Columns, newTable.FullName);
                }
            }
            catch { }

            return foundTables;
        }

        private void LoadColumns(List<DBColumn> ColumnList, string fullTblName) {
            try {
                // The always-false condition returns no rows, so only the result's column shape is
                // fetched.
                IDataAdapter dadpt = _DBAxs.GetDataAdapter("SELECT * FROM " + fullTblName + " WHERE 1=0");
                DataSet ds = new DataSet("TblSchema");

                dadpt.MissingMappingAction = MissingMappingAction.Passthrough;
                // AddWithKey makes FillSchema also populate PrimaryKey, which the IsPK check
                // reads.
                dadpt.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                dadpt.FillSchema(ds, SchemaType.Mapped);

                DBColumn newCol;
                DataTable schemaTable = ds.Tables[0];

                foreach (DataColumn col in schemaTable.Columns) {
                    newCol = new DBColumn();
                    newCol.Name = col.ColumnName;
                    newCol.IsNullable = col.AllowDBNull;
                    newCol.IsPK = DBUtils.ArrayContainsColumn(schemaTable.PrimaryKey, col.ColumnName);
                    // MaxLength is -1 for columns without a length limit, such as numeric types.
                    newCol.DataLength = col.MaxLength;

                    // ignore the provider-specific data types because this information is not be correct with ODBC accesses
                    newCol.DataType = null;
                    newCol.DefaultValue = null;

                    ColumnList.Add(newCol);
                }
            }
            catch { }
        }
    }
}

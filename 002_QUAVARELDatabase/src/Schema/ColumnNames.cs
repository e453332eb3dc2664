using System;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Stores the Names of the Columns returned by the OLEDBConnector.GetOleDbSchemaTable method. By creating an instance of this class, you avoid 
    /// the need to hard code OLE DB Column Names thus keeping your code OLE DB agnostic.
    /// </summary>
    public class ColumnNames
    {
        /// <summary>
        /// Every name property stays null until SetColumnNames finds a matching column for its
        /// collection. The two index positions stay 0 unless a caller sets them.
        /// </summary>
        private string _Table_TableName;
        /// <summary>
        /// Column Name of the TableName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for TABLES collection
        /// </summary>
        public string Table_TableName
        {
            get { return _Table_TableName; }
            set { _Table_TableName = value; }
        }

        private string _Table_SchemaName;
        /// <summary>
        /// Column Name of the SchemaName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for TABLES collection
        /// </summary>
        public string Table_SchemaName
        {
            get { return _Table_SchemaName; }
            set { _Table_SchemaName = value; }
        }

        private string _Table_TableType;
        /// <summary>
        /// Column Name of the TableType Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for TABLES collection
        /// </summary>
        public string Table_TableType
        {
            get { return _Table_TableType; }
            set { _Table_TableType = value; }
        }

        private string _View_ViewName;
        /// <summary>
        /// Column Name of the ViewName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Views collection
        /// </summary>
        public string View_ViewName
        {
            get { return _View_ViewName; }
            set { _View_ViewName = value; }
        }

        private string _View_SchemaName;

        /// <summary>
        /// Column Name of the SchemaName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Views collection
        /// </summary>
        public string View_SchemaName
        {
            get { return _View_SchemaName; }
            set { _View_SchemaName = value; }
        }

        private string _View_ViewType;
        /// <summary>
        /// Column Name of the ViewType Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Views collection
        /// </summary>
        public string View_ViewType
        {
            get { return _View_ViewType; }
            set { _View_ViewType = value; }
        }

        private string _Restriction_CollectionName;
        /// <summary>
        /// Column Name of the CollectionName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Restrictions collection
        /// </summary>
        public string Restriction_CollectionName
        {
            get { return _Restriction_CollectionName; }
            set { _Restriction_CollectionName = value; }
        }

        private string _Restriction_RestrictionName;
        /// <summary>
        /// Column Name of the RestrictionName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Restrictions collection
        /// </summary>
        public string Restriction_RestrictionName
        {
            get { return _Restriction_RestrictionName; }
            set { _Restriction_RestrictionName = value; }
        }

        private string _Restriction_RestrictionNumber;
        /// <summary>
        /// Column Name of the RestrictionNumber Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Restrictions collection
        /// </summary>
        public string Restriction_RestrictionNumber
        {
            get { return _Restriction_RestrictionNumber; }
            set { _Restriction_RestrictionNumber = value; }
        }

        private string _DataType_TypeName;
        /// <summary>
        /// Column Name of the TypeName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for DataTypes collection
        /// </summary>
        public string DataType_TypeName
        {
            get { return _DataType_TypeName; }
            set { _DataType_TypeName = value; }
        }

        private string _DataType_TypeID;
        /// <summary>
        /// Column Name of the TypeID Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for DataTypes collection
        /// </summary>
        public string DataType_TypeID
        {
            get { return _DataType_TypeID; }
            set { _DataType_TypeID = value; }
        }

        private string _DataType_TypeNativeID;
        /// <summary>
        /// Column Name of the TypeNativeID Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for DataTypes collection
        /// </summary>
        public string DataType_TypeNativeID
        {
            get { return _DataType_TypeNativeID; }
            set { _DataType_TypeNativeID = value; }
        }

        private string _DataType_CreateParameters;
        /// <summary>
        /// Column Name of the CreateParameters Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for DataTypes collection
        /// </summary>
        public string DataType_CreateParameters
        {
            get { return _DataType_CreateParameters; }
            set { _DataType_CreateParameters = value; }
        }

        private string _DataType_SystemType;
        /// <summary>
        /// Column Name of the DataType Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for DataTypes collection
        /// </summary>
        public string DataType_SystemType
        {
            get { return _DataType_SystemType; }
            set { _DataType_SystemType = value; }
        }

        private string _Procedure_ProcedureName;
        /// <summary>
        /// Column Name of the ProcedureName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Procedures collection
        /// </summary>
        public string Procedure_ProcedureName
        {
            get { return _Procedure_ProcedureName; }
            set { _Procedure_ProcedureName = value; }
        }

        private string _Procedure_SchemaName;
        /// <summary>
        /// Column Name of the SchemaName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Procedures collection
        /// </summary>
        public string Procedure_SchemaName
        {
            get { return _Procedure_SchemaName; }
            set { _Procedure_SchemaName = value; }
        }

        private string _Procedure_ProcedureType;
        /// <summary>
        /// Column Name of the ProcedureType Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Procedures collection
        /// </summary>
        public string Procedure_ProcedureType
        {
            get { return _Procedure_ProcedureType; }
            set { _Procedure_ProcedureType = value; }
        }

        private string _ProcedureParam_ProcedureName;
        /// <summary>
        /// Column Name of the ProcedureName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_ProcedureName
        {
            get { return _ProcedureParam_ProcedureName; }
            set { _ProcedureParam_ProcedureName = value; }
        }

        private string _ProcedureParam_SchemaName;

        /// <summary>
        /// Column Name of the SchemaName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_SchemaName
        {
            get { return _ProcedureParam_SchemaName; }
            set { _ProcedureParam_SchemaName = value; }
        }

        private string _ProcedureParam_ParameterName;
        /// <summary>
        /// Column Name of the ParameterName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_ParameterName
        {
            get { return _ProcedureParam_ParameterName; }
            set { _ProcedureParam_ParameterName = value; }
        }

        private string _ProcedureParam_Type;
        /// <summary>
        /// Column Name of the Type Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_Type
        {
            get { return _ProcedureParam_Type; }
            set { _ProcedureParam_Type = value; }
        }

        private string _ProcedureParam_DataType;
        /// <summary>
        /// Column Name of the DataType Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_DataType
        {
            get { return _ProcedureParam_DataType; }
            set { _ProcedureParam_DataType = value; }
        }

        private string _ProcedureParam_DataLength;
        /// <summary>
        /// Column Name of the DataLength Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_DataLength
        {
            get { return _ProcedureParam_DataLength; }
            set { _ProcedureParam_DataLength = value; }
        }

        private string _ProcedureParam_DefaultValue;
        /// <summary>
        /// Column Name of the DefaultValue Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for ProcedureParameters collection
        /// </summary>
        public string ProcedureParam_DefaultValue
        {
            get { return _ProcedureParam_DefaultValue; }
            set { _ProcedureParam_DefaultValue = value; }
        }

        private string _Column_TableName;
        /// <summary>
        /// Column Name of the TableName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_TableName
        {
            get { return _Column_TableName; }
            set { _Column_TableName = value; }
        }

        private string _Column_SchemaName;
        /// <summary>
        /// Column Name of the SchemaName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_SchemaName
        {
            get { return _Column_SchemaName; }
            set { _Column_SchemaName = value; }
        }

        private string _Column_ColumnName;
        /// <summary>
        /// Column Name of the ColumnName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_ColumnName
        {
            get { return _Column_ColumnName; }
            set { _Column_ColumnName = value; }
        }

        private string _Column_IsNullable;
        /// <summary>
        /// Column Name of the IsNullable Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_IsNullable
        {
            get { return _Column_IsNullable; }
            set { _Column_IsNullable = value; }
        }

        private string _Column_DataType;
        /// <summary>
        /// Column Name of the DataType Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_DataType
        {
            get { return _Column_DataType; }
            set { _Column_DataType = value; }
        }

        private string _Column_DataLength;
        /// <summary>
        /// Column Name of the DataLength Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_DataLength
        {
            get { return _Column_DataLength; }
            set { _Column_DataLength = value; }
        }

        private string _Column_DefaultValue;
        /// <summary>
        /// Column Name of the DefaultValue Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Columns collection
        /// </summary>
        public string Column_DefaultValue
        {
            get { return _Column_DefaultValue; }
            set { _Column_DefaultValue = value; }
        }

        private string _Index_TableName;
        /// <summary>
        /// Column Name of the TableName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_TableName
        {
            get { return _Index_TableName; }
            set { _Index_TableName = value; }
        }

        private string _Index_SchemaName;
        /// <summary>
        /// Column Name of the SchemaName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_SchemaName
        {
            get { return _Index_SchemaName; }
            set { _Index_SchemaName = value; }
        }
        
        private string _Index_IndexName;
        /// <summary>
        /// Column Name of the IndexName Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_IndexName
        {
            get { return _Index_IndexName; }
            set { _Index_IndexName = value; }
        }

        private string _Index_AscendingDescending;
        /// <summary>
        /// Column Name of the AscendingDescending Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_AscendingDescending
        {
            get { return _Index_AscendingDescending; }
            set { _Index_AscendingDescending = value; }
        }

        private string _Index_NonUnique;
        /// <summary>
        /// Column Name of the NonUnique Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_NonUnique
        {
            get { return _Index_NonUnique; }
            set { _Index_NonUnique = value; }
        }

        private string _Index_Type;
        /// <summary>
        /// Column Name of the Type Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_Type
        {
            get { return _Index_Type; }
            set { _Index_Type = value; }
        }

        private string _Index_Column;
        /// <summary>
        /// Column Name of the Column Column in the Result Return by OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public string Index_Column
        {
            get { return _Index_Column; }
            set { _Index_Column = value; }
        }

        /// <summary>
        /// SetColumnNames never assigns this, so it keeps whatever a caller sets, 0 by default.
        /// </summary>
        private int _Index_RES_SchemaIDX;
        /// <summary>
        /// Restriction Array position in which the SchemaName should be placed. This is used in building the Restriction Array for the
        /// method OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public int Index_RES_SchemaIDX
        {
            get { return _Index_RES_SchemaIDX; }
            set { _Index_RES_SchemaIDX = value; }
        }

        /// <summary>
        /// SetColumnNames never assigns this either, so it also stays 0 unless a caller sets it.
        /// </summary>
        private int _Index_RES_TableNameIDX;
        /// <summary>
        /// Restriction Array position in which the TableName should be placed. This is used in building the Restriction Array for the
        /// method OLEDBConnector.GetOleDbSchemaTable when you request for Indexes collection
        /// </summary>
        public int Index_RES_TableNameIDX
        {
            get { return _Index_RES_TableNameIDX; }
            set { _Index_RES_TableNameIDX = value; }
        }


        /// <summary>
        /// Gets the schema tables (e.g: TABLES, VIEWS, COLUMNS, etc) of the OLEDBConnector connection and initialises the column
        /// names for the each of the schema tables. This method also builds restriction names for the indexes schema table.
        /// </summary>
        /// <param name="type">ColNameTableType Enumeration value indicating the schema table to work with.</param>
        /// <param name="DT">The System.Data.DataTable Schema Table</param>
        public void SetColumnNames(ColNameTableType type, System.Data.DataTable DT)
        {
            // Each call fills only the property group for the given collection and leaves all
            // others as they were. One instance can therefore be filled by calling once per
            // collection. A type with no case here changes nothing. DT is only read inside a
            // matching case, so a null DT throws only for handled types.
            switch (type)
            {
                case ColNameTableType.Table :
                    // The checks run in order and the first column present wins. A table with both
                    // TABLE_SCHEM and TABLE_SCHEMA maps to TABLE_SCHEM. If none is present,
                    // Table_SchemaName keeps its previous value, null on a new instance.
                    if(DT.Columns.Contains("TABLE_SCHEM")) 
                        Table_SchemaName = "TABLE_SCHEM";
                    else if(DT.Columns.Contains("TABLE_OWNER"))
                        Table_SchemaName = "TABLE_OWNER";
                    else if(DT.Columns.Contains("TABLE_SCHEMA"))
                        Table_SchemaName = "TABLE_SCHEMA";
                    // These are independent checks. A missing column leaves the property unchanged
                    // rather than clearing it, so a second call on the same instance can leave
                    // stale names from the first.
                    if(DT.Columns.Contains("TABLE_NAME")) Table_TableName = "TABLE_NAME";
                    if(DT.Columns.Contains("TABLE_TYPE")) Table_TableType = "TABLE_TYPE";
                    break;
                case ColNameTableType.View :
                    // Views are matched on the same column names as tables, with the same
                    // schema-name precedence, so the two groups normally end up holding identical
                    // names.
                    if(DT.Columns.Contains("TABLE_SCHEM"))
                        View_SchemaName = "TABLE_SCHEM";
                    else if(DT.Columns.Contains("TABLE_OWNER"))
                        View_SchemaName = "TABLE_OWNER";
                    else if(DT.Columns.Contains("TABLE_SCHEMA"))
                        View_SchemaName = "TABLE_SCHEMA";
                    if(DT.Columns.Contains("TABLE_NAME")) View_ViewName = "TABLE_NAME";
                    if(DT.Columns.Contains("TABLE_TYPE")) View_ViewType = "TABLE_TYPE";
                    break;
                case ColNameTableType.Restriction :
                    // The Restriction and DataType collections are matched on mixed-case names,
                    // unlike the upper-case names tested for every other collection.
                    if(DT.Columns.Contains("CollectionName")) Restriction_CollectionName = "CollectionName";
                    if(DT.Columns.Contains("RestrictionName")) Restriction_RestrictionName = "RestrictionName";
                    if(DT.Columns.Contains("RestrictionNumber")) Restriction_RestrictionNumber = "RestrictionNumber";
                    break;
                case ColNameTableType.DataType :
                    if(DT.Columns.Contains("TypeName")) DataType_TypeName = "TypeName";
                    if(DT.Columns.Contains("DataType")) DataType_SystemType = "DataType";
                    if(DT.Columns.Contains("CreateParameters")) DataType_CreateParameters = "CreateParameters";
                    // The property names do not follow the column names. ProviderDBType goes into
                    // DataType_TypeID, and the DataType column goes into DataType_SystemType.
                    if(DT.Columns.Contains("ProviderDBType")) DataType_TypeID = "ProviderDBType";
                    // SQLType is preferred over NativeDataType when a schema table has both.
                    if (DT.Columns.Contains("SQLType"))
                        DataType_TypeNativeID = "SQLType";
                    else if (DT.Columns.Contains("NativeDataType"))
                        DataType_TypeNativeID = "NativeDataType";
                    break;
                case ColNameTableType.Column :
                    if(DT.Columns.Contains("TABLE_NAME")) Column_TableName = "TABLE_NAME";
                    if(DT.Columns.Contains("TABLE_SCHEM")) 
                        Column_SchemaName = "TABLE_SCHEM";
                    else if(DT.Columns.Contains("TABLE_OWNER"))
                        Column_SchemaName = "TABLE_OWNER";
                    else if(DT.Columns.Contains("TABLE_SCHEMA"))
                        Column_SchemaName = "TABLE_SCHEMA";
                    if(DT.Columns.Contains("COLUMN_NAME")) Column_ColumnName = "COLUMN_NAME";
                    // TYPE_NAME wins over DATA_TYPE. Column_DataType may end up naming either
                    // column, so code reading its values must handle whichever one the schema
                    // table supplied.
                    if (DT.Columns.Contains("TYPE_NAME"))
                        Column_DataType = "TYPE_NAME";
                    else if(DT.Columns.Contains("DATA_TYPE"))
                        Column_DataType = "DATA_TYPE";
 
                    // Three-way fallback: BUFFER_LENGTH first, then CHARACTER_MAXIMUM_LENGTH, then
                    // LENGTH. With none present, Column_DataLength is left unchanged.
                    if (DT.Columns.Contains("BUFFER_LENGTH"))
                        Column_DataLength = "BUFFER_LENGTH";
                    else if (DT.Columns.Contains("CHARACTER_MAXIMUM_LENGTH"))
                        Column_DataLength = "CHARACTER_MAXIMUM_LENGTH";
                    else if (DT.Columns.Contains("LENGTH"))
                        Column_DataLength = "LENGTH";

                    // COLUMN_DEF wins over COLUMN_DEFAULT. Unlike procedure parameters, there is
                    // no third fallback.
                    if(DT.Columns.Contains("COLUMN_DEF")) 
                        Column_DefaultValue = "COLUMN_DEF";
                    else if(DT.Columns.Contains("COLUMN_DEFAULT")) 
                        Column_DefaultValue = "COLUMN_DEFAULT";

                    // IS_NULLABLE wins over NULLABLE. The property stores only which column to
                    // read, not how its values are encoded.
                    if(DT.Columns.Contains("IS_NULLABLE")) 
                        Column_IsNullable = "IS_NULLABLE";
                    else if(DT.Columns.Contains("NULLABLE")) 
                        Column_IsNullable = "NULLABLE";
                    break;
                case ColNameTableType.Procedure :
                    // Procedures use the PROCEDURE_* counterparts of the table schema columns,
                    // with the same SCHEM, OWNER, SCHEMA order.
                    if(DT.Columns.Contains("PROCEDURE_SCHEM")) 
                        Procedure_SchemaName = "PROCEDURE_SCHEM";
                    else if(DT.Columns.Contains("PROCEDURE_OWNER"))
                        Procedure_SchemaName = "PROCEDURE_OWNER";
                    else if(DT.Columns.Contains("PROCEDURE_SCHEMA"))
                        Procedure_SchemaName = "PROCEDURE_SCHEMA";
                    if(DT.Columns.Contains("PROCEDURE_NAME")) Procedure_ProcedureName = "PROCEDURE_NAME";
                    if(DT.Columns.Contains("PROCEDURE_TYPE")) Procedure_ProcedureType = "PROCEDURE_TYPE";
                    break;
                case ColNameTableType.ProcedureParameter :
                    if(DT.Columns.Contains("PROCEDURE_SCHEM")) 
                        ProcedureParam_SchemaName = "PROCEDURE_SCHEM";
                    else if(DT.Columns.Contains("PROCEDURE_OWNER"))
                        ProcedureParam_SchemaName = "PROCEDURE_OWNER";
                    else if(DT.Columns.Contains("PROCEDURE_SCHEMA"))
                        ProcedureParam_SchemaName = "PROCEDURE_SCHEMA";
                    if(DT.Columns.Contains("PROCEDURE_NAME")) ProcedureParam_ProcedureName = "PROCEDURE_NAME";
                    // Parameter name and type fall back to COLUMN_NAME and COLUMN_TYPE when the
                    // PARAMETER_* columns are absent.
                    if(DT.Columns.Contains("PARAMETER_NAME")) 
                        ProcedureParam_ParameterName = "PARAMETER_NAME";
                    else if(DT.Columns.Contains("COLUMN_NAME"))
                        ProcedureParam_ParameterName = "COLUMN_NAME";

                    if(DT.Columns.Contains("PARAMETER_TYPE"))
                        ProcedureParam_Type = "PARAMETER_TYPE";
                    else if(DT.Columns.Contains("COLUMN_TYPE"))
                        ProcedureParam_Type = "COLUMN_TYPE";

                    // Same precedence as the Columns case: TYPE_NAME before DATA_TYPE, then the
                    // same three length names.
                    if(DT.Columns.Contains("TYPE_NAME"))
                        ProcedureParam_DataType = "TYPE_NAME";
                    else if(DT.Columns.Contains("DATA_TYPE"))
                        ProcedureParam_DataType = "DATA_TYPE";

                    if (DT.Columns.Contains("BUFFER_LENGTH"))
                        ProcedureParam_DataLength = "BUFFER_LENGTH";
                    else if (DT.Columns.Contains("CHARACTER_MAXIMUM_LENGTH"))
                        ProcedureParam_DataLength = "CHARACTER_MAXIMUM_LENGTH";
                    else if (DT.Columns.Contains("LENGTH"))
                        ProcedureParam_DataLength = "LENGTH";

                    // This adds PARAMETER_DEFAULT as a third fallback, which the Columns case does
                    // not check.
                    if(DT.Columns.Contains("COLUMN_DEF")) 
                        ProcedureParam_DefaultValue = "COLUMN_DEF";
                    else if(DT.Columns.Contains("COLUMN_DEFAULT")) 
                        ProcedureParam_DefaultValue = "COLUMN_DEFAULT";
                    else if(DT.Columns.Contains("PARAMETER_DEFAULT")) 
                        ProcedureParam_DefaultValue = "PARAMETER_DEFAULT";
                    break;
                case ColNameTableType.Index :
                    // Index schema names use the same TABLE_* precedence as tables, not a separate
                    // INDEX_* set.
                    if(DT.Columns.Contains("TABLE_SCHEM")) 
                        Index_SchemaName = "TABLE_SCHEM";
                    else if(DT.Columns.Contains("TABLE_OWNER"))
                        Index_SchemaName = "TABLE_OWNER";
                    else if(DT.Columns.Contains("TABLE_SCHEMA"))
                        Index_SchemaName = "TABLE_SCHEMA";
                    if(DT.Columns.Contains("TABLE_NAME")) Index_TableName = "TABLE_NAME";
 
                    // UNIQUE is only the fallback for NON_UNIQUE. The two names suggest opposite
                    // meanings, so code reading Index_NonUnique values should check which name was
                    // stored.
                    if(DT.Columns.Contains("NON_UNIQUE")) 
                        Index_NonUnique = "NON_UNIQUE";
                    else if(DT.Columns.Contains("UNIQUE")) 
                        Index_NonUnique = "UNIQUE";

                    if(DT.Columns.Contains("INDEX_NAME")) Index_IndexName = "INDEX_NAME";
                    if(DT.Columns.Contains("COLUMN_NAME")) Index_Column = "COLUMN_NAME";
                    if(DT.Columns.Contains("TYPE")) Index_Type = "TYPE";
                    if(DT.Columns.Contains("ASC_OR_DESC")) Index_AscendingDescending = "ASC_OR_DESC";
                    break;
            }
        }

        /// <summary>
        /// Leaves every name null and both positions 0. SetColumnNames must run for a collection
        /// before its names are used.
        /// </summary>
        public ColumnNames()
        {

        }
    }

}

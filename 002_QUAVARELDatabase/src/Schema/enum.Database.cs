/*
 * Shared enums: object kinds for class generation and name lookups, recognized server types,
 * script targets and statement kinds.
 */
using System;

namespace QUAVAREL.Database.Schema
{
	#region Enums
	public enum ClassGenObjectType { Table, View }
	public enum ColNameTableType { Table, View, DataType, Procedure, ProcedureParameter, Column, Index, Restriction }
	public enum DatabaseType { UNKNOWN, MSSQL, SQLEXPRESS, MYSQL, POSTGRE, FIREBIRD, ORACLE, INFORMIX }
    public enum ScriptTo { Clipboard, NewWindow, File, CurrentWindow }
    public enum ScriptType { Select, Update, Insert, Delete, Create, Truncate, Drop, Alter, Execute }
	#endregion Enums
}

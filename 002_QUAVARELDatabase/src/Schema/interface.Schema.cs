/*
 * Contract each server-specific schema handler fulfils so callers treat servers alike.
 * LoadStructureInfo fills a given DBStructure in place, GetTable and GetDatabases read objects
 * from the server, and the sql members return statement text for defining, altering, renaming,
 * dropping, running or templating tables, views, indexes, triggers, procedures and functions
 * instead of executing it. The class-generation members list objects and then load details for one
 * chosen object.
 */
using System.Collections.Generic;

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// All database schema objects must implement this interface.
    /// </summary>
    public interface IDBSchema
    {
        bool LoadStructureInfo(DBStructure structure);
        DBTable GetTable(string schema, string tablename);
        List<string> GetDatabases();
        bool IncludeNullInNulableColumns { get; }

        List<string> sqlColumnAdd(string table, DBColumn[] columns);
        string sqlColumnDrop(string table, string column);
        List<string> sqlColumnModify(string table, DBColumn[] columns);
        string sqlColumnRename(string table, DBColumn origCol, DBColumn newCol);

        string sqlTableDefinition(string schema, string table);
        string sqlTableDrop(string table);
        string sqlTableTruncate(string table);
        /// <summary>
        /// A list allows a rename to need more than one statement.
        /// </summary>
        List<string> sqlTableRename(string origName, string newName);

        string sqlViewDefinition(string schema, string view);
        string sqlViewDrop(string view);
        string sqlViewAlter(string schema, string view);
        List<string> sqlViewRename(string origName, string newName);
        string sqlViewCreateTemplate();

        string sqlIndexDefinition(string idxName);
        string sqlIndexDrop(string idxName);
        string sqlIndexCreateTemplate();

        string sqlTriggerDefinition(string schema, string trigger);
        string sqlTriggerDrop(string schema, string trigger);
        string sqlTriggerAlter(string schema, string trigger);
        List<string> sqlTriggerRename(string origName, string newName);
        string sqlTriggerCreateTemplate();

        string sqlProcedureDefinition(string schema, string procedure);
        string sqlProcedureDrop(string schema, string procedure);
        string sqlProcedureAlter(string schema, string procedure);
        List<string> sqlProcedureRename(string origName, string newName);
        string sqlProcedureExecute(string schema, string procedure, List<DBParameter> paramList);
        string sqlProcedureCreateTemplate();

        string sqlFunctionDefinition(string schema, string function);
        string sqlFunctionDrop(string schema, string function);
        string sqlFunctionAlter(string schema, string function);
        List<string> sqlFunctionRename(string origName, string newName);
        string sqlFunctionSelect(string schema, string function, List<DBParameter> paramList);
        string sqlFunctionCreateTemplate();

        List<ClassGenObject> GetClassGenObjectList();
        /// <summary>
        /// Taken by ref, so an implementation may replace the object, not only fill it.
        /// </summary>
        void LoadClassGenObjectDetails(ref ClassGenObject CO);

    }//end interface
}

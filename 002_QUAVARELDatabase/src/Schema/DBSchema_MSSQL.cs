namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for SQL Server; the generic loaders read its structure.
    /// </summary>
    public class DBSchema_MSSQL : DBSchema_GENERIC
    {
        public DBSchema_MSSQL(DatabaseAccess DBAxs)
            : base(DBAxs)
        {
        }
    }
}

namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for PostgreSQL; the generic loaders read its structure.
    /// </summary>
    public class DBSchema_POSTGRE : DBSchema_GENERIC
    {
        public DBSchema_POSTGRE(DatabaseAccess DBAxs)
            : base(DBAxs)
        {
        }
    }
}

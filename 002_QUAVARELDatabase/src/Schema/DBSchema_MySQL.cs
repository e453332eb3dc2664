namespace QUAVAREL.Database.Schema
{
    /// <summary>
    /// Database schema subclass for MySQL; the generic loaders read its structure.
    /// </summary>
    public class DBSchema_MySQL : DBSchema_GENERIC
    {
        public DBSchema_MySQL(DatabaseAccess DBAxs)
            : base(DBAxs)
        {
        }
    }
}

using System.Collections.Generic;

namespace QUAVAREL.Database
{
    /// <summary>
    /// The saved connections of the .cxn file beside the executable, as CxnSerializer reads them.
    /// </summary>
    public static class ConnectionInformation
    {
        public static List<DatabaseConnectionItem> GetAvailableDatabaseConnectionList()
        {
            return new List<DatabaseConnectionItem>(CxnSerializer.LoadConnections().Connections);
        }

        /// <summary>
        /// The saved connection of that name with its connection string decrypted, or null when
        /// there is none.
        /// </summary>
        public static DatabaseConnectionItem GetDatabaseConnectionInfo(string name)
        {
            foreach (ConnectionItem item in CxnSerializer.LoadConnections().Connections)
            {
                if (item.ConnectionName != name) continue;
                DatabaseConnectionItem info = new DatabaseConnectionItem();
                info.ConnectionName = item.ConnectionName;
                info.ConnectionString = EncryptorDecryptor.Decrypt(item.ConnectionString);
                info.ConnectionType = item.ConnectionType;
                info.UseGenericSchema = item.UseGenericSchema;
                return info;
            }
            return null;
        }
    }
}

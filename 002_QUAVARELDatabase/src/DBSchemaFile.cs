using System;
using System.Data.Odbc;

namespace QUAVAREL.Database
    {
    /// <summary>
    /// This is marked Serializable so that saved connection entries can be written and read back
    /// with their fields.
    /// </summary>
    [Serializable()]
    public class DatabaseConnectionItem
        {

        #region Variables

        string cxnName;
        string cxnString;
        ConnectionType cxnType;
        /// <summary>
        /// Does the VB.NET Class Builder need to use the Generic Schema
        /// i.e. for MySQL Functions
        /// </summary>
        bool _UseGenericSchema;
        #endregion

        #region properties

        /// <summary>
        /// Name for connection needs to be unique
        /// for a Datasource
        /// </summary>
        public string ConnectionName
            {
            get { return cxnName; }
            set { cxnName = value; }
            }
        /// <summary>
        /// Connection String
        /// </summary>
        public string ConnectionString
            {
            get { return cxnString; }
            set { cxnString = value; }
            }

        public ConnectionType ConnectionType
            {
            get { return cxnType; }
            set { cxnType = value; }
            }

        /// <summary>
        /// Does the VB.NET Class Builder need to use the Generic Schema
        /// i.e. for MySQL Functions
        /// </summary>
        public bool UseGenericSchema
            {
            get { return _UseGenericSchema; }
            set { _UseGenericSchema = value; }
            }
        #endregion

        /// <summary>
        /// The connection name is returned so that lists and combo boxes show it. If the name is
        /// unset, this returns null.
        /// </summary>
        public override string ToString()
            {
            return ConnectionName;
            }
        }

    [Serializable()]
    public class DatabaseConnections
        {
        /// <summary>
        /// The list holds ConnectionItem, not the base class, so the saved entries keep their
        /// description and template. The setter can replace the list with null.
        /// </summary>
        SortableBindingList<ConnectionItem> _Connections;

        public DatabaseConnections()
            : base()
            {
            _Connections = new SortableBindingList<ConnectionItem>();
            }

        public SortableBindingList<ConnectionItem> Connections
            {
            get { return _Connections; }
            set { _Connections = value; }
            }

        }

    [Serializable()]
    public class ConnectionItem : DatabaseConnectionItem
        {
        /// <summary>
        /// These start as "" rather than null, so an entry that was never edited still gives empty
        /// strings.
        /// </summary>
        string _Desc = "";
        string _SelTemplate = "";

        public ConnectionItem()
            : base()
            {
            }

        public string SelectedTemplate
            {
            get { return _SelTemplate; }
            set { _SelTemplate = value; }
            }

        public string Description
            {
            get { return _Desc; }
            set { _Desc = value; }
            }
        }
    }

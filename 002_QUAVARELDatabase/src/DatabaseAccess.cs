/*
 * Wraps one ADO.NET connection to an ODBC, OLE DB, SQL Server or Oracle source, opening it lazily,
 * running text or procedure commands, and reading schema. Setting ConnectionString closes any open
 * connection, resolves the value through ConnectionInformation, and may switch the provider type.
 * Every query method calls SetConnection, which creates and opens a provider-specific connection
 * when none is usable, begins a pending transaction and switches database. Unless
 * KeepConnectionOpen is false, the connection stays open between calls. Structure methods read the
 * DataSourceInformation row, map the product name to a DatabaseType, and give this object to a
 * matching IDBSchema handler.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QUAVAREL.Database.Schema;

namespace QUAVAREL.Database
{
	public enum CXNDialogMode { Add, Edit, View };
	/// <summary>
	/// Selects the connection class in SetConnection and the adapter class in GetDataset; CUSTOM is
	/// handled exactly like ODBC.
	/// </summary>
	public enum ConnectionType { ODBC, OLE, ORACLE, CUSTOM, SQL }

	/// <summary>
	/// Summary description for DatabaseAccess.
	/// </summary>
	public class DatabaseAccess : IDisposable
	{
		/// <summary>
		/// Database Objects
		/// </summary>
		#region Database Objects
		public IDbConnection CXN;
        /// <summary>
        /// Created only by SetConnection after StartTransaction; every command is enlisted in it,
        /// and CloseConnection commits it.
        /// </summary>
        private IDbTransaction TXN;
		/// <summary>
		/// The connection-string setter may overwrite this from a stored entry, so the constructors
		/// that take a type assign it after ConnectionString and the explicit type wins.
		/// </summary>
		public ConnectionType DBConnectionType = ConnectionType.ODBC;
		/// <summary>
		/// The provider connection string actually used; it differs from the value given to
		/// ConnectionString when that value names a stored connection.
		/// </summary>
		private string cxnString;
		/// <summary>
		/// When true, GetTypeFromName reports UNKNOWN, so the generic handler is chosen whatever
		/// the product name.
		/// </summary>
		private bool UseGenericSchema = false;
		#endregion

		/// <summary>
		/// Construction/Destruction
		/// </summary>
		#region Construction/Destruction
		public void Dispose()
		{
			// Any failure in closing or disposing is swallowed and CXN is cleared regardless, so
			// Dispose does not throw.
			try
			{
				if(CXN != null)
				{
					this.CloseConnection();
					CXN.Dispose();
				}
			}
			catch { }
			CXN = null;
		}

		/// <summary>
		/// Runs only when Dispose was not called; closing through CloseConnection also commits any
		/// open transaction.
		/// </summary>
		~DatabaseAccess()
		{
			try
			{
				if(CXN != null)
				{
					this.CloseConnection();
				}
			}
			catch
			{
				CXN = null;
			}
			CXN = null;
		}
		#endregion

		#region Constructors
        /// <summary>
        /// Initilizes the Class.
        /// </summary>
        public DatabaseAccess(string connectionString)
        {
            // The setter closes any current connection and may replace the connection type from a
            // stored entry.
            this.ConnectionString = connectionString;
            // The field starts at 0; every constructor sets 300 seconds as the command timeout.
            this.DBQRY_TIMEOUT = 300;
        }//end constuctor

        /// <summary>
        /// Initilizes the Class.
        /// </summary>
		public DatabaseAccess(string connectionString, bool KeepConnected)
		{
			try
			{
				this.ConnectionString = connectionString;
				this.KeepConnectionOpen = KeepConnected;
			}
			catch
			{
				// A failure during setup leaves an empty connection string instead of failing
				// construction.
				cxnString = "";
			}
            this.DBQRY_TIMEOUT = 300;
		}//end constuctor

        /// <summary>
        /// Initilizes the Class.
        /// </summary>
		public DatabaseAccess(string connectionString, ConnectionType connectionType)
		{
			try
			{
				this.ConnectionString = connectionString;
				this.DBConnectionType = connectionType;
			}
			catch
			{
				cxnString = "";
			}
	        this.DBQRY_TIMEOUT = 300;
        }//end constuctor
        /// <summary>
        /// Initilizes the Class.
        /// </summary>
        public DatabaseAccess(string connectionString, ConnectionType connectionType, bool KeepConnected)
		{
			try
			{
				this.ConnectionString = connectionString;
				this.DBConnectionType = connectionType;
				this.KeepConnectionOpen = KeepConnected;
			}
			catch
			{
				cxnString = "";
			}
			this.DBQRY_TIMEOUT = 300;
		}//end constuctor

		#endregion

		#region Connection Methods
		/// <summary>
		/// Closes the connection, committing any pending transaction
		/// </summary>
		public void CloseConnection()
		{
			try
			{
				if(CXN != null)
				{
					// A pending transaction is committed, not rolled back; a commit failure is
					// ignored and the connection is still closed.
					try
					{
						if(TXN != null)
						{
							this.TXN.Commit();
							TXN.Dispose();
							TXN = null;
						}
					}
					catch { }
					CXN.Close();
					CXN.Dispose();
					CXN = null;
				}
			}
			catch
			{
				// If Close or Dispose fails, both objects are still disposed where possible and
				// both fields cleared, so the next SetConnection builds a fresh connection.
				try
				{
				    if (CXN != null) CXN.Dispose();
				    if (TXN != null) TXN.Dispose();
				}
				catch { }
				CXN = null;
				TXN = null;
			}
		}

		/// <summary>
		/// Opens the connection
		/// </summary>
		public void OpenConnection()
		{
			// Reuses an open connection; also begins any pending transaction and applies a chosen
			// database.
			this.SetConnection();
		}
		/// <summary>
		///  Set connection String for database (connect)
		/// </summary>
		public string ConnectionString
		{
			get { return this.cxnString; }
			set
			{
			    // Dropping the current connection first, committing any open transaction, makes
			    // the next call reconnect with the new settings.
			    try { this.CloseConnection(); }
			    catch { }
			    try
				{
				    // The value is first looked up as the name of a stored connection; if found,
				    // its string, provider type and generic-schema flag are used and the value is
				    // kept as Name, otherwise the value serves as both name and connection string;
				    // if the lookup throws, only the connection string is set.
				    DatabaseConnectionItem conn = ConnectionInformation.GetDatabaseConnectionInfo(value);
				    if(conn != null)
					{
						this.UseGenericSchema = conn.UseGenericSchema;
						this.cxnString = conn.ConnectionString;
						this.Name = value;
						this.DBConnectionType = conn.ConnectionType;
					}
					else
					{
						this.Name = value;
						this.cxnString = value;
					}
				}
				catch { this.cxnString = value; }
			}
		}

	    private IDBSchema _ISchema;
		public IDBSchema ISchema
		{
			get
			{
			    // Built on first access by querying the server, then cached for the life of the
			    // object.
			    if (this._ISchema != null) return this._ISchema;
			    this._ISchema = this.GetDatabaseIFace(); 
				return this._ISchema;
			}
		}

		private string _DatabaseName = null;
		public string DatabaseName
		{
			get	
			{
				// Reading opens a connection if there is none; any failure yields null rather than
				// an exception.
				try
				{
					if(this.CXN == null) this.SetConnection();
					return this.CXN.Database;
				}
				catch
				{
					return null;
				}
			}
			set
			{
				try
				{
					// The name is kept so that every later SetConnection switches to it; errors
					// from opening are swallowed.
					this._DatabaseName = value;
					this.SetConnection();
				}
				catch { }
			}
	    }

	    private string _Name;
		public string Name
		{
			get	{ return this._Name; }
			set	{ this._Name = value; }
		}
		public bool KeepConnectionOpen
		{
			get { return this.keepConnected; }
			set { this.keepConnected = value; }
		}

		/// <summary>
		/// Defaults to true; when false, each query method closes the connection in its finally
		/// block, which also commits any open transaction.
		/// </summary>
		private bool keepConnected = true;

		private int DBQRY_TIMEOUT = 0;
		/// <summary>
		/// Seconds given to every command built by the query methods.
		/// </summary>
		public int CommandTimeout
		{
			set { this.DBQRY_TIMEOUT = value; }
			get { return this.DBQRY_TIMEOUT; }
		}
		public void StartTransaction()
		{
			// Only raises a flag; the transaction is begun by the next SetConnection, that is, the
			// next query, so nothing is active until then.
			bTransaction = true;
		}
		public void RollbackTransaction()
		{
			// Requires a transaction actually begun; TXN stays null if no query ran after
			// StartTransaction, and then this call throws.
			TXN.Rollback();
			TXN.Dispose(); 
			TXN = null;
			bTransaction = false;
	}
		public void CommitTransaction()
		{
			TXN.Commit();
			TXN.Dispose();
	        TXN = null;
			bTransaction = false;
		}
		/// <summary>
		/// Pending-start flag consumed by SetConnection and cleared once the transaction begins.
		/// </summary>
		bool bTransaction = false;

		private void BeginTransaction()
		{
			try
			{
				// A transaction still held is rolled back before a new one begins, so at most one
				// is held.
				if(TXN != null)
				{
					TXN.Rollback();
					TXN.Dispose();
					TXN = null;
				}
			}
			catch
			{}
			// Unspecified lets the provider apply its default isolation level.
			TXN = CXN.BeginTransaction(IsolationLevel.Unspecified);
		}

		private IDbConnection SetConnection()
		{
			// A new provider object is created only when there is none or it is Closed or Broken;
			// any other state reuses the current one.
			if ((CXN == null) || CXN.State.Equals(ConnectionState.Closed) || CXN.State.Equals(ConnectionState.Broken))
			{
				switch(DBConnectionType)
				{
					case ConnectionType.OLE:
						CXN = new OleDbConnection(cxnString);
						break;
					case ConnectionType.ORACLE:
						CXN = new OracleConnection(cxnString);
						break;
					case ConnectionType.SQL:
						CXN = new SqlConnection(cxnString);
						break;
					case ConnectionType.ODBC:
					case ConnectionType.CUSTOM:
						// CUSTOM connection strings go through the ODBC provider.
						CXN = new OdbcConnection(cxnString);
						break;
				}
				CXN.Open();
				// Runs on each newly opened ODBC connection so GetSchema on it can find ODBC
				// metadata.
				if (CXN is OdbcConnection) SetOdbcMetaData((OdbcConnection)CXN);
			}
	        // Checked on every call, even with a reused connection, so StartTransaction takes
	        // effect on the next query.
	        if (this.bTransaction)
	        {
	            this.BeginTransaction();
                this.bTransaction = false;
	        }
			// Applies a database chosen through DatabaseName whenever the open connection points
			// elsewhere.
			if(_DatabaseName != null && this.CXN.Database != _DatabaseName) CXN.ChangeDatabase(_DatabaseName);
			return CXN;
		}

		/// <summary>
		/// Mono's System.Data lacks the ODBC metadata XML, so every OdbcConnection.GetSchema throws.
		/// The System.Data.Odbc package carries that XML: it is given to the connection's pool group
		/// here. Where the framework has the resource, or a factory is already set, nothing changes.
		/// </summary>
		private static void SetOdbcMetaData(OdbcConnection cxn)
		{
			const string xmlName = "System.Data.Odbc.OdbcMetaData.xml";
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Assembly sysData = typeof(OdbcConnection).Assembly;
			// The framework's own resource takes precedence; reflection is used only when it is
			// absent.
			if (sysData.GetManifestResourceInfo(xmlName) != null) return;
			// PoolGroup and MetaDataFactory are non-public members reached by reflection; the
			// factory lives on the pool group, so once set it is found on later connections and
			// skipped.
			object poolGroup = typeof(OdbcConnection).GetProperty("PoolGroup", flags).GetValue(cxn, null);
			PropertyInfo factory = poolGroup.GetType().GetProperty("MetaDataFactory", flags);
			if (factory.GetValue(poolGroup, null) != null) return;
			using (Stream xml = Assembly.Load("System.Data.Odbc").GetManifestResourceStream(xmlName))
			{
				// The server version is passed for both version arguments of the factory
				// constructor.
				object metaData = Activator.CreateInstance(sysData.GetType("System.Data.Odbc.OdbcMetaDataFactory"), flags, null,
					new object[] { xml, cxn.ServerVersion, cxn.ServerVersion, cxn }, null);
				factory.SetValue(poolGroup, metaData, null);
			}
		}
		#endregion

		#region Query Methods
        /// <summary>
        /// Executes an SQL scalar quary
        /// </summary>
        /// <param name="sql">sql string</param>
        public object ExecuteScalar(string sql)
        {
            return ExecuteScalar(sql, CommandType.Text);
        }

        /// <summary>
        /// Command now executing, kept so Cancel, called while a query runs, can reach it; null
        /// between calls.
        /// </summary>
        IDbCommand CurrentCMD = null;
        public void Cancel()
        {
            try
            {
                // Cancel failures are ignored, such as when the command has already finished.
                if (this.CurrentCMD != null) this.CurrentCMD.Cancel();
            }
            catch { }
        }
        /// <summary>
        /// Executes an SQL scalar quary
        /// </summary>
        /// <param name="sql">sql string</param>
        public object ExecuteScalar(string sql, CommandType CmdType)
		{
		    object obj = null;
			// Opens or reuses the connection and begins any pending transaction before the command
			// is built.
			this.SetConnection();

			try
			{
                CurrentCMD = CXN.CreateCommand();
                CurrentCMD.CommandText = sql;
                CurrentCMD.CommandType = CmdType;
                CurrentCMD.CommandTimeout = DBQRY_TIMEOUT;
                // Null when no transaction is active, so the command then runs outside one.
                CurrentCMD.Transaction = this.TXN;
				obj = CurrentCMD.ExecuteScalar();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if(!this.keepConnected)
					{
						this.CloseConnection();
					}
				}
				catch {}
                // The command is disposed and cleared even when execution failed, so Cancel never
                // reaches a finished command.
                if (CurrentCMD != null) CurrentCMD.Dispose();
                CurrentCMD = null;
			}
			return obj;
		}

        /// <summary>
        /// Executes an SQL statement that receives a DataSet from the database
        /// </summary>
        /// <param name="sql">sql string</param>
        public DataSet GetDataset(string sql)
        {
            // The adapter from the full overload is discarded; only the filled DataSet is
            // returned.
            IDataAdapter da = null;
            try
            {
                return GetDataset(sql, CommandType.Text, out da);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                da = null;
            }
        }


		/// <summary>
		/// Executes an SQL statement that receives a DataSet from the database
		/// </summary>
		/// <param name="sql">sql string</param>
        public DataSet GetDataset(string sql, CommandType CmdType, out IDataAdapter dataAdapter)
		{
			DataSet ds = new DataSet();
			this.SetConnection();
			try
			{
			    dataAdapter = null;
                CurrentCMD = CXN.CreateCommand();
                CurrentCMD.CommandText = sql;
                CurrentCMD.CommandType = CmdType;
                CurrentCMD.CommandTimeout = DBQRY_TIMEOUT;
                CurrentCMD.Transaction = this.TXN;
				// The adapter class follows DBConnectionType, which also chose the connection
				// class in SetConnection, so the command cast matches.
				if(DBConnectionType == ConnectionType.ODBC || DBConnectionType == ConnectionType.CUSTOM)
				{
					dataAdapter = new OdbcDataAdapter((OdbcCommand)CurrentCMD);
				}
				else if(DBConnectionType == ConnectionType.SQL)
				{
					dataAdapter = new SqlDataAdapter((SqlCommand)CurrentCMD);
				}
				else if(DBConnectionType == ConnectionType.ORACLE)
				{
					dataAdapter = new OracleDataAdapter((OracleCommand)CurrentCMD);
				}
				else if(DBConnectionType == ConnectionType.OLE)
				{
					dataAdapter = new OleDbDataAdapter((OleDbCommand)CurrentCMD);
				}
				// Fill adds one DataTable per result set returned by the statement.
				dataAdapter.Fill(ds);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if(!this.keepConnected)
					{
						this.CloseConnection();
					}
				}
				catch {}
                if (CurrentCMD != null) CurrentCMD.Dispose();
                CurrentCMD = null;
			}
			return ds;
		}

		/// <summary>
		///	Executes an SQL statement that returns nothing
		/// </summary>
		/// <param name="sql">sql string</param>
		/// <returns>Rows effected</returns>
		public int ExecuteNonQuery(string sql)
		{
			return ExecuteNonQuery(sql, CommandType.Text);
		}

		/// <summary>
		///	Executes an SQL statement that returns nothing
		/// </summary>
		/// <param name="sql">sql string</param>
        /// <returns>Rows effected</returns>
        public int ExecuteNonQuery(string sql, CommandType CmdType)
		{
			int effectedRows = 0;
			this.SetConnection();
			try
			{
                CurrentCMD = CXN.CreateCommand();
                CurrentCMD.CommandText = sql;
                CurrentCMD.CommandType = CmdType;
                CurrentCMD.CommandTimeout = DBQRY_TIMEOUT;
                CurrentCMD.Transaction = this.TXN;
                // Returns the row count reported by the provider.
                effectedRows = CurrentCMD.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if(!this.keepConnected)
					{
						this.CloseConnection();
					}
				}
				catch {}
                if (CurrentCMD != null) CurrentCMD.Dispose();
                CurrentCMD = null;
			}
			return effectedRows;
		}

        /// <summary>
        /// Executes an SQL statement that receives a datatable from the database
        /// </summary>
        /// <param name="sql">sql string</param>
        public DataTable GetDatatable(string sql)
		{
			DataSet ds = this.GetDataset(sql);
			// Only the first result set is returned; a statement that yields none makes Tables[0]
			// throw.
			return ds.Tables[0];
		}

        /// <summary>
        /// Executes an SQL statement that receives a datarow from the database
        /// </summary>
        /// <param name="sql">sql string</param>
        public DataRow GetDatarow(string sql)
		{
			DataSet ds = this.GetDataset(sql);
			// An empty result yields null rather than an exception; with several rows, only the
			// first is returned.
			if(ds.Tables[0].Rows.Count <1)
			{
				return null;
			}
			else
			{
				return ds.Tables[0].Rows[0];
			}
		}

		#endregion

		#region Database Structure Methods

		/// <summary>
		/// Get Database schema from connection
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetSchema()
		{
			this.OpenConnection();
			// Each branch casts to the concrete provider class because IDbConnection has no
			// GetSchema; a connection of any other class yields null.
			if(CXN is OdbcConnection)
			{
				return ((OdbcConnection)CXN).GetSchema();
			}
			else if(CXN is OleDbConnection)
			{
				return ((OleDbConnection)CXN).GetSchema();
			}
			else if(CXN is SqlConnection)
			{
				return ((SqlConnection)CXN).GetSchema();
			}
			else if(CXN is OracleConnection)
			{
				return ((OracleConnection)CXN).GetSchema();
			}
			else return null;
		}

		/// <summary>
		/// Get schema list fromconnection
		/// </summary>
		/// <param name="collectionName">Database Schema List Colection Name</param>
		/// <returns>DataTable</returns>
		public DataTable GetSchema(string collectionName)
		{
			this.OpenConnection();
			if(CXN is OdbcConnection)
			{
				return ((OdbcConnection)CXN).GetSchema(collectionName);
			}
			else if(CXN is OleDbConnection)
			{
				return ((OleDbConnection)CXN).GetSchema(collectionName);
			}
			else if(CXN is SqlConnection)
			{
				return ((SqlConnection)CXN).GetSchema(collectionName);
			}
			else if(CXN is OracleConnection)
			{
				return ((OracleConnection)CXN).GetSchema(collectionName);
			}
			else return null;
		}

		/// <summary>
		/// Get schema from connection
		/// </summary>
		/// <param name="collectionName">Database Schema List Colection Name</param>
		/// <returns>DataTable</returns>
		public DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			// Restriction values filter the collection by position, in the order the provider
			// defines for that collection.
			this.OpenConnection();
			if(CXN is OdbcConnection)
			{
				return ((OdbcConnection)CXN).GetSchema(collectionName, restrictionValues);
			}
			else if(CXN is OleDbConnection)
			{
				return ((OleDbConnection)CXN).GetSchema(collectionName, restrictionValues);
			}
			else if(CXN is SqlConnection)
			{
				return ((SqlConnection)CXN).GetSchema(collectionName, restrictionValues);
			}
			else if(CXN is OracleConnection)
			{
				return ((OracleConnection)CXN).GetSchema(collectionName, restrictionValues);
			}
			else return null;
		}

		/// <summary>
		/// The adapter gets its own connection built from the connection string, not CXN, so it
		/// runs outside any transaction here; CXN is opened only to learn the provider.
		/// </summary>
		public IDataAdapter GetDataAdapter(string sqlCommand)
		{
			IDataAdapter da = null;
			this.OpenConnection();
			if(CXN is OdbcConnection)
			{
				da = new OdbcDataAdapter(sqlCommand, this.ConnectionString);
			}
			else if(CXN is OleDbConnection)
			{
				da = new OleDbDataAdapter(sqlCommand, this.ConnectionString);
			}
			else if(CXN is SqlConnection)
			{
				da = new SqlDataAdapter(sqlCommand, this.ConnectionString);
			}
			else if(CXN is OracleConnection)
			{
				da = new OracleDataAdapter(sqlCommand, this.ConnectionString);
			}
			return da;
		}
		/// <summary>
		/// Get the data source of the connection
		/// </summary>
		public string DataSource
		{
			get
			{
				// Opens a connection if needed, so reading this may reach the server.
				this.OpenConnection();
				if(CXN is OdbcConnection)
				{
					return ((OdbcConnection)CXN).DataSource;
				}
				else if(CXN is OleDbConnection)
				{
					return ((OleDbConnection)CXN).DataSource;
				}
				else if(CXN is SqlConnection)
				{
					return ((SqlConnection)CXN).DataSource;
				}
				else if(CXN is OracleConnection)
				{
					return ((OracleConnection)CXN).DataSource;
				}
				else return null;
			}
		}
		#endregion

		#region Database Structure Methods
		/// <summary>
		/// Queries the server for its product name to choose a handler; ISchema calls this on first
		/// access.
		/// </summary>
		public IDBSchema GetDatabaseIFace()
		{
			try
			{
				DBStructure dbStruct = this.GetBasicDBStructureInfo();
				if(dbStruct != null)
				{
					return this.GetDatabaseIFace(dbStruct.DBType);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return null;
		}

		/// <summary>
		/// Any type without a dedicated handler, including UNKNOWN, SQLEXPRESS and ORACLE, falls
		/// back to the generic handler.
		/// </summary>
		private IDBSchema GetDatabaseIFace(DatabaseType type)
		{
			object schemaObject;
			if(type == DatabaseType.MSSQL) schemaObject = new DBSchema_MSSQL(this);
			else if(type == DatabaseType.MYSQL) schemaObject = new DBSchema_MySQL(this);
            else if (type == DatabaseType.INFORMIX) schemaObject = new DBSchema_INFX(this);
            else if (type == DatabaseType.POSTGRE) schemaObject = new DBSchema_POSTGRE(this);
            else if (type == DatabaseType.FIREBIRD) schemaObject = new DBSchema_FIREBIRD(this);
			else schemaObject = new DBSchema_GENERIC(this);
			return schemaObject as IDBSchema;
		}

		private DatabaseType GetTypeFromName(string szServer)
		{
			// Matching is on upper-cased substrings in this order, first match winning: a product
			// name "Microsoft SQL Server" becomes "MICROSOFT SQL SERVER", contains "SQL SERVER",
			// and yields MSSQL.
			if(this.UseGenericSchema) return DatabaseType.UNKNOWN;
			if(szServer.ToUpper().Contains("SQL SERVER") || szServer.ToUpper().Contains("SQLSERVER")) return DatabaseType.MSSQL;
			else if(szServer.ToUpper().Contains("INFORMIX") || szServer.ToUpper().Contains("INFORMIX")) return DatabaseType.INFORMIX;
			// MariaDB speaks MySQL's dialect and gets its handler.
			else if(szServer.ToUpper().Contains("MYSQL") || szServer.ToUpper().Contains("MARIADB")) return DatabaseType.MYSQL;
            else if (szServer.ToUpper().Contains("POSTGRESQL")) return DatabaseType.POSTGRE;
            else if (szServer.ToUpper().Contains("FIREBIRD")) return DatabaseType.FIREBIRD;
			else return DatabaseType.UNKNOWN;
		}

		/// <summary>
		/// Same lookup as GetBasicDBStructureInfo, but fills a DBConnection and does not record the
		/// database name.
		/// </summary>
		public DBConnection GetDBConnectionInfo()
		{
			DBConnection db = null;
			db = new DBConnection();
			try
			{
				this.OpenConnection();
				db.DataSource = this.DataSource;
				db.Name = this.Name;
				// DataSourceInformation holds one row describing the server; with no rows, only
				// DataSource and Name are filled.
				DataTable dt = this.GetSchema("DataSourceInformation");
				if(dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];
					string szServer = Convert.ToString(dr["DataSourceProductName"]);
					db.ServerType       = szServer;
					db.ServerVersion    = Convert.ToString(dr["DataSourceProductVersion"]);
					szServer            = szServer.ToUpper();
					db.DBType           = this.GetTypeFromName(szServer);
					db.IDBSchema_Object = this.GetDatabaseIFace(db.DBType);
				}
				return db;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		private DBStructure GetBasicDBStructureInfo()
		{
			DBStructure db = null;
			db = new DBStructure();
			try
			{
				this.OpenConnection();
				db.DatabaseName = this.CXN.Database;
				db.DataSource = this.DataSource;
				db.Name = this.Name;
				DataTable dt = this.GetSchema("DataSourceInformation");
				if(dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];
					string szServer = Convert.ToString(dr["DataSourceProductName"]);
					db.ServerType       = szServer;
					db.ServerVersion    = Convert.ToString(dr["DataSourceProductVersion"]);
					szServer            = szServer.ToUpper();
					db.DBType           = this.GetTypeFromName(szServer);
					// Creates a new handler on each call, separate from the one cached by ISchema.
					db.IDBSchema_Object = this.GetDatabaseIFace(db.DBType);
				}
				return db;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public DBStructure GetDatabaseStructure()
		{
			// Passes the currently connected database, which is null if opening failed; then no
			// switch is made.
			return this.GetDatabaseStructure(this.DatabaseName);
		}

		public DBStructure GetDatabaseStructure(string databaseName)
		{
			DBStructure db = new DBStructure();
			try
			{
				// Setting DatabaseName switches the connection to that database before its
				// structure is read.
				if(databaseName != null) this.DatabaseName=databaseName;

				db = this.GetBasicDBStructureInfo();
				if(db != null)
				{
					// The chosen handler fills the rest of the structure in place.
					db.IDBSchema_Object.LoadStructureInfo(db);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return db;
		}
		#endregion
	}//end class
}//end namespace

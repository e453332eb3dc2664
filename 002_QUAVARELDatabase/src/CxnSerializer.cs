/*
 * Loads and saves the application's database connection list as XML in a file beside the
 * executable, named after it with a .cxn extension. LoadConnections reads through LoadFromFile,
 * which opens the file and passes its stream to Deserialize; SaveToFile goes the other way through
 * Serialize. The file helpers do not throw: they return null or false and store the error in the
 * shared LastException field, while Serialize and Deserialize let exceptions reach their callers.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace QUAVAREL.Database
{
    /// <summary>
    /// This class serializes the Database Connections to loads and saves the
    /// datababase connection information
    /// </summary>
	public class CxnSerializer
	{
		/// <summary>
		/// Shared by all callers, overwritten on each failure in LoadFromFile or SaveToFile, and
		/// never cleared on success.
		/// </summary>
		public static System.Exception LastException; //needed for the error handling
		//this property gets the ConnectionFile
		public static string ConnectionFile
		{
			get
			{
				string szConn = Application.ExecutablePath;
				// For example, Tool.exe in some folder gives Tool.cxn in that same folder.
				return Path.ChangeExtension(szConn, ".cxn");
			}
		}

		public static DatabaseConnections LoadConnections()
		{
			DatabaseConnections connections;
			try
			{
                // LoadFromFile returns null on any failure, such as a missing or malformed file.
                // Only a missing file is created as an empty set; an unreadable one is left as
                // it is.
                connections = LoadFromFile(ConnectionFile, typeof(DatabaseConnections)) as DatabaseConnections;
                if (connections == null)
                {
                    connections = new DatabaseConnections();
                    if (!File.Exists(ConnectionFile))
                        SaveToFile(ConnectionFile, connections);
                }
            }
            catch // File is not yet created
            {
                // Both paths assign a new set, so callers always receive a non-null object.
                connections = new DatabaseConnections();
            }
			return connections;
		}
        public static object LoadFromFile(string szFile, System.Type dataType)
        {
            FileStream objStream = null;
            object newData = null;
            try
            {
                FileInfo objXmlFileInfo = new FileInfo(szFile);
                // The folder is created even when only reading; a missing file then fails to open
                // below, the error is recorded and null is returned.
                if (!Directory.Exists(objXmlFileInfo.DirectoryName))
                    Directory.CreateDirectory(objXmlFileInfo.DirectoryName);
                // Opened for reading only, so a read-only file is read as it is.
                objStream = new FileStream(szFile, FileMode.Open, FileAccess.Read);

                newData = Deserialize(objStream, dataType);
            }
            catch (System.Exception ex)
            {
                LastException = ex;
            }
            finally
            {
                // A failure while closing is swallowed so it cannot replace the result or
                // LastException.
                try
                {
                    if (objStream != null)
                        objStream.Close();
                }
                catch
                {
                }
            }
            return newData;
        }
		public static bool SaveToFile(string szFile, object dataObject)
		{
			try
			{
				MemoryStream memStream = Serialize(dataObject);
				// GetBuffer exposes the whole internal buffer, which can be longer than the data
				// written, so only the first Length bytes are copied.
				byte[] buff = new byte[memStream.Length];
				Array.Copy(memStream.GetBuffer(), buff, memStream.Length);
			
				FileInfo objXmlFileInfo = new FileInfo(szFile);
				if (!Directory.Exists(objXmlFileInfo.DirectoryName))
					Directory.CreateDirectory(objXmlFileInfo.DirectoryName);
				if (objXmlFileInfo.Exists)
				{
					// Clears the read-only flag so that FileMode.Create below can overwrite the
					// file instead of failing.
					if ((objXmlFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						objXmlFileInfo.Attributes = objXmlFileInfo.Attributes & ~FileAttributes.ReadOnly;
					}
				}
				// The XML is fully built in memory first, so a serialization error leaves the
				// existing file unchanged before this truncating open.
				using (FileStream objStream = new FileStream(szFile, FileMode.Create))
					objStream.Write(buff, 0, buff.Length);
				return true;
			}
			catch (System.Exception ex)
			{
				LastException = ex;
				return false;
			}
		}
		public static MemoryStream Serialize(object classToSerialize)
		{
		
			MemoryStream memStream = new MemoryStream();
			try
			{
                XmlSerializer fileSerializer = new XmlSerializer(classToSerialize.GetType());
                fileSerializer.Serialize(memStream, classToSerialize);
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
			// Rewound so the caller reads the XML from its start.
			memStream.Position = 0;
			return memStream;
		}
		
		public static object Deserialize(Stream streamObj, System.Type objectType)
		{
			object retObject;
			try
			{
				// Setting Position requires a seekable stream.
				streamObj.Position = 0;	//resets stream object
                XmlSerializer fileSerializer = new XmlSerializer(objectType);
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are refused and, with no resolver, external references are not fetched
                // while reading.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(streamObj, readerSettings))
                {
				    retObject = fileSerializer.Deserialize(reader);
                }
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
			return retObject;
		}

	}
}

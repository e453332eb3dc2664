/*
 * Saves and loads objects as XML files with XmlSerializer, chiefly the program settings kept in a
 * .cfg file next to the executable. LoadSettings reads that file through LoadFromFile and, when
 * nothing usable comes back, writes a default ESQLSettings through SaveToFile. The file methods
 * catch their own errors and report them through the shared LastException, returning null or
 * false, while Serialize and Deserialize pass errors on to their callers.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using QUAVAREL.EssentialSQL.Preferences;

namespace QUAVAREL.EssentialSQL.Utils
{
    public class Serializer
    {
        public static string ConfigurationFile
        {
            get
            {
                string execPath = Application.ExecutablePath;
                // Swaps the executable's extension, so "app.exe" gives "app.cfg" in the same
                // folder.
                return Path.ChangeExtension(execPath, ".cfg");
            }
        }

        /// <summary>
        /// Shared across all calls and overwritten by each failing load or save; a success does not
        /// clear it.
        /// </summary>
        public static Exception LastException;

        /// <summary>
        /// Never returns null: a missing or unreadable file yields defaults that are also written
        /// to disk, and any exception yields defaults without writing.
        /// </summary>
        public static ESQLSettings LoadSettings()
        {
            ESQLSettings settings;
            
            try
            {

                settings = LoadFromFile(ConfigurationFile, typeof(ESQLSettings)) as ESQLSettings;
                if (settings == null)
                {
                    settings = new ESQLSettings();
                    SaveToFile(ConfigurationFile, settings);
                }
            }
            catch
            {
                settings = new ESQLSettings();
            }
            
            return settings;

        }

        /// <summary>
        /// Returns the deserialized object, or null if the folder, file or XML cannot be read, with
        /// the cause kept in LastException. The file's folder is created if missing even though the
        /// file is only read.
        /// </summary>
        public static object LoadFromFile(string szFile, Type dataType)
        {
            FileStream fs = null;
            object searcher = null;
            try
            {
                FileInfo fI = new FileInfo(szFile);
                if (!Directory.Exists(fI.DirectoryName)) Directory.CreateDirectory(fI.DirectoryName);
                // FileMode.Open throws for a missing file, which lands in the catch and returns
                // null. The file is opened for reading only, so a read-only file or folder is read
                // as it is.
                fs = new FileStream(szFile, FileMode.Open, FileAccess.Read);
                searcher = Deserialize(fs, dataType);
            }
            catch (Exception er)
            {
                LastException = er;
            }
            finally
            {
                try
                {
                    if (fs != null) fs.Close();
                }
                catch { }
            }

            return searcher;
        }

        public static bool SaveSettings(object dataObject)
        {
            return SaveToFile(ConfigurationFile, dataObject);
        }

        /// <summary>
        /// Serializes before touching the file, so a serialization error leaves any existing file
        /// unchanged. A read-only flag is cleared, and FileMode.Create then truncates or creates
        /// the file.
        /// </summary>
        public static bool SaveToFile(string szFile, object dataObject)
        {
            
            try
            {
                byte[] buff;
                MemoryStream ms = Serialize(dataObject);
                buff = new byte[ms.Length];
                // GetBuffer can return a larger array than the data written, so only the first
                // ms.Length bytes are copied.
                Array.Copy(ms.GetBuffer(), buff, ms.Length);

                FileInfo fI = new FileInfo(szFile);
                if (!Directory.Exists(fI.DirectoryName)) Directory.CreateDirectory(fI.DirectoryName);
                if (fI.Exists)
                {
                    if ((fI.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        fI.Attributes = fI.Attributes & ~FileAttributes.ReadOnly;
                }
                FileStream fs = new FileStream(szFile, FileMode.Create);
                fs.Write(buff, 0, buff.Length);
                fs.Close();
                return true;
            }
            catch (Exception er)
            {
                LastException = er;
                return false;
            }
        }

        /// <summary>
        /// Returns the stream rewound to the start, ready to be read or copied; the caller owns it.
        /// </summary>
        public static MemoryStream Serialize(object classToSerialize)
        {
            MemoryStream memStream = new MemoryStream();
            try
            {
                XmlSerializer x = new XmlSerializer(classToSerialize.GetType());
                x.Serialize(memStream, classToSerialize);
            }
            catch (Exception er)
            {
                throw er;
            }
            memStream.Position = 0;
            
            return memStream;
        }

        /// <summary>
        /// Rewinds the stream before reading, so the stream must support seeking, and any earlier
        /// read position is ignored.
        /// </summary>
        public static object Deserialize(Stream streamObj, Type objectType)
        {
            try
            {
                object returnObject;
                streamObj.Position = 0;
                XmlSerializer x = new XmlSerializer(objectType);
                returnObject = x.Deserialize(streamObj);
                return returnObject;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
    }
}

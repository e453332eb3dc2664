/*
 * Holds database connection templates as plain data for XmlSerializer: an AvailableDbCxnTemplates
 * root holds DbCxnTemplate entries, and each entry carries name, user, password, description and
 * sample text plus a list of DbCxnAttribute name/value pairs. Every string field starts as "", so
 * unset values read as empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUAVAREL.Database
{
    public class DbCxnAttribute
    {
        private string sName = "";

        public string AttributeName
        {
            get { return this.sName; }
            set { this.sName = value; }
        }

        private string sValue = "";

        public string Value
        {
            get { return this.sValue; }
            set { this.sValue = value; }
        }

    }

    public class DbCxnTemplate
    {
        List<DbCxnAttribute> alAttrib;

        private string sName = "";

        public string Name
        {
            get { return this.sName; }
            set { this.sName = value; }
        }

        private string sUserName = "";

        public string UserName
        {
            get { return this.sUserName; }
            set { this.sUserName = value; }
        }

        private string sDefaultUserName = "";

        public string DefaultUserName
        {
            get { return this.sDefaultUserName; }
            set { this.sDefaultUserName = value; }
        }

        private string sPassword = "";

        public string Password
        {
            get { return this.sPassword; }
            set { this.sPassword = value; }
        }

        private string sDescription = "";

        public string Description
        {
            get { return this.sDescription; }
            set { this.sDescription = value; }
        }

        private string sSample = "";

        public string Sample
        {
            get { return this.sSample; }
            set { this.sSample = value; }
        }

        public DbCxnTemplate()
        {
            // Created here so that a new template starts with an empty, non-null attribute list.
            alAttrib = new List<DbCxnAttribute>();
        }

        /// <summary>
        /// Each attribute is written as its own repeated "Attributes" element directly under the
        /// template, with no wrapping element.
        /// </summary>
        [XmlElement("Attributes", typeof(DbCxnAttribute))]
        public List<DbCxnAttribute> Attributes
        {
            get { return alAttrib; }
            set { alAttrib = value; }
        }

        /// <summary>
        /// Returns only the name, so a template converted to text shows as its Name.
        /// </summary>
        public override string ToString()
        {
            return sName;
        }
    }

    [XmlRoot("DbCxnTemplates")]
    public class AvailableDbCxnTemplates
    {

        /// <summary>
        /// Each entry is written as a repeated "DbCxnTemplate" child directly under the root.
        /// </summary>
        [XmlElement("DbCxnTemplate", typeof(DbCxnTemplate))]
        public List<DbCxnTemplate> DbCxnTemplates;

        public AvailableDbCxnTemplates()
        {
            // Starts empty, so serializing a new instance gives a root with no templates.
            DbCxnTemplates = new List<DbCxnTemplate>();
        }

    }

}

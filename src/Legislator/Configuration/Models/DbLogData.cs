/*
 * Holds the settings for writing log entries to a database table, and moves them to and from an
 * XML element named "DbLog". GetData writes every property as an attribute of that element and
 * passes the password through CryptographyProvider.Encrypt. LoadData reads the same attribute
 * names back into this instance and passes the password through Decrypt, so any rename or new
 * field must change in both methods together. Default hands out a fresh instance holding empty
 * strings, false and zeros.
 */
using Solmeren.Common.Cryptography;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class DbLogData : IConfigFileItem<DbLogData>
    {
        public string ElementName => "DbLog";

        public bool DbLogEnabled { get; set; }
        public string DbLogDataSource { get; set;}
        public string DbLogLogin { get; set; }
        public string DbLogPassword { get; set; }
        public string DbLogDbName { get; set; }
        public int DbLogEngine { get; set; }
        public string DbLogTableName { get; set; }
        public string DbLogTableFieldDateTime { get; set; }
        public string DbLogTableFieldUserName { get; set; }
        public string DbLogTableFieldComputerName { get; set; }
        public string DbLogTableFieldOperation { get; set; }
        public string DbLogTableFieldSessionId { get; set; }
        public string DbLogTableFieldDescription { get; set; }
        public int DbLogType { get; set; }

        /// <summary>
        /// Each read builds a new instance, so a caller can change what it gets without affecting
        /// later defaults. JsonIgnore keeps Json.NET from writing this property when the object is
        /// serialized to JSON.
        /// </summary>
        [JsonIgnore]
        public DbLogData Default =>
            new DbLogData
            {
                DbLogDataSource = string.Empty,
                DbLogDbName = string.Empty,
                DbLogEnabled = false,
                DbLogEngine = 0,
                DbLogLogin = string.Empty,
                DbLogPassword = string.Empty,
                DbLogTableFieldComputerName = string.Empty,
                DbLogTableFieldDateTime = string.Empty,
                DbLogTableFieldDescription = string.Empty,
                DbLogTableFieldOperation = string.Empty,
                DbLogTableFieldSessionId = string.Empty,
                DbLogTableFieldUserName = string.Empty,
                DbLogTableName = string.Empty,
                DbLogType = 0
            };

        public XElement GetData()
        {
            // String properties fall back to an empty string because XAttribute rejects a null
            // value. XAttribute writes bools and ints in XML form, so true becomes "true" and 3
            // becomes "3".
            return new XElement(
                ElementName,
                new XAttribute("DbLogEnabled", DbLogEnabled),
                new XAttribute("DbLogDataSource", DbLogDataSource ?? string.Empty),
                new XAttribute("DbLogLogin", DbLogLogin ?? string.Empty),
                new XAttribute("DbLogPassword", DbLogPassword.IsNotNullOrEmpty() ? CryptographyProvider.Encrypt(DbLogPassword) : string.Empty),
                new XAttribute("DbLogDbName", DbLogDbName ?? string.Empty),
                new XAttribute("DbLogEngine", DbLogEngine),
                new XAttribute("DbLogTableName", DbLogTableName ?? string.Empty),
                new XAttribute("DbLogTableFieldDateTime", DbLogTableFieldDateTime ?? string.Empty),
                new XAttribute("DbLogTableFieldUserName", DbLogTableFieldUserName ?? string.Empty),
                new XAttribute("DbLogTableFieldComputerName", DbLogTableFieldComputerName ?? string.Empty),
                new XAttribute("DbLogTableFieldOperation", DbLogTableFieldOperation ?? string.Empty),
                new XAttribute("DbLogTableFieldSessionId", DbLogTableFieldSessionId ?? string.Empty),
                new XAttribute("DbLogTableFieldDescription", DbLogTableFieldDescription ?? string.Empty),
                new XAttribute("DbLogType", DbLogType));
        }

        public DbLogData LoadData(XElement e)
        {
            // Matching on LocalName ignores any XML namespace. A null element, or one with a
            // different name, leaves every property as it was, and the method still returns this.
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                DbLogEnabled = e.Attribute("DbLogEnabled").Value().ToBool();
                DbLogDataSource = e.Attribute("DbLogDataSource").Value();
                DbLogLogin = e.Attribute("DbLogLogin").Value();
                // This mirrors the encryption in GetData: the attribute holds ciphertext, and
                // after loading this instance holds the plain password.
                DbLogPassword = CryptographyProvider.Decrypt(e.Attribute("DbLogPassword").Value());
                DbLogDbName = e.Attribute("DbLogDbName").Value();
                DbLogEngine = e.Attribute("DbLogEngine").Value().ToInt();
                DbLogTableName = e.Attribute("DbLogTableName").Value();
                DbLogTableFieldDateTime = e.Attribute("DbLogTableFieldDateTime").Value();
                DbLogTableFieldUserName = e.Attribute("DbLogTableFieldUserName").Value();
                DbLogTableFieldComputerName = e.Attribute("DbLogTableFieldComputerName").Value();
                DbLogTableFieldOperation = e.Attribute("DbLogTableFieldOperation").Value();
                DbLogTableFieldSessionId = e.Attribute("DbLogTableFieldSessionId").Value();
                DbLogTableFieldDescription = e.Attribute("DbLogTableFieldDescription").Value();
                DbLogType = e.Attribute("DbLogType").Value().ToInt();
            }
            // Returning the instance lets a call such as Default.LoadData(element) produce a
            // filled object in one expression.
            return this;
        }
    }
}

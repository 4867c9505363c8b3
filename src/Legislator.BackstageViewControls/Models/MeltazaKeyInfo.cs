/*
 * Packs four license fields into a single key string and reads them back. GetKey stores the
 * fields, encrypts each one separately with CryptographyProvider, nests them under a Meltaza XML
 * element and Base64-encodes the result. SetDataFromKey decodes the Base64, parses the XML and
 * decrypts each field. Both methods write to the same properties.
 */
using Solmeren.Common.Cryptography;
using System;
using System.Xml.Linq;

namespace Legislator.BackstageViewControls.Models
{
    public class MeltazaKeyInfo
    {
        #region Properties

        public string UserName { get; set; }
        public string Password { get; set; }
        public string Key { get; set; }
        public string TaxId { get; set; }
        /// <summary>
        /// Kept as a string; neither method parses it as a date.
        /// </summary>
        public string ExpiredDate { get; set; }
        #endregion
        #region Methods

        public void GetKey(string userName, string password, string taxId, string expiredDate)
        {
            this.UserName = userName;
            this.Password = password;
            this.TaxId = taxId;
            this.ExpiredDate = expiredDate;

            // Each field is encrypted separately, wrapped in a Meltaza element, and the XML text
            // is turned into bytes and then into Base64.
            this.Key = System.StringExtensions.ToByteArray(new XElement("Meltaza",
                                                new XElement("UserName", new XText(CryptographyProvider.Encrypt(this.UserName))),
                                                new XElement("Password", new XText(CryptographyProvider.Encrypt(this.Password))),
                                                new XElement("TaxId", new XText(CryptographyProvider.Encrypt(this.TaxId))),
                                                new XElement("ExpiredDate", new XText(CryptographyProvider.Encrypt(ExpiredDate))))
                                                .ToString())
                                                .ToBase64String();
        }

        /// <summary>
        /// A null or empty key leaves every property unchanged. Key is stored before decoding, so
        /// if the bytes or XML text come out empty, the new Key sits next to the old field values.
        /// Nothing here catches a parse failure from XElement.Parse.
        /// </summary>
        public void SetDataFromKey(string key)
        {
            if (key.IsNotNullOrEmpty())
            {
                this.Key = key;
                var dataKeyBytes = key.Base64ToByteArray();
                if (dataKeyBytes.IsNotNull())
                {
                    // The decoded bytes are read as UTF-8 text before parsing.
                    var xmlText = System.Text.Encoding.UTF8.GetString(dataKeyBytes);
                    if (xmlText.IsNotNullOrEmpty())
                    {
                        var meltaza = XElement.Parse(xmlText);
                        if (meltaza.IsNotNull())
                        {
                            // Child elements are looked up by the same names GetKey writes, and
                            // each text is trimmed before it is decrypted.
                            this.UserName = CryptographyProvider.Decrypt(meltaza.GetChildElement("UserName").Value().Trim());
                            this.Password = CryptographyProvider.Decrypt(meltaza.GetChildElement("Password").Value().Trim());
                            this.TaxId = CryptographyProvider.Decrypt(meltaza.GetChildElement("TaxId").Value().Trim());
                            this.ExpiredDate = CryptographyProvider.Decrypt(meltaza.GetChildElement("ExpiredDate").Value().Trim());
                        }
                    }
                }
            }
        }
        #endregion
    }
}

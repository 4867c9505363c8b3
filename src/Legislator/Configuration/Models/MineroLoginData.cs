/*
 * Autologin settings: a login, a password kept in plain form in memory and a UseLogin flag,
 * persisted as attributes of an Autologin element with the password encrypted by
 * CryptographyProvider on write and decrypted on read.
 */
using Solmeren.Common.Cryptography;
using CommonShared;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class MineroLoginData :IConfigFileItem<MineroLoginData>
    {
        public string Login { get; set; }

        public string Password
        {
            get => this._password;
            // Stores the plain value first, then refreshes EncryptedPassword; any exception from
            // encryption is swallowed, leaving the new plain password beside the previous
            // EncryptedPassword.
            set
            {
                this._password = value;
                try
                {
                    if (value.IsNotNullOrEmpty())
                    {
                        this.EncryptedPassword = CryptographyProvider.Encrypt(value);
                    }
                    else
                    {
                        this.EncryptedPassword = String.Empty;
                    }
                }
                catch { }
            }
        }

        private string _password = String.Empty;

        public bool UseLogin { get; set; }

        public string EncryptedPassword { get; private set; }

        public string ElementName => "Autologin";

        [JsonIgnore]
        public MineroLoginData Default => new MineroLoginData { EncryptedPassword = String.Empty, Login = String.Empty, Password = String.Empty, UseLogin = false };

        /// <summary>
        /// The Password attribute is encrypted afresh from the plain value rather than taken from
        /// EncryptedPassword.
        /// </summary>
        public XElement GetData()
        {
            return new XElement(ElementName, new object[]
                       {
                    new XAttribute("Login", this.Login ?? String.Empty),
                    new XAttribute("Password", this.Password.IsNotNull() ? CryptographyProvider.Encrypt(this.Password) : String.Empty),
                    new XAttribute("UseLogin", this.UseLogin)
            });
        }

        /// <summary>
        /// Unlike the other configuration items, this does not check the element name. Setting
        /// Password here goes through its setter, so EncryptedPassword is rebuilt after decryption.
        /// </summary>
        public MineroLoginData LoadData(XElement e)
        {
            if (e.IsNotNull())
            {
                this.Login = e.Attribute("Login").Value("");
                this.Password = CryptographyProvider.Decrypt(e.Attribute("Password").Value(""));
                this.UseLogin = e.Attribute("UseLogin").Value("False").ToBoolean();
            }
            return this;
        }
    }
}

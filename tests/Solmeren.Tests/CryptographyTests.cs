using System;
using System.Security.Cryptography;
using System.Xml.Linq;
using Solmeren.Common.Cryptography;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>
    /// Stored passwords: the configuration writes CryptographyProvider.Encrypt(password) into an
    /// attribute and reads it back through Decrypt (MineroLoginData, DbLogData, EditorSettingsData).
    /// </summary>
    public class CryptographyTests
    {
        [Fact]
        public void AStoredPasswordIsReadBackAsItWasWritten()
        {
            const string password = "Zażółć gęślą jaźń!1";
            var stored = new XElement("MineroLogin", new XAttribute("Password", CryptographyProvider.Encrypt(password)));
            var saved = XElement.Parse(stored.ToString());

            Assert.NotEqual(password, saved.Attribute("Password").Value);
            Assert.Equal(password, CryptographyProvider.Decrypt(saved.Attribute("Password").Value("")));
        }

        [Fact]
        public void AMissingValueStaysEmptyAndPlainTextIsRefused()
        {
            // A missing attribute reads as "" and must load as an empty password; a value typed in
            // by hand is not a ciphertext, and the readers that allow it catch the exception.
            Assert.Equal(string.Empty, CryptographyProvider.Decrypt(new XElement("MineroLogin").Attribute("Password").Value("")));
            Assert.ThrowsAny<Exception>(() => CryptographyProvider.Decrypt("haslo123"));
            Assert.ThrowsAny<CryptographicException>(() => CryptographyProvider.Decrypt(Convert.ToBase64String(new byte[48])));
        }
    }
}

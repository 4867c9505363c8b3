using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Solmeren.Common.Cryptography
{
    /// <summary>
    /// Szyfrowanie danych zapisywanych przez pakiet (hasła, loginy, klucze w plikach konfiguracji):
    /// AES-256 w trybie CBC z kluczem wyprowadzonym z hasła pakietu (PBKDF2) i losowym wektorem IV
    /// zapisanym przed szyfrogramem; wynik w Base64. Decrypt odwraca Encrypt.
    /// </summary>
    public static class CryptographyProvider
    {
        private const string PASSPHRASE = "Solmeren.Common.Cryptography.CryptographyProvider";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("Solmeren.Legislator");
        private static readonly Lazy<byte[]> Key = new Lazy<byte[]>(() =>
        {
            using (var deriveBytes = new Rfc2898DeriveBytes(PASSPHRASE, Salt, 1000))
                return deriveBytes.GetBytes(32);
        });

        /// <summary>
        /// Szyfruje tekst (UTF-8); null i pusty tekst wracają bez zmian.
        /// </summary>
        public static string Encrypt(string text)
        {
            return Encrypt(text, Encoding.UTF8);
        }

        /// <summary>
        /// Odszyfrowuje tekst zapisany przez Encrypt; null i pusty tekst wracają bez zmian. Tekst,
        /// który nie jest szyfrogramem, zgłasza wyjątek (FormatException albo CryptographicException).
        /// </summary>
        public static string Decrypt(string text)
        {
            return Decrypt(text, Encoding.UTF8);
        }

        internal static string Encrypt(string text, Encoding encoding)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            using (var aes = Aes.Create())
            {
                aes.Key = Key.Value;
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var data = encoding.GetBytes(text);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        internal static string Decrypt(string text, Encoding encoding)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var data = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                if (data.Length < aes.BlockSize / 8 * 2)
                    throw new CryptographicException("Tekst nie jest zaszyfrowany przez CryptographyProvider.");
                aes.Key = Key.Value;
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return encoding.GetString(plain);
                }
            }
        }
    }
}

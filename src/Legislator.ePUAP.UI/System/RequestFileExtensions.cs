using System.IO;
using CommonShared.Enumerations;
using Solmeren.Common.Cryptography;

namespace System
{
    /// <summary>
    /// Helpers of the request wizard: the attachment's file hash and kind, and the mailbox password
    /// as the mailbox is sent it.
    /// </summary>
    public static class RequestFileExtensions
    {
        /// <summary>
        /// The SHA-1 hash of the file's content (Base64), as the attachment's Sh1Code.
        /// </summary>
        public static string GetHash(this string filePath)
        {
            return File.ReadAllBytes(filePath).GetHash();
        }

        /// <summary>
        /// The text encrypted as the suite stores and sends passwords (CryptographyProvider).
        /// </summary>
        public static string Encrypt(this string text)
        {
            return CryptographyProvider.Encrypt(text);
        }

        /// <summary>
        /// The kind of act named by the attachment's rodzajZalacznika (a member name), or null.
        /// </summary>
        public static LegalActType? ToLegalActType(this string name)
        {
            return Enum.TryParse(name, out LegalActType type) ? type : (LegalActType?)null;
        }
    }
}

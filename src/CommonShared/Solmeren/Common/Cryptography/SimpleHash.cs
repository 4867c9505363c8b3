using System;
using System.Security.Cryptography;
using System.Text;

namespace Solmeren.Common.Cryptography
{
    /// <summary>
    /// Skrót tekstu: SHA-256 z bajtów UTF-8, zapisany w Base64.
    /// </summary>
    public static class SimpleHash
    {
        public static string ComputeHash(string text)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }
    }
}

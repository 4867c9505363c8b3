/*
 * Turns a byte array into the Base64 text of its SHA-1 digest; a null array yields an empty
 * string.
 */
using System;
using System.Security.Cryptography;

namespace System
{
    public static class StreamExtensions
    {
        public static string GetHash(this byte[] b)
        {
            string hashString = "";
            if (b != null)
            {
                // The provider is disposed right after the single ComputeHash call.
                using (HashAlgorithm hash = new SHA1CryptoServiceProvider())
                {
                    hashString = Convert.ToBase64String(hash.ComputeHash(b));
                }
            }
            else
            {
                return hashString;
            }
            return hashString;
        }
    }
}

using System;
using System.Security.Cryptography;
using System.IO;


namespace Solmeren.OfficeMailbox.Security {
    /// <summary>
    /// Key port,
    /// Port, which generate SHA-512 or SHA-1 hash
    /// </summary>
    public class FileContentSh1DigitService {

        /// <summary>
        /// Generate SHA-512 hash key base on path to file
        /// </summary>
        public string GenerateReferenceDigitSHA512(string pathToFile) {          
            // The empty string is returned only if no hash was produced; ComputeHash always
            // returns a digest, so a successful call never returns it.
            string returnVal = "";
            // The whole file is read into memory before hashing, so very large files cost their
            // full size in RAM; a missing path throws instead of returning empty.
            byte[] buffer = File.ReadAllBytes(pathToFile);
            byte[] hash = null;
            using (HashAlgorithm hashAlg = new SHA512CryptoServiceProvider()) {
                hash = hashAlg.ComputeHash(buffer);
            }

            if (hash != null) {
                // A SHA-512 digest is 64 bytes, which Base64 encodes as 88 characters ending in
                // "==".
                returnVal = Convert.ToBase64String(hash);
            }

            return returnVal;
        }

        /// <summary>
        /// Generate SHA1 key based on path to file
        /// </summary>
        public string GenerateReferenceDigitSHA1(string pathToFile) {
            string returnVal = "";
            byte[] buffer = File.ReadAllBytes(pathToFile);
            byte[] hash = null;
            using (HashAlgorithm hashAlg = new SHA1CryptoServiceProvider()) {
                hash = hashAlg.ComputeHash(buffer);
            }

            if (hash != null) {
                // A SHA-1 digest is 20 bytes, which Base64 encodes as 28 characters ending in one
                // "=".
                returnVal = Convert.ToBase64String(hash);
            }

            return returnVal;
        }
       
    }
}

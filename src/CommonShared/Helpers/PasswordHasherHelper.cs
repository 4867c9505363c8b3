/*
 * Hashes passwords with PBKDF2 and checks a password against a stored hash. HashPassword lets
 * Rfc2898DeriveBytes generate a random 16-byte salt, derives a 32-byte subkey with 1000
 * iterations, and stores a version byte 0, the salt and the subkey as Base64. VerifyHashedPassword
 * splits that layout apart, derives a new subkey from the same salt and compares the two. Both
 * methods depend on the same three constants, so changing any of them makes earlier hashes fail
 * verification.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace CommonShared.Helpers
{
    public static class PasswordHasherHelper
    {
        /* =======================
        * HASHED PASSWORD FORMATS
        * =======================
        *
        * Version 0:
        * PBKDF2 with HMAC-SHA1, 128-bit salt, 256-bit subkey, 1000 iterations.
        * (See also: SDL crypto guidelines v5.1, Part III)
        * Format: { 0x00, salt, subkey }
        */

        #region public

        public static string HashPassword(string password)
        {
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            byte[] salt;
            byte[] subkey;
            using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, PBKDF2SaltSize, PBKDF2Iterations))
            {
                salt = deriveBytes.Salt;
                subkey = deriveBytes.GetBytes(PBKDF2SubkeyLength);
            }

            // The new array is zeroed, so byte 0 already holds the version marker without an
            // explicit write. The subkey starts at offset 17, which is 1 plus the 16-byte salt.
            // The 49 bytes encode to 68 Base64 characters.
            byte[] outputBytes = new byte[(salt.Length + subkey.Length) + 1];
            Buffer.BlockCopy(salt, 0, outputBytes, 1, salt.Length);
            Buffer.BlockCopy(subkey, 0, outputBytes, 17, subkey.Length);
            return Convert.ToBase64String(outputBytes);
        }

        /// <summary>
        /// Verifies if passwords hash the same
        /// </summary>
        /// <param name="hashedPassword">Stored password hash</param>
        /// <param name="password">Password to verify</param>
        /// <returns></returns>
        public static bool VerifyHashedPassword(
            string hashedPassword, string password)
        {
            if (hashedPassword == null)
            {
                return false;
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // Text that is not valid Base64 makes FromBase64String throw, and that exception
            // reaches the caller.
            byte[] hashedPasswordBytes = Convert.FromBase64String(hashedPassword);

            // Only the 49-byte version-0 layout is accepted; any other length or first byte
            // returns false instead of throwing.
            if (hashedPasswordBytes.Length != (PBKDF2SaltSize +
                PBKDF2SubkeyLength + 1) || hashedPasswordBytes[0] != 0x00)
            {
                // Hash not valid.
                return false;
            }

            byte[] salt = new byte[PBKDF2SaltSize];
            Buffer.BlockCopy(hashedPasswordBytes, 1, salt, 0, PBKDF2SaltSize);
            byte[] storedSubkey = new byte[PBKDF2SubkeyLength];
            Buffer.BlockCopy(hashedPasswordBytes, PBKDF2SaltSize + 1, storedSubkey, 0, PBKDF2SubkeyLength);

            byte[] generatedSubkey;
            using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt, PBKDF2Iterations))
            {
                generatedSubkey = deriveBytes.GetBytes(PBKDF2SubkeyLength);
            }
            return storedSubkey.SequenceEqual(generatedSubkey);
        }

        #endregion public

        #region fields (private)

        // Format: { 0x00, salt, subkey }
        private const int PBKDF2SaltSize = 128 / 8; // 128 bits

        // Format: { 0x00, salt, subkey }
        private const int PBKDF2SubkeyLength = 256 / 8; // 256 bits

        private const int PBKDF2Iterations = 1000;
        #endregion fields (private)
    }
}

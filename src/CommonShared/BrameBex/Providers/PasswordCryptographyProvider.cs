using System.Text;
using Solmeren.Common.Cryptography;

namespace CommonShared.BrameBex.Providers
{
    /// <summary>
    /// Szyfrowanie kluczy logowania do usług w podanym kodowaniu tekstu (np. Windows-1250); ten sam
    /// szyfr co Solmeren.Common.Cryptography.CryptographyProvider, który go odszyfrowuje.
    /// </summary>
    public static class PasswordCryptographyProvider
    {
        public static string Encrypt(string text, Encoding encoding)
        {
            return CryptographyProvider.Encrypt(text, encoding);
        }
    }
}

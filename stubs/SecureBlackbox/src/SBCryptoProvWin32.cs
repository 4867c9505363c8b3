// Stand-in for the SecureBlackbox unit SBCryptoProvWin32: the error raised when a certificate's private key
// cannot be used.
using System;

namespace SBCryptoProvWin32
{
    public class EElWin32CryptoProviderError : Exception
    {
        public EElWin32CryptoProviderError(string message) : base(message)
        {
        }
    }
}

namespace ICSharpCode.SharpZipLib.Zip
{
    /// <summary>
    /// This defines the encryption algorithm type to use for Aes encryption.
    /// </summary>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// No encyption has been defined.
        /// </summary>
        None     = 0,
  
        /// <summary>
        /// Standard PKZip encryption is to be used.
        /// </summary>
        PkzipClassic = 1,
  
        /// <summary>
        /// Encryption using the DES algorithm is to be used.
        /// </summary>
        Des      = 0x6601,
  
        /// <summary>
        /// Encryption using the RC2 algorithm is to be used.
        /// </summary>
        RC2      = 0x6602,
  
        /// <summary>
        /// Encryption using the Triple DES algorithm is to be used.
        /// </summary>
        TripleDes168 = 0x6603,
  
        /// <summary>
        /// Encryption using the Triple DES algorithm using 112 bit key is to be used.
        /// </summary>
        TripleDes112 = 0x6609,
  
        /// <summary>
        /// Encryption using the AES 128 algorithm is to be used.
        /// </summary>
        Aes128   = 0x660e,
  
        /// <summary>
        /// Encryption using the AES 192 algorithm is to be used.
        /// </summary>
        Aes192   = 0x660f,
  
        /// <summary>
        /// Encryption using the AES 256 algorithm is to be used.
        /// </summary>
        Aes256   = 0x6610,

        /// <summary>
        /// Encryption using RSA/DES algorithm is to be used.
        /// </summary>
        RC2Corrected = 0x6702,
  
        /// <summary>
        /// Encryption using Blowfish algorithm is to be used.
        /// </summary>
        Blowfish = 0x6720,
  
        /// <summary>
        /// Encryption using Twofish algorithm is to be used.
        /// </summary>
        Twofish  = 0x6721,
  
        /// <summary>
        /// Encryption using RC4 algorithm is to be used.
        /// </summary>
        RC4 = 0x6801,

        /// <summary>
        /// Encryption is using an unknown algorithm.
        /// </summary>
        Unknown = 0xffff
    }
}

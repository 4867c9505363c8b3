namespace Solmeren.Licensing
{
    /// <summary>
    /// The checksum a key carries. Raw and TCP are the two algorithms Checksum computes (application and plug-in keys);
    /// CHECKSUM is the type 077's key reader passes, for which Checksum computes none.
    /// </summary>
    public enum ChecksumTypes
    {
        Raw,
        TCP,
        CHECKSUM
    }
}

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Starts at 1, so a zero value is not a valid member.
    /// </summary>
    public enum MineroDocumentsDefaultExtension
    {
        Zipx = 1,
        Pdf,
        // The all-files entry, which the request wizard (020) puts first in its filter.
        All = 1
    }
}

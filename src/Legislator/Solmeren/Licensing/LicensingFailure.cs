using System;

namespace Solmeren.Licensing
{
    /// <summary>
    /// Raised when a key or one of its elements does not fit its template.
    /// </summary>
    public class LicensingFailure : Exception
    {
        public LicensingFailure(string message) : base(message)
        {
        }
    }
}

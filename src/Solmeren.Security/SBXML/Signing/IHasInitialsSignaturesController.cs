using System;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Kontroler podpisów w pakiecie
    /// </summary>
    public interface IHasInitialsSignaturesController: IDisposable
    {
        /// <summary>
        /// Takes the path of a package file and reports whether it holds initials signatures.
        /// </summary>
        bool HasInitialsSignatures(string filename);
    }
}

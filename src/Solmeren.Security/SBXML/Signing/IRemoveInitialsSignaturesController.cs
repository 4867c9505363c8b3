using System;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Kontroler do usuwania podpisu w pakeitecie
    /// </summary>   
    public interface IRemoveInitialsSignaturesController : IDisposable
    {
        /// <summary>
        /// Takes the path of a package file and removes initials signatures from it.
        /// </summary>
        bool RemoveInitialsSignatures(string filename);
    }
}

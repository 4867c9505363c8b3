using SBXMLCore;
using System;
using System.Xml.Linq;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Kontroler podpisu w pakiecie parafki
    /// </summary>
    public interface IHasInitialsSignatureController:IDisposable
    {

        /// <summary>
        /// Czy podpis zawiera podpis parafki
        /// </summary>
        /// <param name="signature">Podpis</param>
        bool HasInitialsSignature(TElXMLDOMNode signature);

        /// <summary>
        /// Sprawdza czy podpis zawiera parafkę
        /// </summary>
        /// <param name="signature">Podpis</param>
        bool HasInitialsSignature(XElement signature);
    }
}

using System;
using System.Collections.Generic;
using Solmeren.Recognition.LegalBasis.LegalBasis;

namespace Solmeren.Recognition.LegalBasis.Services
{
    public interface ILegalBasisRecognitionService : IDisposable
    {
        /// <summary>
        /// Metóda, ktorá vracia právne akty.
        /// </summary>
        /// <param name="text">Text, ktorý preanalyzujeme.</param>
        /// <returns>Zoznam všetkých normatívnych právnych aktov.</returns>
        List<ILegalBasisAct> GetLegalBasis(string text);

        /// <summary>
        /// The parseRange flag defaults to false here as well, matching the controller contract.
        /// </summary>
        List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false);

        List<ILegalBasisActUnit> GetSingleUnits(string text);
    }
}

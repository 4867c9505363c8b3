using Solmeren.Recognition.LegalBasis.Signatures;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.Recognition.LegalBasis.Interfaces
{
    using Solmeren.Recognition.LegalBasis.LegalBasis;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Implements IDisposable, so callers should dispose the controller when finished with it.
    /// </summary>
    public interface IRecognitionController : IDisposable
    {

        List<ILegalBasisAct> GetLegalBasis(string legalBasisText);

        List<ISignature> GetSignatures(string text);

        /// <summary>
        /// One overload takes plain text and the other takes a list of XElement nodes, so the same
        /// lookup works on HTML fragments parsed with LINQ to XML.
        /// </summary>
        List<ILegalBasisAct> GetLegalBasisWithDerogations(string legalBasisText);
        List<ILegalBasisAct> GetLegalBasisWithDerogations(List<XElement> html);

        /// <summary>
        /// Funkcia hľadá v texte podľa zadaného regulárneho výrazu. Pridá string/y zachyteného obsahu podľa názvu skupiny do zoznamu, ktorý vráti.
        /// </summary>
        /// <param name="text">Text, medzi ktorým chceme stringy zachytiť.</param>
        /// <param name="pattern">Regulárny výraz podľa ktorého chceme stringy zachytiť.</param>
        /// <param name="groupName">Názov group v regulárnom výraze, z ktorého chceme stringy zachytiť.</param>
        /// <param name="withStartAndEndChar">TRUE pridá do zoznamu aj znak označujúci začiatok a koniec zachyteného výrazu v texte (kvôli rekurzii)</param>
        /// <param name="captures">Vráti zachytené výrazy.</param>
        /// <returns>Zoznam zachytených stringov.</returns>
        List<string> GetLegalBasisValues(string text, string pattern, string groupName, bool withStartAndEndChar, out List<Capture> captures);

        string GetRegulationMarksPattern();
        string GetArticlesAndParagraphsPattern();

        /// <summary>
        /// The parseRange flag defaults to false, so callers that leave it out get no range
        /// parsing.
        /// </summary>
        List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false);

        List<ILegalBasisActUnit> GetSingleUnits(string text);

        /// <summary>
        /// Returns a LegalBasisInfo built from the given text; the shown contract does not say what
        /// happens when nothing is found.
        /// </summary>
        LegalBasisInfo GetInternalLegalBasisInfo(string text);

    }
}

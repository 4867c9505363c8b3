using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Solmeren.Common.DocumentsRepository.Recognition.Footnotes;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;
using Solmeren.Common.DocumentsRepository.Recognition.Signatures;
using System.Xml.Linq;

namespace Solmeren.Common.DocumentsRepository.Recognition.Interfaces
{
    /// <summary>
    /// Entry point for recognition: each method turns raw text, or HTML elements, into structured
    /// references.
    /// </summary>
    public interface IRecognitionController
    {
        /// <summary>
        /// Gets the legal basis.
        /// </summary>
        /// <param name="legalBasisText">The legal basis text.</param>
        /// <returns></returns>
        List<ILegalBasisAct> GetLegalBasis(string legalBasisText);

        /// <summary>
        /// Gets the signatures.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        List<ISignature> GetSignatures(string text);

        /// <summary>
        /// Gets the legal basis with derogations.
        /// </summary>
        /// <param name="legalBasisText">The legal basis text.</param>
        /// <returns></returns>
        List<ILegalBasisAct> GetLegalBasisWithDerogations(string legalBasisText);

        /// <summary>
        /// Gets the legal basis with derogations.
        /// </summary>
        /// <param name="html">The HTML.</param>
        /// <returns></returns>
        List<ILegalBasisAct> GetLegalBasisWithDerogations(List<XElement> html);

        /// <summary>
        /// Gets the legal basis values.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="withStartAndEndChar">if set to <c>true</c> [with start and end char].</param>
        /// <param name="captures">The captures.</param>
        /// <returns></returns>
        List<string> GetLegalBasisValues(string text, string pattern, string groupName, bool withStartAndEndChar,
                                         out List<Capture> captures);

        /// <summary>
        /// Gets the regulation marks pattern.
        /// </summary>
        /// <returns></returns>
        string GetRegulationMarksPattern();

        /// <summary>
        /// Gets the articles and paragraphs pattern.
        /// </summary>
        /// <returns></returns>
        string GetArticlesAndParagraphsPattern();

        /// <summary>
        /// Gets the legal basis with single units.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="parseRange">if set to <c>true</c> [parse range].</param>
        /// <returns></returns>
        List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false);

        /// <summary>
        /// Gets the single units.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        List<ILegalBasisActUnit> GetSingleUnits(string text);

        /// <summary>
        /// Gets the amending from footnote.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        List<IAmendingAct> GetAmendingFromFootnote(string text);

        /// <summary>
        /// Gets the internal legal basis information.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        LegalBasisInfo GetInternalLegalBasisInfo(string text);
    }
}

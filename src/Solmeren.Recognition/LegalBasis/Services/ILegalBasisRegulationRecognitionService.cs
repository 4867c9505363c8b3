/*
 * Declares regulation-unit recognition over a text and an integer index: GetRegulations plus six
 * Find methods, one per unit kind (paragraph, article, dash, letter, point, subparagraph), each
 * returning a list of ILegalBasisActUnit.
 */
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalBasis.Services
{
    using Solmeren.Recognition.LegalBasis.LegalBasis;

    public interface ILegalBasisRegulationRecognitionService
    {
        List<ILegalBasisActUnit> GetRegulations(string text, int index);

        #region RectgConcreteRegularityTypes

        List<ILegalBasisActUnit> FindParagraphUnits(string text, int index);
        List<ILegalBasisActUnit> FindArticleUnits(string text, int index);
        List<ILegalBasisActUnit> FindDashUnits(string text, int index);
        List<ILegalBasisActUnit> FindLetterUnits(string text, int index);
        List<ILegalBasisActUnit> FindPointUnits(string text, int index);
        List<ILegalBasisActUnit> FindSubParagraphUnits(string text, int index);

        #endregion


    }
}

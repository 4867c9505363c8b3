/*
 * Holds switches that choose which parts of a recognized document are extracted, and turns them
 * into the list of element types to look for. The constructors only set the switches.
 * GetElementTypeForRecognizeDocumentType reads them together with the document type and returns
 * null when GetAll is true, or else a list built in a fixed order: metric, legal basis, the
 * relation elements for the document type, then the elements entry into force needs.
 */
using Solmeren.Recognition.Shared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Recognition.Shared.Models.Config
{
    public class DocumentDetailsConfigModel
    {
        public bool GetRelations { get; set; }
        public bool GetLegalBasis { get; set; }
        public bool GetMetric { get; set; }
        public bool GetEntryIntoForce { get; set; }
        /// <summary>
        /// True only when metric, legal basis and relations are all off; GetEntryIntoForce is not
        /// checked, so an instance that asks only for entry into force still counts as GetAll.
        /// </summary>
        public bool GetAll
        {
            get
            {
                return !(GetMetric || GetLegalBasis || GetRelations);
            }
        }

        public DocumentDetailsConfigModel()
        {
        }

        /// <summary>
        /// This overload also turns on GetMetric whenever relations are requested; with relations
        /// off, metric stays false.
        /// </summary>
        public DocumentDetailsConfigModel(bool getLegalBasis, bool getRelations)
        {
            GetLegalBasis = getLegalBasis;
            GetRelations = getRelations;
            if (getRelations)
                GetMetric = true;
        }

        public DocumentDetailsConfigModel(bool getMetric, bool getLegalBasis, bool getRelations)
        {
            GetLegalBasis = getLegalBasis;
            GetRelations = getRelations;
            GetMetric = getMetric;
        }

        public DocumentDetailsConfigModel(bool getMetric, bool getLegalBasis, bool getRelations, bool getEntryIntoForce)
        {
            GetMetric = getMetric;
            GetLegalBasis = getLegalBasis;
            GetRelations = getRelations;
            GetEntryIntoForce = getEntryIntoForce;
        }

        /// <summary>
        /// Example: relations only, for AnnulLegalAct, gives JudgmentSubjectMatter, Conclusion,
        /// Metric, LegalBasis. The last two come in because their own switches are off. Because
        /// GetAll returns null first, the entry-into-force step below is reached only when metric,
        /// legal basis or relations is on.
        /// </summary>
        public List<LegalActElementType> GetElementTypeForRecognizeDocumentType(RecognizedDocumentType type)
        {
            List<LegalActElementType> result = new List<LegalActElementType>();
            if (GetAll)
                return null;

            if (GetMetric)
                result.Add(LegalActElementType.Metric);
            if (GetLegalBasis)
                result.Add(LegalActElementType.LegalBasis);
            if (GetRelations)
            {
                // Document types without a case here add nothing for relations.
                switch (type)
                {
                    case RecognizedDocumentType.LegalAct:
                        result.Add(LegalActElementType.ActContent); break;
                    case RecognizedDocumentType.AnnulLegalAct:
                        result.Add(LegalActElementType.JudgmentSubjectMatter);
                        result.Add(LegalActElementType.Conclusion);
                        if (!GetMetric)
                            result.Add(LegalActElementType.Metric);
                        if (!GetLegalBasis)
                            result.Add(LegalActElementType.LegalBasis);
                        break;
                    case RecognizedDocumentType.Judgment:
                        result.Add(LegalActElementType.JudgmentSubjectMatter);
                        result.Add(LegalActElementType.Conclusion);
                        break;

                }
            }

            if (GetEntryIntoForce)
            {
                // The Contains check keeps ActContent from appearing twice when a LegalAct with
                // relations already added it.
                if (!result.Contains(LegalActElementType.ActContent))
                    result.Add(LegalActElementType.ActContent);
                if (!GetMetric)
                    result.Add(LegalActElementType.Metric);
            }

            return result;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// One article, paragraph or lower unit of a cited act; units nest through Units and Parent.
    /// </summary>
    public interface ILegalBasisActUnit
    {
        #region Properties

        string Identifier { get; set; }

        LegalActUnitType Type { get; set; }

        /// <summary>
        /// Gets or sets the value of lba unit. Return string.Empty instead of null.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Gets or sets the value - english. Return string.Empty instead of null.
        /// </summary>
        string ValuePrim { get; set; }

        /// <summary>
        /// The _Number and _Text pairs split Value, and likewise ValuePrim, into a numeric part and
        /// a text part.
        /// </summary>
        int Value_Number { get; set; }
        string Value_Text { get; set; }
        int ValuePrim_Number { get; set; }
        string ValuePrim_Text { get; set; }
        /// <summary>
        /// Read-only list, so children are added to it rather than the list being replaced.
        /// </summary>
        List<ILegalBasisActUnit> Units { get; }
        Capture Capture { get; set; }
        string CorrectText { get; set; }
        ILegalBasisActUnit Parent { get; set; }
        /// <summary>
        /// StartIndexOfUnitText and LengthOfUnitText mark where the unit appears in the source
        /// text.
        /// </summary>
        int StartIndexOfUnitText { get; set; }
        int LengthOfUnitText { get; set; }
        string GetSimpleUnitString(string valuePrimPrefix, string valuePrimPostfix);
        string OriginalArticleText { get; set;
        }
        /// <summary>
        /// Set when the unit came from expanding a range rather than from being named explicitly.
        /// </summary>
        bool FromRange { get; set; }
        ILegalActRegulation BELTETORegulation { get; set; }

        #endregion
    }
}

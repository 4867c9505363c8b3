using CommonShared.Enumerations;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
    using Solmeren.Recognition.LegalBasis.Regulations;

    /// <summary>
    /// One unit of a legal act, such as an article, paragraph, point, letter or dash; Parent and
    /// Units link units into a tree.
    /// </summary>
    public interface ILegalBasisActUnit
    {
        string Identifier { get; set; }
        LegalActUnitType Type { get; set; }
        string Value { get; set; }
        /// <summary>
        /// ValuePrim holds the prime part of a designation, kept apart from Value.
        /// </summary>
        string ValuePrim { get; set; }

        //Typy pre neúplné ustanovenia napr.
        int Value_Number { get; set; }
        string Value_Text { get; set; }
        int ValuePrim_Number { get; set; }
        string ValuePrim_Text { get; set; }
        /// <summary>
        /// Tato property je vyplnená pripadne len pre ustanovenie
        /// </summary>
        List<ILegalBasisActUnit> Units { get; }
        /// <summary>
        /// The regex Capture the unit came from, kept together with its start index and length in
        /// the original text.
        /// </summary>
        Capture Capture { get; set; }
        string GetSimpleUnitString(string valuePrimPrefix, string valuePrimPostfix);//pre typ ODSEK je vracaná len hodnota bez "ods. "

        string CorrectText { get; set; }


        /// <summary>
        /// Odkaz na rodičovskú jednotku zákonného ustanovenia
        /// </summary>
        ILegalBasisActUnit Parent { get; set; }

        /// <summary>
        /// Vráti indes výskytu jednotky v originálnom texte právneho aktu.
        /// </summary>
        int StartIndexOfUnitText { get; set; }
        /// <summary>
        /// Vráti dĺžku "hodnoty" jednotky v orginálnom texte právneho aktu.
        /// </summary>
        int LengthOfUnitText { get; set; }

        string OriginalArticleText { get; set; }


        /// <summary>
        /// Určuje, či jednotky boli rozpoznané z rozsahu napr. 'od § 5 do § 10'
        /// </summary>
        bool FromRange { get; set; }

        /// <summary>
        /// BELTETO pridelená regulácia
        /// </summary>
        ILegalActRegulation BELTETORegulation { get; set; }

        /// <summary>
        /// Popisuje vzťah medzi základným ustanovením a jeho zmenou (novelou) na úrovni ustanovenia
        /// </summary>
        LegalBasisRelationKind RelationKind { get; set; }

    }
}

using Solmeren.Recognition.LegalBasis.LegalBasis;
using CommonShared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
    /// <summary>
    /// A single legal act found in a text, holding its title variants, type, journal reference,
    /// units and its relation to amendments.
    /// </summary>
    public interface ILegalBasisAct
    {
        bool IsInternal { get; set; }

        /// <summary>
        /// Toto je počiatočný string, ktorý je zachytený ešte pred predspracováním.
        /// </summary>
        string OrginalString { get; set; }
        /// <summary>
        /// Exposes only a getter; SetOriginalText is the way to set it through this interface.
        /// </summary>
        string OrginalText { get; }

        /// <summary>
        /// "Úplný" názov normatívneho právneho aktu.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Takto sa nazýva , napr: zákon,nariadenie...
        /// </summary>
        string CalledTitle { get; set; }

        string ShortTitle { get; set; }

        string BeltetoShortTitle { get; set; }

        LegalActType Type { get; set; }

        /// <summary>
        /// Zoznam všetkých jednotiek normatívneho právneho aktu.
        /// </summary>
        List<ILegalBasisActUnit> Units { get; set; }

        /// <summary>
        /// The journal reference is kept separate from Title so that an act can be matched by where
        /// it was published.
        /// </summary>
        LegalBasisJournalReference Journal { get; set; }

        /// <summary>
        /// Určí či sa jedná o zmenu právneho aktu. 
        /// </summary>
        bool Derogation { get; set; }

        /// <summary>
        /// Určí či sa jedná o predchádzajúci právny akt.
        /// </summary>
        bool PrevLegalBasisAct { get; set; }


        /// <summary>
        /// Id of the XML element the act was read from, which ties a result back to its source node
        /// when the input was a list of XElement.
        /// </summary>
        string ParentXmlElementId { get; set; }

        /// <summary>
        /// Typed as object, so the interface places no rule on what is stored here.
        /// </summary>
        object Object { get; set; }


        string ValuePrefix { get; set; }
        string ValuePostfix { get; set; }

        LegalBasisInfo LegalBasisInfo { get; set; }

        /// <summary>
        /// Popisuje vzťah medzi základným ustanovením a jeho zmenou (novelou). Platí len jeden prípad.
        /// </summary>
        LegalBasisRelationKind LegalBasisRelationKind { get; set; }

        string RecognitionIdentifier { get; set; }

        /// <summary>
        ///Toto je string, ktorý pridělíme právnemu aktu, ktorý je rozpoznaný pri rozpoznávaní vo vestníku. ( EMERGENCY )
        /// </summary>
        string RecognizedJournalString { get; set; }
        string RecognizedRegulationsString { get; set; }


        string GetUnitsString();
        string GetBaseString(string s);

        /// <summary>
        /// Replaces the whole unit list rather than adding to it.
        /// </summary>
        void ReplaceUnits(List<ILegalBasisActUnit> units);

        string ToString();

        void SetOriginalText(string originalText);


    }
}

/*
 * Groups for organising document styles, each labelled by a Polish description. Child groups point
 * to their parent through StyleGroupParent.
 */
using Legislator.Magic.Document.Model.Attributes;

namespace Legislator.Magic.Document.Model.Enumerations
{
  public enum StyleGroup
  {
    /// <summary>
    /// Zero, so it is the default value of an unset StyleGroup.
    /// </summary>
    [System.ComponentModel.Description("Inne")]
    None = 0,
    [System.ComponentModel.Description("Projekt aktu")]
    Project,
    [System.ComponentModel.Description("Metrykowe")]
    Mark,
    [System.ComponentModel.Description("Elementy podpisu")]
    Signature,
    [System.ComponentModel.Description("Jednostki wyższego stopnia")]
    HigherOrderedUnits,
    [System.ComponentModel.Description("Jednostki redakcyjne - podstawowe")]
    BasicRedactionalUnits,
    [System.ComponentModel.Description("Jednostki redakcyjne - pozostałe")]
    OtherRedactionalUnits,
    [System.ComponentModel.Description("Style formatowania")]
    FormattingStyles,
    [System.ComponentModel.Description("Indeksy")]
    Indexes,
    [System.ComponentModel.Description("Niestandardowe")]
    Custom,
    [System.ComponentModel.Description("Tabele")]
    Tables,
    [System.ComponentModel.Description("Odnośniki")]
    Notes,
    [System.ComponentModel.Description("Oznaczenia załączników")]
    Attachments,
    [System.ComponentModel.Description("Obwieszczenie tekstu jednolitego")]
    ConsolidationText,
    /// <summary>
    /// Each change group below is followed by two child groups, one for redactional units and one
    /// for other elements.
    /// </summary>
    [System.ComponentModel.Description("Zmiana - Artykułem (punktem)")]
    ChangeWithArticleOrPoint,

    /// <summary>
    /// The same description is reused under every parent, so a description alone does not identify
    /// a child group; the StyleGroupParent attribute tells the children apart.
    /// </summary>
    [System.ComponentModel.Description("Jednostki redakcyjne")]
    [StyleGroupParent(StyleGroup.ChangeWithArticleOrPoint)]
    ChangeWithArticleOrPointRedactionalUnits,

    [System.ComponentModel.Description("Inne elementy")]
    [StyleGroupParent(StyleGroup.ChangeWithArticleOrPoint)]
    ChangeWithArticleOrPointOtherElements,

    [System.ComponentModel.Description("Zmiana - Literą")]
    ChangeWithLetter,

    [System.ComponentModel.Description("Jednostki redakcyjne")]
    [StyleGroupParent(StyleGroup.ChangeWithLetter)]
    ChangeWithLetterRedationalUnits,

    [System.ComponentModel.Description("Inne elementy")]
    [StyleGroupParent(StyleGroup.ChangeWithLetter)]
    ChangeWithLetterOtherElements,

    [System.ComponentModel.Description("Zmiana - Tiretem")]
    ChangeWithDash,

    [System.ComponentModel.Description("Jednostki redakcyjne")]
    [StyleGroupParent(StyleGroup.ChangeWithDash)]
    ChangeWithDashRedactionalUnits,

    [System.ComponentModel.Description("Inne elementy")]
    [StyleGroupParent(StyleGroup.ChangeWithDash)]
    ChangeWithDashOtherElements,

    [System.ComponentModel.Description("Zmiana - Podwójnym tiret")]
    ChangeWithDoubleDash,

    [System.ComponentModel.Description("Jednostki redakcyjne")]
    [StyleGroupParent(StyleGroup.ChangeWithDoubleDash)]
    ChangeWithDoubleDashRedactionalUnits,

    [System.ComponentModel.Description("Inne elementy")]
    [StyleGroupParent(StyleGroup.ChangeWithDoubleDash)]
    ChangeWithDoubleDashOtherElements,

    /// <summary>
    /// The last parent group; its two children close the enumeration.
    /// </summary>
    [System.ComponentModel.Description("Zmiana zmiany")]
    ChangeChanges,

    [System.ComponentModel.Description("Jednostki redakcyjne")]
    [StyleGroupParent(StyleGroup.ChangeChanges)]
    ChangeChangesRedactionalUnits,

    [System.ComponentModel.Description("Inne elementy")]
    [StyleGroupParent(StyleGroup.ChangeChanges)]
    ChangeChangesOtherElements,
  }
}

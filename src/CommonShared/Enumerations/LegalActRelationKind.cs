/*
 * Relation kinds, each with a Description label plus SortingIndex and Visible attributes.
 * SortingIndex runs 0 to 5 in declaration order while the numeric values skip 2, so Automatic is 3
 * but has index 2. Visible is true only for Basic, Complement and ProjectAct.
 */
using System.ComponentModel;

using CommonShared.Attributes;

namespace CommonShared.Enumerations
{
    public enum LegalActRelationKind
    {
        [Description("Podstawowa")]
        [SortingIndex(0), Visible(true)]
        Basic = 0,
        [SortingIndex(1), Visible(true)]
        [Description("Uzupełniająca")]
        Complement = 1,
        [SortingIndex(2), Visible(false)]
        [Description("Tworzona automatycznie")]
        Automatic = 3,
        [SortingIndex(3), Visible(false)]
        [Description("Inne")]
        Other = 4,
        [SortingIndex(4), Visible(true)]
        [Description("Projekt - akt")]
        ProjectAct = 5,
        [SortingIndex(5), Visible(false)]
        [Description("Samopoprawa")]
        SelfImprovement = 6
    }
}

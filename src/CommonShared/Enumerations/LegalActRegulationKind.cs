/*
 * Provision kinds labelled by Description, with explicit values from None (0) to EntryIntoForce
 * (4).
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum LegalActRegulationKind
    {
        [Description("nieokreślony")]
        None = 0,

        [Description("ogólny")]
        Common = 1,

        [Description("zmieniejący")]
        Amending = 2,

        [Description("uchylający")]
        Repeal = 3,

        [Description("o wejściu w życie")]
        EntryIntoForce = 4
    }
}

/*
 * Two kinds of repealing relation; uchwalaRio is 0, so unset values read as it.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    //uchwała RIO | rozstrzygnięcie nadzorcze
    public enum RepealingRelationKind
    {
        [Description("uchwała RIO")]
        uchwalaRio = 0,
        [Description("rozstrzygnięcie nadzorcze")]
        rozstrzygniecieNadzorcze = 1
    }
}

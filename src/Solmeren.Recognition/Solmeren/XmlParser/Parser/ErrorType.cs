/*
 * Kinds of XmlError the parser reports; none is 0, the enum's default value, and mergeWithUnit and
 * multiSpaces carry the same Description text, so that label alone cannot tell them apart.
 */
using System.ComponentModel;

namespace Solmeren.XmlParser.Parser
{
    public enum ErrorType
    {
        none = 0,

        [Description("Błąd interpunkcji")]
        punctuation,

        [Description("Błąd budowy")]
        structure,

        [Description("Błąd formatowania")]
        mergeWithUnit,

        [Description("Błąd numerowania")]
        numbering,

        [Description("Błąd formatowania")]
        multiSpaces,

        [Description("Błąd budowy - paragraf ustep")]
        structure_ParUstep,
    }



}

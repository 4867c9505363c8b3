/*
 * Three-state flag; True and False carry Polish display words as Description attributes.
 */
using System.ComponentModel;

namespace LegislatorWord.Document.Main.Enumerations
{
    enum BooleanValues
    {
        [Description("tak")]
        True,
        [Description("nie")]
        False,
        None
    }
}

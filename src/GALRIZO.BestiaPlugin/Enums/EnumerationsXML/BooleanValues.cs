/*
 * Three-state flag with explicit values: True is 1, False is 0, and None is -1 with no Description
 * label.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums.EnumerationsXML
{
    public enum BooleanValues
    {
        [Description("tak")]
        True = 1,
        [Description("nie")]
        False = 0,
        None = -1
    }
}

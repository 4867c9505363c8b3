/*
 * Sorts units into four categories, each given a Polish display label through
 * DescriptionAttribute.
 */
using System.ComponentModel;

namespace Legislator.Enumerations;

public enum UnitType
{
    [Description("Metryka")]
    Mark,

    [Description("Jednostki systematyzacyjne wyższego stopnia")]
    HigherOrder,

    [Description("Jednostki redakcyjne")]
    Redactional,

    [Description("Pozostałe")]
    Content
}

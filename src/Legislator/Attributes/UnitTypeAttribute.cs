/*
 * Attaches a UnitType, which defaults to Content, and optional SuperTip text to any target.
 * Several may be applied, but the lookups in EnumExtensions use only element 0 of those returned.
 */
using System;
using System.Linq;

using Legislator.Enumerations;

namespace Legislator.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class UnitTypeAttribute : Attribute
    {
        public UnitType Type { get; set; }
        public string SuperTip { get; set; }
        public UnitTypeAttribute() : this(UnitType.Content)
        {
        }

        public UnitTypeAttribute(UnitType type)
        {
            Type = type;
        }

        public UnitTypeAttribute(UnitType type, string superTip) : this(type)
        {
            Type = type;
            SuperTip = superTip;
        }
    }
}

using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    /// <summary>
    /// Two paragraph group kinds, and IParagraphGroupService maps a budget position to one of them.
    /// </summary>
    public enum ParagraphGroupType
    {
        [Description(@"Bieżące")]
        Biezace,
        [Description(@"Majątkowe")]
        Majatkowe
    }
}

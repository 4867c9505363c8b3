/*
 * Wraps a LegalActType so that its description serves as both the display name and the ToString
 * text.
 */
using System;

namespace GALRIZO.BestiaPlugin.Model
{
    public class LegalActTypeInfo
    {
        public string DisplayName { get => ToString(); }
        public LegalActType Type { get; set; }
        public override string ToString()
        {
            return this.Type.GetDescription();
        }
    }
}

/*
 * Describes character formatting in which each property may be left unset: TriState.Undefined for
 * on/off traits, the sentinel EMPTY (-100) for numbers, null for Name and WordFontColor.None for
 * colour. A new instance has everything unset, like Empty, while Default holds concrete values.
 * Two settings are compared property by property through Equals.
 */
using System;
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Formatting
{
    public class FontSettings: IComparable<FontSettings>
    {
        /// <summary>
        /// Marks a numeric property as unset; Position, which is an int, uses the same value cast
        /// to -100.
        /// </summary>
        public const float EMPTY = -100f;

        public TriState Bold { get; set; } = TriState.Undefined;
        public TriState Italic { get; set; } = TriState.Undefined;
        public TriState Underline { get; set; } = TriState.Undefined;
        public TriState Sup { get; set; } = TriState.Undefined;
        public TriState Sub { get; set; } = TriState.Undefined;
        public TriState AllCaps { get; set; } = TriState.Undefined;
        public float Spacing { get; set; } = EMPTY;
        public float Kerning { get; set; } = EMPTY;
        public float Size { get; set; } = EMPTY;
        public string Name { get; set; }
        public int Position { get; set; } = (int) EMPTY;
        public WordFontColor ForeColor { get; set; } = WordFontColor.None;

        public FontSettings()
        {
        }

        public override bool Equals(object obj)
        {
            if (obj is FontSettings font)
            {
                // All twelve properties must match; an argument that is not a FontSettings, null
                // included, falls back to object.Equals and so gives false.
                return this.Spacing == font.Spacing &&
                       this.AllCaps == font.AllCaps &&
                       this.Bold == font.Bold &&
                       this.Kerning == font.Kerning &&
                       this.Name.Same(font.Name) &&
                       this.Size == font.Size &&
                       this.Italic == font.Italic &&
                       this.Sup == font.Sup &&
                       this.Sub == font.Sub &&
                       this.Underline == font.Underline &&
                       this.Position == font.Position &&
                       this.ForeColor == font.ForeColor;
            }

            return base.Equals(obj);
        }

        public int CompareTo(FontSettings other)
        {
            // Only tells equal from unequal: it returns 0 when Equals holds and 1 otherwise, in
            // either direction.
            return this.Equals(other) ? 0 : 1;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Default is a single shared instance, and so is Empty; changing one of their properties
        /// changes it for all code that reads them.
        /// </summary>
        public static FontSettings Default = new FontSettings()
        {
            Spacing = 0,
            AllCaps = TriState.False,
            Bold = TriState.False,
            Italic = TriState.False,
            Underline = TriState.False,
            Sup = TriState.False,
            Sub = TriState.False,
            Kerning = 0,
            Name = "Times",
            Size = 12,
            Position = 0,
            ForeColor = WordFontColor.Automatic
        };

        public static FontSettings Empty = new FontSettings()
        {
            Spacing = FontSettings.EMPTY,
            AllCaps = TriState.Undefined,
            Bold = TriState.Undefined,
            Italic = TriState.Undefined,
            Underline = TriState.Undefined,
            Sup = TriState.Undefined,
            Sub = TriState.Undefined,
            Kerning = FontSettings.EMPTY,
            Name = null,
            Size = FontSettings.EMPTY,
            Position = (int) FontSettings.EMPTY,
            ForeColor = WordFontColor.None
        };
    }
}

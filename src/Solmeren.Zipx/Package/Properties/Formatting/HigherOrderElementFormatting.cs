/*
 * Formatting for structural units above articles: options for their number and their title, each
 * stored as a nested element.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class HigherOrderElementFormatting
    {
        public HigherOrderNumberOptions NumberOptions { get; set; }
        public TitleOptions TitleOptions { get; set; }

		/// <summary>
		/// New instance per access: bold, upper-case Roman numbers with no prefix or postfix, and a
		/// centred bold title on its own line.
		/// </summary>
		public static HigherOrderElementFormatting Default
		{
			get
			{
				return new HigherOrderElementFormatting()
				{
					NumberOptions = new HigherOrderNumberOptions() { IsBold = true, IsCaps = true, LineSpacing = LineSpacingValue.Single, Postfix = string.Empty, Prefix = string.Empty, VisualType = NumberVisualType.Roman },
					TitleOptions = new TitleOptions { Alignment = TextAlignment.Center, IsBold = true, IsCaps = false, IsInNewLine = true }
				};
			}
		}
    }

    /// <summary>
    /// Number appearance for a higher-order unit.
    /// </summary>
    [Serializable]
    public sealed class HigherOrderNumberOptions
    {
        public NumberVisualType VisualType { get; set; }
        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public LineSpacingValue LineSpacing { get; set; }
    }
}

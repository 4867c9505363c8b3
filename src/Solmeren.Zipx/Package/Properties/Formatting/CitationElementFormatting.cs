/*
 * Formatting for citation elements: the shared element formatting plus a flag that turns off
 * postfix logic. Default gives justified, one-and-a-half spaced, kept-together text with no
 * indents or spacing.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.ElementFormatting;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
	[Serializable]
	public class CitationElementFormatting : ElementFormatting
	{
		/// <summary>
		/// Builds a new instance on every read, so a caller can change the returned object without
		/// altering later defaults.
		/// </summary>
		public static CitationElementFormatting Default => new CitationElementFormatting
		{
			Alignment = TextAlignment.Justify,
			FirstLineIndent = 0,
			IsBold = false,
			IsCaps = false,
			KeepTogether = true,
			KeepWithNext = false,
			LeftIndent = 0.0,
			LeftIndentWithPrior = false,
			LineSpacing = LineSpacingValue.OneAndHalf,
			RightIndent = 0,
			SpaceAfter = 0,
			SpaceBefore = 0,
			ForceAlign = false,
			DisablePostfixLogic = false
		};

		public bool DisablePostfixLogic { get; set; }
	}
}

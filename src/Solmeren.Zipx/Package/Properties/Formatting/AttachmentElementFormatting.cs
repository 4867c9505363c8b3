/*
 * Plain serializable set of layout settings for an attachment: alignment, indents, spacing, page
 * break, body and header fonts, and the automatic ministry header switch with its font size. It
 * has no logic, and every value keeps its type default until a caller sets it.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
	[Serializable]
	public class AttachmentElementFormatting
	{
		public TextAlignment Alignment { get; set; }
		public double LeftIndent { get; set; }
		public double RightIndent { get; set; }
		public bool StartFromNewPage { get; set; }
		public double SpaceBefore { get; set; }
		public double SpaceAfter { get; set; }
		public LineSpacingValue LineSpacing { get; set; }
		public bool MinistryAutoHeader { get; set; }
		public int MinistryAutoHeaderFontSize { get; set; }
		public bool UpperFirstLetterLegalActType { get; set; }
		public string FontFamily { get; set; }
		public int FontSize { get; set; }
		public string HeaderFontFamily { get; set; }
		public int HeaderFontSize { get; set; }
	}
}

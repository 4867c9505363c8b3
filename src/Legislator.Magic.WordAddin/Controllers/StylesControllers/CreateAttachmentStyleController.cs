/*
 * Base for controllers that each add one attachment style to a Word document. A subclass supplies
 * the style name and font colour, and Execute passes a WordStyle description to
 * CreateStyleController. Unless a subclass sets Style first, the first Execute builds a plain
 * description based on the attachment text style, with only the colour set.
 * GetStyleForJustificationOrOsrInText builds a bold, centred variant for subclasses to assign.
 */
using Legislator.Attributes.Enumerations;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InitControllers;
using Legislator.Magic.Document.Model.Styles;
using Microsoft.Office.Interop.Word;
using System;

namespace Legislator.Magic.WordAddin.Controllers.StylesControllers
{
	using Document = Microsoft.Office.Interop.Word.Document;

	public abstract class CreateAttachmentStyleController : IDisposable
	{
		public abstract string StyleName { get; }
		public abstract WdColor Color { get; }
		protected WordStyle Style { get; set; }

		public void Dispose()
		{
		}

		public Style Execute(Document document)
		{
			using (var createStyleController = new CreateStyleController())
			{
				// Built once and kept, so a description assigned in a subclass constructor is not
				// replaced.
				if (Style == null)
				{
					Style = GetStyle();
				}
				return createStyleController.Execute(document, Style);
			}
		}

		/// <summary>
		/// Reads the overridden StyleName and Color, so it works from a subclass constructor when
		/// those overrides return constants.
		/// </summary>
		protected WordStyle GetStyleForJustificationOrOsrInText()
		{
			return new WordStyle
			{
				NameLocal = StyleName,
				BasedOn = "TEKST\"Załącznik(i) do ...\"",
				Font = new WordFont
				{
					Bold = TriState.True,
					Color = (int)Color,
				},
				ParagraphFormat = new WordParagraphFormat
				{
					Alignment = ParagraphAlignment.Center,
				},
			};
		}

		private WordStyle GetStyle()
		{
			return new WordStyle
			{
				NameLocal = StyleName,
				BasedOn = "TEKST\"Załącznik(i) do ...\"",
				Font = new WordFont
				{
					Color = (int)Color,
				},
			};
		}
	}
}

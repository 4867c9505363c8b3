/*
 * Character formatting read back for a range, with a nullable value for each property plus the
 * range's start, length and end.
 */
using System.Drawing;
using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor.Services.Model
{
	public interface IEditorCharacterProperties
	{
		bool? AllCaps { get; }
		Color? BackColor { get; }

		bool? Bold { get; }

		string FontName { get; }

		float? FontSize { get; }

		Color? ForeColor { get; }

		bool? Hidden { get; }

		bool? Italic { get; }

		StrikeoutType? Strikeout { get; }

		UnderlineType? Underline { get; }
		Color? UnderlineColor { get; }
		int RangeStart { get; }
		int RangeLen { get; }
		int End { get; }
	}
}

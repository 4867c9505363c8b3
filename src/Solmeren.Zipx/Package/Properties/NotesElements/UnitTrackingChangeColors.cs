/*
 * Pairs an author key with an HTML colour string, and provides a list type for such pairs.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UserTrackingChangeColor
	{
		public string Author { get; set; }
		public string ColorName { get; set; }

		public Color GetColor()
		{
			// ColorTranslator.FromHtml accepts forms such as "#FF0000" or a known colour name.
			return ColorTranslator.FromHtml(ColorName);
		}
	}

	public class UserTrackingChangeColors : List<UserTrackingChangeColor>
	{
	}
}

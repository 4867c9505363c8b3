using System.IO;
using System.Xml.Serialization;

namespace Solmeren.Zipx.Package.Properties.WordFormatting;

public partial class Formatting
{
	/// <summary>
	/// Wczytuje format z tekstu XML zapisanego przez GetXml; pusty tekst daje null.
	/// </summary>
	public static Formatting Load(string xml)
	{
		if (string.IsNullOrEmpty(xml))
		{
			return null;
		}
		using (var reader = new StringReader(xml))
		{
			return new XmlSerializer(typeof(Formatting)).Deserialize(reader) as Formatting;
		}
	}
}

using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace Solmeren.Zipx.Package.Properties.WordFormatting;

/// <summary>
/// Sekcja w pliku formatowania załączników.
/// </summary>
public class Section : BaseFormattingElement
{
	/// <summary>
	/// Kolekcja akapitów w sekcji.
	/// </summary>
	[global::System.Xml.Serialization.XmlElementAttribute("akapit", typeof(Paragraph))]
	public object[] Items { get; set; }

	/// <summary>
	/// Kolekcja akapitów w sekcji z filtrowaniem wyników danych (pominięcie wartości null).
	/// </summary>
	/// <remarks>
	/// Nie używaj tej metody do operacji na zbiorze danych. To tylko odczyt.
	/// </remarks>
	[XmlIgnore]
	public IEnumerable<Paragraph> Paragraphs
	{
		// Like Formatting.Sections, this checks Items for null and yields an empty sequence when the
		// section has no paragraphs.
		get { return Items?.Where(x => x.GetType().Name.Equals(typeof(Paragraph).Name)).Cast<Paragraph>() ?? Enumerable.Empty<Paragraph>(); }
	}

	/// <summary>
	/// Margines dolny w sekcji.
	/// </summary>
	[XmlAttribute("margines-dolny")]
	public double MarginBottom { get; set; }

	/// <summary>
	/// Margines górny w sekcji.
	/// </summary>
	[XmlAttribute("margines-gorny")]
	public double MarginTop { get; set; }

	/// <summary>
	/// Margines prawy w sekcji.
	/// </summary>
	[XmlAttribute("margines-prawy")]
	public double MarginRight { get; set; }

	/// <summary>
	/// Margines lewy w sekcji.
	/// </summary>
	[XmlAttribute("margines-lewy")]
	public double MarginLeft { get; set; }
}

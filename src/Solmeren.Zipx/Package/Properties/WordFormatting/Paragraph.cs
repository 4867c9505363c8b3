using System.Xml.Serialization;

namespace Solmeren.Zipx.Package.Properties.WordFormatting;

/// <summary>	
/// Akapit w pliku formatowania załączników.
/// </summary>
public class Paragraph : BaseFormattingElement
{
	/// <summary>
	/// Identyfikator.
	/// </summary>
	[XmlAttribute("id")]
	public string Id { get; set; }

	/// <summary>
	/// Wyrównanie tekstu w akapicie.
	/// </summary>
	[XmlAttribute("wyrownanie")]
	public string Alignment { get; set; }

	/// <summary>
	/// Wcięcie tekstu w akapicie z lewej strony (float w cm).
	/// </summary>
	[XmlAttribute("wciecie-z-lewej")]
	public double LeftIndent { get; set; }

	/// <summary>
	/// Wcięcie tekstu w akapicie z prawej strony (float w cm).
	/// </summary>
	[XmlAttribute("wciecie-z-prawej")]
	public double RightIndent { get; set; }

	/// <summary>
	/// Odstęp po akapicie.
	/// </summary>
	[XmlAttribute("odstep-po")]
	public double SpaceAfter { get; set; }

	/// <summary>
	/// Odstęp przed akapicie.
	/// </summary>
	[XmlAttribute("odstep-przed")]
	public double SpaceBefore { get; set; }

	/// <summary>
	/// Wcięcie pierwszej linii (obliczane na sztywno na podstawie deklaracji <c>edap:wciecie-wysuniecie</c> oraz <c>edap:wciecie-pierwszaLinia</c>).
	/// </summary>
	[XmlIgnore]
	public double FirstLineIndent
	{
		// A positive first-line indent wins; otherwise the hanging value is returned negated, e.g.
		// FirstLineIndentRight 0.5 gives -0.5.
		get { return (this.FirstLineIndentLeft > 0d) ? this.FirstLineIndentLeft : -this.FirstLineIndentRight; }
	}

	/// <summary>
	/// Wcięcie pierwszej linii z lewej strony.
	/// </summary>
	[XmlAttribute("wciecie-pierwsza-linia")]
	public double FirstLineIndentLeft { get; set; }

	/// <summary>
	/// Wysunięcie pierwszej linii z lewej strony.
	/// </summary>
	[XmlAttribute("wciecie-wysuniecie")]
	public double FirstLineIndentRight { get; set; }

	/// <summary>
	/// Interlinia paragrafu (jeżeli typem jest pojedyncza - deklowana w punktach, w innym przypadku w procentach.
	/// </summary>
	[XmlAttribute("interlinia-co")]
	public double LineSpacing { get; set; }

	/// <summary>
	/// Typ interlinii.
	/// </summary>
	[XmlAttribute("interlinia-typ")]
	public string LineSpacingType { get; set; }

	/// <summary>
	/// Nazwa czcionki.
	/// </summary>
	[XmlAttribute("rodzaj-czcionki")]
	public string FontName { get; set; }

	/// <summary>
	/// Rozmiar czcionki w tekście.
	/// </summary>
	[XmlAttribute("rozmiar-czcionki")]
	public int FontSize { get; set; }

	/// <summary>
	/// Pobiera wartość interlinii.
	/// </summary>
	/// <returns></returns>
	public double GetLineSpacing()
	{
		// Calling this method writes LineSpacing for the double and one-and-a-half types,
		// overwriting any loaded value.
		switch (this.LineSpacingType)
		{
			case INTERLINIA_TYP_PODWOJNE:
				// Double spacing is fixed at 24 and one-and-a-half at 18, i.e. 2 and 1.5 times 12.
				this.LineSpacing = 24;
				break;
			case INTERLINIA_TYP_POLTORA:
				this.LineSpacing = 18;
				break;
		}

		return this.LineSpacing;
	}
}

/*
 * Gives the attachment formatting classes one fixed XML namespace and a shared set of element,
 * attribute and value names. N pairs a local name with that namespace to build the qualified name
 * used to create or query formatting XML. The class holds no state, and its constructor does
 * nothing.
 */
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.WordFormatting;

/// <summary>
/// Baza dla elementów pliku formatowania załączników.
/// </summary>
public abstract class BaseFormattingElement
{
	/// <summary>
	/// Przestrzeń nazw pliku formatowania.
	/// </summary>
	protected const string NAMESPACE = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";

	/// <summary>
	/// These are local names only; a lookup in the formatting XML needs them passed through N so
	/// that the namespace is attached.
	/// </summary>
	public const string FORMATOWANIE = "formatowanie";
	public const string SEKCJA = "sekcja";
	public const string AKAPIT = "akapit";
	public const string ODSTEP_PRZED = "odstep-przed";
	public const string ODSTEP_PO = "odstep-po";
	public const string WCIECIE_PIERWSZA_LINIA = "wciecie-pierwsza-linia";
	public const string WCIECIE_WYSUNIECIE = "wciecie-wysuniecie";
	public const string WCIECIE_Z_LEWEJ = "wciecie-z-lewej";
	public const string WCIECIE_Z_PRAWEJ = "wciecie-z-prawej";
	public const string INTERLINIA_TYP = "interlinia-typ";
	/// <summary>
	/// Paragraph.GetLineSpacing compares LineSpacingType with these values: podwojne sets
	/// LineSpacing to 24 and poltora-wiersza sets it to 18. Any other type keeps its stored
	/// LineSpacing.
	/// </summary>
	public const string INTERLINIA_TYP_WIELOKROTNE = "wielokrotne";
	public const string INTERLINIA_TYP_POLTORA = "poltora-wiersza";
	public const string INTERLINIA_TYP_PODWOJNE = "podwojne";
	public const string INTERLINIA_TYP_CO_NAJMNIEJ = "co-najmniej";
	public const string INTERLINIA_TYP_DOKLADNIE = "dokladnie";
	public const string INTERLINIA_WARTOSC = "interlinia-co";
	public const string MARGINES_LEWY = "margines-lewy";
	public const string MARGINES_PRAWY = "margines-prawy";
	public const string MARGINES_GORNY = "margines-gorny";
	public const string MARGINES_DOLNY = "margines-dolny";
	public const string RODZAJ_CZCIONKI = "rodzaj-czcionki";
	public const string ROZMIAR_CZCIONKI = "rozmiar-czcionki";

	/// <summary>
	/// Zwraca nazwę elementu w przestrzeni nazw pliku formatowania.
	/// </summary>
	/// <param name="localName">localName = nazwa elementu xml.</param>
	/// <returns></returns>
	protected XName N(string localName)
	{
		// Every name built here carries the single namespace constant, so a query built this way
		// will not match same-named elements in another namespace.
		return XName.Get(localName, NAMESPACE);
	}

	/// <summary>
	/// Konstruktor.
	/// </summary>
	protected BaseFormattingElement()
	{
	}
}

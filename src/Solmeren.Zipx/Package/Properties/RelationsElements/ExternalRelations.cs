using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.RelationsElements;

/// <summary>
/// Definicja powiązań zewnętrznych dla danej paczki ZIPX.
/// </summary>
public class ExternalRelations : ZipxXmlBase
{
	#region Properties

	/// <summary>
	/// Definicja listy powiązań zewnętrznych.
	/// </summary>
	public ExternalLinks Links { get; set; }

	/// <summary>
	/// Definicja podstawy prawnej.
	/// </summary>
	public SolmerenLegalBasis SolmerenLegalBasis { get; set; }

	/// <summary>
	/// Definicja podstawy prawnej.
	/// </summary>
	public SolmerenLegalBasisActs AdditionalLinks { get; set; }

	/// <summary>
	/// Informuje klasę, czy przy serializacji ma umieścić tag (z klasy dziedzicącej) na poziomie elementu głównego (warstwa xml).
	/// </summary>
	[PropertyVisibility(false)]
	protected override bool IsMainElement
	{
		get { return true; }
	}

	#endregion
	#region Methods

	/// <summary>
	/// Konstruktor.
	/// </summary>
	public ExternalRelations()
	{
		// All three parts are created up front so that loading or serializing never meets a null
		// property.
		this.Links = new ExternalLinks();
		this.SolmerenLegalBasis = new SolmerenLegalBasis();
		this.AdditionalLinks = new SolmerenLegalBasisActs();
	}

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="xml"></param>
	public ExternalRelations(XElement xml) : this()
	{
		this.LoadXml(xml);
	}

	/// <summary>
	/// Metoda wygenerowuje XmlNamespace w tym elemencie.
	/// </summary>
	/// <param name="localName">localName = nazwa elementu xml.</param>
	/// <returns>
	/// Zwraca <see cref="T:System.Xml.Linq.XName"/>.
	/// </returns>
	protected override XName N(string localName)
	{
		return Get(localName, "external");
	}

	/// <summary>
	/// Inicjalizuje instancję <see cref="T:System.Xml.Linq.XElement"/>, aby zaimportować obiekty ze starszej wersji formatu pakietu ZIPX (do wersji 1.0).
	/// </summary>
	/// <param name="xml">Element <see cref="T:System.Xml.Linq.XElement"/>, z którego ładowane są obiekty formatu pakietu ZIPX.</param>
	protected override void ImportPreviousVersionXml(XElement xml)
	{
	}
	#endregion
}

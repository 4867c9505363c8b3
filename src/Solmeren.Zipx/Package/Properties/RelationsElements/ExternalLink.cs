using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Package.Properties.RelationsElements;

/// <summary>
/// Definicja powiązań zewnętrznych z pakietem ZIPX.	
/// </summary>
[IdPropertyVisibility(true)]
public class ExternalLink : ZipxXmlBase
{
	#region Properties
	/// <summary>
	/// Typ porzutu.
	/// </summary>
	public SuperiorityType Type { get; set; }

	/// <summary>
	/// Typ powiązania zewnętrznego.
	/// </summary>
	public LegalActRelationType Name { get; set; }

	/// <summary>
	/// Pełna nazwa powiązania zewnętrznego.
	/// </summary>
	[PropertyVisibility(false)]
	public string FullName
	{
		get
		{
			switch (Type)
			{
				case SuperiorityType.Master:
					return Name.GetMasterName();
				case SuperiorityType.Slave:
					return Name.GetSlaveName();
				default:
					return string.Empty;
			}
		}
	}
	/// <summary>
	/// Definicja powiązania zewnętrznego.
	/// </summary>
	public string Description { get; set; }
	#endregion
	#region Methods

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

	#endregion
}

/// <summary>
/// Definicja kolekcji powiązań wzajemnych dla danej paczki ZIPX.
/// </summary>
public class ExternalLinks : ZipxXmlBaseCollection<ExternalLink>
{
	#region Properties

	/// <summary>
	/// True when at least one link marks this package as the master of a consolidation.
	/// </summary>
	public bool IsConsolidation => this.Where(x => x.Name == LegalActRelationType.ConsolidationOfAct && x.Type == SuperiorityType.Master).Count() > 0;

	/// <summary>
	/// True when at least one link marks this package as the master of an amendment.
	/// </summary>
	public bool IsAmendment => this.Where(x => x.Name == LegalActRelationType.Amendment && x.Type == SuperiorityType.Master).Count() > 0;

	public string ParentZipxFileName { get; set; }

	#endregion

	#region Methods

	/// <summary>
	/// Konstruktor.
	/// </summary>
	public ExternalLinks() : base()
	{
	}

	/// <summary>
	/// Dodaje powiązanie zewnętrze do paczki ZIPX.
	/// </summary>
	/// <param name="type">
	/// Typ powiązania zewnętrznego.
	/// </param>
	/// <param name="name">
	/// Sposób powiązania zewnętrznego.
	/// </param>
	/// <param name="id">
	/// Identyfikator akta prawnego, który łączony jest z tą paczką ZIPX.
	/// </param>
	/// <param name="description">
	/// Opis powiązania zewnętrznego.
	/// </param>
	/// <returns></returns>
	public ExternalLinks Add(SuperiorityType type, LegalActRelationType name, string id, string description)
	{
		// Bypasses the base Add, so duplicate ids are allowed and nothing is checked for null.
		list.Add(new ExternalLink()
		{
			Id = id,
			Name = name,
			Description = description,
			Type = type
		});

		return this;
	}

	/// <summary>
	/// Inicjalizuje instancję <see cref="T:System.Xml.Linq.XElement"/>, aby zaimportować obiekty ze starszej wersji formatu pakietu ZIPX (do wersji 1.0).
	/// </summary>
	/// <param name="xml">Element <see cref="T:System.Xml.Linq.XElement"/>, z którego ładowane są obiekty formatu pakietu ZIPX.</param>
	protected override void ImportPreviousVersionXml(XElement xml)
	{
		if (xml != null)
		{
			// Every child element is read as a link, whatever its name.
			foreach (var link in xml.Elements())
			{
				var linkItem = new ExternalLink();
				linkItem.LoadXml(link);
				list.Add(linkItem);
			}
		}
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

	#endregion
}

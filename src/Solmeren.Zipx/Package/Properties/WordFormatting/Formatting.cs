using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Solmeren.Zipx.Package.Properties.WordFormatting;

/// <summary>
/// Klasa zawiera definicje formatowania załącznika w pakiecie ZIPX.
/// </summary>
[global::System.Xml.Serialization.XmlRootAttribute("formatowanie", Namespace = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02")]
public partial class Formatting : BaseFormattingElement, IProducesXml
{
	/// <summary>
	/// Identyfikator.
	/// </summary>
	[XmlIgnore]
	[Solmeren.Common.Attributes.PropertyVisibility(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	public string Id { get; set; }

	/// <summary>
	/// Kolekcja sekcji zawartych w przekazaniu.
	/// </summary>
	[global::System.Xml.Serialization.XmlElement("sekcja", typeof(Section))]
	public object[] Items { get; set; }

	/// <summary>
	/// Kolekcja sekcji zawartych w przekazaniu z filtrowaniem wyników danych (pominięcie wartości null).
	/// </summary>
	/// <remarks>
	/// Nie używaj tej metody do operacji na zbiorze danych. To tylko odczyt.
	/// </remarks>
	[XmlIgnore]
	public IEnumerable<Section> Sections
	{
		get
		{
			if (this.Items.IsNotNull())
			{
				// Items are matched by type name, not by type identity, so a type with the same
				// short name in another namespace also passes.
				return Items.Where(x => x.GetType().Name.Equals(typeof(Section).Name)).Cast<Section>();
			}
			else
			{
				// Returns null, not an empty sequence, when there are no items, so callers must
				// check for null.
				return null;
			}
		}
	}

	/// <summary>
	/// Konstruktor.
	/// </summary>
	public Formatting() { }

	/// <summary>
	/// Konwertuje aktualną instancję do postaci XML. Wymaga zdefiniowania serializacji XmlSerializer dla klasy.
	/// </summary>
	/// <returns></returns>
	public XElement GetXml()
	{
		var xs = new XmlSerializer(typeof(Formatting));
		// XmlSerializer uses the writer's encoding only for a stream; with a StringWriter the
		// declaration reports UTF-16.
		var ms = new StringWriter();

		using (var writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true }))
		{
			xs.Serialize(writer, this);
			return ms.ToString().ParseEx();
		}
	}

	/// <summary>
	/// Inicjalizuje instancję z wybranego xml'a. Używane w sytuacji, gdy dane są już wczytane do pamięci (XmlDocument lub XElement) 
	/// i operacje IO byłyby niepotrzebnym obciążeniem dla aplikacji (np. gdy wczytujemy całą paczkę ZIPX).
	/// </summary>
	/// <param name="xml"></param>
	public void LoadXml(XElement xml)
	{
		var formatting = Load(xml);
		// When the loaded XML has no sections, this instance is left unchanged, including its Id.
		if (formatting.IsNotNull() && formatting.Sections.IsNotNull())
		{
			// Id is XmlIgnore, so after deserialization it is always null.
			this.Id = formatting.Id;
			this.Items = formatting.Sections.ToArray();
		}
	}

	/// <summary>
	/// Wczytuje format z pliku XML.
	/// </summary>
	/// <param name="xml"></param>
	/// <returns></returns>
	public static Formatting Load(XElement xml)
	{
		string a = xml.ToString();
		return Load(a);
	}

	/// <summary>
	/// Wczytuje format z pliku XML.
	/// </summary>
	/// <param name="xml"></param>
	/// <returns></returns>
	public static Formatting Load(byte[] xml)
	{
		return Load(Encoding.UTF8.GetString(xml));
	}
}

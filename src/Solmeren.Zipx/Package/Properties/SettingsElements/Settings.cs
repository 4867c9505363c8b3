using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.SettingsElements;

/// <summary>
/// Definicja ustawień ZIPX.
/// </summary>
public class Settings : ZipxXmlBase
{
	#region Variables

	/// <summary>
	/// Katalog tymczasowy.
	/// </summary>
	private string m_TemporaryDirectory;

	#endregion

	#region Properties

	/// <summary>
	/// Logika wykonywania instancji ZIPX.
	/// </summary>
	public SettingsLogic Logic { get; set; }

	/// <summary>
	/// Flaga informuje czy używać wyszukiwarki podstawy prawnej.
	/// </summary>
	public bool UseLegalBasisFinder { get; set; }

	/// <summary>
	/// Flaga informuje czy używać usługi sprawdzania poprawności ortograficznej i gramatycznej tekstów.
	/// </summary>
	public bool UseSpellChecker { get; set; }

	/// <summary>
	/// Flaga informuje usługę sprawdzania poprawności ortograficznej i gramatycznej tekstów sprawdzającą wyłącznie pole w trakcie jego edycji.
	/// </summary>
	public bool SpellCheckAsYouType { get; set; }

	/// <summary>
	/// Nazwa czcionki w której wyświetlany jest tekst formatowany.
	/// </summary>
	public string FontFamily { get { return "Times New Roman"; } set { } }

	/// <summary>
	/// Rozmiar czcionki w której wyświetlany jest tekst formatowany.
	/// </summary>
	public int FontSize { get { return 11; } set { } }

	/// <summary>
	/// Flaga informuje czy w sposób nieformatowany tekst może być podzielony na paragrafy.
	/// </summary>
	public bool AllowParagraphs { get; set; }

	/// <summary>
	/// Flaga informuje czy w załącznikach, dla sposobu niformatowanego, tekst może być podzielony na paragrafy.
	/// </summary>
	public bool AllowAttachmentsParagraphs { get; set; }

	/// <summary>
	/// Flaga informuje czy załączniki mają być generowane w wersji xml.
	/// </summary>
	public bool GenerateSimpleXmlInAttachments { get; set; }


	/// <summary>
	/// Flaga informuje czy do tekstu jednolitego oraz PDFa z załącznikiem dodawać listę podpisów.
	/// </summary>
	public bool AppendSignatureListToPdf { get; set; }

	/// <summary>
	/// Flaga informuje czy pola powinny być trzymane w formacie tekstu formatowanego <c>true</c> lub <c>false</c> jeżeli to tekst nieformatowany.
	/// </summary>
	public bool IsFormatted { get; set; }


	/// <summary>
	/// Katalog tymczasowy, używany przez pakiet.
	/// </summary>
	public string TemporaryDirectory
	{
		// A directory that was deleted, or a value set by the caller that does not exist, is
		// replaced by a new directory on the next read.
		get
		{
			if (m_TemporaryDirectory == null)
			{
				m_TemporaryDirectory = GetTemporaryDirectory();
			}
			if (!m_TemporaryDirectory.DirectoryExists())
			{
				m_TemporaryDirectory = GetTemporaryDirectory();
			}

			return m_TemporaryDirectory;
		}
		set
		{
			m_TemporaryDirectory = value;
		}
	}

	/// <summary>
	/// Informacja na temat ścieżki pliku, z którego uruchomiono wtyczkę AuxAdvTools lub inny program.
	/// </summary>
	public string CurrentCommandLineFilePath { get; set; }

	/// <summary>
	/// Informuje klasę, czy przy serializacji ma umieścić tag (z klasy dziedzicącej) na poziomie elementu głównego (warstwa xml).
	/// </summary>
	[PropertyVisibilityAttribute(false)]
	protected override bool IsMainElement
	{
		get { return true; }
	}
	#endregion

	/// <summary>
	/// Ctor.
	/// </summary>
	public Settings() : base()
	{
		this.IsFormatted = false;
		this.UseLegalBasisFinder = true;
		this.AppendSignatureListToPdf = false;
	}

	/// <summary>
	/// Ctor.
	/// </summary>
	/// <param name="xml"></param>
	public Settings(XElement xml) : this()
	{
		this.LoadXml(xml);
	}


	/// <summary>
	/// Tworzy obiekt <c>Settings</c> z wartościami domyślnymi.
	/// </summary>
	public static Settings Default()
	{
		return Default(null);
	}

	/// <summary>
	/// Tworzy obiekt <c>Settings</c> z wartościami domyślnymi.
	/// </summary>
	/// <param name="id">
	/// Identyfikator paczki.
	/// </param>
	public static Settings Default(string id)
	{
		// An empty or null id gets a generated one, so a default package always has an id.
		if (id.IsNullOrEmpty())
		{
			id = string.Empty.GenerateId();
		}
		return new Settings()
		{
			AllowAttachmentsParagraphs = true,
			AllowParagraphs = false,
			AppendSignatureListToPdf = false,
			FontFamily = "Times New Roman",
			FontSize = 11,
			GenerateSimpleXmlInAttachments = false,
			Id = id,
			IsFormatted = false,
			Logic = SettingsLogic.None,
			SpellCheckAsYouType = false,
			UseLegalBasisFinder = true,
			UseSpellChecker = true
		};
	}

	/// <summary>
	/// Inicjalizuje instancję <see cref="T:System.Xml.Linq.XElement"/>, aby zaimportować obiekty ze starszej wersji formatu pakietu ZIPX (do wersji 1.0).
	/// </summary>
	/// <param name="xml">Element <see cref="T:System.Xml.Linq.XElement"/>, z którego ładowane są obiekty formatu pakietu ZIPX.</param>
	protected override void ImportPreviousVersionXml(XElement xml)
	{
		if (xml != null)
		{
			Id = (string)xml.Attribute("id");
			// A missing logic attribute falls back to "None".
			Logic = (SettingsLogic)typeof(SettingsLogic).GetEnumByName((string)xml.Attribute("logic") ?? "None");
			// These attributes have no default and are passed to ToBool as null when absent.
			UseSpellChecker = ((string)xml.Attribute("use-spellchecker")).ToBool();
			SpellCheckAsYouType = ((string)xml.Attribute("spellcheck-as-you-type")).ToBool();
			AllowParagraphs = ((string)xml.Attribute("allow-paragraphs")).ToBool();
			AllowAttachmentsParagraphs = ((string)xml.Attribute("allow-attachments-paragraphs")).ToBool();
			GenerateSimpleXmlInAttachments = ((string)xml.Attribute("generate-simple-xml-in-attachments") ?? "false").ToBool();
			IsFormatted = ((string)xml.Attribute("is-formatted") ?? "false").ToBool();
			// A missing attribute keeps the finder enabled, matching the constructor default.
			UseLegalBasisFinder = ((string)xml.Attribute("use-legalbasis-finder") ?? "true").ToBool();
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
		return Get(localName, "settings");
	}
	public static string GetTemporaryDirectory()
	{
		string mainDirectory = "SOLMEREN";

		// The shared parent folder name depends on the Legislator check; each call then creates a
		// new, uniquely named subfolder.
		if (Solmeren.Common.Utils.IsLegislator())
		{
			mainDirectory = "Legislator";
		}

		var directory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), mainDirectory);

		if (!System.IO.Directory.Exists(directory))
		{
			System.IO.Directory.CreateDirectory(directory);
		}

		// Every call yields a new directory, so callers reading TemporaryDirectory should keep the
		// returned value.
		var tempDirectory = System.IO.Path.Combine(directory, string.Empty.GenerateId());
		if (!System.IO.Directory.Exists(tempDirectory))
		{
			System.IO.Directory.CreateDirectory(tempDirectory);
		}

		return tempDirectory;
	}
}

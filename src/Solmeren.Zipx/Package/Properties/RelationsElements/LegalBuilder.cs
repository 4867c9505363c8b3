using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;

namespace Solmeren.Zipx.Package.Properties.RelationsElements;

/// <summary>
/// Definicja pojedynczej podstawy prawnej.
/// </summary>
public class LegalBase : ZipxXmlBase
{
	internal const string LEGAL_BASE = "legal-base";
	private const string DESCRIPTION = "description";
	private const string JOURNAL = "journal";
	private const string YEAR = "year";
	private const string POSITION = "position";
	private const string NUMBER = "number";
	private const string LEGAL_ACT_ID = "legal-act-id";
	private const string INSTITUTION_ID = "institution-id";

	public string Description { get; private set; }

	public OfficialJournalType JournalType { get; private set; }

	public int Year { get; private set; }

	public int Number { get; private set; }

	public int Position { get; private set; }

	public int LegalActId { get; private set; }

	public int InstitutionId { get; private set; }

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
	/// The parameterless constructor is kept for loading from XML; the properties have private
	/// setters.
	/// </summary>
	internal LegalBase()
	{

	}

	public LegalBase(OfficialJournalType journalType, int year, int number, int position, int institutionId, int legalActid, string description)
	{
		JournalType = journalType;
		Year = year;
		Number = number;
		Position = position;
		Description = description;
		LegalActId = legalActid;
		InstitutionId = institutionId;
	}
}

/// <summary>
/// Definicja listy w podstawie prawnej.
/// </summary>
public class LegalBasis : ZipxXmlBaseCollection<LegalBase>
{
	/// <summary>
	/// Sekcja reprezentująca
	/// </summary>
	internal const string LEGAL_BASIS = "legal-basis";

	public LegalBasis()
	{
	}

	public LegalBasis Add(OfficialJournalType journalType, int year, int number, int position, int institutionId, int legalActId, string description)
	{
		// Duplicates are found by journal, year, number, position and legal act; institution and
		// description are ignored, so an entry differing only in those is not added again.
		LegalBase legalBase = list.Where(x => x.JournalType == journalType && x.Year == year && x.Number == number && x.Position == position && x.LegalActId == legalActId).FirstOrDefault();
		if (legalBase == null)
		{
			LegalBase newBase = new LegalBase(journalType, year, number, position, institutionId, legalActId, description);
			list.Add(newBase);
		}

		return this;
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
}

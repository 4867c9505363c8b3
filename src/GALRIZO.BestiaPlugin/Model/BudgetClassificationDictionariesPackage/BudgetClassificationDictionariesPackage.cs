/*
 * Holds XML-serialized models for budget classification dictionaries. ParagraphsInGroups and
 * Regulations receive raw object arrays from XmlSerializer and expose typed views that keep only
 * elements of the expected runtime type. Regulation parses a year and a position number out of its
 * publication reference text, trying two textual forms in turn. Regulations uses the typed view to
 * pick the entry with the latest effective date. ClassificationUnitItem is compared field by field
 * and hashed from the same fields, while every CompareTo here orders instances by hash code.
 */
namespace GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage
{
	using GALRIZO.BestiaPlugin.Abstraction;
	using GALRIZO.BestiaPlugin.Enums;
	using GALRIZO.BestiaPlugin.Model;
	using System;
	using System.Linq;
	using System.Xml.Serialization;

	/// <summary>
	/// UwTypGrupaParagrafowLista
	/// </summary>
	public class ParagraphsInGroups : IComparable
	{
		/// <summary>
		/// ParagrafWGrupie
		/// </summary>
		[XmlElement("ParagrafWGrupie", typeof(ParagraphInGroup))]
		public object[] Items { get; set; }

		/// <summary>
		/// Gets
		/// </summary>
		[XmlIgnore]
		public ParagraphInGroup[] ParagraphInGroupItems
		{
			get
			{
				// A null Items array gives null, not an empty array, so callers must check before
				// enumerating; otherwise elements are kept when their runtime type's simple name
				// matches ParagraphInGroup.
				if (this.Items.IsNotNull())
					return (this.Items.Where(x => (x.GetType().Name.Equals(typeof(ParagraphInGroup).Name))).Cast<ParagraphInGroup>()).ToArray();
				else
					return null;
			}
		}

		/// <summary>
		/// Porównaj
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			if (obj.IsNull())
				return 1;

			// Orders by hash code rather than by any field, and a null argument sorts this
			// instance after it.
			return this.GetHashCode().CompareTo(obj.GetHashCode());
		}
	} // ParagraphsInGroups
}
namespace GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage
{
	using GALRIZO.BestiaPlugin.Abstraction;
	using GALRIZO.BestiaPlugin.Enums;
	using GALRIZO.BestiaPlugin.Model;
	using System;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Xml.Serialization;

	/// <summary>
	/// Uwt1099Rozporzadzenie
	/// </summary>
	public class Regulation : IComparable
	{
		/// <summary>
		/// Dz.U.2012.0.179
		/// </summary>
		private const string PATTERN_1 = @"Dz\.U\.(?<year>[0-9]+)\.(?:[0-9]+\.)?(?<number>[0-9]+)";

		/// <summary>
		/// Dz.U. 2012 poz. 169
		/// </summary>
		private const string PATTERN_2 = @"Dz\.U\.(\s+)?(?<year>[0-9]+)(\s+)?poz(\.)?(\s+)?(?<number>[0-9]+)";

		/// <summary>
		/// Id
		/// </summary>
		[XmlElement("ID")]
		public StringElement Id { get; set; }

		/// <summary>
		/// DziennikUstaw
		/// </summary>
		[XmlElement("DziennikUstaw")]
		public StringElement PublicationNumber { get; set; }

		/// <summary>
		/// DataPodjecia
		/// </summary>
		[XmlElement("DataPodjecia")]
		public DateTimeElement RegulationDate { get; set; }

		/// <summary>
		/// DataWejscia
		/// </summary>
		[XmlElement("DataWejscia")]
		public DateTimeElement EffectiveDate { get; set; }

		/// <summary>
		/// StatusID
		/// </summary>
		[XmlElement("StatusID")]
		public StringElement StatusId { get; set; }

		/// <summary>
		/// WSprawie
		/// </summary>
		[XmlElement("WSprawie")]
		public StringElement RegulationTitle { get; set; }

		/// <summary>
		/// OrganPodejmujacy
		/// </summary>
		[XmlElement("OrganPodejmujacy")]
		public StringElement LegislativeBody { get; set; }

		/// <summary>
		/// GetYear
		/// </summary>
		/// <returns></returns>
		public int GetYear()
		{
			// 0 is the result when there is no publication value or neither pattern yields a year.
			int _value = 0;
			if (this.PublicationNumber.HasValue)
			{
				// For "Dz.U.2012.0.179", PATTERN_1 skips the optional middle segment and yields
				// year 2012. For "Dz.U. 2012 poz. 169" it fails, because it needs a digit right
				// after "Dz.U.", and that gives the 0 that sends control to PATTERN_2.
				_value = this.PublicationNumber.Value.GetPatternGroupValue(PATTERN_1, "year", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline).ToInt();
				// PATTERN_2 allows optional whitespace and "poz" with or without a dot, so "Dz.U.
				// 2012 poz. 169" yields 2012 here.
				if (_value == 0)
					_value = this.PublicationNumber.Value.GetPatternGroupValue(PATTERN_2, "year", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline).ToInt();
			}
			return _value;
		}

		/// <summary>
		/// GetPositionNumber
		/// </summary>
		/// <returns></returns>
		public int GetPositionNumber()
		{
			// Same two-step parse as GetYear but reads the "number" group, so the two methods
			// agree on which pattern matched when both groups are present.
			int _value = 0;
			if (this.PublicationNumber.HasValue)
			{
				// "Dz.U.2012.0.179" gives 179, the last numeric segment, because the optional
				// "[0-9]+\." group takes the middle "0.".
				_value = this.PublicationNumber.Value.GetPatternGroupValue(PATTERN_1, "number", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline).ToInt();
				// When PATTERN_1 gives 0, PATTERN_2 is tried, and "Dz.U. 2012 poz. 169" gives 169.
				if (_value == 0)
					_value = this.PublicationNumber.Value.GetPatternGroupValue(PATTERN_2, "number", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline).ToInt();
			}
			return _value;
		}

		/// <summary>
		/// Porównaj
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			if (obj.IsNull())
				return 1;

			return this.GetHashCode().CompareTo(obj.GetHashCode());
		}
	} // Regulation

	/// <summary>
	/// Uwt1099Rozporzadzenia
	/// </summary>
	public class Regulations : IComparable
	{
		/// <summary>
		/// Rozporzadzenie
		/// </summary>
		[XmlElement("Rozporzadzenie", typeof(Regulation))]
		public object[] Items { get; set; }

		/// <summary>
		/// Gets
		/// </summary>
		[XmlIgnore]
		public Regulation[] RegulationItems
		{
			get
			{
				// Same filtering as in ParagraphsInGroups: null Items gives null, and elements are
				// kept by runtime type name.
				if (this.Items.IsNotNull())
					return (this.Items.Where(x => (x.GetType().Name.Equals(typeof(Regulation).Name))).Cast<Regulation>()).ToArray();
				else
					return null;
			}
		}

		/// <summary>
		/// GetLastestRegulation
		/// </summary>
		/// <returns></returns>
		public Regulation GetLastestRegulation()
		{
			// Entries without an effective date are dropped before the maximum is taken, so they
			// can never be returned.
			var regulation = (this.RegulationItems ?? new Regulation[0]).Where(x => (x.EffectiveDate.HasValue));
			// The maximum is recomputed inside the predicate for each candidate. On an empty
			// sequence the predicate never runs, so Max does not throw and FirstOrDefault returns
			// null. When several entries share the latest date, the first in document order wins.
			var regulationItem = regulation.Where(x => (x.EffectiveDate.DateValue == regulation.Max(m => m.EffectiveDate.DateValue))).FirstOrDefault();
			return regulationItem;
		}

		/// <summary>
		/// Porównaj
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			if (obj.IsNull())
				return 1;

			return this.GetHashCode().CompareTo(obj.GetHashCode());
		}
	} // Regulations

	/// <summary>
	/// ClassificationUnitItem
	/// </summary>
	public class ClassificationUnitItem : IBudgedUnitItem, IComparable, IEquatable<ClassificationUnitItem>
	{
		/// <summary>
		/// Gets
		/// </summary>
		public BudgedUnitName BudgedUnitName { get; set; }

		/// <summary>
		/// Nazwa działu
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Symbol działu
		/// </summary>
		public string Symbol { get; set; }

		/// <summary>
		/// Wersja
		/// </summary>
		public int Version { get; set; }

		/// <summary>
		/// Data obowiązywania od
		/// </summary>
		public DateTime DateFrom { get; set; }

		/// <summary>
		/// Data obowiązywania do
		/// </summary>
		public DateTime DateTo { get; set; }

		/// <summary>
		/// TypeId
		/// </summary>
		public string TypeId { get; set; }

		/// <summary>
		/// Gets
		/// </summary>
		public ElementType ElementType { get; set; }

		/// <summary>
		/// Gets
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Porównaj obiekty
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Same hash-code ordering as the other CompareTo methods.
			if (obj.IsNull())
				return 1;

			return this.GetHashCode().CompareTo(obj.GetHashCode());
		}

		/// <summary>
		/// Sprawdza zawartość dwóch obiektów
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Non-ClassificationUnitItem arguments skip the field check and fall straight to
			// base.Equals.
			if (obj is ClassificationUnitItem)
			{
				var item = obj as ClassificationUnitItem;
				// All nine fields must match for value equality. If any differs, control falls
				// through to base.Equals, which leaves only reference identity as a way to return
				// true.
				if (this.BudgedUnitName.Equals(item.BudgedUnitName) && this.Text.Equals(item.Text) && this.Symbol.Equals(item.Symbol))
					if (this.Version.Equals(item.Version))
						if (this.DateFrom.Equals(item.DateFrom))
							if (this.DateTo.Equals(item.DateTo) && this.TypeId.Equals(item.TypeId))
								if (this.ElementType.Equals(item.ElementType) && this.Id.Equals(item.Id))
									return true;
			}

			// For a non-matching item this returns true only when obj is this same instance.
			return base.Equals(obj);
		}

		/// <summary>
		/// Sprawdza zawartość dwóch obiektów
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(ClassificationUnitItem other)
		{
			// Unlike Equals(object), a field mismatch here returns false with no
			// reference-identity fallback.
			if (this.BudgedUnitName.Equals(other.BudgedUnitName) && this.Text.Equals(other.Text) && this.Symbol.Equals(other.Symbol))
				if (this.Version.Equals(other.Version))
					if (this.DateFrom.Equals(other.DateFrom))
						if (this.DateTo.Equals(other.DateTo) && this.TypeId.Equals(other.TypeId))
							if (this.ElementType.Equals(other.ElementType) && this.Id.Equals(other.Id))
								return true;

			return false;
		}

		/// <summary>
		/// Unikalny kod obiektu do porównywania
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// A null field counts as 0, so a missing value contributes nothing to the combined
			// hash.
			int hashBudgedUnitName = this.BudgedUnitName.IsNull() ? 0 : this.BudgedUnitName.GetHashCode();
			int hashSymbol = this.Symbol.IsNull() ? 0 : this.Symbol.GetHashCode();
			int hashVersion = this.Version.IsNull() ? 0 : this.Version.GetHashCode();
			int hashText = this.Text.IsNull() ? 0 : this.Text.GetHashCode();
			int hashDateFrom = this.DateFrom.IsNull() ? 0 : this.DateFrom.GetHashCode();
			int hashDateTo = this.DateTo.IsNull() ? 0 : this.DateTo.GetHashCode();
			int hashTypeId = this.TypeId.IsNull() ? 0 : this.TypeId.GetHashCode();
			int hashElementType = this.ElementType.IsNull() ? 0 : this.ElementType.GetHashCode();
			int hashId = this.Id.IsNull() ? 0 : this.Id.GetHashCode();

			// XOR does not depend on order, so swapping the strings between Text and Symbol gives
			// the same hash, and two fields with equal hashes cancel to 0. The hash covers the
			// same nine fields as Equals, so items that compare equal hash alike.
			return hashBudgedUnitName ^ hashSymbol ^ hashVersion ^ hashText ^ hashDateFrom ^ hashDateTo ^ hashTypeId ^ hashElementType ^ hashId;
		}
	} // ClassificationUnitItem
} // Namespace

/*
 * Looks up members of an enum type by text keys and reads per-member attributes through
 * reflection. The lookup methods walk Enum.GetValues and return the first case-insensitive match.
 * Depending on the method, a miss gives default(T), null or a caller-supplied value. The attribute
 * readers fetch the field named by value.ToString() and take the first attribute of the requested
 * type, falling back to a description, a lowercased category, the member name, an empty string or
 * zero. Most of them also turn any exception into that fallback. Descriptions, categories, element
 * names and XML enum names come from the shared EnumExtensions helper.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using CommonAttributes = Solmeren.Common.Attributes;
using SharedAttributes = CommonShared.Attributes;
using SharedEnumExtensions = CommonShared.Extensions.EnumExtensions;
using Voivodeship = CommonShared.Enumerations.Voivodeship;

namespace System {
	public static class EnumExtensions {
		/// <summary>
		/// Message for every InvalidEnumArgumentException thrown when T is not an enum type.
		/// </summary>
		private const string SPECIFIED_TYPE_IS_NOT_AN_ENUM = "Wskazany typ nie jest wyliczeniem!";

		/// <summary>
		/// A miss returns default(T), the zero value of the enum, even when no member is defined as
		/// zero.
		/// </summary>
		public static T GetEnumByCategory<T>(string category) {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			foreach (T item in Enum.GetValues(typeof(T))) {
				if (string.Compare(SharedEnumExtensions.GetCategory(item as Enum), category, true) == 0) {
					return item;
				}
			}
			return default(T);
		}

		/// <summary>
		/// There is no enum guard here, so a non-enum T fails inside Enum.GetValues with an
		/// ArgumentException instead of InvalidEnumArgumentException.
		/// </summary>
		public static IEnumerable<string> GetEnumDescriptions<T>() where T : IConvertible {
			List<string> descriptions = new List<string>();
			foreach (T item in GetEnumValues<T>()) {
				descriptions.Add(SharedEnumExtensions.GetDescription(item as Enum));
			}
			return descriptions;
		}

		/// <summary>
		/// Unlike the other lookups, this one compares with ==, so it is case-sensitive. Members
		/// without a SymbolAttribute yield an empty symbol, so an empty input matches the first
		/// such member. A non-enum struct T makes Enum.GetValues throw.
		/// </summary>
		public static T GetEnumBySymbol<T>(this string symbol) where T : struct {
			foreach (Enum item in Enum.GetValues(typeof(T))) {
				if (GetSymbolValue(item) == symbol) {
					return (T)(object)item;
				}
			}
			return Activator.CreateInstance<T>();
		}

		/// <summary>
		/// Keeps the order and any duplicates of the given sequence, producing one description per
		/// item.
		/// </summary>
		public static IEnumerable<string> GetEnumDescriptions<T>(IEnumerable<T> enumerable) where T : IConvertible {
			List<string> descriptions = new List<string>();
			foreach (T item in enumerable) {
				descriptions.Add(SharedEnumExtensions.GetDescription(item as Enum));
			}
			return descriptions;
		}

		/// <summary>
		/// Values come in Enum.GetValues order, which follows the underlying numeric values, not
		/// the declaration order.
		/// </summary>
		public static IEnumerable<T> GetEnumValues<T>() where T : IConvertible {
			List<T> values = new List<T>();
			foreach (T item in Enum.GetValues(typeof(T))) {
				values.Add(item);
			}
			return values;
		}

		/// <summary>
		/// Matches member names only, so "red" finds a member named Red, while a numeric string
		/// such as "1" matches nothing and yields default(T).
		/// </summary>
		public static T GetEnumByValue<T>(this string val) {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			foreach (T item in Enum.GetValues(typeof(T))) {
				if (string.Compare(item.ToString(), val, true) == 0) {
					return item;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Unboxing a boxed int into T only works when the enum's underlying type is int; otherwise
		/// the cast throws InvalidCastException. Undefined numbers such as 99 pass through
		/// unchecked.
		/// </summary>
		public static T GetEnumByValue<T>(this int num) {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			return (T)(object)num;
		}

		/// <summary>
		/// A miss gives default(T), which cannot be told apart from a real zero-valued member;
		/// GetEnumByDescriptionStrict returns null instead.
		/// </summary>
		public static T GetEnumByDescription<T>(this string description) {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			foreach (T item in Enum.GetValues(typeof(T))) {
				if (string.Compare(SharedEnumExtensions.GetDescription(item as Enum), description, true) == 0) {
					return item;
				}
			}
			return default(T);
		}

		public static T GetEnumByXmlEnum<T>(this string xmlEnumName) {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			foreach (T item in Enum.GetValues(typeof(T))) {
				if (string.Compare(SharedEnumExtensions.GetXmlEnum(item as Enum), xmlEnumName, true) == 0) {
					return item;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Same matching as GetEnumByDescription, but the nullable result makes "not found"
		/// explicit.
		/// </summary>
		public static T? GetEnumByDescriptionStrict<T>(this string description) where T : struct {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			foreach (T item in Enum.GetValues(typeof(T))) {
				if (string.Compare(SharedEnumExtensions.GetDescription(item as Enum), description, true) == 0) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// The input goes through ReplacePolishChars before each comparison, so element names are
		/// compared against the converted text. A miss returns defaultValue rather than default(T).
		/// </summary>
		public static T GetEnumByElementName<T>(this string elementName, T defaultValue = default(T)) {
			if (!typeof(T).IsEnum) {
				throw new InvalidEnumArgumentException(SPECIFIED_TYPE_IS_NOT_AN_ENUM);
			}
			foreach (T item in Enum.GetValues(typeof(T))) {
				elementName = StringExtensions.ReplacePolishChars(elementName);
				if (string.Compare(SharedEnumExtensions.GetElementName(item as Enum), elementName, true) == 0) {
					return item;
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// For an undefined or combined flags value, ToString() is not a field name, so GetField
		/// returns null. The resulting exception is caught and gives an empty string.
		/// </summary>
		public static string GetJournalNameAttribute(this Enum value) {
			try {
				var attributes = (CommonAttributes.JournalNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.JournalNameAttribute), false);
				return attributes.Length != 0 ? attributes[0].Name : SharedEnumExtensions.GetDescription(value);
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Without an EnumMemberAttribute, the member name itself is the serialized value.
		/// </summary>
		public static string GetEnumMember(this Enum value) {
			try {
				var attributes = (EnumMemberAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(EnumMemberAttribute), false);
				return attributes.Length != 0 ? attributes[0].Value : value.ToString();
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Both a missing attribute and a failure give default(Voivodeship).
		/// </summary>
		public static Voivodeship GetVoivodeship(this Enum value) {
			try {
				var attributes = (CommonAttributes.VoivodeshipAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.VoivodeshipAttribute), false);
				return attributes.Length != 0 ? attributes[0].Voivodeship : default(Voivodeship);
			} catch {
				return default(Voivodeship);
			}
		}

		public static string GetPluralName(this Enum value) {
			try {
				var attributes = (SharedAttributes.PluralNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.PluralNameAttribute), false);
				return attributes.Length != 0 ? attributes[0].Name : value.ToString();
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Without a GenetiveNameAttribute, the category is lowercased and used as the name.
		/// </summary>
		public static string GetGenitiveName(this Enum value) {
			try {
				var attributes = (SharedAttributes.GenetiveNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.GenetiveNameAttribute), false);
				return attributes.Length != 0 ? attributes[0].Name : SharedEnumExtensions.GetCategory(value).ToLower();
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Zero stands for a missing attribute and for a failure alike, so callers cannot tell
		/// either apart from an attribute whose value is 0.
		/// </summary>
		public static int GetIntValueAttribute(this Enum value) {
			try {
				var attributes = (CommonAttributes.IntValueAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.IntValueAttribute), false);
				return attributes.Length != 0 ? attributes[0].Value : 0;
			} catch {
				return 0;
			}
		}

		/// <summary>
		/// As with GetIntValueAttribute, zero covers a missing attribute, a failure and a real
		/// order of 0.
		/// </summary>
		public static int GetGeoOrderValue(this Enum value) {
			try {
				var attributes = (SharedAttributes.GeoOrderAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.GeoOrderAttribute), false);
				return attributes.Length != 0 ? attributes[0].Order : 0;
			} catch {
				return 0;
			}
		}

		public static string GetContextCssValue(this Enum value) {
			try {
				var attributes = (CommonAttributes.CssContextClassAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.CssContextClassAttribute), false);
				return attributes.Length != 0 ? attributes[0].Value : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Also drives GetEnumBySymbol, where the empty fallback takes part in the comparison.
		/// </summary>
		public static string GetSymbolValue(this Enum value) {
			try {
				var attributes = (CommonAttributes.SymbolAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.SymbolAttribute), false);
				return attributes.Length != 0 ? attributes[0].Symbol : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		public static string GetUppTitleValue(this Enum value) {
			try {
				var attributes = (CommonAttributes.UppTitleAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.UppTitleAttribute), false);
				return attributes.Length != 0 ? attributes[0].Title : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		public static string GetMineroRequestLegalBasis(this Enum value) {
			try {
				var attributes = (CommonAttributes.MineroRequestLegalBasisAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.MineroRequestLegalBasisAttribute), false);
				return attributes.Length != 0 ? attributes[0].LegalBasis : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Unlike the other readers, it has no try/catch, so a value whose name has no matching
		/// field throws instead of falling back.
		/// </summary>
		public static CommonAttributes.MineroRequestVariablesAttribute GetMineroRequestVariables(this Enum value) {
			return IEnumerableExtensions.FirstOrDefault<CommonAttributes.MineroRequestVariablesAttribute>(value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.MineroRequestVariablesAttribute), false));
		}

		public static string GetCssClassValue(this Enum value) {
			try {
				var attributes = (SharedAttributes.CssClassAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.CssClassAttribute), false);
				return attributes.Length != 0 ? attributes[0].Value : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		public static string GetIcon(this Enum value) {
			try {
				var attributes = (CommonAttributes.IconAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.IconAttribute), false);
				return attributes.Length != 0 ? attributes[0].Value : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		public static string GetTextCssValue(this Enum value) {
			try {
				var attributes = (CommonAttributes.CssTextClassAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonAttributes.CssTextClassAttribute), false);
				return attributes.Length != 0 ? attributes[0].Value : string.Empty;
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Sizes are ISO 216 dimensions in millimetres, with width and height swapped for
		/// landscape. Any other paper kind falls back to A4 portrait, even when landscape is true.
		/// </summary>
		public static Size GetPaperKindSize(this PaperKind value, bool landscape) {
			switch (value) {
				case PaperKind.A4:
					if (landscape) {
						return new Size(297, 210);
					}
					return new Size(210, 297);
				case PaperKind.A3:
					if (landscape) {
						return new Size(420, 297);
					}
					return new Size(297, 420);
				case PaperKind.A2:
					if (landscape) {
						return new Size(594, 420);
					}
					return new Size(420, 594);
				default:
					return new Size(210, 297);
			}
		}

		/// <summary>
		/// Builds KeyValuePair&lt;Enum, string&gt; entries of value and description, in
		/// Enum.GetValues order. A non-enum type makes Enum.GetValues throw ArgumentException.
		/// </summary>
		public static IList ToList(this Type type) {
			if (type == null) {
				throw new ArgumentNullException("type");
			}
			ArrayList list = new ArrayList();
			foreach (Enum item in Enum.GetValues(type)) {
				list.Add(new KeyValuePair<Enum, string>(item, SharedEnumExtensions.GetDescription(item)));
			}
			return list;
		}

		/// <summary>
		/// Zero is returned both for a missing attribute and for a failure.
		/// </summary>
		public static int GetSortingIndex(this Enum value) {
			try {
				var attributes = (SharedAttributes.SortingIndexAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.SortingIndexAttribute), false);
				return attributes.Length != 0 ? attributes[0].SortIndex : 0;
			} catch {
				return 0;
			}
		}

		/// <summary>
		/// Without a MasterNameAttribute, the lowercased category stands in; GetSlaveAttributeValue
		/// follows the same rule.
		/// </summary>
		public static string GetMasterAttributeValue(this Enum value) {
			try {
				var attributes = (SharedAttributes.MasterNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.MasterNameAttribute), false);
				return attributes.Length != 0 ? attributes[0].Name : SharedEnumExtensions.GetCategory(value).ToLower();
			} catch {
				return string.Empty;
			}
		}

		public static string GetSlaveAttributeValue(this Enum value) {
			try {
				var attributes = (SharedAttributes.SlaveNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SharedAttributes.SlaveNameAttribute), false);
				return attributes.Length != 0 ? attributes[0].Name : SharedEnumExtensions.GetCategory(value).ToLower();
			} catch {
				return string.Empty;
			}
		}
	}
}

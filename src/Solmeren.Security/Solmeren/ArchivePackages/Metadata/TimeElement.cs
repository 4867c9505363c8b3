/*
 * Holds one point in time, which is parsed from the element text and written back to it through
 * the Value property.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class TimeElement : XmlElementBase
	{
		public const string NAME = "czas";

		public DateTime? Date { get; set; }

		public override string Value
		{
			get
			{
				if (Date.HasValue)
				{
					var date = (DateTime)Date;
					// Converts the value to UTC before formatting it with DateTime.ToString, which
					// uses the current culture's format.
					date = date.ToUniversalTime();
					return date.ToString();
				}

				return string.Empty;
			}
			set
			{
				try
				{
					var parsed = Convert.ToDateTime(value);
					// A parsed value with an unspecified kind is tagged as UTC, so the getter's
					// ToUniversalTime leaves it unshifted. Any parse failure clears Date instead
					// of throwing.
					Date = parsed.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(parsed, DateTimeKind.Utc) : parsed;
				}
				catch { Date = null; }
			}
		}

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public TimeElement() : base()
		{
		}

		public TimeElement(XElement xml)
		{
			SetXml(xml);
		}
	}
}

/*
 * Maps a date type between the nested Types enum and the element text. The text form of each
 * member comes from GetDescription, and each member carries a Description attribute.
 */
using Solmeren.ArchivePackages.Xml;
using CommonShared.Extensions;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class TypeOfDateElement : XmlElementBase
	{
		public const string NAME = "typ";

		public Types? Type { get; set; }

		public override string Value
		{
			get
			{
				if (Type.HasValue)
				{
					// An unset Type yields an empty string rather than any member's text.
					return ((Enum)Type).GetDescription();
				}

				return string.Empty;
			}
			set
			{
				// Compares lower-cased text against each member's description in declaration order
				// and stops at the first match, so text that differs only in letter case still
				// matches. A value that matches none of the ten members walks the whole list and
				// leaves Type null.
				foreach (var t in (Types[])Enum.GetValues(typeof(Types)))
				{
					if (((Enum)t).GetDescription().ToLower() == value.ToLower())
					{
						Type = t;
						return;
					}
					else
						Type = null;
				}
			}
		}

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public TypeOfDateElement() : base()
		{
		}

		public TypeOfDateElement(XElement xml)
		{
			SetXml(xml);
		}

		public enum Types
		{
			[Description("dostepnyPo")]
			AvailableAfter,
			[Description("opublikowany")]
			Published,
			[Description("stworzony")]
			Created,
			[Description("uzyskany")]
			Obtained,
			[Description("otrzymany")]
			Received,
			[Description("wyslany")]
			Sent,
			[Description("zaakceptowany")]
			Accepted,
			[Description("zatwierdzony")]
			Approved,
			[Description("zmodyfikowany")]
			Modyficated,
			[Description("daty skrajne")]
			Between
		}
	}
}

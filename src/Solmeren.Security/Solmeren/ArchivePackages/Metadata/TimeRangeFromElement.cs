/*
 * Wraps the start of a date range, which consists of a single nested time child read from XML by
 * local name. Validate requires that child and SetElements lists it.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class TimeRangeFromElement : XmlElementBase
	{
		public const string NAME = "od";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";
		public TimeElement Time { get; set; }

		public TimeRangeFromElement() : base()
		{
		}

		public TimeRangeFromElement(XElement xml) : this()
		{
			SetXml(xml);
		}

		public override void Validate()
		{
			if (Time == null)
				throw new Exception("Data od musi posiadać obiekt czas!");
		}

		protected override void SetElements()
		{
			Elements.Add(Time);
		}

		protected override void SetElements(XElement xml)
		{
			// Takes the first child whose local name matches the time element and ignores any
			// later ones; if there is none, Time stays null.
			var time = xml.Elements().Where(x => x.Name.LocalName == TimeElement.NAME).FirstOrDefault();
			if (time != null)
				Time = new TimeElement(time);
		}
	}
}

/*
 * Models a dated metadata entry that pairs a date type with either one point in time or a from/to
 * range. The parts are read from XML by local child name, checked by Validate, and listed as
 * children in a fixed order.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public sealed class DateElement : XmlElementBase
	{
		public const string NAME = "data";

		public override string Name => NAME;
		public override string Namespace => "http://www.melberel.gov.pl/standardy/ndap";

		public TypeOfDateElement Type { get; set; }
		public TimeElement Time { get; set; }
		public TimeRangeFromElement TimeRangeFrom { get; set; }
		public TimeRangeToElement TimeRangeTo { get; set; }

		public DateElement() : base()
		{
		}

		public DateElement(XElement xml) : this()
		{
			SetXml(xml);
		}

		/// <summary>
		/// Type is required, and exactly one of two shapes is allowed: Time alone, or both
		/// TimeRangeFrom and TimeRangeTo with no Time. For example, Time null with only
		/// TimeRangeFrom set fails the first check, and Time set together with TimeRangeTo fails
		/// the second.
		/// </summary>
		public override void Validate()
		{
			if (Type == null)
				throw new Exception("Data musi posiadać typ!");

			if (Time == null)
			{
				if (TimeRangeFrom == null || TimeRangeTo == null)
					throw new Exception("Data musi posiadać czas albo przedział czasu!");
			}

			if (Time != null)
			{
				if (TimeRangeFrom != null || TimeRangeTo != null)
					throw new Exception("Data musi posiadać albo czas albo przedział czasu!");
			}
		}

		/// <summary>
		/// Adds Type first, then either Time or the From/To pair in that order, which are the two
		/// shapes Validate accepts.
		/// </summary>
		protected override void SetElements()
		{
			Elements.Add(Type);
			if (Time != null)
				Elements.Add(Time);
			else
			{
				Elements.Add(TimeRangeFrom);
				Elements.Add(TimeRangeTo);
			}
		}

		/// <summary>
		/// Children are matched by local name only, so their namespace is ignored. Only the first
		/// match of each kind is kept, and a missing child leaves its property unchanged.
		/// </summary>
		protected override void SetElements(XElement xml)
		{
			var type = xml.Elements().Where(x => x.Name.LocalName == TypeOfDateElement.NAME).FirstOrDefault();
			if (type != null)
				Type = new TypeOfDateElement(type);

			var time = xml.Elements().Where(x => x.Name.LocalName == TimeElement.NAME).FirstOrDefault();
			if (time != null)
				Time = new TimeElement(time);

			var rangeFrom = xml.Elements().Where(x => x.Name.LocalName == TimeRangeFromElement.NAME).FirstOrDefault();
			if (rangeFrom != null)
				TimeRangeFrom = new TimeRangeFromElement(rangeFrom);

			var rangeTo = xml.Elements().Where(x => x.Name.LocalName == TimeRangeToElement.NAME).FirstOrDefault();
			if (rangeTo != null)
				TimeRangeTo = new TimeRangeToElement(rangeTo);
		}
	}
}

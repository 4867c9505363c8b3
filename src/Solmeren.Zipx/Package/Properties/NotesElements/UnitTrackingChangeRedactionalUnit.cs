/*
 * One level of the unit path a tracked change points at: a unit kind, its number, and an optional
 * Child for the next deeper level. GetReportData follows Child until it is null.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitTrackingChangeRedactionalUnit : ZipxXmlBase
	{
		public RedactionalUnit Unit { get; set; }
		public string UnitNumber { get; set; }
		public UnitTrackingChangeRedactionalUnit Child { get; set; }

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-trackingchanges");
		}
	}
}

/*
 * Ordered list of editing sessions; UnitTrackingChanges treats its last element as the current
 * session.
 */
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UsersTrackingChanges : ZipxXmlBaseCollection<UserTrackingChange>
	{
		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-trackingchanges");
		}
	}
}

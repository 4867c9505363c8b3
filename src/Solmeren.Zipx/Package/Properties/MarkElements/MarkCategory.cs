/*
 * Holds a category's Name and DisplayName as a header element, with element names resolved under
 * the "mark" prefix.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public class MarkCategory : ZipxXmlBase
	{
		public string Name { get; set; }

		public string DisplayName { get; set; }

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		public MarkCategory() : base()
		{

		}
	}
}

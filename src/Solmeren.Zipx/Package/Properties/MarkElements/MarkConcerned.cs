/*
 * Holds who a header concerns and their address as two strings, with element names resolved under
 * the "mark" prefix.
 */
using Solmeren.Common;
using Solmeren.Common.Extensions;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public class MarkConcerned : ZipxXmlBase
	{
		public string Who { get; set; }

		public string Address { get; set; }

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		public MarkConcerned() : base()
		{

		}
	}
}

/*
 * Collection of unit annotations, flagged as a main element, that can also list the area names its
 * annotations use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitAnnotations : ZipxXmlBaseCollection<UnitAnnotation>
	{
		[PropertyVisibility(false)]
		protected override bool IsMainElement => true;

		public UnitAnnotations()
		{
		}

		public UnitAnnotations(XElement xml) : base(xml)
		{
		}

		[PropertyVisibility(false)] 
		public IEnumerable<string> Areas
		{
			get
			{
				if (Count > 0)
				{
					// Yields each distinct AreaName once, sorted with the default string comparer.
					// The query is lazy, so it reflects the collection at the moment it is
					// enumerated.
					return this.Select(x => x.AreaName).Distinct().OrderBy(x => x);
				}

				return new List<string>();
			}
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-annotations");
		}
	}
}

/*
 * Keeps the collections an act belongs to as MarkCollection items, each an Id stored as a string
 * plus a Name. Add converts the numeric id with ToString, and ImportPreviousVersionXml loads every
 * child element as one item.
 */
using Solmeren.Common.Attributes;
using CommonShared;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public class MarkCollections : ZipxXmlBaseCollection<MarkCollection>
	{
		public MarkCollections() : base()
		{
		}

		public void Add(int id, string name)
		{
			list.Add(new MarkCollection() { Id = id.ToString(), Name = name });
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
			if (xml != null)
			{
				var elements = xml.Elements();
				foreach (var items in elements)
				{
					MarkCollection item = new MarkCollection();
					item.LoadXml(items);
					list.Add(item);
				}
			}
		}

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}
	}

	[IdPropertyVisibility(true)]
	public class MarkCollection : ZipxXmlBase
	{
		public string Name { get; set; }

		protected override XName N(string localName)
		{
			return Get(localName, "mark");
		}

		public MarkCollection() : base()
		{

		}
	}
}

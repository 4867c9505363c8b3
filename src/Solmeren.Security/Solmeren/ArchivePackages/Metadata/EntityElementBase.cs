/*
 * Shared base for person and institution entities. It keeps ordered lists of id and contact
 * children, fills them from XML, and lists them ahead of whatever a subclass adds after calling
 * the base method.
 */
using Solmeren.ArchivePackages.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.ArchivePackages.Metadata
{
	[Obsolete("Ten schemat nie jest już aktualny! Użyj biblioteki NuGet CYVERA.NES.")]
	public abstract class EntityElementBase : XmlElementBase
	{
		private List<IdElement> ids;
		private List<ContactElement> contacts;

		/// <summary>
		/// The lists are created here so that constructors chaining to this() have them ready
		/// before any parsing adds to them.
		/// </summary>
		public EntityElementBase()
		{
			ids = new List<IdElement>();
			contacts = new List<ContactElement>();
		}

		public EntityElementBase(XElement xml) : this()
		{
			SetXml(xml);
		}

		protected override void SetElements()
		{
			foreach (var id in ids)
				Elements.Add(id);

			foreach (var contact in contacts)
				Elements.Add(contact);
		}

		/// <summary>
		/// Unlike single-valued children, every matching id and contact element is kept, in
		/// document order.
		/// </summary>
		protected override void SetElements(XElement xml)
		{
			foreach (var id in xml.Elements().Where(x => x.Name.LocalName == IdElement.NAME))
			{
				AddId(new IdElement(id));
			}

			foreach (var contact in xml.Elements().Where(x => x.Name.LocalName == ContactElement.NAME))
			{
				AddContact(new ContactElement(contact));
			}
		}

		public void AddId(IdElement id)
		{
			ids.Add(id);
		}

		/// <summary>
		/// Returns the backing list itself rather than a copy, so later AddId calls show up through
		/// it.
		/// </summary>
		public IEnumerable<IdElement> GetIds()
		{
			return ids;
		}

		public void AddContact(ContactElement contact)
		{
			contacts.Add(contact);
		}

		public IEnumerable<ContactElement> GetContacts()
		{
			return contacts;
		}
	}
}

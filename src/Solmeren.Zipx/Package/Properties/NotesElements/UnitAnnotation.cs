/*
 * Models annotations attached to a redactional unit. UnitAnnotation records the area, text,
 * author, unit identity and numbering, paragraph indexes and attachment, and owns a UnitComments
 * collection of UnitComment entries with type, RTF text, author, description and date. All three
 * types pass their local element names with the "unit-annotations" key to the base Get, so they
 * share one XML naming scope.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	/// <summary>
	/// Adnotacja odnosi się bezpośrednio do jednostki redakcyjnej
	/// </summary>
	public class UnitAnnotation : ZipxXmlBase
	{
		//Nazwa obszaru
		public string AreaName { get; set; }
		
		public string Annotation { get; set; }

		public string Author { get; set; }

		public string Name { get; set; }

		public string UnitId { get; set; }

		public string UnitNumber { get; set; }

		public string UnitFullNumber { get; set; }

		public int ParagraphIndex { get; set; }

		public int LastParagraphIndex { get; set; }
		
		public string AttachmentId { get; set; }

		public RedactionalUnit Unit { get; set; }

		public UnitXml UnitXml { get; set; }

		public UnitComments Comments { get; set; }

		public UnitAnnotation()
		{
			// Created here so a new annotation always starts with an empty, non-null comment
			// collection to add to.
			Comments = new UnitComments();
		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-annotations");
		}
	}

	/// <summary>
	/// Komentarze do adnotacji
	/// </summary>
	public class UnitComments : ZipxXmlBaseCollection<UnitComment>
	{
		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-annotations");
		}
	}

	public class UnitComment : ZipxXmlBase
	{
		public CommentType Type { get; set; }
		public string RtfText { get; set; }
		public string Author { get; set; }
		public string Description { get; set; }
		public DateTime Date { get; set; }

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "unit-annotations");
		}
	}
}

/*
 * Records one amendment: the source element, folder and attachment it belongs to, its type and
 * citation id. It can also hold the raw citation element and the amended unit's text.
 * Previous-version XML supplies these through attributes and child elements, but AttachmentId is
 * not read from it and keeps its empty default.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Zipx.Xml;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    [IdPropertyVisibility(true)]
    public class AmendmentsItem : ZipxXmlBase
    {
        public string SourceElementId { get; set; }
        public string FolderId { get; set; }
        public string AttachmentId { get; set; }
        public AmendmentsItemType AmendmentType { get; set; }
        public string CitationId { get; set; }
        public XElement CitationElement { get; set; }
        public AmendmentUnitText Parent { get; set; }

        public AmendmentsItem()
        {
            CitationId = string.Empty;
            SourceElementId = string.Empty;
            FolderId = string.Empty;
            AttachmentId = string.Empty;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                SourceElementId = xml.Attribute("source-element-id").Value();
                FolderId = xml.Attribute("folder-id").Value();
                // A missing amendment-type attribute falls back to the element name of Adding
                // before the enum lookup.
                AmendmentType = (AmendmentsItemType)typeof(AmendmentsItemType).GetEnumByElementNameAttributeString(xml.Attribute("amendment-type").Value(AmendmentsItemType.Adding.GetElementName()));
                CitationId = xml.Attribute("citation-id").Value();

                if (xml.HasElements)
                {
                    // A "cytowanie" child is kept as the raw element, and a "unit" child is loaded
                    // into a new AmendmentUnitText. Other children are ignored. If a name repeats,
                    // the last element wins.
                    foreach (var element in xml.Elements())
                    {
                        if (element.Name.LocalName == "cytowanie")
                            CitationElement = element;
                        else if (element.Name.LocalName == "unit")
                        {
                            Parent = new AmendmentUnitText();

                            Parent.LoadXml(element);
                        }
                    }
                }
            }
        }


        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}

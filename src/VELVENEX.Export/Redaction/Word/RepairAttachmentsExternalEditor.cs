/*
 * Gives every zalacznik_bin child of the act root an nr attribute and then reorders those
 * children. Each one is described by an XmlInfo built from its attributes, and
 * ExtractNumberFormAttachment decides whether the number comes from the attachment name; otherwise
 * the existing number or a running counter is written. AttachmentOrderSorter then sets the order,
 * and the attachments are detached and appended back to the root in that order, after any other
 * children. The file-path overload loads the XML, repairs it and saves it back to the same path.
 */
namespace VELVENEX.Export.Redaction.Word
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.ProjectsCommon;

    using Solmeren.Zipx.Common;

    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using Solmeren.Zipx.Package.RootElements.Common;

    /// <summary>
    /// Rozwiązanie problemu z numerowaniem załączników
    /// dla dokumentów pochodzących z Eureki 3.5 i niższych
    /// </summary>
    internal class RepairAttachmentsExternalEditor
    {
        private XName N(string localName)
        {
            return NamespaceHelper.N(localName);
        }

        /// <summary>
        /// Works on the given element in place and returns that same instance.
        /// </summary>
        public XElement RepairAttachments(XElement xml)
        {
            int counter = 1;
            
            List<IXmlInfo> elementsInfo = new List<IXmlInfo>();
            IEnumerable<XElement> binaryAttachments = xml.Elements(N("zalacznik_bin"));
            if(binaryAttachments.IsNull())
            {
                return xml;
            }

            
            int attachmentsCount = binaryAttachments.Count();
            
            if (attachmentsCount > 0)
            {
                foreach (var binaryAttachment in binaryAttachments)
                {
                    var xmlInfo = new XmlInfo() 
                    { 
                        DrawBinaryAsLink = binaryAttachment.Attribute("hiperlacze").Value().ToBool(), 
                        DrawBinaryHeader = binaryAttachment.Attribute("naglowek").Value().ToBool(), 
                        DrawBinaryTitle = binaryAttachment.Attribute("tytul").Value().ToBool(), 
                        Number = binaryAttachment.Attribute("nr").Value(), 
                        RelationType = InternalRelationType.AttachmentBinary, 
                        Xml = binaryAttachment
                    };


                    xmlInfo.ExtractNumberFormAttachment();

                    if(xmlInfo.IsNumberExtractedFromAttachmentName)
                    {
                        string numberFromFile = xmlInfo.Number;
                        binaryAttachment.SetAttributeValue("nr", xmlInfo.Number);

                    }
                    else
                    {
                        // Without a number from the name or the "nr" attribute, "nr" is written from the
                        // sequential counter.
                        string numer = counter.ToString();
                        // The counter advances on every pass through this branch, even when an
                        // existing Number is written: Numbers "5", empty, empty become nr 5, 2 and
                        // 3.
                        binaryAttachment.SetAttributeValue("nr", string.IsNullOrEmpty(xmlInfo.Number) ? numer : xmlInfo.Number);

                        counter++;
                    }

                    elementsInfo.Add(xmlInfo);
                }
            }

            var sater = new AttachmentOrderSorter();
            
            List<IXmlInfo> sorted = sater.SetAttachmentsOrder(elementsInfo);

            // Detaching all of them first means the appends below rebuild the sequence purely from
            // the sorted list.
            foreach (var item in sorted)
            {
                item.Xml.Remove();
            }

            foreach (var item in sorted)
            {
                xml.Add(item.Xml);
            }


            return xml;
        }

        /// <summary>
        /// Overwrites the source file with the repaired XML.
        /// </summary>
        internal void RepairAttachments(string tempActXmlPath)
        {
            XElement actXml = XElement.Load(tempActXmlPath);
            RepairAttachments(actXml);
            actXml.Save(tempActXmlPath);
        }
    }
}

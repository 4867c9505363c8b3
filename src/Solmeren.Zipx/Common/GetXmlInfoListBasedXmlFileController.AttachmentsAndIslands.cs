/*
 * Splits a legal-act XML element into a flat list of parts, recursing through nested "zalacznik"
 * elements. Each call adds one entry for the container's own text and one for each binary or
 * descriptive attachment. IsSeparatePart decides which children are cut out of that text because
 * they get entries of their own. The list is passed through every helper and reassigned from each
 * return value. Top-level post-processing runs only in the outermost call, where the parent is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using RelationsElements = Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Solmeren.Zipx.Common
{
    public partial class GetXmlInfoListBasedXmlFileController
    {
        /// <summary>
        ///   Splits a document that holds attachments or islands: first the container's own text
        ///   (split again at inline islands), then each attachment in "zalaczniki", nested ones
        ///   recursively with their parent. At the top level the named justification, the OSR
        ///   and the magic island follow, empty footnote-only parts are dropped and the
        ///   signatures move to the main part.
        /// </summary>
        private List<IXmlInfo> ExecuteWithAttachmentsOrIslands(XElement xml, List<IXmlInfo> xmlInfoList, IXmlInfo parent) {
            // A null parent marks the call for the whole act (Main). Recursive calls pass a
            // parent, which gives Attachment.
            var relationType = parent.IsNull()
                ? RelationsElements.InternalRelationType.Main
                : RelationsElements.InternalRelationType.Attachment;

            // The container keeps its attributes and text; attachments and the parts that get
            // their own entry are left out of it.
            var own = new XElement(xml.Name, xml.Attributes(),
                xml.Nodes().Where(n => !(n is XElement e) || !IsSeparatePart(e)));

            // Text parts draw no binary header, title or link.
            var info = new XmlInfo() {
                DrawBinaryAsLink = false,
                DrawBinaryHeader = false,
                DrawBinaryTitle = false,
                Parent = parent,
                RelationType = relationType,
                Xml = own,
            };
            // Only attachments take a title here, from their first "tytul" child, or null when
            // there is none.
            if (relationType == RelationsElements.InternalRelationType.Attachment)
                info.SetTitle(xml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault());

            // The island split works on own, so islands inside parts that were cut out are not
            // seen at this level.
            if (own.Elements().Any(x => x.Name.LocalName == "wyspa"))
                xmlInfoList = ExecuteWithInlineIsland(own, xmlInfoList, info);
            else
                xmlInfoList = ExecuteWithoutInlineIslands(own, xmlInfoList, info);

            foreach (var attachment in xml.Elements().Where(x => x.Name.LocalName == "zalaczniki").Elements()) {
                switch (attachment.Name.LocalName) {
                    case "zalacznik":
                        // The nested attachment gets GetParentInfo(info) as its parent, or this
                        // part's info when that call gives null.
                        xmlInfoList = ExecuteWithAttachmentsOrIslands(attachment, xmlInfoList, GetParentInfo(info) ?? info);
                        break;
                    // Both the underscore and the hyphen spelling are accepted. The whole element
                    // becomes the part, with its header and title drawn.
                    case "zalacznik_bin":
                    case "zalacznik-bin":
                        xmlInfoList.Add(new XmlInfo() {
                            DrawBinaryAsLink = false,
                            DrawBinaryHeader = true,
                            DrawBinaryTitle = true,
                            Parent = GetParentInfo(info),
                            RelationType = RelationsElements.InternalRelationType.AttachmentBinary,
                            Xml = attachment,
                        });
                        break;
                    // The number is read from the "nr" attribute. Child elements with any other
                    // name are not added to the list.
                    case "zalacznik-opisowy":
                        xmlInfoList.Add(new XmlInfo() {
                            DrawBinaryAsLink = false,
                            DrawBinaryHeader = false,
                            DrawBinaryTitle = false,
                            Parent = GetParentInfo(info),
                            RelationType = RelationsElements.InternalRelationType.AttachmentDescriptive,
                            Number = attachment.Attribute("nr").Value(),
                            Xml = attachment,
                        });
                        break;
                }
            }

            // These steps run after every attachment has been added, so filtering and the
            // signature move see the complete list.
            if (parent.IsNull()) {
                xmlInfoList = ExecuteWithJustification(xml, xmlInfoList, info);
                xmlInfoList = ExecuteWithOsr(xml, xmlInfoList, info);
                var magicIsland = GetMagicIsland(xml);
                if (magicIsland.IsNotNull())
                    xmlInfoList.Add(magicIsland);

                xmlInfoList = RemovePartsWithFootnotesElementOnly(xmlInfoList);
                xmlInfoList = MoveDigitalSignatures(xmlInfoList);
            }

            return xmlInfoList;
        }

        /// <summary>
        /// Examples: an "uzasadnienie" directly after "zalaczniki" or with a non-empty "nazwa" is
        /// separate. One before the attachments with no name stays in the main text, as does one
        /// separated from "zalaczniki" by a comment node.
        /// </summary>
        private static bool IsSeparatePart(XElement element) {
            return element.Name.LocalName == "zalaczniki"
                || element.Name.LocalName == "osr"
                || (element.Name.LocalName == "uzasadnienie"
                 && (element.Attribute("nazwa").Value().IsNotNullOrEmpty()
                  || (element.PreviousNode is XElement previous && previous.Name.LocalName == "zalaczniki")));
        }
    }
}

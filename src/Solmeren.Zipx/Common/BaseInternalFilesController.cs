/*
 * Turns a package's main XML into internal metadata. A helper controller splits the XML into
 * infos. For each info, empty footnote elements are filled from the Footnotes configuration, and
 * then attachment, justification, Osr and binary-attachment relations are recorded in the
 * relations configuration, which is saved after each info. A root that carries the marker comment,
 * in a package that also holds the main edit part, stops all processing. The public entry point
 * can strip footnote elements first; the internal one for IZipxFile cannot.
 */
using Solmeren.Common;
using Solmeren.Zipx.Commands;
using Solmeren.Zipx.Converters;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.DocumentOption;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Zipx.Common
{
    public partial class BaseInternalFilesController : IInternalFilesController, IDisposable
    {
        /// <summary>
        /// Builds the package relations and footnote content from the main XML. A file whose root
        /// carries the marker comment and that already has the main edit part is left untouched, so
        /// footnote removal is skipped for it as well.
        /// </summary>
        public void CreateInternalFiles(IZipxFileController zipx, bool removeAllFootnotes = false)
        {
            // When the package yields no XML, the method does nothing: no marker check, no
            // footnote removal and no relations are written.
            var xml = zipx.GetXml();

            if (xml.IsNotNull())
            {
                // This check runs before footnote removal, so a file it accepts keeps every
                // footnote even when removeAllFootnotes is true.
                if (IsValidLegislatorFile(zipx, xml))
                {
                    return;
                }

                // Removal changes the in-memory tree before the info list is built, so
                // AppendFootnotes then finds no footnote elements to fill.
                if (removeAllFootnotes)
                {
                    // Matching is on local name only, so these elements are removed in any
                    // namespace. Each one goes with its whole subtree, which takes both the single
                    // footnote markers and the container elements that would otherwise be filled
                    // later.
                    xml.Descendants().Where(xe => xe.Name.LocalName == "przypis" || 
                                                  xe.Name.LocalName == "przypis-nowelizacyjny" || 
                                                  xe.Name.LocalName == "przypis-organu-wydajacego" || 
                                                  xe.Name.LocalName == "tresc-przypisow" || 
                                                  xe.Name.LocalName == "tresc-przypisow-nowelizacyjnych").Remove();
                }

                List<IXmlInfo> xmlInfoList = null;

                // The helper controller is disposed as soon as the list is returned, and the list
                // is consumed only after that.
                using (var getXmlInfoListBasedXmlFileController = new GetXmlInfoListBasedXmlFileController())
                {
                    xmlInfoList = getXmlInfoListBasedXmlFileController.GetXmlInfoListBasedXmlFile(xml);
                }

                // Footnotes are filled before relations are recorded for each part; both read the
                // package configuration again on every call.
                foreach (var info in xmlInfoList)
                {
                    // Footnotes are filled first, so the info's XML already holds the copied
                    // content when its relation entry is made in the next call.
                    AppendFootnotes(zipx, info);
                    AppendAttachmentsMetadata(zipx, info);
                }
            }
        }

        /// <summary>
        /// Records one relation per file name. A name that is already present is never added a
        /// second time, so running this again on the same package does not create duplicates.
        /// </summary>
        protected void AppendAttachmentsMetadata(IZipxFileController zipx, IXmlInfo info)
        {
            // The relations are requested from the package on every call rather than kept between
            // infos. A file name added for one info is therefore checked against on the next call
            // only if the package returns what SaveConfig wrote.
            InternalRelations relations = zipx.GetConfigFile<InternalRelations>();

            // Only these four relation types add an entry. Main and any other type fall through
            // and add nothing.
            if (info.RelationType == InternalRelationType.Attachment)
            {
                // The duplicate test is an ordinal, case-sensitive string comparison. For example,
                // "zal_1.xml" and "ZAL_1.xml" would both be recorded.
                bool existRelation = relations.Where(xe => xe.FileName == info.FileName).Any();

                if (!existRelation)
                {
                    // Every field except Type is copied from the info. Type is always the default
                    // SuperiorityType, whatever the info holds.
                    relations.Add(new InternalRelation() { FileName = info.FileName, Id = info.Id, Number = info.Number, RelationType = info.RelationType, Title = info.Title, Type = default(SuperiorityType) });
                }
            }
            else if (info.RelationType == InternalRelationType.Justification)
            {
                bool existRelation = relations.Where(xe => xe.FileName == info.FileName).Any();

                if (!existRelation)
                {
                    relations.Add(new InternalRelation() { FileName = info.FileName, Id = info.Id, Number = info.Number, RelationType = info.RelationType, Title = info.Title, Type = default(SuperiorityType) });
                }
            }
            else if (info.RelationType == InternalRelationType.Osr)
            {
                bool existRelation = relations.Where(xe => xe.FileName == info.FileName).Any();

                if (!existRelation)
                {
                    relations.Add(new InternalRelation() { FileName = info.FileName, Id = info.Id, Number = info.Number, RelationType = info.RelationType, Title = info.Title, Type = default(SuperiorityType) });
                }
            }
            else if (info.RelationType == InternalRelationType.AttachmentBinary)
            {
                // Binary attachments take their name from the "nazwa" attribute rather than from
                // info.FileName, and that name is also the key for the duplicate check.
                string fileName = info.Xml.Attribute("nazwa").Value();
                // The lookup uses the attribute value, so two binary attachments with the same
                // "nazwa" produce a single relation even if their info file names differ.
                bool existRelation = relations.Where(xe => xe.FileName == fileName).Any();

                if (!existRelation)
                {
                    relations.Add(new InternalRelation() { FileName = fileName, Id = info.Id, Number = info.Number, RelationType = info.RelationType, Title = info.Title, Type = default(SuperiorityType) });
                }
            }

            // The relations are saved even when nothing was added, so every call writes the
            // configuration.
            zipx.SaveConfig(relations, false);
        }

        /// <summary>
        /// Fills empty footnote elements with content from the package Footnotes configuration. An
        /// element that already holds its text child is skipped, which keeps repeated runs from
        /// adding copies.
        /// </summary>
        protected void AppendFootnotes(IZipxFileController zipx, IXmlInfo info)
        {
            // ToList takes a snapshot of the matching elements before any of them is changed.
            // Adding children inside the loop then cannot disturb the Descendants enumeration.
            info.Xml.Descendants().Where(xe => xe.Name.LocalName == "przypis").ToList().ForEach(p =>
            {
                // Only elements that carry a "ref" attribute get content. The configured footnote
                // whose own text points at the footnote named by that attribute supplies the
                // copied "odeslanie-przypisu" element.
                if (p.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu").Count() == 0)
                {
                    var footnoteReference = p.Attribute("ref");

                    if (footnoteReference.IsNotNull())
                    {
                        // The configuration is requested again for each footnote element that has
                        // a reference, not once per info.
                        Footnotes footnotes = zipx.GetConfigFile<Footnotes>();
                        
                        foreach (var footnote in footnotes)
                        {
                            // Only the first text element of each configured footnote is examined;
                            // any later ones are ignored.
                            var footnoteText = footnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu").FirstOrDefault();

                            if (footnoteText.IsNotNull())
                            {
                                if (footnoteText.Attribute("ref").IsNotNull() && footnoteText.Attribute("ref").Value() == footnoteReference.Value())
                                {
                                    // The footnote looked up by Id may be a different entry from
                                    // the one being iterated. For example, if footnote A's text
                                    // has ref "p7" and the element also has ref "p7", the
                                    // reference element is copied from the configured footnote
                                    // whose Id is "p7", not from A.
                                    var foundFootnote = footnotes.Where(ff => ff.Id == footnoteText.Attribute("ref").Value()).FirstOrDefault();

                                    if (foundFootnote != null)
                                    {
                                        // Only the first reference element of the found footnote
                                        // is used.
                                        var c = foundFootnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "odeslanie-przypisu").FirstOrDefault();

                                        if (c.IsNotNull())
                                        {
                                            // A copy is added so the configured footnote keeps its
                                            // element and no node is moved out of the
                                            // configuration tree. The break limits each footnote
                                            // to one copy.
                                            p.Add(new XElement(c));

                                            // The loop stops only when something was copied. If
                                            // the found footnote has no reference element, the
                                            // search moves on to the next configured footnote.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });

            // Amendment footnotes follow the same steps as plain ones, with their own text element
            // name. The element copied in is still "odeslanie-przypisu".
            info.Xml.Descendants().Where(xe => xe.Name.LocalName == "przypis-nowelizacyjny").ToList().ForEach(p =>
            {
                if (p.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu-nowelizacyjnego").Count() == 0)
                {
                    var footnoteReference = p.Attribute("ref");

                    if (footnoteReference.IsNotNull())
                    {
                        Footnotes footnotes = zipx.GetConfigFile<Footnotes>();

                        foreach (var footnote in footnotes)
                        {
                            var footnoteText = footnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu-nowelizacyjnego").FirstOrDefault();

                            if (footnoteText.IsNotNull())
                            {
                                if (footnoteText.Attribute("ref").IsNotNull() && footnoteText.Attribute("ref").Value() == footnoteReference.Value())
                                {
                                    var foundFootnote = footnotes.Where(ff => ff.Id == footnoteText.Attribute("ref").Value()).FirstOrDefault();

                                    if (foundFootnote != null)
                                    {
                                        var c = foundFootnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "odeslanie-przypisu").FirstOrDefault();

                                        if (c.IsNotNull())
                                        {
                                            p.Add(new XElement(c));

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });

            // Footnotes of the issuing body follow the same steps, keyed on their own text element
            // name.
            info.Xml.Descendants().Where(xe => xe.Name.LocalName == "przypis-organu-wydajacego").ToList().ForEach(p =>
            {
                if (p.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu-organu-wydajacego").Count() == 0)
                {
                    var footnoteReference = p.Attribute("ref");

                    if (footnoteReference.IsNotNull())
                    {
                        Footnotes footnotes = zipx.GetConfigFile<Footnotes>();

                        foreach (var footnote in footnotes)
                        {
                            var footnoteText = footnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu-organu-wydajacego").FirstOrDefault();

                            if (footnoteText.IsNotNull())
                            {
                                if (footnoteText.Attribute("ref").IsNotNull() && footnoteText.Attribute("ref").Value() == footnoteReference.Value())
                                {
                                    var foundFootnote = footnotes.Where(ff => ff.Id == footnoteText.Attribute("ref").Value()).FirstOrDefault();

                                    if (foundFootnote != null)
                                    {
                                        var c = foundFootnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "odeslanie-przypisu").FirstOrDefault();

                                        if (c.IsNotNull())
                                        {
                                            p.Add(new XElement(c));

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            });

            // Unlike the per-footnote blocks above, containers receive a copy of the text element
            // itself, not the reference element. They need no "ref" attribute of their own.
            info.Xml.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisow-nowelizacyjnych").ToList().ForEach(p =>
            {
                // No reference is compared here. An empty container takes the text from the first
                // configured footnote whose text carries a "ref" pointing to a footnote Id that
                // exists and has a reference element. For example, with footnotes A (text ref "x",
                // where "x" has no reference element) and B (text ref "y", where "y" has one), the
                // container gets B's text.
                if (p.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu-nowelizacyjnego").Count() == 0)
                {
                    Footnotes footnotes = zipx.GetConfigFile<Footnotes>();

                    foreach (var footnote in footnotes)
                    {
                        var footnoteText = footnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu-nowelizacyjnego").FirstOrDefault();

                        if (footnoteText.IsNotNull())
                        {
                            if (footnoteText.Attribute("ref").IsNotNull())
                            {
                                var foundFootnote = footnotes.Where(ff => ff.Id == footnoteText.Attribute("ref").Value()).FirstOrDefault();

                                if (foundFootnote != null)
                                {
                                    var c = foundFootnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "odeslanie-przypisu").FirstOrDefault();

                                    if (c.IsNotNull())
                                    {
                                        // The found footnote only gates the choice. The copied
                                        // element is the text of the footnote being iterated,
                                        // together with its "ref" attribute and children.
                                        p.Add(new XElement(footnoteText));

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            });

            // The plain footnote container is filled the same way, using the plain text element
            // name.
            info.Xml.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisow").ToList().ForEach(p =>
            {
                if (p.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu").Count() == 0)
                {
                    Footnotes footnotes = zipx.GetConfigFile<Footnotes>();

                    foreach (var footnote in footnotes)
                    {
                        var footnoteText = footnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisu").FirstOrDefault();

                        if (footnoteText.IsNotNull())
                        {
                            if (footnoteText.Attribute("ref").IsNotNull())
                            {
                                var foundFootnote = footnotes.Where(ff => ff.Id == footnoteText.Attribute("ref").Value()).FirstOrDefault();

                                if (foundFootnote != null)
                                {
                                    var c = foundFootnote.GetXml().Descendants().Where(xe => xe.Name.LocalName == "odeslanie-przypisu").FirstOrDefault();

                                    if (c.IsNotNull())
                                    {
                                        p.Add(new XElement(footnoteText));

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Internal variant for IZipxFile. It has no footnote-removal option, and the marker check
        /// runs before the null test; the check itself returns false for null input.
        /// </summary>
        internal void CreateInternalFiles(IZipxFile zipx)
        {
            var xml = zipx.GetXml();

            // The marker check is given the XML before any null test; a null root makes it return
            // false, and the null is then caught below.
            if (IsValidLegislatorFile(zipx, xml))
            {
                return;
            }

            if (xml != null)
            {
                List<IXmlInfo> xmlInfoList = null;

                // The helper controller is disposed before the infos are processed, as in the
                // public overload.
                using (var getXmlInfoListBasedXmlFileController = new GetXmlInfoListBasedXmlFileController())
                {
                    xmlInfoList = getXmlInfoListBasedXmlFileController.GetXmlInfoListBasedXmlFile(xml);
                }

                // Each info is handled in the same order as in the public overload: footnotes
                // first, then relations.
                foreach (var info in xmlInfoList)
                {
                    AppendFootnotes(zipx, info);
                    AppendAttachmentsMetadata(zipx, info);
                }
            }
        }

        /// <summary>
        /// Subclasses can override this to supply other default formatting. The base version
        /// returns the shared document-options data.
        /// </summary>
        public virtual XElement GetDefaultFormatting()
        {
            return Solmeren.Common.Utils.GetConfigDocumentOptionsData();
        }

        /// <summary>
        /// No state is held, so there is nothing to release. The method exists so that callers can
        /// place the controller in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Only direct child nodes of the root are searched, so a marker comment nested deeper does
        /// not count. The marker is matched as a substring of the comment text.
        /// </summary>
        private bool IsValidLegislatorFile(IZipxFile zipx, XElement xml)
        {
            if (xml.IsNotNull())
            {
                if (xml.Nodes().Where(x => x is XComment && ((XComment)x).Value.Contains("Legislator 2.2.0.0")).Count() > 0)
                {
                    // A root with the marker but without the main edit part returns false, and the
                    // file is then processed as usual.
                    return zipx.FileExists(ZipxFiles.MAIN_EDIT);
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as the IZipxFile overload, but it checks the main edit part through the
        /// controller interface.
        /// </summary>
        private bool IsValidLegislatorFile(IZipxFileController zipx, XElement xml)
        {
            if (xml.IsNotNull())
            {
                // The search stops at the first comment that contains the marker; other comments
                // at the root are ignored.
                if (xml.Nodes().Where(x => x is XComment && ((XComment)x).Value.Contains("Legislator 2.2.0.0")).Count() > 0)
                {
                    // The result depends only on whether the main edit part exists; its content is
                    // not read.
                    return zipx.FileExists(ZipxFiles.MAIN_EDIT);
                }
            }

            return false;
        }
    }
}

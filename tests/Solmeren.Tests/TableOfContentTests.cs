/*
 * Checks how the table-of-contents control turns a legal act's XML into a list of named units.
 * Each test builds an act in the EDAP namespace by hand, passes it to Populate and reads back the
 * entries, the attachment count and lookups by unit id or paragraph index. One test then calls
 * Populate again with a lone attachment, which must replace only that attachment's entries and
 * leave the body's entries in place.
 */
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.WindowsForms.XmlControls.XmlTreeControl;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>
    /// 082's table of contents of an act: the units it lists, the lookup of the unit at a paragraph
    /// of the body or of an attachment, and an attachment reloaded into the document it holds.
    /// </summary>
    [Collection("Windows")]
    public class TableOfContentTests
    {
        /// <summary>
        /// Every element the control reads has to be in this namespace; elements built in another
        /// namespace would not be recognised as units.
        /// </summary>
        private static readonly XNamespace Edap = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";

        /// <summary>
        /// The attachment keeps the fixed id "z1" and holds one point whose paragraph index is 1. A
        /// second call with another title therefore describes the same unit, which is what the
        /// reload test needs.
        /// </summary>
        private static XElement Attachment(string title)
        {
            return new XElement(Edap + "zalacznik", new XAttribute("nr", "1"), new XAttribute("id", "z1"),
                new XElement(Edap + "tytul", title),
                new XElement(Edap + "punkt", new XAttribute("nr", "1"), new XAttribute("id", "z1p1"), new XAttribute("par", "1"), "dąb"));
        }

        [Fact]
        public void ListsTheUnitsFindsThemByParagraphAndKeepsTheBodyWhenAnAttachmentIsReloaded()
        {
            var act = new XElement(Edap + "akt",
                new XElement(Edap + "metryka", new XElement(Edap + "tytul", "o zieleni")),
                new XElement(Edap + "rozdzial", new XAttribute("nr", "1"), new XAttribute("id", "r1"),
                    new XElement(Edap + "tytul", "Przepisy ogólne"),
                    new XElement(Edap + "artykul", new XAttribute("nr", "1"), new XAttribute("id", "a1"), new XAttribute("par", "1"), "Ustawa określa:",
                        new XElement(Edap + "punkt", new XAttribute("nr", "1"), new XAttribute("id", "a1p1"), new XAttribute("par", "2"), "zasady;"),
                        new XElement(Edap + "akapit", "bez numeru"))),
                new XElement(Edap + "zalaczniki", Attachment("Wykaz"),
                    new XElement(Edap + "zalacznik_bin", new XAttribute("id", "z2"), new XAttribute("nazwa", "Uzasadnienie projektu"), new XAttribute("uzasadnienie", "tak"))));

            using (var toc = new TableOfContentControl())
            {
                toc.Populate(act);

                // The expected names show how each unit kind is labelled: a chapter as "Rozdział"
                // with its number and title, an article as "Art." with its number and leading
                // text, and a point as its number and ")". The unnumbered "akapit" gives no entry.
                // The binary attachment is named from its "nazwa" attribute.
                Assert.Equal(new[] { "Rozdział 1. Przepisy ogólne", "Art. 1. Ustawa określa:", "1) zasady;", "Załącznik 1. Wykaz", "1) dąb", "Uzasadnienie projektu" },
                    toc.Entities.Cast<TableOfContentTreeElement>().Select(e => e.Name));
                // Both the numbered attachment and the binary one are counted, so the count is 2.
                Assert.Equal(2, toc.AttachmentsCount);
                Assert.Equal(RedactionalUnit.Uzasadnienie, toc.GetTableOfContentTreeElement("z2").Unit);
                // Without an attachment id, the paragraph index is looked up in the act's body,
                // where index 1 is article a1.
                Assert.Equal("a1", toc.GetTableOfContentTreeElementByParagraphIndex(1).UnitId);
                // With the id "z1", the same index 1 is looked up inside that attachment and
                // resolves to its point, so paragraph indexes are counted separately in the body
                // and in each attachment.
                Assert.Equal("z1p1", toc.GetTableOfContentTreeElementByParagraphIndex(1, "z1").UnitId);

                toc.Populate(Attachment("Wykaz zmieniony"));

                // The entry with id z1 now carries the new title, so the reloaded attachment
                // replaced the old one under its id.
                Assert.Equal("Załącznik 1. Wykaz zmieniony", toc.GetTableOfContentTreeElement("z1").Name);
                Assert.NotNull(toc.GetTableOfContentTreeElement("a1p1"));
            }
        }

        [Fact]
        public void ListsTheNamedJustificationOfTheAct()
        {
            var act = new XElement(Edap + "akt",
                new XElement(Edap + "artykul", new XAttribute("nr", "1"), new XAttribute("id", "a1"), "Ustawa wchodzi w życie."),
                new XElement(Edap + "uzasadnienie", new XAttribute("id", "u1"), new XAttribute("nazwa", "Uzasadnienie")));

            using (var toc = new TableOfContentControl())
            {
                toc.Populate(act);

                Assert.Equal(new[] { "Art. 1. Ustawa wchodzi w życie.", "Uzasadnienie" }, toc.Entities.Cast<TableOfContentTreeElement>().Select(e => e.Name));
                // A justification at the top level of the act is listed by its name but is not
                // counted as an attachment, so the count stays 0.
                Assert.Equal(0, toc.AttachmentsCount);
            }
        }
    }
}

/*
 * Checks the conversion of HTML to plain text, the ZTP check of an act's XML and its report, and
 * the splitting of a PDF into files by page range. Most tests load the act from Data/akt.xml
 * beside the test binaries, a file that carries three faults the check must find; the test of a
 * correct act edits that same tree to remove them. The report and split tests write into fresh
 * temporary paths and delete them in finally blocks, so a failing assertion leaves no files
 * behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HtmlAgilityPack;
using Solmeren.Recognition.TextConverter.Services;
using Solmeren.XmlParser;
using Solmeren.XmlParser.Parser;
using Xunit;

namespace Solmeren.Recognition.Tests
{
    public class XmlAndHtmlTests
    {
        /// <summary>
        /// Loads a fresh copy on each call, so edits made by one test never reach another.
        /// </summary>
        private static XElement Act() => XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "akt.xml"));

        [Fact]
        public void HtmlBecomesPlainTextWithTableMarks()
        {
            var html = new HtmlDocument();
            html.LoadHtml("<html><body><p>Na podstawie <b>art. 18</b> ustawy</p><p>§ 1. Tekst\u00A0paragrafu.</p><table><tr><td>a</td><td>b</td></tr></table></body></html>");

            // Each paragraph ends in a newline, inline tags add nothing, the non-breaking space
            // becomes a plain space, and the table is replaced by a single mark line rather than
            // its cell text.
            Assert.Equal("Na podstawie art. 18 ustawy\n§ 1. Tekst paragrafu.\n<TABLE_MARK_2>\n", new TextConverterService().GetText(html.DocumentNode));
        }

        [Fact]
        public void ZtpCheckFindsNumberingPunctuationAndSpacing()
        {
            var errors = Solmeren.XmlParser.Parser.XmlParser.GetErrorsOfXml(Act());

            // Errors come in document order: first numbering, whose suggested solution is the
            // expected number '2', then punctuation with '.', then multiple spaces, and the last
            // two are reported on the element whose nr is 2.
            Assert.Equal(new[] { ErrorType.numbering, ErrorType.punctuation, ErrorType.multiSpaces }, errors.Select(x => x.Type).ToArray());
            Assert.Equal("2", errors[0].ErrorSolution);
            Assert.Equal(".", errors[1].ErrorSolution);
            Assert.All(errors.Skip(1), x => Assert.Equal("2", (string)x.Element.Attribute("nr")));
        }

        [Fact]
        public void CorrectActHasNoZtpErrors()
        {
            var act = Act();
            var ns = act.Name.Namespace;
            // Renumbering the second and third paragraf elements and giving the last punkt a
            // clean, full-stopped text clears the three faults in the shared file.
            act.Descendants(ns + "paragraf").ElementAt(1).SetAttributeValue("nr", "2");
            act.Descendants(ns + "paragraf").ElementAt(2).SetAttributeValue("nr", "3");
            act.Descendants(ns + "punkt").Last().Value = "wspólnotom mieszkaniowym.";

            Assert.Empty(Solmeren.XmlParser.Parser.XmlParser.GetErrorsOfXml(act));
        }

        [Fact]
        public void ZtpCheckLeavesTheQuotesOfTheCheckedAct()
        {
            XNamespace ns = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
            // GetErrorsOfXml is called on this tree directly, and the cytowanie element must still
            // be there afterwards, so the check may not strip quotes from the act it is given.
            var act = new XElement(ns + "akt",
                new XElement(ns + "artykul", new XAttribute("nr", "1"), new XAttribute("akapit_nr", "4"), "W ustawie z dnia 5 maja 2020 r. o sprawach art. 5 otrzymuje brzmienie:",
                    new XElement(ns + "cytowanie", new XElement(ns + "artykul", new XAttribute("nr", "5"), new XAttribute("akapit_nr", "5"), "Nowy przepis."))),
                new XElement(ns + "artykul", new XAttribute("nr", "2"), new XAttribute("akapit_nr", "6"), "Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia."));

            Solmeren.XmlParser.Parser.XmlParser.GetErrorsOfXml(act);

            Assert.Single(act.Descendants(ns + "cytowanie"));
        }

        [Fact]
        public void UnitTextInTheReportKeepsAmpersandsAndLessThanSigns()
        {
            var paragraph = new XElement(Act().Name.Namespace + "paragraf", new XAttribute("nr", "1"), "Opłaty za wodę & ścieki < 5 zł.");

            // The result must hold & and < as written, not as entities, after the paragraph sign
            // and number.
            Assert.Equal("§ 1. Opłaty za wodę & ścieki < 5 zł.", Solmeren.XmlParser.Parser.Utils.GetTextOfElement(paragraph));
        }

        [Fact]
        public void ZtpReportIsWrittenWithTheErrorCount()
        {
            var path = Path.Combine(Path.GetTempPath(), "ztp" + Guid.NewGuid().ToString("N") + ".docx");
            try
            {
                // The return value is the number of errors found, three for the shared act, and
                // the written file must not be empty.
                Assert.Equal(3, ZTPReport.CreateZTPReport(Act(), path, true, ZTPReport.ReportDocumentFormat.docx));
                Assert.True(new FileInfo(path).Length > 0);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PdfIsSplitIntoFilesNamedByPageRange()
        {
            var folder = Path.Combine(Path.GetTempPath(), "split" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var pdf = Path.Combine(folder, "raport.pdf");
                // The report is made in PDF form only to give the splitter an input of at least
                // two pages.
                ZTPReport.CreateZTPReport(Act(), pdf, false, ZTPReport.ReportDocumentFormat.pdf);
                var document = new iText.Kernel.Pdf.PdfDocument(new iText.Kernel.Pdf.PdfReader(pdf));

                // The {0} in the pattern is filled with the range each file holds; the test
                // expects range '2-9' to give part_2-2, cut down to the pages the document has.
                new Solmeren.Recognition.Shared.Services.CustomPdfSplitter(document, Path.Combine(folder, "part_{0}.pdf"))
                    .ExtractPageRanges(new[] { new iText.Kernel.Utils.PageRange("1"), new iText.Kernel.Utils.PageRange("2-9") });

                Assert.True(File.Exists(Path.Combine(folder, "part_1-1.pdf")));
                Assert.True(File.Exists(Path.Combine(folder, "part_2-2.pdf")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}

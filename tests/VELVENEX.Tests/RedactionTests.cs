/*
 * Exports a resolution through the redaction controller to PDF and DOCX. The tests check the drawn
 * journal headers, the page numbering, and the order of text that the Word output keeps. A class
 * fixture makes sure times.ttf exists in the fonts folder before any test. It copies the file that
 * fc-match reports for DejaVu Serif, and deletes it afterwards only if it made the copy. The
 * Configuration helper pairs an act with the redaction settings from the test data.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Export.Redaction;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// The header piece draws its texts in times.ttf of the fonts folder (under Mono ~/.fonts): a TrueType serif font of
    /// this machine is put there for the tests when none is, and taken away after them.
    /// </summary>
    public sealed class HeaderFont : IDisposable
    {
        private readonly string font = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "times.ttf");
        /// <summary>
        /// This flag is true only when the constructor copied the font, so Dispose never deletes a
        /// font that was already there.
        /// </summary>
        private readonly bool added;

        public HeaderFont()
        {
            if (File.Exists(font))
                return;
            // The %{file} format makes fc-match print only the file path of its best match for
            // DejaVu Serif; that path is the source of the copy.
            var match = Process.Start(new ProcessStartInfo("fc-match", "-f %{file} \"DejaVu Serif\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string source = match.StandardOutput.ReadToEnd().Trim();
            match.WaitForExit();
            // The fonts folder may not exist yet, so it is created before the copy.
            Directory.CreateDirectory(Path.GetDirectoryName(font));
            File.Copy(source, font);
            added = true;
        }

        public void Dispose()
        {
            if (added)
                File.Delete(font);
        }
    }

    /// <summary>
    /// The redaction export (068) of an act: its PDF with the journal's header piece on the first page and the journal's
    /// page headers on the next, and its DOCX.
    /// </summary>
    public class RedactionTests : IClassFixture<HeaderFont>
    {
        /// <summary>
        /// Without an act, the resolution from the test data is exported.
        /// </summary>
        private static ExportConfiguration Configuration(string folder, XElement act = null) =>
            new ExportConfiguration(act ?? XElement.Load(TestFiles.Data("uchwala.xml")), DocumentOptionsData.Default, XElement.Load(TestFiles.Data("redakcja.xml")), folder);

        /// <summary>
        /// PDF content streams write text as literal strings in parentheses, so the assertions
        /// below search for "(text)". The raw bytes are read as code page 1250 so that the Polish
        /// letters match.
        /// </summary>
        private static string PageText(iTextSharp.text.pdf.PdfReader pdf, int page) => Encoding.GetEncoding(1250).GetString(pdf.GetPageContent(page));

        [Fact]
        public void ThePdfOfTheActCarriesTheJournalsHeaderPieceAndPageHeaders()
        {
            string folder = TestFiles.NewFolder();
            using (var controller = new RedactionController(folder, message => { }))
            {
                var result = controller.ExportToPDF(Configuration(folder), CancellationToken.None);

                Assert.True(result.Success, result.ErrorMessage);
                // The last page number is 56, and the second page's header shows it as "– 56 –";
                // the first page carries the header piece instead.
                Assert.Equal(56, result.LastPageNumber);
                var pdf = new iTextSharp.text.pdf.PdfReader(result.OutputPath);
                Assert.Equal(2, pdf.NumberOfPages);
                string first = PageText(pdf, 1);
                Assert.Contains("(DZIENNIK URZĘDOWY)", first);
                Assert.Contains("(WOJEWÓDZTWA MAZOWIECKIEGO)", first);
                Assert.Contains("(Poz. 1234)", first);
                Assert.Contains("(Warszawa, dnia ", first);
                string second = PageText(pdf, 2);
                Assert.Contains("(Dziennik Urzędowy Województwa Mazowieckiego)", second);
                Assert.Contains("(– 56 –)", second);
                Assert.Contains("(Poz. 1234)", second);
            }
        }

        [Fact]
        public void APageTallerThanA4TakesTheNextJournalPageNumber()
        {
            string folder = TestFiles.NewFolder(), input = Path.Combine(folder, "act.pdf");
            // A three-page input is built in memory: A4, then a page 1000 points tall, then A4
            // again.
            var document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            var pdf = new MemoryStream();
            iTextSharp.text.pdf.PdfWriter.GetInstance(document, pdf);
            document.Open();
            foreach (var size in new[] { iTextSharp.text.PageSize.A4, new iTextSharp.text.Rectangle(595, 1000), iTextSharp.text.PageSize.A4 })
            {
                // SetPageSize applies from the next page, so it is called before NewPage; on the
                // still empty first page, NewPage adds nothing.
                document.SetPageSize(size);
                document.NewPage();
                document.Add(new iTextSharp.text.Paragraph("Tekst aktu"));
            }
            document.Close();
            File.WriteAllBytes(input, pdf.ToArray());

            // The header piece and page numbers are drawn from the input file to a new file, using
            // the test configuration's redaction settings; the out value is discarded.
            string output = new ItextPDFDrawer().AddHeaderPieceAndPageNumberToPdf(input, Path.Combine(folder, "out.pdf"), out _, Configuration(folder).RedactionSettings);

            string text = Legislator.Magic.Tests.Pdf.Text(output);
            // The output must show both "– 56 –" and "– 57 –" across its three pages.
            Assert.Contains("– 56 –", text);
            Assert.Contains("– 57 –", text);
        }

        [Fact]
        public void TheDocxOfTheActHoldsItsText()
        {
            string folder = TestFiles.NewFolder();
            using (var controller = new RedactionController(folder, message => { }))
            {
                var result = controller.ExportToWord(Configuration(folder));

                Assert.True(result.Success, result.ErrorMessage);
                string text = new Aspose.Words.Document(result.OutputPath).GetText();
                Assert.Contains("UCHWAŁA NR XII/98/2023", text);
                Assert.Contains("§ 2. Dotacja może być udzielona:", text);
                Assert.Contains("Wzór wniosku o dotację", text);
            }
        }

        [Fact]
        public void TheDocxWithoutJustificationKeepsTheRepairedOrderOfBinaryAttachments()
        {
            // The binary attachments are listed with number 2 before number 1, and the act has a
            // justification.
            var act = XElement.Parse("<akt xmlns=\"http://www.crd.gov.pl/xml/schematy/edap/2010/01/02\"><paragraf nr=\"1\">Ustala się granice targowiska.</paragraf>"
                + "<zalacznik_bin nr=\"2\" nazwa=\"mapa.pdf\"><tytul>Mapa targowiska</tytul></zalacznik_bin><zalacznik_bin nr=\"1\" nazwa=\"wykaz.pdf\"><tytul>Wykaz stoisk</tytul></zalacznik_bin>"
                + "<uzasadnienie><akapit>Targowisko potrzebuje granic.</akapit></uzasadnienie></akt>");
            var redaction = XElement.Load(TestFiles.Data("redakcja.xml"));
            // Justification is switched off only in the settings loaded here for this export.
            redaction.Element("LegalAct").SetAttributeValue("GenerateJustification", false);
            string folder = TestFiles.NewFolder();
            using (var controller = new RedactionController(folder, message => { }))
            {
                var result = controller.ExportToWord(new ExportConfiguration(act, DocumentOptionsData.Default, redaction, folder));

                Assert.True(result.Success, result.ErrorMessage);
                string text = new Aspose.Words.Document(result.OutputPath).GetText();
                // InRange from 0 to the map's index requires the list's title to be present and to
                // come before the map, so the attachments come out in number order.
                Assert.InRange(text.IndexOf("Wykaz stoisk"), 0, text.IndexOf("Mapa targowiska"));
                // With GenerateJustification false, the justification text is left out.
                Assert.DoesNotContain("Targowisko potrzebuje granic.", text);
            }
        }

        [Fact]
        public void TheFootnotesOfTheActsBodyComeBeforeItsJustification()
        {
            // The footnote sits inside § 1, and the justification follows the body.
            var act = XElement.Parse("<akt><paragraf nr=\"1\">Ustala się regulamin targowiska<przypis>Regulamin ogłasza się na tablicy ogłoszeń.</przypis>.</paragraf>"
                + "<uzasadnienie><akapit>Targowisko potrzebuje regulaminu.</akapit></uzasadnienie></akt>");
            string folder = TestFiles.NewFolder();
            using (var controller = new RedactionController(folder, message => { }))
            {
                var result = controller.ExportToWord(Configuration(folder, act));

                Assert.True(result.Success, result.ErrorMessage);
                string text = new Aspose.Words.Document(result.OutputPath).GetText();
                // The footnote text must be present and must come before the "Uzasadnienie"
                // heading.
                Assert.InRange(text.IndexOf("Regulamin ogłasza się"), 0, text.IndexOf("Uzasadnienie"));
            }
        }

        [Fact]
        public void TheNumberOfAnArticleWhoseTextIsOnlyUstepyComesBeforeThem()
        {
            // Article 1 has direct text; article 2 has only ustępy, and the first ustęp holds a
            // point.
            var act = XElement.Parse("<akt><artykul nr=\"1\">Ustala się regulamin targowiska.</artykul><artykul nr=\"2\"><ustep nr=\"1\">Targowisko jest czynne:"
                + "<punkt nr=\"1\">w soboty.</punkt></ustep><ustep nr=\"2\">Opłatę pobiera inkasent.</ustep></artykul></akt>");
            string folder = TestFiles.NewFolder();
            using (var controller = new RedactionController(folder, message => { }))
            {
                var result = controller.ExportToWord(Configuration(folder, act));

                Assert.True(result.Success, result.ErrorMessage);
                // GetText ends each paragraph with \r. The expected text therefore shows article
                // 2's number on the same line as its first ustęp: "Art. 2. 1. Targowisko jest
                // czynne:".
                Assert.Contains("Art. 1. Ustala się regulamin targowiska.\rArt. 2. 1. Targowisko jest czynne:\r1) w soboty.\r2. Opłatę",
                    new Aspose.Words.Document(result.OutputPath).GetText());
            }
        }
    }
}

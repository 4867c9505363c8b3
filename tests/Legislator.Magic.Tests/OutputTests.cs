using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Legislator.Magic.Tests
{
    /// <summary>The act's XML and its PDF (printed from the XML, or from the document with the metric's footer).</summary>
    public class OutputTests
    {
        private const string NoZipx = "Nie można wygenerować pliku PDF ponieważ nie zapisano jeszcze pliku ZIPX! Skorzystaj z menu Plik->Zapisz jako->Legislator, aby zapisać ten dokument jako plik ZIPX.";

        private static Word NewAct(string subject)
        {
            var word = new Word();
            word.Start();
            word.AnswerMetric("15", subject);
            word.Press("btnCreateSimpleLegalAct2");
            word.Press("btnArticle");
            word.Do(() => word.App.Selection.TypeText("Ustawa wchodzi w życie z dniem ogłoszenia."));
            return word;
        }

        private static void AssertPdf(string path)
        {
            Assert.True(File.Exists(path), path);
            var text = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF-", text);
            Assert.Contains("/Type /Page", text.Replace("/Type/Page", "/Type /Page"));
        }

        [Fact]
        public void Xml_IsWrittenFromTheDocumentsUnits()
        {
            string subject = "w sprawie opłat " + Guid.NewGuid().ToString("N");
            using (var word = NewAct(subject))
            {
                var before = Directory.GetFiles(Path.GetTempPath(), "*.xml");

                word.Press("CreateXml");

                // The add-in writes the XML to TEMP and hands it to the desktop's viewer.
                var xml = Directory.GetFiles(Path.GetTempPath(), "*.xml").Except(before)
                    .Select(XElement.Load).Single(x => x.Value.Contains(subject));
                Assert.Equal("ustawa", xml.Name.LocalName);
                var article = xml.Descendants().First(e => e.Name.LocalName == "artykul");
                Assert.Contains("Ustawa wchodzi w życie z dniem ogłoszenia.", article.Value);
                Assert.Contains(xml.Descendants(), e => e.Name.LocalName == "metryka");
            }
        }

        [Fact]
        public void Pdf_BeforeTheZipxIsSaved_AsksForTheZipxFirst()
        {
            using (var word = NewAct("w sprawie opłat targowych"))
            {
                word.Press("CreatePdf3");
                word.Press("CreatePdfWord3");

                Assert.Equal(new[] { "Metryka aktu prawnego", NoZipx, NoZipx }, word.Shown);
            }
        }

        [Fact]
        public void PdfFromXml_IsSavedWhereTheUserChose_AndTheActsXmlInTheZipx()
        {
            string subject = "w sprawie opłat targowych";
            using (var word = NewAct(subject))
            {
                string zipx = word.File("opłaty.zipx"), pdf = word.File("opłaty.pdf");
                word.AnswerFile(zipx);
                word.Press("btnSaveAsZipx2");
                word.AnswerFile(pdf);

                word.Press("CreatePdf3");

                AssertPdf(pdf);
                Assert.Contains("Zapisz dokument PDF", word.Shown);
                var xml = XElement.Parse(Package.Text(zipx, "akt.xml"));
                Assert.Equal("ustawa", xml.Name.LocalName);
                Assert.Contains(subject, xml.Value);
            }
        }

        [Fact]
        public void PdfFromDocument_IsSavedWhereTheUserChose_AndInTheZipx()
        {
            using (var word = NewAct("w sprawie opłat targowych"))
            {
                string zipx = word.File("opłaty.zipx"), pdf = word.File("opłaty.pdf");
                word.AnswerFile(zipx);
                word.Press("btnSaveAsZipx2");
                word.AnswerFile(pdf);

                word.Press("CreatePdfWord3");

                AssertPdf(pdf);
                Assert.Contains("akt.pdf", Package.Entries(zipx));
            }
        }
    }
}

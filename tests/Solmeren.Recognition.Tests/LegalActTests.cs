/*
 * Checks the legal-act recognizers: whole-document structure, act titles, the signing publisher,
 * and the conversion of act XML into a recognition model. Elements form a tree of
 * ElementRecognitionModel nodes, each with a type, OriginalText, StartIndex and Length into the
 * text, and child RecognizedElements. Test texts come from the Data folder beside the test
 * assembly, with carriage returns removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Enumerations;
using MagicBox.MagicBoxRecognitionModelConverter;
using Solmeren.Recognition.LegalAct.Services.TextRecognition;
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using Xunit;

namespace Solmeren.Recognition.Tests
{
    public class LegalActTests
    {
        /// <summary>
        /// Stripping \r keeps the asserted indices consistent whichever line endings the file has
        /// on disk.
        /// </summary>
        private static string Data(string name) => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name)).Replace("\r", "");

        /// <summary>
        /// Single throws unless exactly one child has the type, so a duplicated or missing element
        /// fails the test.
        /// </summary>
        private static ElementRecognitionModel Child(ElementRecognitionModel parent, LegalActElementType type) => parent.RecognizedElements.Single(x => x.ElementType == type);

        [Fact]
        public void WholeActGivesMetricUnitsPublisherAndAttachment()
        {
            var text = Data("uchwala.txt");
            var model = new LegalActTextRecognitionService(null, null, null, null).RecognizeDocument(text);

            Assert.True(model.IsLegalAct);
            // The metric heading's children hold number, body and title; the body keeps the file's
            // upper case.
            var metric = model.RecognizedElements.Single(x => x.ElementType == LegalActElementType.Metric);
            Assert.Equal("XII/98/2023", Child(metric, LegalActElementType.LegalActNumber).OriginalText);
            Assert.Equal("RADY GMINY WIĄZOWNA", Child(metric, LegalActElementType.LegislativeBody).OriginalText);
            Assert.Equal("w sprawie określenia zasad udzielania dotacji celowych", Child(metric, LegalActElementType.LegalActTitle).OriginalText);
            Assert.StartsWith("Na podstawie art. 18", model.RecognizedElements.Single(x => x.ElementType == LegalActElementType.LegalBasis).OriginalText);

            var content = model.RecognizedElements.Single(x => x.ElementType == LegalActElementType.ActContent);
            var paragraphs = content.RecognizedElements.Where(x => x.ElementType == LegalActElementType.Paragraph).ToList();
            // Paragraphs are ActContent's Paragraph children, and UnitValue holds the bare number.
            Assert.Equal(new[] { "1", "2", "3", "4" }, paragraphs.Select(x => Child(x, LegalActElementType.UnitValue).OriginalText).ToArray());
            Assert.Equal(2, paragraphs[1].RecognizedElements.Count(x => x.ElementType == LegalActElementType.Point));
            var point = paragraphs[1].RecognizedElements.First(x => x.ElementType == LegalActElementType.Point);
            Assert.Equal("osobom fizycznym;", Child(point, LegalActElementType.UnitIntroduction).OriginalText);
            // StartIndex and Length must cut the point's own text out of the input, apart from
            // trailing newlines.
            Assert.Equal(text.Substring(point.StartIndex, point.Length).TrimEnd('\n'), point.OriginalText.TrimEnd('\n'));

            var publisher = Child(content, LegalActElementType.Publisher);
            Assert.Equal("Przewodniczący Rady Gminy\nJan Kowalski", publisher.OriginalText);
            // The publisher's span is exact and covers both of its lines.
            Assert.Equal(publisher.OriginalText, text.Substring(publisher.StartIndex, publisher.Length));
            Assert.Contains(model.RecognizedElements, x => x.ElementType == LegalActElementType.Attachment);
        }

        [Fact]
        public void TitleGivesTypeBodyNumberDateAndSubject()
        {
            var title = new LegalActTitleRecognitionService(null).GetLegalActRecognitionModel("uchwały nr XII/98/2023 Rady Gminy Wiązowna z dnia 28 lutego 2023 r. w sprawie określenia zasad udzielania dotacji celowych");

            Assert.Equal(LegalActType.uchwala, title.LegalActType);
            Assert.Equal("XII/98/2023", title.Number);
            Assert.Equal("Rady Gminy Wiązowna", title.LegislativeBodyName);
            Assert.Equal(new DateTime(2023, 2, 28), title.Date);
            Assert.Equal("w sprawie określenia zasad udzielania dotacji celowych", title.Subject);
        }

        [Fact]
        public void NoticeOfOpeningProceedingsKeepsItsWholeType()
        {
            var title = new LegalActTitleRecognitionService(null).GetLegalActRecognitionModelBasedOnAllActTypes("zawiadomienie o wszczęciu postępowania w sprawie zmiany planu miejscowego");

            Assert.Equal(LegalActType.ZawiadomienieOWszczeciuPostepowania, title.LegalActType);
        }

        [Fact]
        public void PublisherIsTheLastSignatureWithItsPosition()
        {
            var text = "§ 4. Uchwała wchodzi w życie.\nPrzewodniczący Rady Gminy\n(-) Jan Kowalski";
            // The 100 shifts the returned indices: "Przewodniczący" is at 30 in this text, so
            // StartIndex is 130, and the text has 72 characters, so the inclusive EndIndex of its
            // last character is 171. The "(-)" marker stays out of the name.
            var publisher = new PublisherRecognitionService().RecognizePublisher(text, 100, true);

            Assert.Equal("Przewodniczący Rady Gminy", publisher.Position);
            Assert.Equal("Jan", publisher.Forename);
            Assert.Equal("Kowalski", publisher.Lastname);
            Assert.Equal(100 + text.IndexOf("Przewodniczący"), publisher.StartIndex);
            Assert.Equal(100 + text.Length - 1, publisher.EndIndex);
        }

        [Fact]
        public void PublisherPositionMayStandOnTheNameLine()
        {
            // Position and name share one line, and a hyphenated surname stays whole.
            var publisher = new PublisherRecognitionService().RecognizePublisher("Zarządzenie wchodzi w życie z dniem podpisania.\nWójt Gminy Jan Nowak-Kowalski");

            Assert.Equal("Wójt Gminy", publisher.Position);
            Assert.Equal("Nowak-Kowalski", publisher.Lastname);
        }

        [Fact]
        public void TextWithoutSignatureHasNoPublisher()
        {
            // A name with no position line before it is not taken as a signature, so null comes
            // back.
            Assert.Null(new PublisherRecognitionService().RecognizePublisher("Uchwała wchodzi w życie z dniem podjęcia.\nJan Kowalski"));
        }

        [Fact]
        public void ActXmlBecomesRecognitionModel()
        {
            var model = new MagicBoxRecognitionModelConverterController(null).ConvertXmlToMagixBoxRecognitionModel(XElement.Parse(Data("akt.xml")));

            var metric = model.ElementRecognitionModels[0];
            Assert.Equal(LegalActElementType.Metric, metric.ElementType);
            // The metric's lines come back joined by \n.
            Assert.Equal("UCHWAŁA NR XII/98/2023\nRADY GMINY WIĄZOWNA\nz dnia 28 lutego 2023 r.\nw sprawie określenia zasad udzielania dotacji celowych", metric.OriginalText);
            Assert.Equal(LegalActElementType.LegalBasis, model.ElementRecognitionModels[1].ElementType);
            var content = model.ElementRecognitionModels[2];
            Assert.Equal(LegalActElementType.ActContent, content.ElementType);
            // The content's second child is a paragraph whose UnitValue is 3, with two points
            // under it.
            var paragraph = content.RecognizedElements[1];
            Assert.Equal(LegalActElementType.Paragraph, paragraph.ElementType);
            Assert.Equal("3", Child(paragraph, LegalActElementType.UnitValue).OriginalText);
            Assert.Equal(2, paragraph.RecognizedElements.Count(x => x.ElementType == LegalActElementType.Point));
            // The second list is checked by ElementGuid alone, in the order p1, p2.
            Assert.Equal(new[] { "p1", "p2" }, model.MagicBoxElementRecognitionModels.Select(x => x.ElementGuid).ToArray());
        }
    }
}

/*
 * Opens acts in the shared "Word" fixture, presses ribbon buttons by id through word.Host, and
 * checks fonts, alignment, paragraph text, dialogs and ZTP errors. doc.Paragraphs is Word's
 * 1-based collection, while word.Paragraphs() is indexed from 0. For example, the fifth paragraph
 * "§ 1. …" is doc.Paragraphs[5] but word.Paragraphs()[4]. The fixture outlives each test, so any
 * setting a test changes on word.Host, such as Answer, must be put back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WordHost;
using Xunit;

namespace WordAddInTests
{
    /// <summary>The document's formatting from its settings, and the fixes of the text (tab "Formatowanie").</summary>
    [Collection("Word")]
    public class FormattingTests
    {
        private readonly Word word;
        public FormattingTests(Word word) { this.word = word; }

        [Fact]
        public void FormattingGivesEachUnitItsFontAlignmentAndIndent()
        {
            var doc = word.OpenAct(Act.Resolution);
            // Paragraph 6 (1-based) is given a deviating font first, so the assertions below show
            // that formatting overwrites it rather than leaving it alone.
            doc.Paragraphs[6].Range.Font.Name = "Arial";
            doc.Paragraphs[6].Range.Font.Size = 9;

            word.Host.Press("btnSetFormatting");

            var unit = doc.Paragraphs[6];
            // Times New Roman at 11 points is the expected font for a unit when the settings were
            // not changed.
            Assert.Equal(("Times New Roman", 11f), (unit.Range.Font.Name, unit.Range.Font.Size));
            Assert.Equal(Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphJustify, unit.Alignment);
            // FirstLineIndent is in points; the test only requires that some clear indent was
            // applied, not an exact value.
            Assert.True(unit.FirstLineIndent > 20);
            // The act's first line, its title, is centred rather than justified like the units.
            Assert.Equal(Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter, doc.Paragraphs[1].Alignment);
            // Formatting may change appearance only; the text must stay as written.
            Assert.Equal(Act.Resolution, word.Paragraphs());
        }

        [Fact]
        public void TheSizeSavedInTheSettingsDialogIsTheOneFormattingGives()
        {
            var doc = word.OpenAct(Act.Resolution);
            // Called before the press below opens the settings dialog. On that dialog, "Rozmiar:"
            // is set to 13 and "Zapisz" is pressed.
            word.Fill("Ustawienia formatowania dokumentu", "Zapisz", ("Rozmiar:", "13"));

            word.Host.Press("btnShowFormattingForm");
            word.Host.Press("btnSetFormatting");

            // 13 and not the 11 points of the first test, so the saved size is the one formatting
            // applies.
            Assert.Equal(13f, doc.Paragraphs[6].Range.Font.Size);
        }

        [Fact]
        public void FormattingTheUnitsPutsNoBreakSpacesAfterAbbreviations()
        {
            word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Zgodnie z art. 18 ust. 2 pkt 15 ustawy określa się zasady.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.");

            word.Host.Press("btnFormatUnits");

            Assert.Equal("§ 1. Zgodnie z art.\u00A018 ust.\u00A02 pkt\u00A015 ustawy określa się zasady.", word.Paragraphs()[4]);
            // The confirmation is answered with the host's default Answer, so the change goes
            // ahead.
            Assert.Contains("testhost: Czy na pewno chcesz sformatować treści przepisów w dokumencie?", word.Host.Dialogs);
        }

        [Fact]
        public void EmptyLinesAreRemoved()
        {
            word.OpenAct("UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
                "§ 1. Uchwała określa zasady.", "", " ", "§ 2. Uchwała wchodzi w życie z dniem podjęcia.");

            word.Host.Press("btnRemoveEmptyLines");

            // Both the empty paragraph and the one holding only a space are removed; Skip(4)
            // passes over the four title lines.
            Assert.Equal(new[] { "§ 1. Uchwała określa zasady.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia." }, word.Paragraphs().Skip(4));
        }
    }

    /// <summary>The legislative-technique (ZTP) control: its fixes and its report.</summary>
    [Collection("Word")]
    public class ZtpTests
    {
        private readonly Word word;
        public ZtpTests(Word word) { this.word = word; }

        /// <summary>
        /// Two punctuation faults: "2) krzewy," ends with a comma instead of a full stop, and § 2
        /// has no full stop at all.
        /// </summary>
        private static readonly string[] Faulty =
        {
            "UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "§ 1. Ochronie podlegają:", "1) drzewa;", "2) krzewy,", "§ 2. Uchwała wchodzi w życie z dniem podjęcia",
        };

        [Fact]
        public void FixingAllPunctuationIsAskedFirst()
        {
            word.OpenAct(Faulty);
            word.Host.Press("btnShowOrHideControlPane");
            // Declines the confirmation; the finally block restores Yes so later tests in the
            // shared fixture still confirm their prompts.
            word.Host.Answer = System.Windows.Forms.DialogResult.No;
            try
            {
                // Searches the pane's control tree; Single with Visible requires exactly one shown
                // button with this caption, so a duplicate or hidden one fails the test.
                HostForm.Descendants(word.Pane("Kontrola błędów")).OfType<Button>().Single(b => b.Visible && b.Text == "Popraw wszystkie błędy interpunkcyjne").PerformClick();
            }
            finally { word.Host.Answer = System.Windows.Forms.DialogResult.Yes; }

            Assert.Equal(new[] { "testhost: Czy na pewno chcesz poprawić wszystkie błędy interpunkcyjne?" }, word.Host.Dialogs);
            Assert.Equal(Faulty, word.Paragraphs());
            // Declining leaves both faults in the error list.
            Assert.Equal(2, word.Errors().Length);
        }

        [Fact]
        public void FixingAllPunctuationWritesTheMissingFullStops()
        {
            word.OpenAct(Faulty);
            word.Host.Press("btnShowOrHideControlPane");

            HostForm.Descendants(word.Pane("Kontrola błędów")).OfType<Button>().Single(b => b.Visible && b.Text == "Popraw wszystkie błędy interpunkcyjne").PerformClick();

            // Skip(6) reaches paragraphs 7 and 8; the comma is replaced and the missing full stop
            // added.
            Assert.Equal(new[] { "2) krzewy.", "§ 2. Uchwała wchodzi w życie z dniem podjęcia." }, word.Paragraphs().Skip(6));
            Assert.Empty(word.Errors());
        }

        [Fact]
        public void TheReportIsAPdfInTheTempFolder()
        {
            var doc = word.OpenAct(Faulty);
            // Reports left in the shared temp folder by earlier runs are listed first, so Except
            // keeps only this press's report and Single requires exactly one.
            var before = Directory.GetFiles(Path.GetTempPath(), "raportZgodnoscizZTP_*.pdf");

            word.Host.Press("btnZTPReport");

            // The report's file name carries the document's Name between the fixed prefix and the
            // variable suffix.
            string report = Directory.GetFiles(Path.GetTempPath(), "raportZgodnoscizZTP_" + doc.Name + "_*.pdf").Except(before).Single();
            // The whole file is read as text only to compare its first four characters with the
            // PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(report).Substring(0, 4));
            // the PDF is then opened with the desktop's program, which Mono cannot do for a document
            Assert.Equal(new[] { "testhost: Wystąpił błąd podczas tworzenia raportu:\nOpis błędu: Access denied" }, word.Host.Dialogs);
        }
    }
}

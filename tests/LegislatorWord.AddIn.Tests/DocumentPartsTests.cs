using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace WordAddInTests
{
    /// <summary>Fields, the signature, attachments and notes put into an act from the ribbon.</summary>
    [Collection("Word")]
    public class DocumentPartsTests
    {
        private readonly Word word;
        public DocumentPartsTests(Word word) { this.word = word; }

        private static string[] Fields(Document doc) =>
            doc.ContentControls.Cast<ContentControl>().Select(c => c.Tag + ": " + c.Range.Text.Trim('\r')).ToArray();

        [Fact]
        public void AFieldFromTheMenuIsAContentControlWithItsPrompt()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[6].Range.End - 1 + "");

            word.Host.Press("btnAttribute_podstawa_prawna");

            Assert.Equal(new[] { "attr_field_podstawa_prawna_user_required: wprowadź podstawę prawną" }, Fields(doc));
            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście.wprowadź podstawę prawną", word.Paragraphs()[5]);
        }

        [Fact]
        public void TheSignatureBlockHoldsTheFunctionAndTheNameAsFields()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[8].Range.End - 1 + "");
            word.Fill("Podpis", null, ("Pełniona funkcja:", "Przewodniczący Rady Miasta"), ("Imię:", "Jan"), ("Nazwisko:", "Kowalski"));

            word.Host.Press("btnInsertSignature");

            Assert.Equal(new[] { "Przewodniczący Rady Miasta", "", "Jan  Kowalski" }, word.Paragraphs().Skip(8));
            Assert.Equal(new[]
            {
                "attr_field_podpis_user: Przewodniczący Rady Miasta", "attr_field_podpis_funkcja_user: Przewodniczący Rady Miasta",
                "attr_field_podpis_imie_user: Jan", "attr_field_podpis_nazwisko_user: Kowalski",
            }, Fields(doc));
        }

        [Fact]
        public void ATemplateOfTheActIsSavedAmongTheUsersTemplates()
        {
            word.OpenAct(Act.Resolution);
            word.Fill("Metryka szablonu", null, ("Nazwa:", "Uchwała o zieleni"));

            word.Host.Press("btnCreateTemplate");

            string template = Directory.GetFiles(Path.Combine(word.Folder, "data"), "szablon*.docx", SearchOption.AllDirectories).Single();
            var saved = new Application().Documents.Open(template);
            Assert.Contains("§ 1. Uchwała określa zasady ochrony zieleni w mieście.", saved.Content.Text);
            saved.Close();
        }

        [Fact]
        public void ANewAttachmentGetsItsHeadingAfterTheAct()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[8].Range.End - 1 + "");
            word.Fill("Dodawanie załącznika", null, ("Tytuł załącznika:", "Wykaz drzew"));

            word.Host.Press("btnNewAtt");

            Assert.Equal(new[] { "", "Załącznik nr 1 ", "do uchwały", "z dnia ", "", "WYKAZ DRZEW" }, word.Paragraphs().Skip(8));
        }

        [Fact]
        public void TheNextAttachmentGetsTheNextNumberAndBothStandInTheTree()
        {
            var doc = word.OpenAct(Act.Resolution);
            foreach (var title in new[] { "Wykaz drzew", "Wykaz krzewów" })
            {
                word.Host.Cursor(doc.Paragraphs[doc.Paragraphs.Count].Range.End - 1 + "");
                word.Fill("Dodawanie załącznika", null, ("Tytuł załącznika:", title));
                word.Host.Press("btnNewAtt");
            }

            Assert.Equal(new[] { "Załącznik nr 1 ", "Załącznik nr 2 " }, word.Paragraphs().Where(p => p.StartsWith("Załącznik")));
            Assert.Equal(new[] { "1", "  WYKAZ DRZEW", "2", "  WYKAZ KRZEWÓW" }, word.Tree().Where(n => n.Trim() == "1" || n.Trim() == "2" || n.Contains("WYKAZ")));
        }

        [Fact]
        public void AFootnoteGetsItsMarkAndClosingBracketInTheTextAndInTheNote()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[6].Range.End - 1 + "");

            word.Host.Press("btnInsertFootnote");
            word.Host.TypeText("Dz. U. z 2024 r. poz. 1.");

            Assert.Equal("§ 1. Uchwała określa zasady ochrony zieleni w mieście.) ", word.Paragraphs()[5]);
            Assert.Equal(1, doc.Footnotes.Count);
            Assert.Equal("\u0002) Dz. U. z 2024 r. poz. 1.", doc.StoryRanges[WdStoryType.wdFootnotesStory].Text.TrimEnd('\r'));
        }

        [Fact]
        public void AnEndnoteGetsItsMarkInBrackets()
        {
            var doc = word.OpenAct(Act.Resolution);
            word.Host.Cursor(doc.Paragraphs[7].Range.End - 1 + "");

            word.Host.Press("btnInsertEndnote");

            Assert.Equal("§ 2. Wykonanie uchwały powierza się Prezydentowi Miasta.[] ", word.Paragraphs()[6]);
            Assert.Equal("[\u0002] ", doc.StoryRanges[WdStoryType.wdEndnotesStory].Text.TrimEnd('\r'));
            Assert.Equal(1, doc.Endnotes.Count);
        }
    }

    /// <summary>Copies of the act in Word's format: plain, and in the government template's styles (JALTAVEL).</summary>
    [Collection("Word")]
    public class WordExportTests
    {
        private readonly Word word;
        public WordExportTests(Word word) { this.word = word; }

        private string[] ParagraphsOf(string docx)
        {
            var doc = new Microsoft.Office.Interop.Word.Application().Documents.Open(docx);
            try { return doc.Content.Text.TrimEnd('\r').Split('\r'); }
            finally { doc.Close(false); }
        }

        [Fact]
        public void TheDocxExportIsACopyOfTheText()
        {
            word.OpenAct(Act.Resolution);
            string copy = Path.Combine(word.Folder, Path.GetRandomFileName() + ".docx");
            word.Host.FileNames.Enqueue(copy);

            word.Host.Press("btnExportDOCX");

            Assert.Equal(Act.Resolution, ParagraphsOf(copy));
        }

        [Fact]
        public void TheJaltavelExportIsWrittenWhereTheUserSaid()
        {
            word.OpenAct(Act.Resolution);
            string copy = Path.Combine(word.Folder, Path.GetRandomFileName() + ".docx");
            word.Host.FileNames.Enqueue(copy);

            word.Host.Press("btnExportJALTAVEL");

            Assert.Contains("§ 1. Uchwała określa zasady ochrony zieleni w mieście.", ParagraphsOf(copy).Select(p => p.Replace('\u00A0', ' ')));
            Assert.Equal(new[] { "Save As: Save as type: File name: Save in:", "testhost: Zakończono zapisywanie dokumentu" }, word.Host.Dialogs);
        }

        [Fact]
        public void AnExportCancelledInItsDialogWritesNothing()
        {
            word.OpenAct(Act.Resolution);
            int files = Directory.GetFiles(word.Folder).Length;

            word.Host.Press("btnExportDOCX");

            Assert.Equal(files, Directory.GetFiles(word.Folder).Length);
        }
    }

    /// <summary>Without the editor (VELVENEX.UI) on the machine, what needs it ends in the add-in's own messages.</summary>
    [Collection("Word")]
    public class WithoutEditorTests
    {
        private readonly Word word;
        public WithoutEditorTests(Word word) { this.word = word; }

        [Theory]
        [InlineData("btnTechnicalXml", "testhost: Wystąpił błąd podczas tworzenia XML.")]
        [InlineData("btnDocumentMetadata", "testhost: Wystąpił błąd podczas wyświetlania metadanych dokumentu.")]
        [InlineData("btnViewPDF", "testhost: Wystapił błąd podczas generowania podglądu PDF")]
        [InlineData("btnSignDocument", "testhost: Wystąpił błąd podczas podpisywania dokumentu.")]
        public void AJobOfThePackageShowsItsMessage(string button, string message)
        {
            word.OpenAct(Act.Resolution);

            word.Host.Press(button);

            Assert.StartsWith(message, word.Host.Dialogs.Single());
            Assert.Equal(Act.Resolution, word.Paragraphs());
        }
    }
}

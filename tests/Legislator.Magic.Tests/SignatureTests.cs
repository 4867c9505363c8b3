/*
 * Checks the add-in's signing of an act saved as a ZIPX from the ribbon. The signing program's
 * windows are answered through X11 by a task started before the button press, while Press waits
 * for the signing to end. Most tests start from SignedAct, which creates an act, saves it to the
 * ZIPX typed in the save dialog and signs it with the first listed certificate. The Signer
 * fixture, shared by the class, installs that certificate and the screen first. The tests then
 * read the package back with Package, or check the ribbon's controls and the dialog texts that
 * Word recorded in Shown.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace Legislator.Magic.Tests
{
    /// <summary>
    /// The act signed, its signatures verified, listed and removed: the add-in saves the ZIPX and starts
    /// VELVENEX.ZipxSigner.UI.exe, whose windows the user answers (the certificate chosen with Enter, the result read and
    /// closed).
    /// </summary>
    public class SignatureTests : IClassFixture<Signer>
    {
        /// <summary>
        /// Pressed by SignedAct and by the test whose certificate is not chosen.
        /// </summary>
        private const string SignButton = "btnSignAndSaveAsZipx2";

        /// <summary>A new act saved as this ZIPX and signed (the first certificate of the list chosen).</summary>
        private static Word SignedAct(out string zipx)
        {
            var word = new Word();
            word.Start();
            zipx = word.File("opłaty.zipx");
            // Answers are used in the order the dialogs open: the new act's metric first, then the
            // save dialog that signing opens.
            word.AnswerMetric("15", "w sprawie opłat targowych");
            word.Press("btnCreateSimpleLegalAct2");
            word.Press("btnArticle");
            word.AnswerFile(zipx);
            // Started before the press because Press blocks until signing ends; Result then waits
            // for the task, which must have found the certificate window and pressed Enter on it.
            var chosen = Task.Run(() => X11.PressEnter("Wybierz certyfikat"));
            word.Press(SignButton);
            Assert.NotNull(chosen.Result);
            return word;
        }

        /// <summary>
        /// Signed means akt.xml holds an element whose local name is Signature, in any namespace.
        /// </summary>
        private static bool IsSigned(string zipx) =>
            XElement.Parse(Package.Text(zipx, "akt.xml")).Descendants().Any(e => e.Name.LocalName == "Signature");

        [Fact]
        public void Sign_SignsTheActsXmlInTheZipxWithItsPdf_AndHidesTheUnitButtons()
        {
            using (var word = SignedAct(out string zipx))
            {
                // The package holds the act's XML, with its root, signature and article, and
                // akt.pdf, whose first five bytes must be a PDF header.
                var act = XElement.Parse(Package.Text(zipx, "akt.xml"));
                Assert.Equal("ustawa", act.Name.LocalName);
                Assert.Contains(act.Descendants(), e => e.Name.LocalName == "Signature");
                Assert.Contains(act.Descendants(), e => e.Name.LocalName == "artykul");
                Assert.Contains("akt.pdf", Package.Entries(zipx));
                Assert.StartsWith("%PDF-", System.Text.Encoding.ASCII.GetString(Package.Bytes(zipx, "akt.pdf"), 0, 5));
                // Once signed, the article button is hidden and the verify button shown.
                Assert.False(word.Shows("Artykuł"));
                Assert.True(word.Shows("Weryfikuj podpisy"));
            }
        }

        [Fact]
        public void Verify_ShowsTheSignatureVerifiedPositively()
        {
            using (var word = SignedAct(out _))
            {
                // The task waits for the verification result window and presses Enter on it, and
                // its result carries the window's text that the assertion reads.
                var result = Task.Run(() => X11.PressEnter("Wynik weryfikacji podpisu"));

                word.Press("btnVerifyZipxOnUnitsTab");

                Assert.NotNull(result.Result);
                Assert.Contains("Pozytywnie zweryfikowany", result.Result);
            }
        }

        [Fact]
        public void ShowSignatures_ListsTheActsSignature()
        {
            using (var word = SignedAct(out _))
            {
                // Each signature in the list appears as a title numbered like " 1) ", so exactly
                // one such title and none numbered 2 means one signature.
                var list = Task.Run(() => X11.Close("Lista podpisów"));

                word.Press("btnShowSignaturesZipxOnUnitsTab");

                Assert.NotNull(list.Result);
                Assert.Single(list.Result, title => title.StartsWith(" 1) "));
                Assert.DoesNotContain(list.Result, title => title.StartsWith(" 2) "));
            }
        }

        [Fact]
        public void RemoveSignatures_Confirmed_LeavesTheActUnsignedAndEditable()
        {
            using (var word = SignedAct(out string zipx))
            {
                // Queued before the press, so the confirmation that the press opens is answered
                // Yes.
                word.AnswerButton("Yes");

                word.Press("btnRemoveSignaturesZipxOnUnitsTab");

                // The confirmation is the last dialog recorded, so none followed the removal.
                Assert.Equal("Czy chcesz na pewno chcesz usunąć wszystkie podpisy?", word.Shown.Last());
                Assert.False(IsSigned(zipx));
                Assert.True(word.Shows("Artykuł"));
                Assert.False(word.Shows("Weryfikuj podpisy"));
            }
        }

        [Fact]
        public void Sign_CertificateNotChosen_BlocksTheActAgainInItsOwnFile()
        {
            // Builds the act without SignedAct: it is saved as a ZIPX unsigned and then blocked
            // before the signing is tried.
            using (var word = new Word())
            {
                word.Start();
                string zipx = word.File("opłaty.zipx");
                word.AnswerMetric("15", "w sprawie opłat targowych");
                word.Press("btnCreateSimpleLegalAct2");
                word.Press("btnArticle");
                word.AnswerFile(zipx);
                word.Press("btnSaveAsZipx2");
                // The next question that opens is answered Yes.
                word.AnswerButton("Yes");
                word.Press("btnBlockDocument");
                string blocked = null;
                // Kept so that the document active after the failed signing can be compared with
                // it.
                word.Do(() => blocked = word.App.ActiveDocument.FullName);
                // The signer says it did not sign and ends with a failure.
                var closed = Task.Run(() => X11.Close("Wybierz certyfikat") == null ? null : X11.PressEnter("Legislator (x64)"));

                // The task closes the certificate window without choosing, then presses Enter on
                // the Legislator (x64) window; it gives null if the certificate window was not
                // found.
                word.Press(SignButton);

                Assert.NotNull(closed.Result);
                // Shown holds every dialog text in order, so the failure message is looked for
                // anywhere in it.
                Assert.Contains("Operacja podpisu nie powiodła się!", word.Shown);
                string reopened = null;
                word.Do(() => reopened = word.App.ActiveDocument.FullName);
                // After the failure the active document is the blocked file again, under the same
                // full name.
                Assert.Equal(blocked, reopened);
            }
        }

        [Fact]
        public void RemoveSignatures_Declined_KeepsTheSignature()
        {
            using (var word = SignedAct(out string zipx))
            {
                // Answered No, the confirmation leaves the package signed and the verify button
                // shown.
                word.AnswerButton("No");

                word.Press("btnRemoveSignaturesZipxOnUnitsTab");

                Assert.True(IsSigned(zipx));
                Assert.True(word.Shows("Weryfikuj podpisy"));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Legislator.SpellCheck;
using Xunit;

namespace SpellCheckTests
{
    /// <summary>The editor's spell check on the Polish dictionary the controller lays out.</summary>
    public class SpellCheckTests : IDisposable
    {
        private readonly string data = Path.Combine(Path.GetTempPath(), "spellcheck-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> dialogs = new List<string>();

        /// <summary>The controller keeps its files in LocalApplicationData, pointed here at a folder of the test.</summary>
        public SpellCheckTests()
        {
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        }

        public void Dispose() => Directory.Delete(data, true);

        private string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator", "SpellCheck");

        private static SpellCheckerController NewController() => new SpellCheckerController();

        /// <summary>Runs the editor's spell check on the text, accepting what each dialog proposes; returns the text after.</summary>
        private string Check(SpellCheckerController controller, string text)
        {
            using (var form = new Form())
            using (var editor = new RichEditControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(editor);
                form.Show();
                editor.Text = text;
                controller.SetSpellChecker(editor);
                // Each dialog is answered by its own loop once it is shown and idle (Mono raises Application.Idle on every
                // thread; a timer started on a thread without a window ticks on the thread of the next window activated).
                var answered = new HashSet<Form>();
                EventHandler answer = (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && !f.InvokeRequired && f.Visible && f.Modal && answered.Add(f)).ToList())
                        dialog.BeginInvoke((Action)(() =>
                        {
                            var message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) as string;
                            dialogs.Add(message ?? string.Join(" ", dialog.Controls.OfType<TextBox>().Select(b => b.Text)));
                            (dialog.AcceptButton as Button ?? dialog.Controls.OfType<Button>().First()).PerformClick();
                        }));
                };
                Application.Idle += answer;
                editor.CreateCommand(RichEditCommandId.CheckSpelling).Execute();
                Application.Idle -= answer;
                return editor.Text;
            }
        }

        [Fact]
        public void MisspelledWordIsReplacedBySuggestion()
        {
            string text = Check(NewController(), "Rada gminy uchwalla statut");
            Assert.Equal(new[] { "uchwala" }, dialogs);
            Assert.Equal("Rada gminy uchwala statut", text.Trim());
        }

        [Fact]
        public void InflectedWordsOfTheDictionaryPass()
        {
            Check(NewController(), "Rada gminy uchwala zmiany w statucie");
            Assert.Equal(new[] { "Sprawdzanie pisowni zakończone." }, dialogs);
        }

        [Fact]
        public void WordsOfTheUserDictionaryPass()
        {
            NewController();
            string custom = Path.Combine(Folder, "CustomPolish.dic");
            Assert.Equal(string.Empty, File.ReadAllText(custom).Trim('\uFEFF'));
            File.WriteAllText(custom, "Legislator\n");
            Check(NewController(), "Edytor Legislator");
            Assert.Equal(new[] { "Sprawdzanie pisowni zakończone." }, dialogs);
        }

        [Fact]
        public void DictionaryFilesOnDiskAreKept()
        {
            NewController();
            Assert.True(new FileInfo(Path.Combine(Folder, "pl_PL.dic")).Length > 100000);
            File.WriteAllText(Path.Combine(Folder, "pl_PL.dic"), "1\nzielni\n");
            Check(NewController(), "zielni");
            Assert.Equal(new[] { "Sprawdzanie pisowni zakończone." }, dialogs);
        }
    }
}

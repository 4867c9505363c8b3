using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Legislator.Magic.Tests
{
    /// <summary>
    /// A user of the add-in: a profile of their own (LocalApplicationData in a new folder, with the suite's configuration
    /// naming the installed programs and the institution's legislative bodies, and showing the panes; TEMP of the programs
    /// that Word starts in a new folder too) and Word (WordHost.exe, started in this process with the add-in as from its
    /// command line). Either Word presses the buttons of its command line and ends (Run), or its window stays open and the
    /// user presses ribbon buttons and clicks the panes (Start, Press, Click, Close). The dialogs that open are answered in
    /// turn by the answers given, as the user would; what they said is kept.
    /// </summary>
    internal sealed class Word : IDisposable
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(Word).Assembly.Location);

        /// <summary>The user's own configuration folder for the test run (XDG_CONFIG_HOME: Word's templates, Mono's certificate stores).</summary>
        public static readonly string Profile = Path.Combine(Path.GetTempPath(), "magic-profile-" + Guid.NewGuid().ToString("N"));

        public readonly string Root = Path.Combine(Path.GetTempPath(), "magic-" + Guid.NewGuid().ToString("N"));
        public string LocalAppData => Path.Combine(Root, "local");
        public string Documents => Path.Combine(Root, "documents");
        public string Legislator => Path.Combine(LocalAppData, "Legislator");
        public string Temp => Path.Combine(Root, "temp");

        /// <summary>The texts of the message boxes and the titles of the other dialogs that were shown, in order.</summary>
        public readonly List<string> Shown = new List<string>();

        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Word's thread: one for every Word of the test run, as Mono's WinForms posts the continuations of the add-in's
        /// awaits to the thread of the first window of the process.
        /// </summary>
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> thread = Started();
        private System.Threading.Tasks.Task word;
        private Form window;
        /// <summary>A Word that did not finish, and why: while it holds the thread, the Words after it fail at once.</summary>
        private static System.Threading.Tasks.Task held;
        private static TimeoutException stuck;
        private int exitCode;
        private StringWriter output;
        private TextWriter console, error;

        public Word()
        {
            foreach (var folder in new[] { Legislator, Documents, Temp })
                Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", LocalAppData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Profile);
            Environment.SetEnvironmentVariable("TMPDIR", Temp);
            System.IO.File.WriteAllText(Path.Combine(Legislator, "Legislator.Data.conf"),
                "<Register ApplicationPath=\"" + Bin + "\"><LegislativeBodies>" +
                "<LegislativeBody Name=\"Minister Finansów\" NameGenetive=\"Ministra Finansów\" IsBelongToUs=\"true\" IsDefault=\"true\" />" +
                "</LegislativeBodies><EditorSettings><StructurePaneVisibility>true</StructurePaneVisibility>" +
                "<AllStylesPaneVisibility>true</AllStylesPaneVisibility></EditorSettings></Register>");
        }

        public string File(params string[] parts) => System.IO.Path.Combine(new[] { Documents }.Concat(parts).ToArray());

        /// <summary>The next dialog that opens gets this answer.</summary>
        public Word Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        /// <summary>The next dialog is a file dialog: the path is typed as the file's name and the dialog confirmed.</summary>
        public Word AnswerFile(string path) => Answer(f =>
        {
            f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        });

        /// <summary>The next dialog (a question) is answered with its button of this text.</summary>
        public Word AnswerButton(string text) => Answer(f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick());

        /// <summary>The next dialog is the metric of a new act, filled in and confirmed.</summary>
        public Word AnswerMetric(string number, string subject) => Answer(f =>
        {
            var metric = (Legislator.Magic.WordAddin.Forms.MarkDialogForm)f;
            metric.DocumentNumber = number;
            metric.DocumentAuthorName = "Ministra Finansów";
            metric.RegulationSubject = subject;
            metric.AcceptButton.PerformClick();
        });

        /// <summary>What Word wrote to its console.</summary>
        public string Output => output?.ToString();

        /// <summary>Starts Word with the add-in and the arguments of its command line (--open, --press, --save) and returns its exit code once it ends.</summary>
        public int Run(params string[] args)
        {
            Begin(args);
            Pump(() => word.IsCompleted);
            End();
            return exitCode;
        }

        /// <summary>Starts Word with its window open (on a document when one is given).</summary>
        public void Start(string document = null)
        {
            Begin(document == null ? new string[0] : new[] { "--open", document });
            Pump(() => (window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "HostForm" && f.Visible)) != null);
        }

        /// <summary>Presses a ribbon control of the window.</summary>
        public void Press(string id) => Do(() => window.GetType().GetMethod("Press", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { id }));

        /// <summary>Clicks the button of this text in a pane of the window.</summary>
        public void Click(string text) => Do(() => Controls(window).OfType<Button>().First(b => b.Visible && b.Text == text).PerformClick());

        /// <summary>Brings forward the tab of this text in a pane of the window.</summary>
        public void Tab(string text) => Do(() => { var page = Controls(window).OfType<TabPage>().First(p => p.Text == text); ((TabControl)page.Parent).SelectedTab = page; });

        /// <summary>Word itself, as the window shows it (its documents and where the cursor stands).</summary>
        public Microsoft.Office.Interop.Word.Application App => (Microsoft.Office.Interop.Word.Application)window.GetType().GetField("App", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);

        /// <summary>The text of the document as the window shows it.</summary>
        public string Text
        {
            get
            {
                string text = null;
                Do(() => text = Controls(window).OfType<TextBox>().First(t => t.Multiline && t.ReadOnly).Text);
                return text;
            }
        }

        /// <summary>Waits (answering the dialogs that open) until the condition, looked at on Word's thread, holds.</summary>
        public void WaitUntil(Func<bool> condition)
        {
            Pump(() => (bool)window.Invoke(condition));
        }

        /// <summary>Whether the ribbon shows the control of this label (once its tab is brought forward).</summary>
        public bool Shows(string label)
        {
            bool shown = false;
            Do(() =>
            {
                foreach (var control in Controls(window).Where(c => c.Text == label && !(c is Form)))
                {
                    for (var parent = control.Parent; parent != null; parent = parent.Parent)
                        if (parent is TabPage page && page.Parent is TabControl tabs)
                            tabs.SelectedTab = page;
                    shown |= control.Visible;
                }
            });
            return shown;
        }

        /// <summary>The user closes every document (Word stays open).</summary>
        public void CloseDocuments() => Do(() =>
        {
            foreach (Microsoft.Office.Interop.Word.Document document in App.Documents)
                document.Close(false);
        });

        /// <summary>The controls of the window's panes.</summary>
        public T Pane<T>() where T : Control
        {
            T pane = null;
            Do(() => pane = Controls(window).OfType<T>().FirstOrDefault());
            return pane;
        }

        public void Close()
        {
            window.BeginInvoke(new Action(window.Close));
            Pump(() => word.IsCompleted);
            End();
        }

        /// <summary>Does the action on Word's thread and answers the dialogs it opens until it is done.</summary>
        public void Do(Action action)
        {
            Exception failed = null;
            var done = window.BeginInvoke(new Action(() => { try { action(); } catch (Exception e) { failed = e; } }));
            Pump(() => done.IsCompleted);
            window.EndInvoke(done);
            if (failed != null)
                throw new InvalidOperationException("Word: " + (failed.InnerException ?? failed).Message, failed);
        }

        private static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        private void Begin(string[] args)
        {
            // Word starts anew: the add-in's VSTO globals hold one add-in per start.
            var globals = typeof(WordAddin.Ribbon).Assembly.GetType("Legislator.Magic.WordAddin.Globals");
            foreach (var field in globals.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                field.SetValue(null, null);

            var host = Assembly.LoadFrom(System.IO.Path.Combine(Bin, "WordHost.exe"));
            output = new StringWriter();
            console = Console.Out;
            error = Console.Error;
            Console.SetOut(output);
            Console.SetError(output);
            var arguments = new[] { "--addin", System.IO.Path.Combine(Bin, "Legislator.Magic.WordAddin.dll") }.Concat(args).ToArray();
            var ended = new System.Threading.Tasks.TaskCompletionSource<bool>();
            word = ended.Task;
            thread.Add(() => { try { exitCode = (int)host.EntryPoint.Invoke(null, new object[] { arguments }); } finally { ended.SetResult(true); } });
        }

        private static System.Collections.Concurrent.BlockingCollection<Action> Started()
        {
            var starts = new System.Collections.Concurrent.BlockingCollection<Action>();
            var runner = new Thread(() => { foreach (var start in starts.GetConsumingEnumerable()) start(); }) { IsBackground = true };
            runner.SetApartmentState(ApartmentState.STA);
            runner.Start();
            return starts;
        }

        private void End()
        {
            Console.SetOut(console);
            Console.SetError(error);
        }

        /// <summary>Answers the dialogs that open (each once it has been open for a round) until the condition holds.</summary>
        private void Pump(Func<bool> until)
        {
            var seen = new List<Form>();
            var answered = new HashSet<Form>();
            var deadline = DateTime.Now.AddMinutes(2);
            if (held != null && held != word && !held.IsCompleted)
                throw new TimeoutException("Word's thread is held by a Word of an earlier test: " + stuck.Message, stuck);
            while (!until())
            {
                if (DateTime.Now > deadline)
                {
                    var stuck = new TimeoutException("Word did not finish; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)) +
                        "; on the screen: " + string.Join(", ", X11.Titles().Distinct()));
                    // The programs started on the test's files (a signer whose window was left open) are ended, so that
                    // Word's thread, which waits for them, goes on and the next tests do not wait behind it.
                    foreach (var process in System.IO.Directory.GetDirectories("/proc").Where(d => d.Skip(6).All(char.IsDigit)))
                        try { if (System.IO.File.ReadAllText(process + "/cmdline").Contains(Root)) System.Diagnostics.Process.GetProcessById(int.Parse(process.Substring(6))).Kill(); }
                        catch (Exception) { }
                    held = word;
                    throw Word.stuck = stuck;
                }
                Thread.Sleep(100);
                List<Form> open;
                try { open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList(); }
                catch (InvalidOperationException) { continue; } // Word's thread opened or closed a window meanwhile

                foreach (var dialog in open.Where(seen.Contains).ToList())
                {
                    answered.Add(dialog);
                    var answer = answers.Count > 0 ? answers.Dequeue() : (d => d.Close());
                    dialog.BeginInvoke(new Action(() =>
                    {
                        var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) as string;
                        Shown.Add(text ?? dialog.Text);
                        answer(dialog);
                    }));
                }
                seen = open;
            }
        }

        public void Dispose()
        {
            if (word != null && !word.IsCompleted && window != null && held != word)
                Close();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}

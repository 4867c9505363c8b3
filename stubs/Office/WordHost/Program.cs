// Stand-in for Word as the host of an add-in (WordHost.exe). Word is not rebuilt: this opens or creates a
// document in the Word stand-in, loads an add-in the way VSTO does, shows its ribbon beside the document's
// text and calls the add-in's callbacks as Word would.
//   WordHost.exe --addin bin/X.dll [--open a.docx] [--press buttonId | --cursor pos | --type text | --key code | --word save|close]...
//                [--file path]... [--save out.docx] [--print] [--answer yes|no|cancel]
// With steps, --save or --print it runs without showing the window: in order it presses the buttons, puts the
// cursor at a character position (or "end"), types text at the cursor, presses keys as the add-in's key-binding
// template would (its macros call the add-in's CallKey(code) over COM) and gives Word's own Save and Close of the
// active document; then it prints the active document's paragraphs (--print), saves it as --save says and exits
// (0 when every step ran, 1 when one failed or was not found, 2 on a bad start). The dialogs the add-in opens on
// the way are printed and answered as --answer says (yes, the default, takes OK/Yes; no; cancel); file dialogs get
// the --file paths in turn (none left: cancelled).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LegislatorWord.AddIn.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GALRIZO.BestiaPlugin.Tests")]

namespace WordHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string addin = null, open = null, save = null, answer = "yes";
            bool print = false;
            var press = new List<(string Kind, string Value)>();
            var files = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("Brak wartości po " + args[i]);
                switch (args[i])
                {
                    case "--addin": addin = Next(); break;
                    case "--open": open = Next(); break;
                    case "--press": press.Add(("press", Next())); break;
                    case "--cursor": press.Add(("cursor", Next())); break;
                    case "--type": press.Add(("type", Next())); break;
                    case "--key": press.Add(("key", Next())); break;
                    case "--word": press.Add(("word", Next())); break;
                    case "--file": files.Add(Next()); break;
                    case "--save": save = Next(); break;
                    case "--answer": answer = Next(); break;
                    case "--print": print = true; break;
                    default:
                        Console.Error.WriteLine("użycie: WordHost.exe --addin X.dll [--open a.docx] [--press id | --cursor poz | --type tekst | --key kod | --word save|close]... [--file ścieżka]... [--save out.docx] [--print] [--answer yes|no|cancel]");
                        return 2;
                }
            }
            Application.EnableVisualStyles();
            var host = new HostForm();
            foreach (string file in files) host.FileNames.Enqueue(Path.GetFullPath(file));
            if (press.Count > 0 || save != null || print)
                host.AnswerDialogs(answer == "no" ? DialogResult.No : answer == "cancel" ? DialogResult.Cancel : DialogResult.Yes);
            try
            {
                if (addin != null) host.LoadAddIn(Path.GetFullPath(addin));
                host.OpenDocument(open == null ? null : Path.GetFullPath(open));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Nie można uruchomić dodatku: " + Inner(e));
                return 2;
            }
            if (press.Count == 0 && save == null && !print)
            {
                // Mono ends the loop by a message to its main window: one destroyed while a dialog's loop ran (a message
                // that the add-in shows as Word closes) takes none, and the loop would wait forever. Once the loop is idle
                // with the window gone, a hidden window of this thread takes its place and the loop is ended through it.
                var context = new ApplicationContext(host);
                var thread = System.Threading.Thread.CurrentThread;
                Form hidden = null;
                EventHandler gone = (s, e) =>
                {
                    if (System.Threading.Thread.CurrentThread != thread || !host.IsDisposed)
                        return;
                    if (hidden == null)
                    {
                        hidden = new Form();
                        _ = hidden.Handle;
                        context.MainForm = hidden;
                    }
                    context.ExitThread();
                };
                Application.Idle += gone;
                Application.Run(context);
                Application.Idle -= gone;
                if (hidden != null)
                {
                    context.MainForm = null;
                    hidden.Dispose();
                }
                host.ShutdownAddIn();
                return 0;
            }
            int rc = 0;
            foreach (var (kind, id) in press)
            {
                try
                {
                    if (kind == "cursor") host.Cursor(id);
                    else if (kind == "type") host.TypeText(id);
                    else if (kind == "key") host.Key(int.Parse(id));
                    else if (kind == "word") host.WordCommand(id);
                    else if (!host.Press(id)) { Console.Error.WriteLine((host.Shown(id) == false ? "Przycisk niedostępny: " : "Nie ma przycisku: ") + id); rc = 1; continue; }
                    Console.WriteLine((kind == "press" ? "naciśnięto: " : kind + ": ") + id);
                }
                catch (Exception e) { Console.Error.WriteLine("Krok " + kind + " " + id + ": " + Inner(e)); rc = 1; }
            }
            if (print && host.App.Documents.Count > 0)
                foreach (string paragraph in host.App.ActiveDocument.Content.Text.TrimEnd('\r').Split('\r'))
                    Console.WriteLine("akapit: " + paragraph);
            if (save != null && host.App.Documents.Count > 0)
            {
                host.App.ActiveDocument.SaveAs2(Path.GetFullPath(save));
                Console.WriteLine("zapisano: " + Path.GetFullPath(save));
            }
            host.ShutdownAddIn();
            return rc;
        }

        internal static string Inner(Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return e.GetType().Name + ": " + e.Message;
        }
    }
}

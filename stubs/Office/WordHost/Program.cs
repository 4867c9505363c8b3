// Stand-in for Word as the host of an add-in (WordHost.exe). Word is not rebuilt: this opens or creates a
// document in the Word stand-in, loads an add-in the way VSTO does, shows its ribbon beside the document's
// text and calls the add-in's callbacks as Word would.
//   WordHost.exe --addin bin/X.dll [--open a.docx] [--press buttonId]... [--save out.docx]
// With --press or --save it runs without showing the window: it presses the buttons in order, saves the
// active document and exits (0 when every press ran, 1 when one failed or was not found, 2 on a bad start).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace WordHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string addin = null, open = null, save = null;
            var press = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("Brak wartości po " + args[i]);
                switch (args[i])
                {
                    case "--addin": addin = Next(); break;
                    case "--open": open = Next(); break;
                    case "--press": press.Add(Next()); break;
                    case "--save": save = Next(); break;
                    default:
                        Console.Error.WriteLine("użycie: WordHost.exe --addin X.dll [--open a.docx] [--press id]... [--save out.docx]");
                        return 2;
                }
            }
            Application.EnableVisualStyles();
            var host = new HostForm();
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
            if (press.Count == 0 && save == null)
            {
                Application.Run(host);
                host.ShutdownAddIn();
                return 0;
            }
            int rc = 0;
            foreach (var id in press)
            {
                try
                {
                    if (!host.Press(id)) { Console.Error.WriteLine("Nie ma przycisku: " + id); rc = 1; }
                    else Console.WriteLine("naciśnięto: " + id);
                }
                catch (Exception e) { Console.Error.WriteLine("Przycisk " + id + ": " + Inner(e)); rc = 1; }
            }
            if (save != null)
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

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using VELVENEX.UI.CommandLine.Model;
using VELVENEX.UI.CommandLine.PrivateModel;
using VELVENEX.UI.CommandLine.Utils;

namespace VELVENEX.UI.CommandLine
{
    /// <summary>
    /// Builds instruction files for the Legislator editor; the PDF and HTML exports can instead run
    /// in-process by loading the editor's libraries from LegislatorDirectory.
    /// </summary>
    public class CommandLineFileController : IDisposable, ICommandLineFileController
    {
        /// <summary>
        /// Created lazily by the first offline export and then reused, so the editor libraries are
        /// loaded into this AppDomain only once per controller.
        /// </summary>
        private Invoker _Invoker = null;
        private const string DEFAULT_DIRECTORY_NAME = "VELVENEX";
        /// <summary>
        /// Fallback output folder for offline exports when no preferred path is given, e.g.
        /// %TEMP%\VELVENEX\&lt;generated id&gt;.pdf.
        /// </summary>
        private string DEFAULT_TEMP_DIRECTORY = Path.Combine(Path.GetTempPath(), DEFAULT_DIRECTORY_NAME);

        public string LegislatorDirectory { get; private set; }

        private CommandLineFileController()
        {

        }

        public CommandLineFileController(string legislatorDirectory)
            : this()
        {
            LegislatorDirectory = legislatorDirectory;
        }

        /// <summary>
        /// Tworzy obiekt ICommandLineFile
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateCommandLineFile()
        {
            return new CommandLineFile();
        }

        /// <summary>
        /// Łącza w jeden obiekt ICommandLineFile dwa inne
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public ICommandLineFile MergeCommandLineFiles(ICommandLineFile x, ICommandLineFile y)
        {
            // When either argument is null, x comes back unchanged, even if it is the null one and
            // y is not.
            if (x != null && y != null)
            {
                // Both objects must be CommandLineFile instances; any other ICommandLineFile
                // implementation gives null here and the next line then throws.
                var cmX = x as CommandLineFile;
                var cmY = y as CommandLineFile;

                // The single ExistingFilePath of x is moved into FilesToOpen and cleared, so the
                // merged object lists every file only in FilesToOpen.
                if (!string.IsNullOrEmpty(cmX.ExistingFilePath))
                {
                    cmX.FilesToOpen.Add(cmX.ExistingFilePath);
                    cmX.ExistingFilePath = null;
                }

                // The ExistingFilePath of y is copied but left set on y; y itself is never
                // changed.
                if (!string.IsNullOrEmpty(cmY.ExistingFilePath))
                {
                    cmX.FilesToOpen.Add(cmY.ExistingFilePath);
                }

                if (cmY.FilesToOpen.Count > 0)
                {
                    // Order in FilesToOpen: x's existing file, then x's earlier list, y's existing
                    // file, then y's list. Duplicates are kept.
                    cmX.FilesToOpen.AddRange(cmY.FilesToOpen);
                }

                // x is changed in place and returned, so the caller's x reference sees the merged
                // state.
                return cmX;
            }
            return x;
        }

        /// <summary>
        /// Odczytuje XML do obiektu ICommandLineFile
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <returns></returns>
        public ICommandLineFile GetCommandLineFile(string xmlFilePath)
        {
            // A missing or blank path gives null rather than an exception; a file that is not
            // well-formed XML still throws from XElement.Load.
            if (!string.IsNullOrWhiteSpace(xmlFilePath)
                && File.Exists(xmlFilePath))
            {
                return new CommandLineFile(XElement.Load(xmlFilePath));
            }
            return null;
        }

        /// <summary>
        /// Zapisuje do XML obiekt ICommandLineFile
        /// </summary>
        /// <param name="commandLineFile"></param>
        public void SaveCommandLineFile(ICommandLineFile commandLineFile, string filePath)
        {
            SaveCommandLineFile(commandLineFile, filePath, false);
        }

        /// <summary>
        /// Zapisuje do XML obiekt ICommandLineFile
        /// </summary>
        /// <param name="commandLineFile"></param>
        public void SaveCommandLineFile(ICommandLineFile commandLineFile, string filePath, bool close)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new Exception("Nie wskazano ścieżki pliku ICommandLineFile!");
            }

            // The extension check ignores case and the dot, so "a.XML" passes while "a.xml.bak" or
            // a path with no extension throws.
            if (Path.GetExtension(filePath).ToLower().Replace(".", string.Empty) != "xml")
            {
                throw new Exception("Plik ICommandLineFile musi mieć rozszerzenie 'xml'!");
            }

            var cm = commandLineFile as CommandLineFile;

            // Objects that are not CommandLineFile are skipped without writing any file, even
            // after the path checks passed.
            if (cm != null)
            {
                // Closing stamps ClosingDate and IsClosed but leaves ModifiedDate as it was; a
                // normal save stamps only ModifiedDate.
                if (close)
                {
                    cm.ClosingDate = DateTime.Now;
                    cm.IsClosed = true;
                }
                else
                {
                    cm.ModifiedDate = DateTime.Now;
                }
                cm.GetXml().Save(filePath);
            }
        }

        /// <summary>
        /// Zwraca XML dla danego obiektu ICommandLineFile
        /// </summary>
        /// <param name="commandLineFile"></param>
        /// <returns></returns>
        public XElement GetXml(ICommandLineFile commandLineFile)
        {
            // Returns null for null or for any other ICommandLineFile implementation.
            var cm = commandLineFile as CommandLineFile;

            if (cm != null)
            {
                return cm.GetXml();
            }

            return null;
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewFile(string prefferedFilePath)
        {
            return new CommandLineFile() { CreateNewFile = true, PrefferedFilePath = prefferedFilePath };
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewMagicFile(string prefferedFilePath)
        {
            return new CommandLineFile() { CreateNewMagicFile = true, PrefferedFilePath = prefferedFilePath };
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewAmendmentFile(string prefferedFilePath)
        {
            return new CommandLineFile() { CreateNewAmendmentFile = true, PrefferedFilePath = prefferedFilePath };
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewConsolidationFile(string prefferedFilePath)
        {
            return new CommandLineFile() { CreateNewConsolidationFile = true, PrefferedFilePath = prefferedFilePath };
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewAmendmentFileWithTrackingChangesMode(string prefferedFilePath)
        {
            return new CommandLineFile() { CreateNewAmendmentFileWithTrackingChangesMode = true, PrefferedFilePath = prefferedFilePath };
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewTechnicalAmandmentFile(string prefferedFilePath)
        {
            return new CommandLineFile() { CreateNewTechnicalAmandmentFile = true, PrefferedFilePath = prefferedFilePath };
        }

        /// <summary>
        /// Tworzy nowy plik w edytorze Legislator na podstawie istniejącego pliku
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateNewFileBasedOnExisting(string existingFilePath, string prefferedFilePath)
        {
            // Existence is checked now, when the instruction is built, not when the editor runs
            // it; the file may be gone by then.
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile()
            {
                CreateNewFileBasedOnExisting = true,
                PrefferedFilePath = prefferedFilePath,
                ExistingFilePath = existingFilePath
            };
        }

        /// <summary>
        /// Konwertuje plik Docx do formatu Legislator Magic
        /// </summary>
        /// <param name="existingFilePath"></param>
        /// <param name="prefferedFilePath"></param>
        /// <returns></returns>
        public ICommandLineFile ConvertToLegislatorMagicFile(string existingFilePath, string prefferedFilePath)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile()
            {
                ConvertToLegislatorMagicFile = true,
                PrefferedFilePath = prefferedFilePath,
                ExistingFilePath = existingFilePath
            };
        }

        /// <summary>
        /// Otwiera dany plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile OpenFile(string existingFilePath)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile()
            {
                OpenFile = true,
                ExistingFilePath = existingFilePath,
            };
        }

        /// <summary>
        /// Otwiera dany plik w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile OpenFiles(params string[] files)
        {
            // An empty array is reported as ArgumentNullException, the same as null.
            if (files == null || files.Length == 0)
            {
                throw new ArgumentNullException("files");
            }

            // Every path is checked before any is added, so one missing file rejects the whole
            // call.
            foreach (var file in files)
            {
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException("Nie znaleziono pliku!", file);
                }
            }

            // The files go into FilesToOpen, and ExistingFilePath stays unset, unlike OpenFile.
            var cm = new CommandLineFile() { OpenFile = true };
            cm.FilesToOpen.AddRange(files);

            return cm;
        }

        /// <summary>
        /// Otwiera moduł generowania projektów MINERO w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile OpenMineroWizard()
        {
            return new CommandLineFile() { OpenMineroWizard = true };
        }

        /// <summary>
        /// Otwiera moduł zarządzania SOLLALOR w edytorze Legislator
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile OpenSollalorManager()
        {
            return new CommandLineFile() { OpenSollalorManager = true };
        }

        /// <summary>
        /// Publikuje plik w SOLLALOR
        /// </summary>
        /// <param name="existingFilePath"></param>
        /// <returns></returns>
        public ICommandLineFile PublishInSollalor(string existingFilePath)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile() { PublishInSollalor = true, ExistingFilePath = existingFilePath };
        }

        /// <summary>
        /// Podpisuje plik w Legislatorze
        /// </summary>
        /// <param name="existingFilePath"></param>
        /// <returns></returns>
        public ICommandLineFile SignDocument(string existingFilePath)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile() { SignDocument = true, ExistingFilePath = existingFilePath };
        }

        /// <summary>
        /// Blokuje plik w Legislatorze
        /// </summary>
        /// <param name="existingFilePath"></param>
        /// <returns></returns>
        public ICommandLineFile BlockDocument(string existingFilePath)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile() { BlockDocument = true, ExistingFilePath = existingFilePath };
        }

        /// <summary>
        /// Tworzy plik PDF i jeśli parametr showFile jest ustawiony na wartośc prawda to otwiera dany plik w domyślnej przeglądarcze PDF.
        /// </summary>
        /// <param name="prefferedFilePath">Ścieżka pliku do zapisu, w przypadku braku ścieżki stworzony zostanie w pamięci tymczasowej użytkownika i wyświetlony ze względu na ustawienie showFile.</param>
        /// <param name="usingLegislatorApplication">Polecenia mogą być wykonywane przez aplikację Legislator lub przez bibliotekę CommandLine "offline".</param>
        /// <returns></returns>
        public ICommandLineFile CreatePdf(string existingFilePath, string prefferedFilePath, bool showFile, bool usingLegislatorApplication)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            // With the editor, only the instruction is returned and nothing is written. Without
            // it, the export runs in this process and the returned object records the actual
            // output path.
            if (usingLegislatorApplication)
            {
                return new CommandLineFile() { CreatePdf = true, ShowFile = showFile, ExistingFilePath = existingFilePath, PrefferedFilePath = prefferedFilePath };
            }
            else
            {
                if (_Invoker == null)
                {
                    _Invoker = new Invoker(this.LegislatorDirectory);
                }

                // A blank preferred path gives a fresh file in the temp folder, which is created
                // here if it does not exist yet.
                var outFileName = !string.IsNullOrWhiteSpace(prefferedFilePath)
                    ? prefferedFilePath
                    : Path.Combine(DEFAULT_TEMP_DIRECTORY, StringEx.GenerateId(string.Empty) + ".pdf");
                if (string.IsNullOrWhiteSpace(prefferedFilePath))
                {
                    Directory.CreateDirectory(DEFAULT_TEMP_DIRECTORY);
                }

                // The document is opened through the editor's own libraries, called by name
                // through reflection; the returned object must be IDisposable or this cast throws.
                using (var content = (IDisposable)_Invoker.InvokeMethod("Solmeren.Zipx", "ZipxController", true, "Open", existingFilePath))
                {
                    // A blocked document may carry a ready-made PDF. It is written as stored, and
                    // the document is rendered only when none is stored.
                    if (_Invoker.GetPropertyValue<bool>(content, "IsBlocked"))
                    {

                        var pdf = _Invoker.InvokeMethod(content, "GetPdf");
                        if (pdf != null)
                        {
                            File.WriteAllBytes(outFileName, (byte[])pdf);
                        }
                        else
                        {
                            _Invoker.InvokeMethod("VELVENEX.Export", "ControllerLegislator", true, "CreatePdfFile", content, outFileName);
                        }
                    }
                    else
                    {
                        _Invoker.InvokeMethod("VELVENEX.Export", "ControllerLegislator", true, "CreatePdfFile", content, outFileName);
                    }

                    // Success is judged by the output file being present. If it is missing the
                    // method returns null instead of throwing.
                    if (File.Exists(outFileName))
                    {
                        // Process.Start hands the file to the shell, so the viewer is whatever
                        // program is associated with .pdf.
                        if (showFile) { Process.Start(outFileName); }
                        return new CommandLineFile() { CreatePdf = true, ShowFile = showFile, ExistingFilePath = existingFilePath, PrefferedFilePath = outFileName };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tworzy plik HTML i jeśli parametr showFile jest ustawiony na wartośc prawda to otwiera dany plik w domyślnej przeglądarcze HTML.
        /// </summary>
        /// <param name="prefferedFilePath">Ścieżka pliku do zapisu, w przypadku braku ścieżki stworzony zostanie w pamięci tymczasowej użytkownika i wyświetlony ze względu na ustawienie showFile.</param>
        /// <param name="usingLegislatorApplication">Polecenia mogą być wykonywane przez aplikację Legislator lub przez bibliotekę CommandLine "offline".</param>
        /// <returns></returns>
        public ICommandLineFile CreateHtml(string existingFilePath, string prefferedFilePath, bool showFile, bool usingLegislatorApplication)
        {
            // Same flow as CreatePdf, with GetHtml, CreateHtmlFile and a .html extension.
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            if (usingLegislatorApplication)
            {
                return new CommandLineFile() { CreateHtml = true, ShowFile = showFile, ExistingFilePath = existingFilePath, PrefferedFilePath = prefferedFilePath };
            }
            else
            {
                if (_Invoker == null)
                {
                    _Invoker = new Invoker(this.LegislatorDirectory);
                }

                var outFileName = !string.IsNullOrWhiteSpace(prefferedFilePath)
                    ? prefferedFilePath
                    : Path.Combine(DEFAULT_TEMP_DIRECTORY, StringEx.GenerateId(string.Empty) + ".html");
                if (string.IsNullOrWhiteSpace(prefferedFilePath))
                {
                    Directory.CreateDirectory(DEFAULT_TEMP_DIRECTORY);
                }

                // The dynamically opened document is disposed when the export ends, whether it
                // succeeded or threw.
                using (var content = (IDisposable)_Invoker.InvokeMethod("Solmeren.Zipx", "ZipxController", true, "Open", existingFilePath))
                {
                    // A blocked document's stored HTML bytes are written unchanged; rendering is
                    // used only when none are stored.
                    if (_Invoker.GetPropertyValue<bool>(content, "IsBlocked"))
                    {

                        var html = _Invoker.InvokeMethod(content, "GetHtml");
                        if (html != null)
                        {
                            File.WriteAllBytes(outFileName, (byte[])html);
                        }
                        else
                        {
                            _Invoker.InvokeMethod("VELVENEX.Export", "ControllerLegislator", true, "CreateHtmlFile", content, outFileName);
                        }
                    }
                    else
                    {
                        _Invoker.InvokeMethod("VELVENEX.Export", "ControllerLegislator", true, "CreateHtmlFile", content, outFileName);
                    }

                    // A missing output file gives null, as in CreatePdf.
                    if (File.Exists(outFileName))
                    {
                        if (showFile) { Process.Start(outFileName); }
                        return new CommandLineFile() { CreateHtml = true, ShowFile = showFile, ExistingFilePath = existingFilePath, PrefferedFilePath = outFileName };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Wykonuje komendę Request
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ICommandLineFile OpenRequest(string filePath)
        {
            // A blank or missing path silently falls back to an empty wizard instead of throwing,
            // unlike the other commands.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return OpenMineroWizard();
            }

            // The request is expressed as the MINERO wizard flag plus the file; there is no separate
            // request flag here.
            return new CommandLineFile()
                   {
                       OpenMineroWizard = true,                       
                       ExistingFilePath = filePath
                   };
        }

        /// <summary>
        /// Wykonuje komendę Request
        /// </summary>
        /// <returns></returns>
        public ICommandLineFile CreateRequest(params string[] filesToPublish)
        {
            // Null or empty input opens the wizard with no files; a non-empty list must name only
            // existing files.
            if (filesToPublish == null || filesToPublish.Length == 0)
            {
                return OpenMineroWizard();
            }

            foreach (var file in filesToPublish)
            {
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException("Nie znaleziono pliku!", file);
                }
            }

            var cm = new CommandLineFile()
                     {
                         CreateRequest = true
                     };
            cm.FilesToPublish.AddRange(filesToPublish);

            return cm;
        }

        /// <summary>
        /// Wykonuje komendę Request otwierającą plik w trybie śledzenia zmian
        /// </summary>
        /// <param name="existingFilePath"></param>
        /// <returns></returns>
        public ICommandLineFile OpenFileInTrackingChangesMode(string existingFilePath)
        {
            if (!File.Exists(existingFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono pliku!", existingFilePath);
            }

            return new CommandLineFile()
            {
                OpenFileInTrackingChangesMode = true,
                ExistingFilePath = existingFilePath
            };
        }

        /// <summary>
        /// Nothing is released; the loaded assemblies and the AssemblyResolve handler registered by
        /// Invoker remain for the life of the AppDomain.
        /// </summary>
        public void Dispose()
        {

        }
    }
}

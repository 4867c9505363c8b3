// Stand-in for Microsoft.Office.Interop.Word.Document and Documents: an in-memory document with its main
// story, notes, styles, variables, custom XML parts and protection; opened from and saved to .docx (Docx.cs),
// exported to PDF (Pdf.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>The members of Document that are reached both as a property and through its accessor method.</summary>
    public abstract class _Document
    {
        internal Template attachedTemplate;
        public dynamic AttachedTemplate
        {
            get => attachedTemplate;
            set => attachedTemplate = value is Template t ? t : value == null ? null : new Template(Convert.ToString(value));
        }
        /// <summary>Close as reached through the _Document interface.</summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => ((Document)this).Close(SaveChanges, OriginalFormat, RouteDocument);
    }

    public delegate void DocumentEvents2_ContentControlOnExitEventHandler(ContentControl ContentControl, ref bool Cancel);
    public delegate void DocumentEvents2_CloseEventHandler();

    public class Document : _Document
    {
        internal readonly Story Main;
        /// <summary>Where the cursor of the document's window stood when another window was activated.</summary>
        internal int[] Cursor = { 0, 0 };
        internal readonly Story Footnotes_, Endnotes_;
        internal string path;
        internal bool saved = true;
        internal string password;

        /// <summary>A new document in the running Word (the last Application made), as `new Document()` gives.</summary>
        public Document() : this(Application.Running ?? new Application())
        {
            attachedTemplate = Application.NormalTemplate;
            Application.Documents.list.Add(this);
            Application.Opened(this, true, true);
        }

        internal Document(Application app)
        {
            Application = app;
            Styles = new Styles(this);
            Main = new Story(this, WdStoryType.wdMainTextStory);
            Footnotes_ = new Story(this, WdStoryType.wdFootnotesStory, new ParaFmt { Style = Styles.Normal });
            Endnotes_ = new Story(this, WdStoryType.wdEndnotesStory, new ParaFmt { Style = Styles.Normal });
            Variables = new Variables();
            CustomXMLParts = new CustomXMLParts();
            BuiltInDocumentProperties = new DocumentProperties();
            CustomDocumentProperties = new DocumentProperties();
            PageSetup = new PageSetup();
            Sections = new Sections(this);
            Signatures = new SignatureSet();
            Windows = new Windows();
            Windows.Add(new Window(this));
            Name = "Dokument" + (++count);
        }
        static int count;

        public Application Application { get; }
        public Application Parent => Application;
        public string Name { get; internal set; }
        public string FullName => path ?? Name;
        public string Path => path == null ? "" : System.IO.Path.GetDirectoryName(path);
        public bool Saved { get => saved; set => saved = value; }
        public bool ReadOnly { get; internal set; }
        public WdProtectionType ProtectionType { get; internal set; } = WdProtectionType.wdNoProtection;
        public Styles Styles { get; }
        public Variables Variables { get; }
        public CustomXMLParts CustomXMLParts { get; }
        public dynamic BuiltInDocumentProperties { get; }
        public dynamic CustomDocumentProperties { get; }
        public PageSetup PageSetup { get; set; }
        public Sections Sections { get; }
        public SignatureSet Signatures { get; }
        public Windows Windows { get; }
        public Window ActiveWindow => Windows[1];
        /// <summary>
        /// Revisions, Comments and Shapes are made without this document here, unlike Word, whose
        /// collections hold the document's tracked changes, comments and floating shapes.
        /// </summary>
        public Revisions Revisions => new Revisions();
        public Comments Comments => new Comments();
        public Hyperlinks Hyperlinks => new Hyperlinks(Main, 0, Main.Length);
        public Shapes Shapes => new Shapes();
        public Lists Lists => new Lists(Content.ListParagraphs);
        public string WordOpenXML => Docx.ToFlatOpc(Docx.Save(this, null));
        public object Container => null;

        internal void Changed() => saved = false;

        public Range Content => new Range(Main, 0, Main.Length);
        public Range Range(object Start = null, object End = null)
            => new Range(Main, Start is int s ? s : 0, End is int e ? e : Start is int s2 ? s2 : Main.Length);
        public Range Range(ref object Start, ref object End) => Range(Start, End);

        public Paragraphs Paragraphs => new Paragraphs(Main, 0, Main.Length);
        public Characters Characters => Content.Characters;
        public Words Words => Content.Words;
        public Sentences Sentences => Content.Sentences;
        public Tables Tables => new Tables(Main, 0, Main.Length);
        public ContentControls ContentControls => new ContentControls(this, Main, 0, Main.Length);
        public Bookmarks Bookmarks => new Bookmarks(this, Main, 0, Main.Length);
        public Fields Fields => new Fields(Main, 0, Main.Length);
        public Footnotes Footnotes => new Footnotes(this, Main, 0, Main.Length, false);
        public Endnotes Endnotes => new Endnotes(this, Main, 0, Main.Length, true);
        public InlineShapes InlineShapes => new InlineShapes(Main, 0, Main.Length);
        public OMaths OMaths => new OMaths(Main, 0, Main.Length);
        public StoryRanges StoryRanges => new StoryRanges(this);

        public event DocumentEvents2_ContentControlOnExitEventHandler ContentControlOnExit;
        public event DocumentEvents2_CloseEventHandler Close_Event;


        public void Activate() => Application.Activate(this);
        public void Select() => Content.Select();

        public void Protect(WdProtectionType Type, object NoReset = null, object Password = null, object UseIRM = null, object EnforceStyleLock = null)
        {
            // A second Protect, and an Unprotect with a wrong password, throw .NET exceptions in
            // this stub; through interop, Word raises a COMException for both.
            if (ProtectionType != WdProtectionType.wdNoProtection) throw new InvalidOperationException("Dokument jest już chroniony.");
            ProtectionType = Type;
            password = Password as string;
        }
        public void Protect(WdProtectionType Type, ref object NoReset, ref object Password, ref object UseIRM, bool EnforceStyleLock)
            => Protect(Type, NoReset, Password, UseIRM, EnforceStyleLock);

        public void Unprotect(object Password = null)
        {
            if (ProtectionType == WdProtectionType.wdNoProtection) return;
            if (!string.IsNullOrEmpty(password) && !Equals(password, Password as string))
                throw new UnauthorizedAccessException("Nieprawidłowe hasło.");
            ProtectionType = WdProtectionType.wdNoProtection;
            password = null;
        }
        public void Unprotect(ref object Password) => Unprotect(Password);

        internal void CheckEditable()
        {
            if (ProtectionType == WdProtectionType.wdAllowOnlyReading)
                throw new InvalidOperationException("Ta metoda lub właściwość jest niedostępna, ponieważ dokument jest zablokowany do edycji.");
        }

        public void Save()
        {
            // A document that was never saved throws here, whereas Word's Save on such a document
            // shows the Save As dialog.
            if (path == null) throw new InvalidOperationException("Dokument nie ma jeszcze nazwy pliku.");
            Save(path, null, false);
        }

        /// <summary>
        /// Only FileName and FileFormat are used. Word would also apply the passwords, encoding,
        /// line endings and other options, so no password or encoding setting takes effect here.
        /// </summary>
        public void SaveAs2(object FileName = null, object FileFormat = null, object LockComments = null, object Password = null, object AddToRecentFiles = null,
            object WritePassword = null, object ReadOnlyRecommended = null, object EmbedTrueTypeFonts = null, object SaveNativePictureFormat = null,
            object SaveFormsData = null, object SaveAsAOCELetter = null, object Encoding = null, object InsertLineBreaks = null, object AllowSubstitutions = null,
            object LineEnding = null, object AddBiDiMarks = null, object CompatibilityMode = null)
            => Save(FileName, FileFormat, FileName != null);

        /// <summary>Saves to the file (Save: the document's own file, raising the before-save event without Save As).</summary>
        private void Save(object FileName, object FileFormat, bool saveAsUI)
        {
            string file = FileName as string ?? path;
            if (file == null) throw new ArgumentException("Brak nazwy pliku.");
            file = System.IO.Path.GetFullPath(file);
            if (!Application.RaiseBeforeSave(this, saveAsUI)) return;
            // Every format other than PDF and the two text formats is written as .docx, so a .doc,
            // RTF or HTML format still gives a .docx package under the chosen name, unlike Word.
            var format = FileFormat is WdSaveFormat f ? f : FileFormat is int i ? (WdSaveFormat)i : WdSaveFormat.wdFormatDocumentDefault;
            if (format == WdSaveFormat.wdFormatPDF) { Pdf.Export(this, file, null); return; }
            if (format == WdSaveFormat.wdFormatText || format == WdSaveFormat.wdFormatUnicodeText)
                File.WriteAllText(file, Main.Substring(0, Main.Length).Replace("\r", Environment.NewLine));
            else
                Docx.SaveFile(this, file, null);
            path = file;
            Name = System.IO.Path.GetFileName(file);
            saved = true;
        }

        public void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles,
            ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat,
            ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions,
            ref object LineEnding, ref object AddBiDiMarks, ref object CompatibilityMode)
            => SaveAs2(FileName, FileFormat, LockComments, Password, AddToRecentFiles, WritePassword, ReadOnlyRecommended, EmbedTrueTypeFonts,
                SaveNativePictureFormat, SaveFormsData, SaveAsAOCELetter, Encoding, InsertLineBreaks, AllowSubstitutions, LineEnding, AddBiDiMarks, CompatibilityMode);

        public void SaveAs(object FileName = null, object FileFormat = null, object LockComments = null, object Password = null, object AddToRecentFiles = null,
            object WritePassword = null, object ReadOnlyRecommended = null, object EmbedTrueTypeFonts = null, object SaveNativePictureFormat = null,
            object SaveFormsData = null, object SaveAsAOCELetter = null, object Encoding = null, object InsertLineBreaks = null, object AllowSubstitutions = null,
            object LineEnding = null, object AddBiDiMarks = null)
            => SaveAs2(FileName ?? path, FileFormat);

        public void SaveAs(object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, object AddBiDiMarks) => SaveAs(FileName, FileFormat, LockComments, Password, AddToRecentFiles, WritePassword, ReadOnlyRecommended, EmbedTrueTypeFonts, SaveNativePictureFormat, SaveFormsData, SaveAsAOCELetter, Encoding, InsertLineBreaks, AllowSubstitutions, LineEnding, AddBiDiMarks);
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks) => SaveAs(FileName, FileFormat, LockComments, Password, AddToRecentFiles, WritePassword, ReadOnlyRecommended, EmbedTrueTypeFonts, SaveNativePictureFormat, SaveFormsData, SaveAsAOCELetter, Encoding, InsertLineBreaks, AllowSubstitutions, LineEnding, AddBiDiMarks);

        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport = false,
            WdExportOptimizeFor OptimizeFor = WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange Range = WdExportRange.wdExportAllDocument,
            int From = 1, int To = 1, WdExportItem Item = WdExportItem.wdExportDocumentContent, bool IncludeDocProps = false, bool KeepIRM = true,
            WdExportCreateBookmarks CreateBookmarks = WdExportCreateBookmarks.wdExportCreateNoBookmarks, bool DocStructureTags = true,
            bool BitmapMissingFonts = true, bool UseISO19005_1 = false, object FixedFormatExtClassPtr = null)
        {
            // Only a Selection range is honoured. From, To, page ranges, ExportFormat and the
            // other options are ignored, and the output always goes through the PDF writer,
            // whereas Word can also write XPS or export only part of the document.
            Range part = Range == WdExportRange.wdExportSelection && Application.Selection.Story == Main ? Application.Selection.Range : null;
            Pdf.Export(this, OutputFileName, part);
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            bool cancel = Application.RaiseBeforeClose(this);
            if (cancel) return;
            // An omitted SaveChanges, or wdPromptToSaveChanges, closes without saving, where Word
            // asks the user. A changed document with no file is not saved even with wdSaveChanges,
            // where Word would show Save As.
            var how = SaveChanges is WdSaveOptions o ? o : SaveChanges is bool b ? (b ? WdSaveOptions.wdSaveChanges : WdSaveOptions.wdDoNotSaveChanges)
                : WdSaveOptions.wdDoNotSaveChanges;
            if (how == WdSaveOptions.wdSaveChanges && !saved && path != null) Save();
            Close_Event?.Invoke();
            Application.Documents.Remove(this);
        }
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Close(SaveChanges, OriginalFormat, RouteDocument);
        public void Close(ref object SaveChanges) => Close(SaveChanges);

        /// <summary>
        /// Undo does nothing and always reports false; Word undoes the given number of actions and
        /// returns true when it could.
        /// </summary>
        public bool Undo(object Times = null) => false;
        public void CopyStylesFromTemplate(string Template) => Styles.CopyFrom(Application.Documents.Load(Template));

        public override string ToString() => Name;
    }

    public class Documents : IEnumerable
    {
        readonly Application app;
        internal readonly List<Document> list = new List<Document>();
        internal Documents(Application app) { this.app = app; }

        public int Count => list.Count;
        public Document this[object Index]
        {
            get
            {
                if (Index is int i) return list[i - 1];
                var name = Convert.ToString(Index);
                return list.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(d.FullName, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new ArgumentException("Nie ma takiego dokumentu: " + name);
            }
        }
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();

        /// <summary>Reads a file into a document that is not shown (for templates, inserts and style copies).</summary>
        internal Document Load(string file)
        {
            var doc = new Document(app);
            LoadFile(doc, file);
            return doc;
        }

        /// <summary>A .docx, or an HTML or RTF file as Word converts it.</summary>
        internal static void LoadFile(Document doc, string file)
        {
            string kind = Html.Kind(file);
            if (kind == "docx") Docx.LoadFile(doc, file);
            else Html.LoadFile(doc, file, kind == "rtf");
        }

        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
        {
            Document doc;
            var t = Template as string;
            // A Template that names no existing file gives a blank document on the normal template
            // here, instead of the error Word raises.
            if (!string.IsNullOrEmpty(t) && File.Exists(t))
            {
                doc = Load(t);
                doc.path = null;
                doc.attachedTemplate = new Template(t);
            }
            else doc = new Document(app) { attachedTemplate = app.NormalTemplate };
            doc.saved = true;
            list.Add(doc);
            app.Opened(doc, true, !(Visible is bool v) || v);
            return doc;
        }
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible) => Add(Template, NewTemplate, DocumentType, Visible);

        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null, object OpenAndRepair = null,
            object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
        {
            string file = System.IO.Path.GetFullPath(Convert.ToString(FileName));
            var open = list.FirstOrDefault(d => string.Equals(d.path, file, StringComparison.OrdinalIgnoreCase));
            if (open != null) { open.Activate(); return open; }
            // PasswordDocument, Format, Encoding and the other options are not read here, unlike
            // Word, which uses them to decrypt or convert the file.
            if (!File.Exists(file)) throw new FileNotFoundException("Nie można odnaleźć pliku.", file);
            var doc = new Document(app);
            LoadFile(doc, file);
            doc.path = file;
            doc.Name = System.IO.Path.GetFileName(file);
            doc.ReadOnly = ReadOnly is bool r && r;
            doc.saved = true;
            list.Add(doc);
            app.Opened(doc, false, !(Visible is bool v) || v);
            return doc;
        }
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
            => Open(FileName, ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate, Revert, WritePasswordDocument,
                WritePasswordTemplate, Format, Encoding, Visible, OpenAndRepair, DocumentDirection, NoEncodingDialog, XMLTransform);

        // The argument shapes of the add-in libraries' calls, which mix ref and plain arguments as COM allows.
        public Document Open(object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, object Visible, ref object OpenAndRepair) => Open(FileName, ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate, Revert, WritePasswordDocument, WritePasswordTemplate, Format, Encoding, Visible, OpenAndRepair);
        public Document Open(object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform) => Open(FileName, ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate, Revert, WritePasswordDocument, WritePasswordTemplate, Format, Encoding, Visible, OpenAndRepair, DocumentDirection, NoEncodingDialog, XMLTransform);
        public Document Open(object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible) => Open(FileName, ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate, Revert, WritePasswordDocument, WritePasswordTemplate, Format, Encoding, Visible);
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform) => Open(FileName, ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate, Revert, WritePasswordDocument, WritePasswordTemplate, Format, Encoding, Visible, OpenAndRepair, DocumentDirection, NoEncodingDialog, XMLTransform);

        public void Save(object NoPrompt = null, object OriginalFormat = null)
        {
            // NoPrompt is ignored and documents with no file are skipped, where Word would ask for
            // a file name for them.
            foreach (var d in list.ToList()) if (d.path != null) d.Save();
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            foreach (var d in list.ToList()) d.Close(SaveChanges, OriginalFormat, RouteDocument);
        }

        internal void Remove(Document doc)
        {
            list.Remove(doc);
            app.Closed(doc);
        }
    }

    public class Template
    {
        internal Template(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public string Name => System.IO.Path.GetFileName(FullName);
        public string Path => System.IO.Path.GetDirectoryName(FullName);
        public bool Saved { get; set; } = true;
        public override string ToString() => FullName;
    }

    public class Variables : IEnumerable
    {
        internal readonly List<Variable> list = new List<Variable>();
        public int Count => list.Count;
        public Variable this[object Index]
        {
            get
            {
                if (Index is int i) return list[i - 1];
                var name = Convert.ToString(Index);
                var v = list.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                // Word hands out a variable that comes to life when its value is set
                return v ?? new Variable(this, name, null, false);
            }
        }
        public Variable Add(string Name, object Value = null)
        {
            if (list.Any(x => string.Equals(x.Name, Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("Zmienna o tej nazwie już istnieje: " + Name);
            var v = new Variable(this, Name, Convert.ToString(Value), true);
            list.Add(v);
            return v;
        }
        public Variable Add(string Name, ref object Value) => Add(Name, Value);
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class Variable
    {
        readonly Variables owner;
        string value;
        bool exists;
        internal Variable(Variables owner, string name, string value, bool exists) { this.owner = owner; Name = name; this.value = value; this.exists = exists; }
        public string Name { get; }
        public string Value
        {
            get => exists ? value : throw new System.Runtime.InteropServices.COMException("Obiekt został usunięty.");
            set { this.value = value; if (!exists) { exists = true; owner.list.Add(this); } }
        }
        public int Index => owner.list.IndexOf(this) + 1;
        public void Delete() { owner.list.Remove(this); exists = false; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Word = Microsoft.Office.Interop.Word;

using Legislator.Magic.Document.Model;
using Legislator.Magic.Document.Model.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.FileControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.StyleControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlInfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.ListItems;
using Legislator.Magic.Document.Model.LayoutAPI.Styles.Identities;
using Legislator.Magic.Document.Model.LayoutAPI.UpdateController.XmlInfoFilesControllers;
using Legislator.Magic.Document.Model.Localizations;
using Legislator.Magic.Document.Model.Logger;
using Legislator.Magic.Document.Model.Servers;
using Legislator.Magic.Document.Model.Styles;
using Legislator.Magic.Document.Model.Transformations;
using Legislator.Magic.Document.Model.Utils.Parser;
using Legislator.Magic.Document.Model.Tree;
using Legislator.Magic.Document.Model.XmlInfoFiles;
using Legislator.Magic.Document.Model.XsdValidator;
using Legislator.Magic.Templates;
using Legislator.Magic.WordAddin.Controllers.CreateXmlWithAppendedImages;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Magic.WordAddin.Controllers.FilesControllers;
using Legislator.Magic.WordAddin.Controllers.PopupMenuControllers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers.Helpers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers.ListItems;
using Legislator.Magic.WordAddin.Controllers.Timers;
using Legislator.Magic.WordAddin.Controllers.UpdateControllers;
using Legislator.Magic.WordAddin.Forms;

using Legislator.Common;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Extensions;
using Legislator.Xml2PDF.Interfaces.Enums;
using Legislator.Xml2PDF.Services;
using Legislator.Zipx.Base;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Controllers.Validators;
using Legislator.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using ApplicationInfo;
using CommonShared.Solmeren.Helpers;
using CommonShared.Enumerations;

namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    /// <summary>
    /// Kontroler reprezentujący akcję dodawania nowego załącznika na końcu dokumentu
    /// </summary>
    public abstract partial class CreateNewUnitSomeAttachmentController : IDisposable
    {

        #region IDisposable members

        /// <summary>
        /// Zwalnia zasoby
        /// </summary>
        public virtual void Dispose()
        {
            
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Metoda wykonująca kontroler
        /// </summary>
        /// <param name="wordmlController">Kontroler dokumentu aktu prawnego</param>
        /// <returns><value>true</value> - gdy operacja zakończona powodzeniem; <value>false</value> - gdy operacja zakończona niepowodzeniem</returns>
        public virtual Boolean Execute(WordmlController wordmlController)
        {
            // CanAdd(true) throws rather than returning false when the selection touches a
            // bookmark, so callers see an exception for a cursor inside an existing attachment.
            if (!CanAdd(true)) return false;
            this.WordmlController = wordmlController;
            return true;
        }
        #endregion

        #region Protected and private methods

        /// <summary>
        /// Metoda zwraca najwyższy numer załącznika
        /// </summary>
        /// <param name="zipx">Określa aktywny plik ZIPX, w którym należy dopisać załącznik</param>
        /// <returns>Najwyższy numer załącznika</returns>
        protected Int32 GetMaxAttachmentNumber(IZipxFile zipx)
        {
            // Each attachment kind has its own file-name prefix in the package, so numbering runs
            // separately per kind: Zalacznik1 and Uzasadnienie1 can coexist.
            AttachmentKind attachmentKind = this.GetAttachmentKind();

            String pattern = String.Empty;
            switch (attachmentKind)
            {
                // Only names of the form prefix, digits, dot, extension count; "Zalacznik.pdf"
                // without a number is not matched and does not raise the maximum.
                case AttachmentKind.Normal: pattern = @"^Zalacznik(?<nr>[0-9]+)\.\w+"; break;
                case AttachmentKind.Justification: pattern = @"^Uzasadnienie(?<nr>[0-9]+)\.\w+"; break;
                case AttachmentKind.Osr: pattern = @"^Osr(?<nr>[0-9]+)\.\w+"; break;
            }
            

            // With no matching file the result stays 0, so the first numbered attachment becomes 1
            // after the caller increments.
            Int32 maxNumber = 0;
            IList<ZipxFileInfo> result = zipx.FindWithPattern(pattern);
            if (result.Count > 0)
            {
                foreach (ZipxFileInfo zipxFile in result)
                {
                    System.Text.RegularExpressions.Regex pat = new System.Text.RegularExpressions.Regex(pattern);

                    // The regex is the same one passed to FindWithPattern, so every returned name
                    // is expected to match and carry the "nr" group; with files Zalacznik2.docx
                    // and Zalacznik10.pdf the result is 10, compared numerically, not as text.
                    Int32 nr = pat.Match(zipxFile.FileName).Groups["nr"].Value.ToInt();
                    if (nr > maxNumber)
                    {
                        maxNumber = nr;
                    }
                }
            }
            return maxNumber;
        }

        protected AttachmentKind GetAttachmentKind()
        {
            // Kind is decided by runtime type, so a subclass of these two controllers inherits
            // their kind and anything else is treated as Normal.
            if (this is CreateNewUnitJustificationAttachmentController) return AttachmentKind.Justification;
            if (this is CreateNewUnitOsrAttachmentController) return AttachmentKind.Osr;
            return AttachmentKind.Normal;
        }

        /// <summary>
        /// Metoda ustawiająca nowo utworzonemu załącznikowi styl akapitu
        /// </summary>
        /// <param name="document">Obiekt dokumentu IOffice</param>
        /// <param name="style">Obiekt stylu</param>
        protected void SetStyle(Word.Document document, Word.Style style)
        {
            // Style failures are swallowed on purpose: the attachment file has already been stored
            // in the package, so a missing style must not fail the whole action.
            try
            {
                Word.Paragraph par = document.ActiveWindow.Selection.Paragraphs.First;

                // Styl akapitu
                object styleObject = style;
                par.set_Style(ref styleObject);
            }
            catch
            {
                // Nie zmiana stylu nie powoduje niepowodzenia operacji
            }
        }

        /// <summary>
        /// Metoda zwraca ciąg tekstowy akapitu załącznika numerowanego
        /// </summary>
        /// <returns>Ciąg znaków reprezentujący akapit załącznika</returns>
        protected virtual String GetParagraphTextStartText()
        {
            return "Załącznik nr ";
        }

        /// <summary>
        /// Metoda zwraca ciąg tekstowy akapitu załącznika
        /// </summary>
        /// <param name="attachmentNumber">Numer załącznika</param>
        /// <returns>Ciąg znaków reprezentujący akapit załącznika</returns>
        protected virtual String GetParagraphText(int attachmentNumber)
        {
            String result = this.GetParagraphTextStartText();
            // Number 0 means an unnumbered attachment; the trailing space of the start text is
            // trimmed so the paragraph ends cleanly.
            if (attachmentNumber == 0) return result.Trim();

            // The start text already ends with "nr ", so number 3 yields "Załącznik nr 3";
            // derived classes override the start text to change the prefix.
            result += attachmentNumber.ToString();
            return result;
        }

        /// <summary>
        /// Metoda zwraca ciąg tekstowy akapitu załącznika dla funkcjonalności Załączników do Jednostki Redakcyjnej
        /// </summary>
        /// <returns>Ciąg znaków reprezentujący akapit załącznika</returns>
        protected String GetParagraphTextForTextAttachmentsUnit()
        {
            String paragraphText = "Załączniki do ";

            // Any failure while reading the document yields the text built so far, at minimum
            // "Załączniki do ", instead of aborting the action.
            try
            {
                // Poprzednie załączniki
                XElement wordml = this.WordmlController.Execute(true);

                // Wyszukuję rodzaj aktu prawnego (tak naprawdę jako rodzaj aktu prawnego wyszukuję tzn oznaczenie rodzaju aktu prawnego i wzór - dopiero ewentualnie na podstawie wzoru ustalam rodzaj aktu prawnego, 
                //                                 bo w METS mamy Constitution. Ponadto samo oznaczenie rodzaju aktu prawnego nie wystarcza, ponieważ np. it.ActType oznacza nie to co ustawa ale "Ustawa" nie jest ustawą zwykłą)

                String actTypeRun = this.GetRunTextByStyleName(wordml, "OZNRODZAKTUtznustawalubrozporzdzenieiorganwydajcy", 0);
                // The first paragraph in the act-type style holds the act type; the second (index
                // 1) holds the title, read below.
                if (actTypeRun.IsNotNullOrEmpty())
                {
                    LegalActType legalActType = LegalActType.none;
                    //Sprawdzam czy tytuł jest zgodny z tytułami aktów prawnych
                    foreach(String actUnitPattern in LegalActUnit.DocumentType.GetNumberPattern())
                    {
                        System.Text.RegularExpressions.Capture actTypeCapture = actUnitPattern.GetMatchCapture("ozn", actTypeRun);
                        if (actTypeCapture.IsNotNull() && actTypeCapture.Value.IsNotNullOrEmpty())
                        {
                            // The first pattern whose "ozn" group captures text decides the type;
                            // later patterns are not tried.
                            legalActType = Legislator.Extensions.EnumExtensions.GetEnumByDescription<LegalActType>(actTypeCapture.Value);
                            break;
                        }
                    }

                    if (legalActType != LegalActType.none)
                    {
                        // A recognised act type is replaced by its lower-cased category name; an
                        // unrecognised one is copied as typed.
                        paragraphText += CommonShared.Extensions.EnumExtensions.GetCategory(legalActType).ToLower();
                    }
                    else
                    {
                        paragraphText += actTypeRun;
                    }

                    paragraphText += " ";
                }

                String actTitleRun = this.GetRunTextByStyleName(wordml, "OZNRODZAKTUtznustawalubrozporzdzenieiorganwydajcy", 1);

                if (actTitleRun.IsNotNullOrEmpty())
                {
                    // '\v' is a manual line break in Word, so title and date stay in one
                    // paragraph; the title is lowered first so ToTitleCase capitalises every word
                    // evenly.
                    paragraphText += '\v' + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(actTitleRun.ToLower());
                }

                // The date and position are placeholders for the user to fill in.
                paragraphText += '\v' + "z dnia ... r. (poz. ...)";
            }
            catch
            {
            }

            return paragraphText;
        }

        /// <summary>
        /// Metoda zwraca tekst fragmentów tekstu (Run) głównego akapitu (Paragraph) po określonym stylu
        /// </summary>
        /// <param name="wordml">Zawartość elementu WordML dla całego dokumentu</param>
        /// <param name="styleName">Id stylu akapitu</param>
        /// <param name="numberOf">Numer kolejnego wystąpienia stylu</param>
        /// <returns>Tekst głównego akapitu</returns>
        private String GetRunTextByStyleName(XElement wordml, String styleName, int numberOf = 0)
        {
            try
            {
                XElement styleNameXml = null;
                // For numberOf above 0 the list indexer throws when the style occurs fewer times;
                // the outer catch turns that into a null result.
                if (numberOf == 0)
                {
                    // A pStyle without a val attribute throws here as well, which also ends in
                    // null.
                    styleNameXml = wordml.Descendants().Where(x => x.Name == this.W("pStyle") && x.Attribute(this.W("val")).Value == styleName).FirstOrDefault();
                }
                else
                {
                    styleNameXml = wordml.Descendants().Where(x => x.Name == this.W("pStyle") && x.Attribute(this.W("val")).Value == styleName).ToList()[numberOf];
                }

                if (styleNameXml.IsNotNull())
                {
                    XElement p = styleNameXml.GetParent("p");

                    String result = string.Empty;
                    foreach (XElement el in p.Elements())
                    {
                        // Only direct run children are read, so text inside nested elements such
                        // as hyperlinks or fields is skipped.
                        if (el.Name.LocalName == "r")
                        {
                            if (XElementExtensions.Value(el).IsNotNullOrEmpty())
                            {
                                // Pobieram tylko część tekstu, która nie jest przypisana do stylu IGindeksgrny
                                if (el.Descendants().Where(x => x.Name.LocalName == "rStyle" && CommonSharedXAttributeExtensions.Value(x.Attribute(W("val"))) == "IGindeksgrny").Count() == 0)
                                {
                                    result += el.Value;
                                }
                            }
                        }
                    }

                    return result;
                }
            }
            catch { }

            // Null means the style was not found or reading failed; callers test with
            // IsNotNullOrEmpty.
            return null;
        }

        /// <summary>
        /// Metoda zwraca nazwę elementu WordML na bazie lokalnej nazwy w przestrzeniach schematów WordML
        /// </summary>
        /// <param name="localName">Nazwa lokalna elementu</param>
        /// <returns>Nazwa elementu na bazie przestrzeni nazw WordML</returns>
        protected XName W(string localName)
        {
            return OfficeConsts.W(localName);
        }

        /// <summary>
        /// Metoda zwraca nazwę elementu EDAP na bazie lokalnej nazwy w przestrzeniach schematów EDAP
        /// </summary>
        /// <param name="localName">Nazwa lokalna elementu</param>
        /// <returns>Nazwa elementu na bazie przestrzeni nazw EDAP</returns>
        protected XName N(string localName)
        {
            return EdapConsts.N(localName);
        }

        protected Boolean CanAdd(bool showMessage = true)
        {

            // The check uses the live Word selection, not the passed document, so it reflects the
            // cursor at call time.
            using (WordBookmarkController bookmarkController = new WordBookmarkController())
            {
                var result = bookmarkController.CheckWhetherSelectionIncludesBookmark(Globals.ThisAddIn.Application.Selection);

                // With showMessage false the method only reports; with true a bookmarked selection
                // raises an exception carrying the user message.
                if (result && showMessage)
                    throw new Exception("Niw można dodać załącznika w tym miejscu! Ustaw kursor za lub przed załącznikiem.");

                return !result;
            }

        }

        #endregion
    }

    /// <summary>
    /// Kontroler reprezentujący akcję dodawania nowego załącznika w postaci dokumentu Microsoft Word lub pliku PDF do Pliku ZIPX na
    /// końcu dokumentu (pliku ZIPX)
    /// </summary>
    public abstract class CreateNewUnitAttachmentBasedWordDocumentController : CreateNewUnitSomeAttachmentController
    {

        #region Public and overriden methods

        /// <summary>
        /// Metoda wykonująca kontroler
        /// </summary>
        /// <param name="wordmlController">Kontroler dokumentu aktu prawnego</param>
        /// <returns><value>true</value> - gdy operacja zakończona powodzeniem; <value>false</value> - gdy operacja zakończona niepowodzeniem</returns>
        public override Boolean Execute(WordmlController wordmlController)
        {
            // The base call stores WordmlController, which the rest of this method depends on.
            if (!base.Execute(wordmlController)) { return false; }

            String fileName = null;
            String zipxFilePath = null;

            // Pobieram plik ZIPX w którym ma zostać zapisany załącznik
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                LegislatorInfo legislatorInfo = getLegislatorInfoController.Execute(this.WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                {
                    zipxFilePath = legislatorInfo.ZipxFilePath;
                }
            }

            // Proces archiwizacji załącznika
            if (zipxFilePath.FileExists())
            {
                // Wybieram plik do archiwizacji
                fileName = this.OpenFileDialogAndGetFileName();

                // Sprawdzam czy plik istnieje. Jeśli tak, to procesuje dalej
                if (fileName.FileExists())
                {
                    // Dopisuję załącznik do pliku ZIPX
                    return (Boolean)this.AddAttachment(fileName, zipxFilePath);
                }
            }
            else
            {
                // Thrown instead of returning false so the user learns the document must first be
                // saved as a package.
                throw new Exception("Nie można dodać załącznika ponieważ nie zapisano jeszcze pliku ZIPX! Skorzystaj z menu Plik->Zapisz jako->Legislator, aby zapisać ten dokument jako plik ZIPX.");
            }

            return false;
        }

        protected abstract Word.Style GetStyle(Word.Document document);

        protected abstract Boolean WithNumber { get; }

        #endregion

        #region Private methods

        protected virtual String OpenFileDialogAndGetFileName()
        {
            String fileName;

            using (OpenDocxFileDialogController openFileDialogController = new OpenDocxFileDialogController())
            {
                fileName = openFileDialogController.Execute();
            }

            return fileName;
        }

        /// <summary>
        /// Metoda dopisująca załącznik do pliku ZIPX na końcu dokumentu
        /// </summary>
        /// <param name="fileName">Nazwa pliku załącznika, typ - <see cref="string"/></param>
        /// <param name="zipxFilePath">Ścieżka docelowa pliku ZIPX w którym ma zostać zapisany załącznik, typ - <see cref="string"/></param>
        /// <returns><value>true</value> - gdy operacja zakończona powodzeniem; <value>false</value> - gdy operacja zakończona niepowodzeniem</returns>
        private object AddAttachment(string fileName, string zipxFilePath)
        {
            Word.Document doc = null;

            Int32 attachmentNumer = 0;
            String attachmentFileName = String.Empty;
            IZipxFile zipxFile;

            // The package stays open only while the attachment file is written; the Word edits
            // below happen after it is disposed.
            using (ZipxFileOpenController fileOpenController = new ZipxFileOpenController())
            {
                // Pobieram plik ZIPX w którym ma zostać zapisany załącznik
                zipxFile = fileOpenController.Execute(zipxFilePath);
                String attachmentNamePrefix = String.Empty;

                switch (this.GetAttachmentKind())
                {
                    case AttachmentKind.Normal: attachmentNamePrefix = "Zalacznik"; break;
                    case AttachmentKind.Justification: attachmentNamePrefix = "Uzasadnienie"; break;
                    case AttachmentKind.Osr: attachmentNamePrefix = "Osr"; break;
                }


                // Pobieram unikalną nazwę pliku w postaci Zalacznik{i}.{określone rozszerzenie}
                if (this.WithNumber)
                {
                    // The number comes from files already in the package, so removed attachments
                    // leave gaps and the next number is always one above the highest kept.
                    attachmentNumer = this.GetMaxAttachmentNumber(zipxFile);
                    attachmentNumer++;
                    // Example: highest existing Zalacznik3 and a chosen report.docx give
                    // Zalacznik4.docx.
                    attachmentFileName = attachmentNamePrefix + attachmentNumer.ToString() + '.' + fileName.FileGetExt();
                }
                else
                    attachmentFileName = attachmentNamePrefix + '.' + fileName.FileGetExt();


                // Only Word files are opened to embed package details; PDFs are copied as they
                // are.
                if (fileName.FileGetExt().ToLower() != "pdf")
                {
                    try
                    {
                        // Otwieram ponownie dokument
                        doc = Globals.ThisAddIn.OpenDocument(fileName, false);

                        using (SetAttachmentLegislatorInfoController setAttachmentLegislatorInfoController = new SetAttachmentLegislatorInfoController())
                        {
                            setAttachmentLegislatorInfoController.Execute(doc, zipxFilePath, fileName, attachmentNumer.ToString(), attachmentFileName);
                        }
                    }
                    finally
                    {
                        // Zamykam dokument
                        if (doc != null)
                            doc.Close(true);
                    }
                }

                zipxFile.AppendFile(attachmentFileName, fileName);
            }

            // If the cursor sits on an existing attachment bookmark, the new header goes to the
            // document end instead.
            if (!this.CanAdd(false))
            {
                this.WordmlController.MoveToEndOfDocument();
            }
            Word.Style style = this.GetStyle(this.WordmlController.Document);

            // Dopisanie za dokumentem nowego Empty Paragraph
            this.WordmlController.TypeParagraph();

            // Checked again after the new paragraph is typed; the throwing variant stops the
            // action if the cursor still lands on a bookmark.
            if (!this.CanAdd(true)) return false;

            // Ustawienie stylu dla nowego Empty Paragraph
            this.SetStyle(this.WordmlController.Document, style);

            // Dopisanie informacji o załączniku

            Word.Range range = this.WordmlController.InsertText(GetParagraphText(attachmentNumer));

            Word.Bookmarks bookmarks = this.WordmlController.Document.Bookmarks;
            // Bookmark names cannot contain dots, so "Zalacznik4.docx" becomes "Zalacznik4_docx",
            // linking the paragraph to the package file.
            object nameOfAttachment = attachmentFileName.Replace(".", "_");
            bookmarks.Add((string)nameOfAttachment, range);

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Kontroler reprezentujący akcję dodawania nowego załącznika w postaci arkusza kalkulacyjnego do Pliku ZIPX na
    /// końcu dokumentu (pliku ZIPX)
    /// </summary>
    public class CreateNewUnitSpreadsheetAttachmentController : CreateNewUnitSomeAttachmentController
    {
        #region Public and overriden methods

        /// <summary>
        /// Metoda wykonująca kontroler
        /// </summary>
        /// <param name="wordmlController">Kontroler dokumentu aktu prawnego</param>
        /// <returns><value>true</value> - gdy operacja zakończona powodzeniem; <value>false</value> - gdy operacja zakończona niepowodzeniem</returns>
        public override Boolean Execute(WordmlController wordmlController)
        {
            if (!base.Execute(wordmlController)) { return false; }

            String fileName = null;
            String zipxFilePath = null;
            String attachmentFileName = null;

            using (OpenExcelFileDialogController openFileDialogController = new OpenExcelFileDialogController())
            {
                fileName = openFileDialogController.Execute();
            }

            // A cancelled dialog gives null, so nothing is stored and the method returns false.
            if (fileName.FileExists())
            {
                // Pobieram plik ZIPX w którym ma zostać zapisany załącznik
                using (GetLegislatorInfoController getLexInfoController = new GetLegislatorInfoController())
                {
                    LegislatorInfo legislatorInfo = getLexInfoController.Execute(this.WordmlController.Document);
                    if (legislatorInfo.IsNotNull())
                    {
                        zipxFilePath = legislatorInfo.ZipxFilePath;
                    }
                }

                if (zipxFilePath.FileExists())
                {
                    Int32 nr = 0;

                    // Pobieram plik ZIPX w którym ma zostać zapisany załącznik
                    using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
                    {
                        IZipxFile zipxFile = zipxFileOpenController.Execute(zipxFilePath);

                        // Pobieram unikalną nazwę pliku w postaci Zalacznik{i}.lws
                        nr = this.GetMaxAttachmentNumber(zipxFile);
                        nr++;
                        // Spreadsheets are always stored under the Normal prefix with extension
                        // ".lws", whatever the chosen file's extension.
                        attachmentFileName = "Zalacznik" + nr.ToString() + ".lws";

                        // Dodanie załącznika do pliku ZIPX
                        zipxFile.AppendFile(attachmentFileName, fileName);
                    }

                    if (!this.CanAdd(false))
                    {
                        this.WordmlController.MoveToEndOfDocument();
                    }

                    // Pobranie stylu do załącznika
                    Word.Style style = null;
                    using (CreateSpreadsheetAttachmentStyleController getStyleController = new CreateSpreadsheetAttachmentStyleController())
                    {
                        style = getStyleController.Execute(this.WordmlController.Document);
                    }

                    // Dopisanie za dokumentem nowego Empty Paragraph
                    this.WordmlController.TypeParagraph();

                    if (!this.CanAdd(true)) return false;

                    // Ustawienie stylu dla nowego Empty Paragraph
                    this.SetStyle(this.WordmlController.Document, style);

                    // Dopisanie opisu załącznika

                    Word.Range range = this.WordmlController.InsertText(GetParagraphText(nr));

                    Word.Bookmarks bookmarks = this.WordmlController.Document.Bookmarks;
                    object nameOfAttachment = attachmentFileName.Replace(".", "_");
                    bookmarks.Add((string)nameOfAttachment, range);
                    return true;
                }
                else
                {
                    throw new Exception("Nie można dodać załącznika ponieważ nie zapisano jeszcze pliku ZIPX! Skorzystaj z menu Plik->Zapisz jako->Legislator, aby zapisać ten dokument jako plik ZIPX.");
                }
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// Kontroler reprezentujący akcję dodawania uzasadnienia / załącznika w postaci tekstu na końcu Jednostki Redakcyjnej (załączniki w treści dokumentu)
    /// </summary>
    public class CreateNewUnitTextAttachmentsController : CreateNewUnitSomeAttachmentController
    {
        #region Constructors

        /// <summary>
        /// Inicjalizuje instancję i określa kontroler dokumentu aktu prawnego
        /// </summary>
        /// <param name="wordmlController">Kontroler dokumentu aktu prawnego, typ - <see cref="WordmlController"/></param>
        public CreateNewUnitTextAttachmentsController(WordmlController wordmlController)
        {
            this.WordmlController = wordmlController;
        }
        #endregion
    }

    public class CreateNewUnitAttachmentController : IDisposable
    {
        #region Implementation of IDisposable
        /// <summary>
        /// Zwalnia zasoby
        /// </summary>
        public void Dispose()
        {
        }
        #endregion


        public Boolean Execute(WordmlController wordmlController)
        {
            // May be null when the document lacks this style; SetStyle then receives null.
            StyleConfiguration attachmentMarkerStyle = wordmlController.Styles.Where(x => x.Id == "OZNZACZNIKAwskazanienrzacznika").FirstOrDefault();
            String nextNumberText = wordmlController.GetPreviousSameElementNumber(LegalActUnit.Attachment, attachmentMarkerStyle);
            using (AttachmentHeaderDialogForm attachmentHeaderDialogForm = new AttachmentHeaderDialogForm())
            {
                attachmentHeaderDialogForm.NumberText = nextNumberText;
                if (attachmentHeaderDialogForm.ShowDialog() == DialogResult.OK)
                {
                    // "\f" is a page break, so each inline attachment starts on a new page.
                    wordmlController.TypeText("\f");

                    wordmlController.SetStyle(attachmentMarkerStyle);

                    wordmlController.TypeText("Załącznik nr " + attachmentHeaderDialogForm.NumberText);

                    wordmlController.TypeText("\r\n");

                    StyleConfiguration headerMarkerStyle = wordmlController.Styles.Where(x => x.Id == "TYTDZPRZEDMprzedmiotregulacjitytuulubdziau").FirstOrDefault();
                    // The header and the body style are added only when the style exists and the
                    // user entered header text.
                    if (headerMarkerStyle != null && attachmentHeaderDialogForm.HeaderText.IsNotNullOrEmpty())
                    {
                        wordmlController.SetStyle(headerMarkerStyle);
                        wordmlController.TypeText(attachmentHeaderDialogForm.HeaderText);

                        StyleConfiguration blockMarkerStyle = wordmlController.Styles.Where(x => x.Id == "NIEARTTEKSTtekstnieartykuowanynppodstprawnarozplubpreambua").FirstOrDefault();
                        if (blockMarkerStyle != null)
                        {
                            // A new paragraph in body style follows the header so the user can
                            // type attachment text straight away.
                            wordmlController.TypeText("\r\n");
                            wordmlController.SetStyle(blockMarkerStyle);
                        }
                    }

                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Kontroler reprezentujący akcję dodawania nowego załącznika w postaci dokumentu Microsoft Word lub pliku PDF do Pliku ZIPX na
    /// końcu dokumentu (pliku ZIPX)
    /// </summary>
    public class CreateNewUnitIslandAttachmentController : CreateNewUnitAttachmentBasedWordDocumentController
    {
        protected override bool WithNumber => true;

        protected override Word.Style GetStyle(Word.Document document)
        {
            using (CreateIslandAttachmentStyleController getStyleController = new CreateIslandAttachmentStyleController())
            {
                return getStyleController.Execute(document);
            }
        }
    }
}

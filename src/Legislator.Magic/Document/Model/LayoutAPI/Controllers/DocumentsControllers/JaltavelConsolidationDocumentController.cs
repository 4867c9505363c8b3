using Legislator.Extensions;
using Legislator.Magic.Document.Model.LayoutAPI.Extensions;
using Legislator.Magic.Templates;
using Legislator.Updater.Common;
using System;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Kontroler dokumentu tekstu jednolitego.
    /// </summary>
    public partial class JaltavelConsolidationDocumentController : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Funkcja umożliwiająca utworzenie nowego dokumentu wykorzystywanego przy JALTAVEL.
        /// </summary>
        /// <param name="application">Obiekt aplikacji programu Word do utworzenia nowego dokumentu.</param>
        /// <returns>Nowy utworzony dokument.</returns>
        public Word.Document Execute(Word.Application application)
        {
            // A missing template is first deployed for the user's Word version before a document
            // is created from it.
            string templateSavePath = DeployWordTemplateExtensions.GetSaveFilePath("Szablon tekstu jednolitego 4_0.dotm");

            if (templateSavePath.FileExists() == false)
                using (DeployWordTemplate deployWordTemplate = new DeployWordTemplate())
                    deployWordTemplate.UpdateTemplateForCurrentUser(application.Version);

            // Word's empty start document is closed first, so only the new document stays open.
            CloseBlankDocument(application);

            // Utworzenie dokumentu na ścieżce szablonu.
            var openPath = templateSavePath;

            object visible = true;
            object newTemplate = false;
            object documentType = Word.WdNewDocumentType.wdNewBlankDocument;
            // A new .docx based on the template, not a copy of the template itself (NewTemplate
            // false).
            return application.Documents.Add(Template: openPath, NewTemplate: newTemplate, DocumentType: documentType, Visible: visible);
        }
    }
}

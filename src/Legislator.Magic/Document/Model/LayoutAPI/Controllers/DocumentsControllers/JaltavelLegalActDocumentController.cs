using Legislator.Extensions;
using Legislator.Magic.Templates;
using System;
using System.IO;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Kontroler dokumentu aktu prawnego.
    /// </summary>
    public partial class JaltavelLegalActDocumentController : IDisposable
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
            // Path.Combine with one argument returns it unchanged; same flow as the
            // consolidated-text controller.
            string templateSavePath = Path.Combine(DeployWordTemplateExtensions.GetSaveFilePath("Szablon aktu prawnego 4_0.dotm"));

            if (templateSavePath.FileExists() == false)
                using (DeployWordTemplate deployWordTemplate = new DeployWordTemplate())
                    deployWordTemplate.UpdateTemplateForCurrentUser(application.Version);

            CloseBlankDocument(application);

            // Utworzenie dokumentu na ścieżce szablonu.
            var openPath = templateSavePath;

            object visible = true;
            object newTemplate = false;
            object documentType = Word.WdNewDocumentType.wdNewBlankDocument;
            // The act document is created visible from the deployed template, like the
            // consolidated text.
            return application.Documents.Add(Template: openPath, NewTemplate: newTemplate, DocumentType: documentType, Visible: visible);
        }
    }
}    

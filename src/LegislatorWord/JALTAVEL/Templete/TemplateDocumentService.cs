/*
 * Extracts the template for the given act type, then copies a source document into a new document
 * built from that template. Both overloads run these two steps in that order and differ only in
 * whether the source is a file path or an already open document.
 */
using System;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.JALTAVEL.Templete
{
    public class TemplateDocumentService
    {
        private PasteDocumentToTempleteService pasteDocServie;
        private DocumentBuilderTemplateSelector templeteSelector;

        public TemplateDocumentService()
        {
            pasteDocServie = new PasteDocumentToTempleteService();
            templeteSelector = new DocumentBuilderTemplateSelector();
        }

        public Word.Document PrepareTempleteDocument(String magicDocumentPath, TemplateType actType)
        {
            string templetePath = templeteSelector.GetTemplateForActType(actType);
            return pasteDocServie.CopyDocumentToJaltavelTemplate(magicDocumentPath, templetePath);
        }

        public Word.Document PrepareTempleteDocument(Word.Document doc, TemplateType type)
        {
            var templetePath = templeteSelector.GetTemplateForActType(type);
            return pasteDocServie.CopyDocumentToJaltavelTemplate(doc, templetePath);
        }

      }
}

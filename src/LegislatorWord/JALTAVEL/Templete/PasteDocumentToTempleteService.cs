/*
 * Creates a new Word document from a template and copies another document's entire content into it
 * through the clipboard. The path overload opens the source and uses PasteSpecial; the
 * open-document overload pastes plainly and then deletes every content control in the result. Each
 * call starts its own Word.Application.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.JALTAVEL.Templete
{
    using Document = Microsoft.Office.Interop.Word.Document;
    public class PasteDocumentToTempleteService
    {
        public Word.Document CopyDocumentToJaltavelTemplate(string sourcePath, string templetePath)
        {
            Word.Application application = new Word.Application();
            Word.Documents docs = application.Documents;

            object missing = Type.Missing;
            object templatePath = templetePath;
            // Adding with a template path creates a new document based on that template instead of
            // opening the template itself.
            Document doc = docs.Add(ref templatePath, ref missing, ref missing, ref missing);
            object start_O = missing;
            object sourceFile = sourcePath;
            Document docMagic = docs.Open(ref sourceFile, ref missing, ref missing,
            ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
            ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
            ref missing);

            start_O = missing;
            // Type.Missing for both start and end makes Range span the whole document, so the
            // entire source content goes to the clipboard.
            docMagic.Range(ref start_O, ref start_O).Copy();

            // Range with missing bounds again spans the whole new document, and the clipboard
            // content is pasted there.
            doc.Range(ref start_O, ref start_O).PasteSpecial(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            

            return doc;
        }

        internal Word.Document CopyDocumentToJaltavelTemplate(Document docMagic , string templetePath)
        {
            Word.Application application = new Word.Application();
            Word.Documents docs = application.Documents;

            object missing = Type.Missing;
            object templatePath = templetePath;
            Document doc = docs.Add(ref templatePath, ref missing, ref missing, ref missing);


            object start_O = missing;
            docMagic.Range(ref start_O, ref start_O).Copy();
            doc.Range(ref start_O, ref start_O).Paste();

            // Content controls are removed only in this overload; Delete(false) drops each control
            // but keeps the text inside it.
            RemoveContentControlsFormDocument(doc);

            return doc;
        }

        private static void RemoveContentControlsFormDocument(Document docMagic)
        {
            List<Microsoft.Office.Interop.Word.ContentControl> list = new List<Microsoft.Office.Interop.Word.ContentControl>();
            // Controls are first copied into a list, because deleting while enumerating the live
            // ContentControls collection would change it mid-loop.
            foreach (Microsoft.Office.Interop.Word.ContentControl item in docMagic.ContentControls)
            {
                list.Add(item);
            }
            foreach (Microsoft.Office.Interop.Word.ContentControl item in list.ToArray())
            {
                item.Delete(false);
            }
        }
    }

}

/*
 * Reattaches a Word document to a .dotm template. It reads the template name stored in the docx
 * package's docProps/app.xml and picks a replacement file in the user's Word templates folder.
 * When that file exists, it opens the document in a hidden Word instance, sets the attached
 * template, saves, and quits Word.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Microsoft.Office.Interop.Word;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace VELVENEX.Editor.Word
{
    class SetTemplateToExistingWordDocumentController : IDisposable
    {
        public void Execute(string docx)
        {
            // Passed to both Close and Quit, so pending changes are saved.
            object saveChanges = true;

            string templatePath = GetTemplatePath(docx);
            if (templatePath.FileExists())
            {
                var app = GetWordApplication();
                try
                {
                    Microsoft.Office.Interop.Word.Documents docs = app.Documents;
                    Document doc = docs.Open(FileName: docx, Visible: false);
                
                    doc.AttachedTemplate = templatePath;
                    doc.Save();
                    doc.Close(ref saveChanges);
                }
                finally
                {
                    // Quitting in finally ends the hidden Word instance even when opening or
                    // saving throws.
                    app.Quit(ref saveChanges);
                }
            }
        }



        private Microsoft.Office.Interop.Word.Application GetWordApplication()
        {
            Microsoft.Office.Interop.Word.Application result = null;
            try
            {
                Microsoft.Office.Interop.Word.Application application = System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"))) as Microsoft.Office.Interop.Word.Application;

                application.Visible = false;
                result = application;
            }
            catch {
            }
            return result;
        }

        private string GetTemplatePath(string docx)
        {
            string currentTemplate = GetCurrentTemplateName(docx);
            // Names that already mention .dotm yield null, so Execute changes nothing; others are
            // mapped by prefix, e.g. "Szablon tekstu jednolitego.dot" goes to "Szablon tekstu
            // jednolitego 4_0.dotm" and "Normal.dot" to "Szablon aktu prawnego 4_0.dotm".
            if (!currentTemplate.Contains(".dotm"))
            {
                if (currentTemplate.StartsWith("Szablon tekstu jednolitego"))
                {
                    return Path.Combine(GetSaveTemplatesFileDir(), "Szablon tekstu jednolitego 4_0.dotm");
                }
                return Path.Combine(GetSaveTemplatesFileDir(), "Szablon aktu prawnego 4_0.dotm");
            }
            return null;
        }

        private string GetCurrentTemplateName(string docx)
        {
            byte[] zipData = ArchiveHelper.GetFileData(docx, @"docProps\app.xml", null);
            if (zipData.IsNotNull())
            {
                var xml = zipData.ToXElement();
                // Matching on LocalName ignores the XML namespace; only direct children of the
                // root element are searched.
                var templateElement = xml.Elements().Where(x => x.Name.LocalName == "Template").FirstOrDefault();

                if (templateElement.IsNotNull())
                {
                    return templateElement.Value;
                }
            }
            // This fallback contains .dotm, so a document lacking app.xml or a Template element is
            // left unchanged.
            return "Szablon aktu prawnego 4_0.dotm";
        }

        public string GetSaveTemplatesFileDir()
        {
            string appData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string result = System.IO.Path.Combine(appData, "Microsoft", "Szablony");
            if (!System.IO.Directory.Exists(result))
            {
                //nie ma katalogu Szablony (bo Windows jest angielski) - używa katalogu Templates
                result = System.IO.Path.Combine(appData, "Microsoft", "Templates");
            }
            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Nothing to release; the Word instance is quit inside Execute.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}

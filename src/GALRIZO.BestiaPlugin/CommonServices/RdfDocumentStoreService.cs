/*
 * Writes text content to a new, uniquely named file in the user's temporary folder and returns its
 * full path. The RTF helper delegates to the generic writer, which converts the text through a
 * byte-array helper. The HTML writer writes the text as UTF-8.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Text;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.CommonServices
{
    public class RdfDocumentStoreService
    {
        public const string RtfExt = "rtf";
        public const string HtmlExt = "html";

        public string SaveRtfTextToFile(string fileContent)
        {
            
            return this.SaveTextContentToFile(fileContent,RdfDocumentStoreService.RtfExt);
        }

        /// <summary>
        /// fileExtension is appended after a dot, so pass it without one: "rtf" gives
        /// "&lt;guid&gt;.rtf", while ".rtf" would give "&lt;guid&gt;..rtf".
        /// </summary>
        public string SaveTextContentToFile(string fileContent,string fileExtension)
        {
            // nazwa pliku
            string fileName = string.Format("{0}.{1}", Guid.NewGuid().ToString(), fileExtension );
            string path = System.IO.Path.Combine(
                System.IO.Path.GetTempPath(), fileName);

            // zapisz
            Utils.ExtensionStream.ToFile(path, Utils.Extensions.ToByteArray(fileContent));
            
            // Files are never deleted here; the caller owns the returned path and its cleanup.
            return path;
        }

        public string SaveHtmlContentToFile(string fileContent,string fileExtension)
        {
            // nazwa pliku
            string fileName = string.Format("{0}.{1}", Guid.NewGuid().ToString(),fileExtension);
            string path = System.IO.Path.Combine(
                System.IO.Path.GetTempPath(), fileName);

            // zapisz
            System.IO.File.WriteAllText(path, fileContent, Encoding.UTF8);
            
            return path;
        }

    }
}

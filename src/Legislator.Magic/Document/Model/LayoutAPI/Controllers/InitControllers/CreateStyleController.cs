/*
 * Adds a paragraph style named newStyle.NameLocal only when StyleExists finds none, and otherwise
 * returns the style found through its out parameter. Around Styles.Add it lifts document
 * protection and then reapplies the protection type read beforehand.
 */
using Legislator.Magic.Document.Model.Styles;
using Microsoft.Office.Interop.Word;
using System;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InitControllers
{
    public partial class CreateStyleController : IDisposable
    {
        public void Dispose()
        {
            
        }
        public Microsoft.Office.Interop.Word.Style Execute(Microsoft.Office.Interop.Word.Document document, WordStyle newStyle)
        {
            Microsoft.Office.Interop.Word.Style style = null;
            if (!StyleExists(document, newStyle.NameLocal, out style))
            {
                object missing;
                // This is read before Unprotect so the same type can be passed to Protect. A
                // failed Unprotect is ignored, and Styles.Add still runs.
                WdProtectionType protectionType = document.ProtectionType;

                try
                {
                    missing = System.Type.Missing;
                    document.Unprotect(ref missing);
                }
                catch { }

                // The style is always created as a paragraph style. ApplyStyle then copies
                // newStyle's settings onto it while the document is still unprotected.
                style = document.Styles.Add(newStyle.NameLocal, Microsoft.Office.Interop.Word.WdStyleType.wdStyleTypeParagraph);
                ApplyStyle(style, newStyle, document);

                try
                {
                    missing = System.Type.Missing;
                    // The original protection type is reapplied after the style is added. Errors
                    // here are ignored as well.
                    document.Protect(protectionType, ref missing, ref missing, ref missing, true);
                }
                catch { }
            }

            // This is either the existing style or the newly added one; Protect errors do not
            // affect it.
            return style;
        }
    }
}

/*
 * Makes a file name usable as a file name. It trims it, passes it through Remove for each
 * character Windows forbids in file names and through RemovePolishChars, then turns ordinary and
 * non-breaking spaces into underscores. A null fileName fails at Trim.
 */
using System;

namespace Solmeren.OfficeMailbox.Forms.Services
{
    public class FileDocumentAttachmentName
    {
        public string RemoveIllegalSignFromFilePath(string fileName)
        {
            fileName = fileName.Trim();
            return fileName.Remove("\"")
                .Remove("*")
                .Remove("/")
                .Remove(":")
                .Remove("<")
                .Remove(">")
                .Remove("?")
                .Remove("\\")
                .Remove("|")
                .RemovePolishChars()
                .Replace(" ", "_")
                .Replace('\u00A0', '_');
        }
    }
}

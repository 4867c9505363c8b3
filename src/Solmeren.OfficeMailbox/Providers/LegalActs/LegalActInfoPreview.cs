/*
 * Lightweight preview of a legal act's files, taken from request attachments. Each file keeps its
 * name and whether its format is Main or NonXmlMain. The act holds a title, a group label and a
 * list of such files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActFileInfoPreview
    {
        public string FileName { get; private set; }

        public bool IsMain { get; private set; }

        public bool IsZipx
        {
            get
            {
                if (this.FileName == null)
                { return false; }

                // Case-sensitive suffix check: "act.zipx" matches, but "ACT.ZIPX" does not.
                return this.FileName.EndsWith(".zipx");
            }
        }

        public LegalActFileInfoPreview(XAttachment attachment)
        {
            if (attachment == null)
            {
                throw new Exception("Konstruktor wymaga podanie elementu XAttachment!");
            }

            FileName = attachment.FileName;
            IsMain = attachment.Format == XAttachmentFormat.Main || attachment.Format == XAttachmentFormat.NonXmlMain;
        }
    }

    public class LegalActInfoPreview
    {
        private List<LegalActFileInfoPreview> files;

        public string Title { get; private set; }

        public string GroupOfFiles { get; set; }

        public IEnumerable<LegalActFileInfoPreview> Files
        {
            get
            {
                return files;
            }
        }

        public LegalActInfoPreview(string title)
        {
            Title = title;
            files = new List<LegalActFileInfoPreview>();
        }

        /// <summary>
        /// Duplicates are found with the default Equals, which this class does not override, so it
        /// compares references. Two separate previews with the same file name are both kept.
        /// </summary>
        public void AddFile(LegalActFileInfoPreview file)
        {
            if (!files.Contains(file))
            {
                files.Add(file);
            }
        }
    }
}

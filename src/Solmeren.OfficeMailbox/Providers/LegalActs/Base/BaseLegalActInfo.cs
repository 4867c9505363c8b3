/*
 * Common base for legal-act descriptions: metadata properties that subclasses set, a list of
 * files, and the rules for naming those files when they are copied out. FileNamePrefix combines
 * the act type and number. GetFileName adds a position number and caps long names at 100
 * characters. SaveAttachments copies every file into a folder under those names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solmeren.OfficeMailbox.Forms.Services;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using CommonShared.Enumerations;

namespace Solmeren.OfficeMailbox.Providers.LegalActs.Base
{
    public abstract class BaseLegalActInfo : Interfaces.ILegalActInfo
    {
        private IReceiverSymbols receiverSymbol;

        /// <summary>
        /// Empty when no receiver symbol is set or its Value is null. Otherwise it is the Value
        /// split on ';' and joined again with ';'.
        /// </summary>
        public string AdditionalReceiver
        {
            get
            {
                if (receiverSymbol != null)
                {
                    if (receiverSymbol.Value == null)
                    {
                        return string.Empty;
                    }
                    string[] items = receiverSymbol.Value.Split(
                      new char[] { ';' });
                    return string.Join(";", items);
                }
                else
                    return string.Empty;
            }
        }

        public IReceiverSymbols ReceiverSymbol
        {
            get { return receiverSymbol; }
            set { receiverSymbol = value; }
        }

        public string Id { get; protected set; }

        public LegalActType Type { get; protected set; }

        public string DisplayName { get; protected set; }

        public DateTime Date { get; protected set; }

        public string LegislativeBodyGenetive { get; protected set; }

        public string LegislativeBodyNominative { get; protected set; }

        public string Number { get; protected set; }

        public string Title { get; protected set; }

        public ILegalActFileInfo MainFile { get; protected set; }

        public IEnumerable<ILegalActFileInfo> Attachments { get; protected set; }

        public bool IsSigned { get; protected set; }

        /// <summary>
        /// Sums the main file (0 when absent) and every attachment in bytes, then converts to
        /// megabytes. Attachments must not be null.
        /// </summary>
        public double FilesSize
        {
            get
            {
                long size = MainFile != null ? MainFile.FileSize : 0L;

                foreach (ILegalActFileInfo attachment in Attachments)
                {
                    size += attachment.FileSize;
                }

                // The first division is integer division, so partial kilobytes are dropped before
                // the double division. For example, 3,000,000 bytes gives 2929 / 1024, about 2.86.
                return size / 1024 / 1024d;
            }
        }

        /// <summary>
        /// Return prefix for automatic file name. Structure 'AKT_NUMER'
        /// </summary>
        public virtual string FileNamePrefix
        {
            get
            {
                // The number goes through RemoveIllegalSignFromFilePath so it can appear in a file
                // name. The type name is upper-cased and trimmed, giving "TYPE_number".
                string key = filenameService.RemoveIllegalSignFromFilePath(Number);
                return string.Format("{0}_{1}", Type.ToString().ToUpperInvariant().Trim(), key);
            }
        }

        private FileDocumentAttachmentName filenameService = new FileDocumentAttachmentName();

        /// <summary>
        /// Each instance gets a new GUID id and an empty attachment list, so FilesSize and
        /// GetFileName work before any files are added.
        /// </summary>
        public BaseLegalActInfo()
        {
            Id = Guid.NewGuid().ToString();
            Attachments = new List<ILegalActFileInfo>();
        }

        /// <summary>
        /// Files are matched by reference. The main file gets position 1, and an attachment gets
        /// its list index plus 2; for example, the second attachment becomes "PREFIX_3_name". A
        /// file that is neither throws. When the name is longer than 100 characters, the name part
        /// is cut by TrimTo(100, false) and the extension is added back. For attachments the list
        /// index is inserted before the extension, so shortened names stay distinct.
        /// </summary>
        public virtual string GetFileName(ILegalActFileInfo lafileInfo)
        {           
            ///filename is main file
            if (lafileInfo == this.MainFile)
            {
                var filename = string.Format("{0}_{1}_{2}", FileNamePrefix.Trim(), 1,lafileInfo.FileName.Trim());
                filename = filenameService.RemoveIllegalSignFromFilePath(filename);
                if (filename.Length > 100)
                 filename = filename.FileGetName().TrimTo(100,false) + "."+ filename.FileGetExt(true);

                return filename;
            }
            else
            {
                var attachmentsList = Attachments.ToList();
                var fileInfo = Attachments.Where(a => a == lafileInfo).FirstOrDefault();
                if (fileInfo != null)
                {
                    var lafileinfoFilename = filenameService.RemoveIllegalSignFromFilePath(fileInfo.FileName.Trim());
                    var FilePrefix = filenameService.RemoveIllegalSignFromFilePath(FileNamePrefix.Trim());
                    var filename = string.Format("{0}_{1}_{2}", FilePrefix, attachmentsList.IndexOf(fileInfo) + 2, lafileinfoFilename);
                    if (filename.Length>100)
                        filename = filename.FileGetName().TrimTo(100,false) + attachmentsList.IndexOf(fileInfo)+"."+lafileinfoFilename.FileGetExt(true);

                    return filename;
                }
                else
                    throw new Exception("Plik nie należy to tego aktu!");
            }
        }      

        /// <summary>
        /// Copies the main file first, then each attachment, under the names from GetFileName.
        /// File.Copy without overwrite throws if a target already exists, and copies made before
        /// that point stay in place.
        /// </summary>
        public virtual void SaveAttachments(string directoryPath)
        {
            if (MainFile != null)
            {
               File.Copy(MainFile.FilePath, Path.Combine(directoryPath, GetFileName(MainFile)));
            }

            foreach (ILegalActFileInfo fileInfo in Attachments)
            {
                File.Copy(fileInfo.FilePath, Path.Combine(directoryPath, GetFileName(fileInfo)));
            }
        }
    }
}

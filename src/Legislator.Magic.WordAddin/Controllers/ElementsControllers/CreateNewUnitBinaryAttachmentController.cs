/*
 * Lets the user pick a PDF, stores it in the zipx package named in the document's info files, and
 * writes a styled, bookmarked paragraph that refers to it. The new package entry is numbered one
 * past the highest attachment number already in the package. The base class's Execute must succeed
 * first. After that, every Word step goes through the inherited WordmlController property rather
 * than the parameter. Execute returns true only when the final CanAdd(true) check passes.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.IO;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Legislator.Magic.Document.Model.Controllers;
using CommonShared.Extensions;
using CommonShared.ExtensionsCommon;

namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    public class CreateNewUnitBinaryAttachmentController : CreateNewUnitSomeAttachmentController
    {
        public override bool Execute(WordmlController wordmlController)
        {
            // Nothing is asked or written unless the shared base checks pass.
            if (!base.Execute(wordmlController))
                return false;
            string fileName = null;
            string zipxFilePath = null;
            string attachmentFileName = null;

            using (OpenPdfFileDialogController pdfController = new OpenPdfFileDialogController())
            {
                fileName = pdfController.Execute();
            }

            // File.Exists returns false for null, so a cancelled dialog ends here with false.
            if (File.Exists(fileName))
            {
                using (GetLegislatorInfoController legInfo = new GetLegislatorInfoController())
                {
                    Legislator.Magic.Document.Model.XmlInfoFiles.LegislatorInfo infoFiles = legInfo.Execute(WordmlController.Document);
                    if (infoFiles.IsNotNull())
                    {
                        zipxFilePath = infoFiles.ZipxFilePath;
                    }
                }

                // zipxFilePath stays null when no info files were found, so that case also falls
                // through to false.
                if (File.Exists(zipxFilePath))
                {
                    int maxAttachmentNumber = 0;

                    using (ZipxFileOpenController zipxController = new ZipxFileOpenController())
                    {
                        IZipxFile zipxFile = zipxController.Execute(zipxFilePath);
                        maxAttachmentNumber = GetMaxAttachmentNumber(zipxFile);
                        // For example, if the highest existing attachment number is 2, this gives
                        // 3 and the entry is named Zalacznik3.pdf.
                        maxAttachmentNumber++;
                        attachmentFileName = $"Zalacznik{maxAttachmentNumber.ToString()}.pdf";
                        zipxFile.AppendFile(attachmentFileName, fileName);
                    }

                    // When adding is not allowed at the current position, the cursor moves to the
                    // end of the document so the attachment is appended there.
                    if (!CanAdd(false))
                    {
                        WordmlController.MoveToEndOfDocument();
                    }
                    Style attachmentStyle = null;
                    using (CreateBinaryAttachmentStyleController attachmentStyleController = new CreateBinaryAttachmentStyleController())
                    {
                        attachmentStyle = attachmentStyleController.Execute(WordmlController.Document);
                    }
                    WordmlController.TypeParagraph();
                    if (CanAdd(true))
                    {
                        SetStyle(WordmlController.Document, attachmentStyle);
                        Microsoft.Office.Interop.Word.Range range = WordmlController.InsertText(GetParagraphText(maxAttachmentNumber));
                        // Word bookmark names cannot contain dots, so Zalacznik3.pdf becomes the
                        // bookmark Zalacznik3_pdf. This bookmark links the paragraph to its
                        // package entry.
                        WordmlController.Document.Bookmarks.Add(attachmentFileName.Replace(".", "_"), range);
                        return true;
                    }
                }

            }
            return false;
        }
    }
}

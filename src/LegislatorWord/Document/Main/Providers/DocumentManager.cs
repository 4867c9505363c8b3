using Aspose.Pdf.Facades;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.Document.Main.Attributes;
using LegislatorWord.Document.UserControlsAndForms.Forms;
using LegislatorWord.Templates;
using LegislatorWord.Xml;
using Microsoft.Office.Interop.Word;
using Solmeren.Common.Interfeces.LegalActs;
using Solmeren.Zipx;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using VELVENEX.Editor.Plugins.Core.API;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// The document's package (zipx) and its signatures. The package is the one recorded for the
    /// Word document (LegislatorInfo.ZipxFilePath); files in it go through the editor's plug-in
    /// API (ILegislatorApiController); signing, verifying, removing and showing signatures run the
    /// suite's signer, VELVENEX.ZipxSigner.UI.exe in the Legislator folder, with the arguments
    /// the other Legislator programs give it ("zipx" "bez numeru i daty" "bez PDF" "JALTAVEL";
    /// -verify; -r; -show). PDF fragments are joined with Aspose.Pdf, under the Aspose.Total
    /// licence the engine carries.
    /// </summary>
    public class DocumentManager : IDocumentManager
    {
        public const string SignerProgram = "VELVENEX.ZipxSigner.UI.exe";
        public const string BinaryAttachmentTagPrefix = "zal_bin_";

        private static ILegislatorApiController Controller
        {
            get { return LegislatorInfoController.ApiController; }
        }

        private static LegislatorInfo GetInfo(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc == null || Controller == null)
            {
                return null;
            }
            return ((ILegislatorInfoController)new LegislatorInfoControllerImp(Controller)).GetLegislatorInfo(doc);
        }

        private static string GetZipx(Microsoft.Office.Interop.Word.Document doc)
        {
            var info = GetInfo(doc);
            return info != null && !string.IsNullOrEmpty(info.ZipxFilePath) ? info.ZipxFilePath : null;
        }

        #region files

        /// <summary>
        /// The parts the act's PDF is joined from, in document order: the Word document itself
        /// exported to PDF, then each binary attachment whose file in the package is a PDF
        /// (named by the "zal_bin_…" content control of its paragraph).
        /// </summary>
        public List<ILegalActPdfFragmentInfo> GetFilesOfDocument(Microsoft.Office.Interop.Word.Document doc, ITreeElem<IDocumentElement> tree, string XmlDirectory)
        {
            var fragments = new List<ILegalActPdfFragmentInfo>();
            Directory.CreateDirectory(XmlDirectory);
            string mainPdf = Path.Combine(XmlDirectory, XmlExportController.GenerateId() + ".pdf");
            doc.ExportAsFixedFormat(mainPdf, WdExportFormat.wdExportFormatPDF);
            fragments.Add(new LegalActPdfFragmentInfo { PdfFilePath = mainPdf });
            if (tree == null)
            {
                return fragments;
            }
            foreach (var node in tree.GetAllElemsOfMainSymbol("zalacznikBinarny"))
            {
                var range = node.Key.ParagraphTextInWord != null ? node.Key.ParagraphTextInWord.ParagraphTextInWord : null;
                if (range == null)
                {
                    continue;
                }
                foreach (ContentControl cc in range.ContentControls)
                {
                    string tag = cc.Tag != null ? cc.Tag.ToLower() : "";
                    if (!tag.StartsWith(BinaryAttachmentTagPrefix))
                    {
                        continue;
                    }
                    string internalName = tag.Substring(BinaryAttachmentTagPrefix.Length);
                    if (!internalName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }
                    string path = GetInternalFile(doc, internalName, XmlDirectory);
                    if (path != null && File.Exists(path))
                    {
                        fragments.Add(new LegalActPdfFragmentInfo
                        {
                            BinaryAttachmentName = internalName,
                            BinaryAttachmentTitle = node.Key.Text != null ? node.Key.Text.Text : null,
                            PdfFilePath = path
                        });
                    }
                    break;
                }
            }
            return fragments;
        }

        public string GetInternalFile(Microsoft.Office.Interop.Word.Document doc, string internalFileName, string tempDir)
        {
            return XmlExportController.GetInternalFile(doc, internalFileName, tempDir);
        }

        /// <summary>
        /// Stores the file in the package under a new name (an id with the file's extension, lower
        /// case as the attachment tags are) and returns that name, or null without a package.
        /// </summary>
        public string AddInternalFile(Microsoft.Office.Interop.Word.Document doc, string filePath)
        {
            string zipx = GetZipx(doc);
            if (zipx == null || !File.Exists(filePath))
            {
                return null;
            }
            string internalName = (XmlExportController.GenerateId() + Path.GetExtension(filePath)).ToLower();
            Controller.AppendFileAs(zipx, filePath, internalName);
            return internalName;
        }

        /// <summary>
        /// Joins the fragments' PDFs, in the given order, into pdfFilePath. False when there is
        /// nothing to join or a part is missing.
        /// </summary>
        public bool MergePdfFiles(Microsoft.Office.Interop.Word.Document doc, IEnumerable<ILegalActPdfFragmentInfo> fragments, string pdfFilePath)
        {
            var files = (fragments ?? Enumerable.Empty<ILegalActPdfFragmentInfo>()).Select(f => f.PdfFilePath).ToArray();
            if (files.Length == 0 || files.Any(f => string.IsNullOrEmpty(f) || !File.Exists(f)))
            {
                return false;
            }
            if (files.Length == 1)
            {
                File.Copy(files[0], pdfFilePath, true);
                return true;
            }
            return new PdfFileEditor().Concatenate(files, pdfFilePath);
        }

        public void ShowZipxFiles(Microsoft.Office.Interop.Word.Document doc)
        {
            string zipx = GetZipx(doc);
            if (zipx == null)
            {
                Controller?.ShowInformation("Pliki dodatkowe będą dostępne po zapisaniu pliku.");
                return;
            }
            using (var frm = new frmZipxFiles(Controller, zipx, ZipxFiles.CUSTOM))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Stores the file among the package's additional files (the plug-in API's custom files,
        /// folder Custom) under its own name.
        /// </summary>
        public void AddAdditionalFileToZipx(Microsoft.Office.Interop.Word.Document doc, string filePath)
        {
            string zipx = GetZipx(doc);
            if (zipx == null || !File.Exists(filePath))
            {
                return;
            }
            Controller.AppendCustomFile(zipx, filePath);
        }

        #endregion

        #region blocking and signing

        public bool Sign(Microsoft.Office.Interop.Word.Document doc, bool onlyShowPDF = false, bool onlyBlockDocument = false, bool withoutNrAndDate = false,
            string xmlFilePath = null, List<string> attachments = null, bool xmlCreated = false)
        {
            var e = new SignAttributes
            {
                Document = doc,
                XmlFilePath = xmlFilePath,
                WithoutNrAndDate = withoutNrAndDate,
                Attachments = attachments,
                XmlCreated = xmlCreated,
                Controller = Controller,
                Info = GetInfo(doc)
            };
            if (onlyShowPDF)
            {
                // The act as it would be signed, shown and not stored.
                string dir = Path.Combine(XmlExportController.GetTempFolder(), XmlExportController.GenerateId());
                string pdf = Path.Combine(dir, "akt.pdf");
                if (!MergePdfFiles(doc, GetFilesOfDocument(doc, null, dir), pdf))
                {
                    return false;
                }
                Process.Start(pdf);
                return true;
            }
            return onlyBlockDocument ? BlockDocument(ref e) : SignDocument(ref e);
        }

        /// <summary>
        /// Freezes the act: the act's XML and the attachments' files go into the package (unless
        /// the XML was taken from it), and the editor file is finished. False without a package.
        /// </summary>
        public bool BlockDocument(ref SignAttributes e)
        {
            var controller = e.Controller ?? Controller;
            if (e.Info == null)
            {
                e.Info = GetInfo(e.Document);
            }
            string zipx = e.Info != null ? e.Info.ZipxFilePath : null;
            if (controller == null || string.IsNullOrEmpty(zipx))
            {
                controller?.ShowWarning("Zapisz dokument przed zablokowaniem.");
                return false;
            }
            e.Controller = controller;
            if (e.XmlCreated && !string.IsNullOrEmpty(e.XmlFilePath) && File.Exists(e.XmlFilePath))
            {
                controller.AppendFiles(zipx, e.XmlFilePath, (e.Attachments ?? new List<string>()).Where(File.Exists).ToArray());
            }
            controller.SaveZipxEditorFile(zipx, true, false);
            return true;
        }

        /// <summary>
        /// Blocks the act (BlockDocument) and signs the package with the signer; the signer makes
        /// no PDF (the add-in stores the act's PDF afterwards) and signs the JALTAVEL copy when the
        /// package has one. True when the package is signed afterwards.
        /// </summary>
        public bool SignDocument(ref SignAttributes e)
        {
            if (!BlockDocument(ref e))
            {
                return false;
            }
            string zipx = e.Info.ZipxFilePath;
            if (!RunSigner(e.Info, Quote(zipx) + " " + Quote(e.WithoutNrAndDate.ToString()) + " " + Quote(true.ToString()) + " " + Quote(true.ToString())))
            {
                return false;
            }
            return e.Controller.IsSigned(zipx);
        }

        public bool RemoveSignatures(Microsoft.Office.Interop.Word.Document doc)
        {
            var info = GetInfo(doc);
            if (info == null || string.IsNullOrEmpty(info.ZipxFilePath))
            {
                return false;
            }
            return RunSigner(info, "-r " + Quote(info.ZipxFilePath)) && !Controller.IsSigned(info.ZipxFilePath);
        }

        public void VerifySignatures(Microsoft.Office.Interop.Word.Document doc)
        {
            var info = GetInfo(doc);
            if (info != null && !string.IsNullOrEmpty(info.ZipxFilePath))
            {
                RunSigner(info, "-verify " + Quote(info.ZipxFilePath) + " " + Quote("false"));
            }
        }

        public void ShowSignatureInfo(Microsoft.Office.Interop.Word.Document doc)
        {
            var info = GetInfo(doc);
            if (info != null && !string.IsNullOrEmpty(info.ZipxFilePath))
            {
                RunSigner(info, "-show " + Quote(info.ZipxFilePath) + " " + Quote("false"));
            }
        }

        /// <summary>
        /// Reopens a frozen act for editing: the Word document loses its read-only protection and
        /// the editor file is saved as not finished. True when the package is no longer blocked.
        /// </summary>
        public bool UnBlock(Microsoft.Office.Interop.Word.Document doc)
        {
            string zipx = GetZipx(doc);
            if (zipx == null)
            {
                return false;
            }
            UnprotectWordDocument(doc);
            Controller.SaveZipxEditorFile(zipx, false, false);
            return !Controller.IsBlocked(zipx);
        }

        public bool IsBlocked(Microsoft.Office.Interop.Word.Document doc)
        {
            string zipx = GetZipx(doc);
            return zipx != null && Controller.IsBlocked(zipx);
        }

        public bool IsSigned(Microsoft.Office.Interop.Word.Document doc)
        {
            string zipx = GetZipx(doc);
            return zipx != null && Controller.IsSigned(zipx);
        }

        public bool IsSignedPartial(Microsoft.Office.Interop.Word.Document doc)
        {
            string zipx = GetZipx(doc);
            return zipx != null && Controller.IsSignedPartial(zipx);
        }

        /// <summary>
        /// Removes the owner file Word keeps next to an open document ("~$" and the name without
        /// its first two characters), left behind when Word ends abnormally.
        /// </summary>
        public void RemoveLockFile(Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                string path = doc.FullName;
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                string name = Path.GetFileName(path);
                string owner = Path.Combine(Path.GetDirectoryName(path) ?? "", "~$" + (name.Length > 2 ? name.Substring(2) : name));
                if (File.Exists(owner))
                {
                    File.Delete(owner);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// A frozen act is read-only in Word.
        /// </summary>
        public void ProtectWordDocument(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc.ProtectionType == WdProtectionType.wdNoProtection)
            {
                doc.Protect(WdProtectionType.wdAllowOnlyReading);
            }
        }

        public void UnprotectWordDocument(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc.ProtectionType != WdProtectionType.wdNoProtection)
            {
                doc.Unprotect();
            }
        }

        private static string Quote(string s)
        {
            return "\"" + s + "\"";
        }

        /// <summary>
        /// Runs the signer from the Legislator folder and waits for it. False, with a warning,
        /// when the signer is not installed there.
        /// </summary>
        private static bool RunSigner(LegislatorInfo info, string arguments)
        {
            string dir = null;
            try
            {
                dir = info != null ? info.LegislatorDirectory : null;
            }
            catch { }
            if (string.IsNullOrEmpty(dir))
            {
                dir = AppDomain.CurrentDomain.BaseDirectory;
            }
            string signer = Path.Combine(dir, SignerProgram);
            if (!File.Exists(signer))
            {
                Controller?.ShowWarning("Brak programu do podpisywania: " + signer);
                return false;
            }
            using (var proc = Process.Start(new ProcessStartInfo(signer, arguments) { UseShellExecute = false }))
            {
                proc.WaitForExit();
            }
            return true;
        }

        #endregion
    }
}

using Aspose.Words.Saving;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Document.Main.Attributes;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Every member operates on an Interop Word Document passed in by the caller.
    /// </summary>
    public interface IDocumentManager
    {
        /// <summary>
        /// The fragments are collected from the tree into XmlDirectory. The result has the fragment
        /// type that MergePdfFiles accepts.
        /// </summary>
        List<Solmeren.Common.Interfeces.LegalActs.ILegalActPdfFragmentInfo> GetFilesOfDocument(Microsoft.Office.Interop.Word.Document doc,
            ITreeElem<IDocumentElement> tree, string XmlDirectory);

        /// <summary>
        /// Extracts internalFileName into tempDir and returns a string.
        /// </summary>
        string GetInternalFile(Microsoft.Office.Interop.Word.Document doc, string internalFileName, string tempDir);
        string AddInternalFile(Microsoft.Office.Interop.Word.Document doc, string filePath);
        /// <summary>
        /// Accepts any IEnumerable of fragments, for example the list from GetFilesOfDocument.
        /// </summary>
        bool MergePdfFiles(Microsoft.Office.Interop.Word.Document doc,
            IEnumerable<Solmeren.Common.Interfeces.LegalActs.ILegalActPdfFragmentInfo> fragments, string pdfFilePath);

        /// <summary>
        /// Odblokowanie dokumentu na serwerze
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool UnBlock(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Zablokowanie dokumentu na serwerze
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool BlockDocument(ref SignAttributes e);

        /// <summary>
        /// Podpisuje załączniki.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        /// <see cref="WordMain.Sign"/>
        bool Sign(Microsoft.Office.Interop.Word.Document doc,
            bool onlyShowPDF = false, bool onlyBlockDocument = false, bool withoutNrAndDate = false,
            string xmlFilePath = null, List<string> attachments = null, bool xmlCreated = false);

        /// <summary>
        /// e is passed by ref and may be replaced or updated by the call.
        /// </summary>
        bool SignDocument(ref SignAttributes e);

        /// <summary>
        /// Usuń podpisy PAdES, CAdES i XAdES z dokumentu.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool RemoveSignatures(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Weryfikuje podpisy dokumentu i załączników
        /// </summary>
        /// <param name="doc"></param>
        void VerifySignatures(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Pokaż infomacje o podpisach.
        /// </summary>
        /// <param name="doc"></param>
        void ShowSignatureInfo(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Czy dokument jest zablokowany?
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool IsBlocked(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Czy dokument jest podpisany?
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool IsSigned(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Czy dokument jest częściowo podpisany?
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool IsSignedPartial(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Takes the document whose lock file is removed.
        /// </summary>
        void RemoveLockFile(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Protect and Unprotect come as a pair.
        /// </summary>
        void ProtectWordDocument(Microsoft.Office.Interop.Word.Document doc);
        void UnprotectWordDocument(Microsoft.Office.Interop.Word.Document doc);
        /// <summary>
        /// Works on the given document.
        /// </summary>
        void ShowZipxFiles(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Adds filePath to the document's zipx.
        /// </summary>
        void AddAdditionalFileToZipx(Microsoft.Office.Interop.Word.Document doc, string filePath);
    }
}

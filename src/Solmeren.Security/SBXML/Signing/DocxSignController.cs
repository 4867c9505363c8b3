/*
 * Adds an XAdES signature made with the certificate from SignSettings to an OpenXML Office
 * document, or removes all of its signatures. Signing opens the file and rejects documents in
 * other formats or ones that cannot be signed. It then attaches a new OpenXML handler, adds the
 * document to it, generates the XAdES data with the certificate and finally signs.
 */
using System;

using SBConstants;
using SBOffice;
using SBOfficeSecurity;
using SBOfficeCommon;

namespace Solmeren.Security.SBXML.Signing
{
    public class DocxSignController : IDisposable
    {
        /// <summary>
        /// Passed to GenerateXAdES as the XAdES form.
        /// </summary>
        private const short SB_OFFICE_XADES_BES = 2;

        public string DocxFilePath { get; private set; }

        public SignSettings Settings { get; private set; }

        private DocxSignController() { }

        public DocxSignController(string docxFilePath, SignSettings settings) : this()
        {
            DocxFilePath = docxFilePath;
            Settings = settings;
        }

        /// <summary>
        /// A missing file is skipped silently: no exception is thrown and nothing is signed.
        /// </summary>
        public void SignDocx()
        {
            if (DocxFilePath.FileExists())
            {
                SignOpenXML();
            }
        }

        private void SignOpenXML()
        {
            using (var doc = new TElOfficeDocument())
            {
                doc.Open(DocxFilePath);
                // Throws for documents in another format or ones the library reports as not
                // signable.
                if (doc.DocumentFormat != TSBOfficeDocumentFormat.dfOpenXML ||
                    !doc.Signable)
                {
                    throw new Exception("Cannot sign document using XML signature handler");
                }

                var handler = CreateHandler();
                doc.AddSignature(handler, true);
                handler.AddDocument();
                handler.GenerateXAdES(SB_OFFICE_XADES_BES, Settings.Certificate);

                handler.Sign(Settings.Certificate);
            }
        }

        public void RemoveSignFromDocx()
        {
            using (var doc = new TElOfficeDocument())
            {
                doc.Open(DocxFilePath);
                if (doc.IsSigned)
                {
                    // Counts down from the last handler, so each removal leaves the lower indices
                    // still to be visited where they were.
                    for (var te = doc.SignatureHandlerCount - 1; te >= 0; te--)
                    {
                        doc.RemoveSignature(te);
                    }
                }
                doc.Close();
            }
        }

        private static TElOfficeOpenXMLSignatureHandler CreateHandler()
        {
            return new TElOfficeOpenXMLSignatureHandler();
        }

        public void Dispose()
        {
        }
    }
}

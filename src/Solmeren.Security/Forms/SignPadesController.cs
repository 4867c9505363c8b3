/*
 * Removes, creates and verifies signatures on PDF files, and maps an official journal to its logo
 * bitmap. Removal and verification open the file as a stream and work on it through a
 * TElPDFDocument. Signing is handed whole to SigningFormController.SignPades. Removal calls
 * SigningController.Initialize before opening the file; verification does not.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Security.SBXML.Signing;
using System;
using System.IO;
using System.Drawing;

namespace Solmeren.Security.Forms
{
    public class SignPadesController : ISignPadesController, IDisposable
    {
        public void RemoveSignaturesFromPdf(string filename)
        {
            SigningController.Initialize();
            using (var fs = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite))
            {
                using (var pdf = new SBPDF.TElPDFDocument())
                {
                    pdf.Open(fs);
                    // Close gets true only when signatures were removed, and false for an unsigned
                    // file.
                    if (pdf.Signed)
                    {
                        var count = pdf.SignatureCount;
                        // Index 0 is removed each time because the remaining signatures shift
                        // down. The count is then re-read: with 3 signatures, three removals leave
                        // it at 0 and the loop ends.
                        while (count > 0)
                        {
                            pdf.RemoveSignature(0);
                            count = pdf.SignatureCount;
                        }

                        pdf.Close(true);
                    }
                    else
                    {
                        pdf.Close(false);
                    }

                }


            }
        }
        public bool CreatePadesSignature(string filename, SignSettings settings, string journalSymbol, DateTime signDate)
        {
            var additLoc = true;
            // A fixed Polish text, two empty strings, additLoc and a final true are always passed
            // along.
            var result = SigningFormController.SignPades(filename, settings, journalSymbol, signDate, "Publikacja w dzienniku urzędowym.",
                string.Empty,
                string.Empty,
                additLoc, true);
            return result;
        }

        internal static Bitmap GetImageForJournalOffice(OfficialJournal journal)
        {


            // Only two journals map to a logo; any other value returns null, which callers must
            // handle.
            switch (journal)
            {
                case OfficialJournal.NARODOWY_BANK_POLSKI:
                    return global::Solmeren.Security.Forms.Properties.Resources.NBP_logo;
                case OfficialJournal.KOMISJA_NADZORU_FINANSOWEGO:
                    return global::Solmeren.Security.Forms.Properties.Resources.LogoKnf_wersja_podstawowa;
                default:
                    return null;

            }
        }

        public bool VerifyPadesSignature(string filename)
        {
            var result = false;
            using (var fs = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite))
            {
                SBPDF.TElPDFDocument pdf = new SBPDF.TElPDFDocument();
                pdf.Open(fs);
                if (pdf.Signed)
                {
                    var count = pdf.SignatureCount;
                    // An unsigned file or a file with zero signatures gives false. One failing
                    // signature among several valid ones also gives false.
                    result = count > 0;
                    for (int i = 0; i < count; i++)
                    {
                        var signature = pdf.get_Signatures(i);
                        if (!signature.Validate())
                        {
                            result = false;
                        }

                    }
                }
            }
            return result;
        }



        /// <summary>
        /// The class holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {

        }
    }
}

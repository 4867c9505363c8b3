/*
 * Builds the request that sends normative acts to legal supervision, as request version 1. Its
 * Informacja text states a legal basis picked from the sender's district type. Its attachments
 * list each act's main file, as ZIPX or NonXmlMain by extension, plus each extra file that exists
 * on disk. XML reading and writing are left to BaseRequest.
 */
using System;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using System.IO;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.Common.Extensions;
using Solmeren.Common.Enumerations;
using Solmeren.CommonClasses.Extensions;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary> 
    /// Wniosek akty normatywne e-Nadzór
    /// </summary>
    public sealed class LegalSupervisionRequest : BaseRequest
    {
        protected override int RequestVersion
        {
            get { return 1; }
        }

        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek o przekazanie aktów do nadzoru i publikacji w dzienniku urzędowym"; }
        }

        protected override string DocumentContentInformation
        {
            get
            {
                string statement = string.Empty;
                // This closing clause is appended to every variant, so all three sentences end
                // with the same list introduction.
                string text = "przekazuję do nadzoru prawnego niżej wymienione akty normatywne / inne akty prawne:";
                // The legal basis sentence depends on the sender's district type. Both voivodeship
                // variants share one wording. Every other type, including unrecognised ones, gets
                // the default text.
                switch (SenderInstType)
                {
                    case TerritorialDistrictType.PowiatInternal:
                        statement = "W związku z art. 78 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (t.j. Dz. U. z 2013 r. poz. 595, poz. 645) " + text;
                        break;
                    case TerritorialDistrictType.WojewodztwoSejmik:
                    case TerritorialDistrictType.WojewodztwoUrząd:
                        statement = "W związku z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (t.j. Dz. U. z 2013 r. poz. 596, poz. 645) " + text;
                        break;
                    default:
                        statement = "W związku z art. 90 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (t.j. Dz. U. z 2013 r. poz. 594, poz. 645 i poz. 1318) " + text;
                        break;
                }
                return statement;
            }
        }

        public override string Symbol
        {
            get { return "e_Nadzor"; }
        }

        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // An empty act array returns before Content.Attachments is replaced.
            if (legalActs.Length == 0) return;
            Content.Attachments = new XAttachments();
            foreach(var legalAct in legalActs)
            {
                if (legalAct.MainFile != null)
                {
                    // The main file's format comes from its name, and the file is added without an
                    // existence check.
                    XAttachmentFormat format = GetMainFileFormatByFileNameExtension(legalAct);
                    AddAttachmentToContent(legalAct, format, legalAct.MainFile);
                }
                //Dodaj załączniki
                foreach (var legalActFile in legalAct.Attachments)
                {
                    //Sprawdz czy plik istnieje!
                    if (System.IO.File.Exists(legalActFile.FilePath))
                        AddAttachmentToContent(legalAct, XAttachmentFormat.NonXmlAttachment, legalActFile);
                }
            }
        }

        /// <summary>
        /// Compares FileGetExt(true) of the main file name with "zipx". Any other result, for
        /// example "pdf", yields NonXmlMain. The caller must ensure MainFile is non-null.
        /// </summary>
        private static XAttachmentFormat GetMainFileFormatByFileNameExtension(ILegalActInfo legalAct)
        {
            XAttachmentFormat format = legalAct.MainFile.FileName.FileGetExt(true) == "zipx" ? XAttachmentFormat.ZIPX : XAttachmentFormat.NonXmlMain;
            return format;
        }

       
    }
}

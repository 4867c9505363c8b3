/*
 * Plain settable holder, under ILegalActPdfFragmentInfo, for a binary attachment's name and title
 * and a PDF file path.
 */
using Solmeren.Common.Interfeces.LegalActs;

namespace LegislatorWord.Xml
{
    public class LegalActPdfFragmentInfo : ILegalActPdfFragmentInfo
    {
        public string BinaryAttachmentName
        {
            get;
            set;
        }

        public string BinaryAttachmentTitle
        {
            get;
            set;
        }

        public string PdfFilePath
        {
            get;
            set;
        }
    }

}

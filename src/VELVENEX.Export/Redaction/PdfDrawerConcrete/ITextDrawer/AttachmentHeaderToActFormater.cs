using Solmeren.Common.Extensions;

using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

using VELVENEX.Export.Redaction.XML;

using iTextSharp.text.pdf;

using System;
using System.Windows.Forms;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    /// <summary>
    /// Class AttachmentHeaderToActFormater
    /// </summary>
    public class AttachmentHeaderToActFormater
    {
        /// <summary>
        /// The legal act type
        /// </summary>
        private LegalActType legalActType;
        /// <summary>
        /// The legislative body
        /// </summary>
        private string legislativeBody = string.Empty;

        /// <summary>
        /// The act date text
        /// </summary>
        private string actDateText;

        /// <summary>
        /// The act number
        /// </summary>
        private string actNumber = string.Empty;

        /// <summary>
        /// The redaction setting
        /// </summary>
        private IRedactionSettings redactionSetting;

        /// <summary>
        /// Gets or sets the header arguments.
        /// </summary>
        /// <value>_headerArgs.</value>
        public HeaderDataArgs _headerArgs { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentHeaderToActFormater"/> class.
        /// </summary>
        /// <param name="redactionSetting">The redaction setting.</param>
        /// <param name="headerArgs">The header arguments.</param>
        public AttachmentHeaderToActFormater(IRedactionSettings redactionSetting, HeaderDataArgs headerArgs)
        {
            _headerArgs = headerArgs;

            try
            {
                // A missing or unknown act type name falls back to none instead of failing
                // construction.
                legalActType = (LegalActType)Enum.Parse(typeof(LegalActType), redactionSetting.ActType);
            }
            catch
            {
                legalActType = LegalActType.none;
            }

            this.legislativeBody = redactionSetting.LegislativeBodyGenetive;

            // Only a set date is formatted; with DateTime.MinValue actDateText stays null.
            if (redactionSetting.ActDate > DateTime.MinValue)
            {
                this.actDateText = redactionSetting.ActDate.ToLongDateString();
            }
            this.redactionSetting = redactionSetting;

        }

        /// <summary>
        /// Gets the attachment number text.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetAttachmentNumberText()
        {
            var nr = getAttachmentNumberText(_headerArgs.AttachmentNumber);
            // With a single attachment the number is dropped, giving "Załącznik do ..." instead of
            // "Załącznik Nr 2 do ...".
            if (redactionSetting.HaseOnlyOneAttachment)
            {
                nr = string.Empty;
            }
            // A nested attachment refers to its parent attachment number and does not use the act
            // type or act number.
            if (_headerArgs.IsAttachmentToAttachment)
            {
                return string.Format("Załącznik{0} do {1} nr {2}", nr, "załącznika", _headerArgs.ParentAttachmentNR);
            }
            bool showNrAlways = redactionSetting.RedactionDocumentOptionsData.LegalActHeader.Number.ShowAlways;
            var actNrText = GetActNumberText(showNrAlways);

            return string.Format("Załącznik{0} do {1} {2}", nr, redactionSetting.RedactionDocumentOptionsData.Zalacznik.UpperFirstLetterLegalActType ? legalActType.GetCategory() : legalActType.GetGenitiveName(), actNrText);
        }

        /// <summary>
        /// Gets the act number text.
        /// </summary>
        /// <param name="showAlwaysNumber">if set to <c>true</c> [show always number].</param>
        /// <returns>System.String.</returns>
        private string GetActNumberText(bool showAlwaysNumber)
        {
            if (string.IsNullOrEmpty(redactionSetting.ActNumber))
            {
                if (showAlwaysNumber)
                {
                    // The trailing non-breaking space keeps the placeholder dots attached to the
                    // following text.
                    return "Nr ....................\u00A0";
                }
                return string.Empty;

            }
            return string.Format("Nr {0}", redactionSetting.ActNumber);
        }

        /// <summary>
        /// Gets the attachment number text.
        /// </summary>
        /// <param name="attachmentNumber">The attachment number.</param>
        /// <returns>System.String.</returns>
        private string getAttachmentNumberText(string attachmentNumber)
        {
            // Only an empty string yields no number; a null number gives " Nr " followed by
            // nothing.
            if (attachmentNumber == string.Empty)
            {
                return string.Empty;
            }

            return " Nr " + attachmentNumber;
        }

        /// <summary>
        /// Gets the legislative body line.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetLegislativeBodyLine()
        {


            // Nested attachments, those with a parent number, print no legislative body line.
            if (!string.IsNullOrEmpty(_headerArgs.ParentAttachmentNR))
            {
                return string.Empty;
            }
            else
            {
                return legislativeBody;
            }
        }

        /// <summary>
        /// Gets the act date line.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetActDateLine()
        {

            if (!string.IsNullOrEmpty(_headerArgs.ParentAttachmentNR))
            {
                return string.Empty;
            }
            else if (redactionSetting.ActDate > DateTime.MinValue)
            {
                return Solmeren.Common.Extensions.DateTimeExtensions.GetDateName(redactionSetting.ActDate, "z dnia");
            }
            // Without a set act date a placeholder with dots is printed for filling in by hand.
            return "z dnia....................";
        }
    }
}

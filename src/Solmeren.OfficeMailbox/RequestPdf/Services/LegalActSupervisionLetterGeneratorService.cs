/*
 * Generator for covering letters. The title comes from the letter type's description and there is
 * no default text. The attachment list is preceded by an introductory sentence and printed as dash
 * bullets using each attachment's Name. Request text containing "##" separators is split into one
 * dash line per document.
 */
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.RequestPdf.Model;

using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Extensions;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    internal class LegalActSupervisionLetterGeneratorService : BaseRequestGeneratorService {
        public override RequestTypes RequestType => RequestTypes.nadzWniosListPrzewodni;
        public override string DefaultText => string.Empty;
        public override string DefaultTitle => Model.LetterType.GetDescription().ToUpper();

        /// <summary>
        /// For Rio_Wojewoda letters, the introduction names the sender's city, looked up as a
        /// Cities value after Polish characters and whitespace are stripped. The first attachment's
        /// receiver type decides which authority the sentence names. Line spacing of 15 applies to
        /// the introduction only.
        /// </summary>
        protected override void WriteAttachments(bool bullet = false) {
            string attText = string.Empty;
            if (Model.Attachments.IsNotNull() && Model.Attachments.Count > 0) {
                attText = "W załączeniu przekazuję pliki:";
                if (Model.LetterType == SupervisionLetterType.Rio_Wojewoda) {
                    var docRecName = Model.SenderAddress.City.ReplacePolishChars().RemoveWhiteChars().GetEnumByName<Cities>().GetDescription();
                    if(Model.Attachments.First().GetAdditionalReceiverType() == AdditionalReceiverType.Type.Rio) {
                        attText = $"W załączeniu przekazuję, wg właściwości, pismo przewodnie wraz z aktami prawnymi, które zostały przekazane do Urzędu Wojewódzkiego {docRecName}, a są objęte nadzorem prawnym Regionalnej Izby Obrachunkowej.";
                    }else {
                        attText = $"W załączeniu przekazuję, wg właściwości, pismo przewodnie wraz z aktami prawnymi, które zostały przekazane do Regionalnej Izby Obrachunkowej {docRecName}, a są objęte nadzorem prawnym Wojewody.";
                    }
                } 

                Builder.CurrentParagraph.ParagraphFormat.LineSpacing = 15;
                Builder.Writeln(attText);
                Builder.CurrentParagraph.ParagraphFormat.LineSpacing = 12;
            }

            // Called even when there are no attachments; the base method then writes nothing.
            base.WriteAttachments(true);
        }
        
        /// <summary>
        /// Forcing writeName makes every level print Name, including nested levels reached through
        /// the base recursion.
        /// </summary>
        protected override void WriteAttachments( IEnumerable<AttachmentModel> attachments, bool writeName = false ) {
            base.WriteAttachments(attachments,true);
        }

        /// <summary>
        /// Unlike the base step, an empty RequestText stays empty and no alignment or indent is
        /// set. Except in Rio letters, "a##b" becomes a heading line followed by "  - a" and "  -
        /// b", after any "Dotyczy dokumentu: " prefix is removed.
        /// </summary>
        protected override void WriteRequestText() {
            if (Model.LetterType != SupervisionLetterType.Rio && Model.RequestText.IsNotNullOrEmpty() && Model.RequestText.Contains("##")) {
                string[] structure = Model.RequestText.Replace("Dotyczy dokumentu: ",string.Empty).Split(new string[] { "##" }, StringSplitOptions.None);
                Builder.Writeln("Dotyczy dokumentów: ");
                foreach (var item in structure) {
                    Builder.Writeln("  - "+ item);
                }
            } else if (Model.RequestText.IsNotNullOrEmpty()) {
                Builder.Writeln(Model.RequestText);
            }
        }
    }

}

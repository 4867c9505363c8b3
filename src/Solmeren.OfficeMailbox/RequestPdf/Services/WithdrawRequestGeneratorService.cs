/*
 * Supplies the withdrawal request's fixed texts and writes its subject block. That block is a
 * bold, underlined "Dotyczy:" heading, then a sentence chosen by where the first attachment was
 * sent, then a lead-in line ending in a colon. The default text is empty and the title comes from
 * GetDefaultTitle.
 */
using System;
using System.Linq;
using Aspose.Words;

namespace Solmeren.OfficeMailbox.RequestPdf.Services
{
    internal class WithdrawRequestGeneratorService : BaseRequestGeneratorService
    {
        public override Common.RequestTypes RequestType { get { return Common.RequestTypes.Withdraw; } }

        public override string DefaultText { get { return string.Empty; } }

        public override string DefaultTitle { get { return GetDefaultTitle(); } }

        protected override void WriteRequestText()
        {
            Builder.Bold = true;
            Builder.Underline = Underline.Single;
            Builder.Writeln("Dotyczy: ");
            // Formatting is switched back off so only the heading is bold and underlined.
            Builder.Bold = false;
            Builder.Underline = Underline.None;

            var textAddition = string.Empty;
            var attachmentsType = "Niniejszym wycofuję niżej wymienione akty normatywne / inne akty prawne";

            // Only the first attachment decides the wording. Without attachments no extra sentence
            // is written and the lead-in keeps its base text; a RegionalAuditBoard receiver, for
            // example, ends it with " z nadzoru Regionalnej Izby Obrachunkowej:".
            if (Model.Attachments.IsNotNull() && Model.Attachments.Count > 0)
            {
                var additionalReceiver = Model.Attachments.First().GetAdditionalReceiverType();
                switch (additionalReceiver)
                {
                    case Solmeren.OfficeMailbox.RequestPdf.Model.AdditionalReceiverType.Type.Voivode:
                        textAddition = "Wycofania aktu normatywnego / innego aktu przekazanego do nadzoru Wojewody.";
                        attachmentsType += " z Nadzoru Wojewody";
                        break;
                    case Solmeren.OfficeMailbox.RequestPdf.Model.AdditionalReceiverType.Type.RegionalAuditBoard:
                        textAddition = "Wycofania aktu normatywnego / innego aktu przekazanego do nadzoru Regionalnej Izby Obrachunkowej.";
                        attachmentsType += " z nadzoru Regionalnej Izby Obrachunkowej";
                        break;
                    // Every receiver type other than the two above falls here and gets the Urząd
                    // Wojewódzki wording.
                    default:
                        textAddition = "Wycofania aktu normatywnego / innego aktu przekazanego do Urzędu Wojewódzkiego.";
                        attachmentsType += " z ogłoszenia w Wojewódzkim Dzienniku Urzędowym";
                        break;
                }
            }

            if (textAddition.IsNotNullOrEmpty())
            {
                Builder.Writeln(textAddition);
            }

            Builder.Writeln($"{attachmentsType}:");
        }
    }
}

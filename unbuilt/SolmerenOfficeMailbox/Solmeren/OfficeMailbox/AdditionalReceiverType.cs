/*
 * Classifies a document's attachments by the additional receivers named in their
 * AdditionalReceiver text, using the three base values RDU, NADZOR and RIO. GetDistinctReceivers
 * returns the distinct base receivers found across the attachments. GetAdditionalReceiverType
 * folds them into one Type value that names the combination. Both treat an attachment with an
 * empty receiver as addressed to RDU. Both match the uppercased text by substring, so a base name
 * inside a longer word also counts.
 */
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static Solmeren.OfficeMailbox.AdditionalReceiverType;

namespace Solmeren.OfficeMailbox
{
    public class AdditionalReceiverType
    {
        public enum Type
        {
            [Description("RDU")]
            RDU = 0,
            [Description("NADZOR")]
            NADZOR = 1,
            [Description("RIO")]
            RIO = 2,
            /// <summary>
            /// The combination values and OTHER carry no Description; both methods here test only
            /// RDU, NADZOR and RIO against receiver text, and these values are only ever returned.
            /// </summary>
            RDU_NADZOR = 3,
            RDU_RIO = 4,
            RDU_NADZOR_RIO = 5,
            NADZOR_RIO = 6,
            OTHER = 7
        }
        /// <summary>
        /// Example: receivers null, null and a text containing RIO's description in any case add
        /// RDU twice and RIO once, and Distinct leaves two entries; one attachment can add several
        /// entries.
        /// </summary>
        public static string[] GetDistinctReceivers(RequestPdf.Models.DocumentModel model)
        {
            var result = new List<string>();

            foreach (var att in model.Attachments)
            {
                if (string.IsNullOrEmpty(att.AdditionalReceiver))
                {
                    result.Add(Type.RDU.ToString());
                }
                else
                {
                    if (att.AdditionalReceiver.ToUpper().Contains(Type.RDU.GetDescription()))
                    {
                        result.Add(Type.RDU.GetDescription());
                    }
                    if (att.AdditionalReceiver.ToUpper().Contains(Type.NADZOR.GetDescription()))
                    {
                        result.Add(Type.NADZOR.GetDescription());
                    }
                    if (att.AdditionalReceiver.ToUpper().Contains(Type.RIO.GetDescription()))
                    {
                        result.Add(Type.RIO.GetDescription());
                    }
                }
            }

            return result.Distinct().ToArray();
        }

        public static Type GetAdditionalReceiverType(RequestPdf.Models.DocumentModel model)
        {
            // Joins every receiver, space-prefixed and uppercased, into one text; with one empty
            // receiver and one "rio", the text holds RDU's description and RIO, so the method
            // returns RDU_RIO.
            var result = string.Empty;
            for (int i = 0; i < model.Attachments.Count; i++)
            {
                if (model.Attachments[i].AdditionalReceiver.IsNullOrEmpty())
                {
                    result += " " + Type.RDU.GetDescription();
                }
                else
                {
                    result += " " + model.Attachments[i].AdditionalReceiver.ToUpper();
                }
            }

            // Checks run in priority order: all three first, then anything with RIO, then NADZOR,
            // then RDU alone. Inner tests need not exclude the third base value because the
            // all-three case has already returned. No attachments leave the text empty and fall
            // through to OTHER.
            if (result.Contains(AdditionalReceiverType.Type.RDU.GetDescription()) && result.Contains(AdditionalReceiverType.Type.RIO.GetDescription()) && result.Contains(AdditionalReceiverType.Type.NADZOR.GetDescription()))
            {
                return Type.RDU_NADZOR_RIO;
            }
            else if (result.Contains(AdditionalReceiverType.Type.RIO.GetDescription()))
            {
                if (result.Contains(AdditionalReceiverType.Type.RDU.GetDescription()) && result.Contains(AdditionalReceiverType.Type.RIO.GetDescription()))
                {
                    return Type.RDU_RIO;
                }
                else if (result.Contains(AdditionalReceiverType.Type.RIO.GetDescription()) && result.Contains(AdditionalReceiverType.Type.NADZOR.GetDescription()))
                {
                    return Type.NADZOR_RIO;
                }
                else
                {
                    return Type.RIO;
                }
            }
            else if (result.Contains(AdditionalReceiverType.Type.NADZOR.GetDescription()))
            {
                if (result.Contains(AdditionalReceiverType.Type.RDU.GetDescription()) && result.Contains(AdditionalReceiverType.Type.NADZOR.GetDescription()))
                {
                    return Type.RDU_NADZOR;
                }
                else
                {
                    return Type.NADZOR;
                }
            }
            else if (result.Contains(AdditionalReceiverType.Type.RDU.GetDescription()))
            {
                return Type.RDU;
            }
            else return Type.OTHER;
        }
    }
}

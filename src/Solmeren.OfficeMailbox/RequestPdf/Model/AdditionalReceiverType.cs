/*
 * Sorts a request's attachments into receiver kinds by searching each attachment's upper-cased
 * AdditionalReceiver text for the descriptions of RDU, NADZOR and RIO. GetDistinctReceivers lists
 * every kind found, while GetAdditionalReceiverType folds them into one single or combined enum
 * value. In both methods an attachment with no receiver text counts as RDU.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.OfficeMailbox.Common;
using CommonShared.Extensions;

namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
    public abstract class AdditionalReceiverType
    {
        /// <summary>
        /// Members 0 to 7 are the single and combined kinds that GetAdditionalReceiverType returns;
        /// the methods here use no members from 8 on.
        /// </summary>
        public enum Type
        {
            RDU = 0,
            NADZOR = 1,
            RIO = 2,
            RDU_NADZOR = 3,
            RDU_RIO = 4,
            RDU_NADZOR_RIO = 5,
            NADZOR_RIO = 6,
            OTHER = 7,
            /// <summary>
            /// The receiver kinds a request's attachments name (AdditionalReceiver), by which the
            /// generators choose the legal basis and the withdrawal wording.
            /// </summary>
            Rio = 8,
            Inna = 9,
            Omws = 10,
            Predefine = 11,
            RegionalAuditBoard = 12,
            Voivode = 13
        }

        /// <summary>
        /// Returns each matched kind once, in the order of first appearance; a model without
        /// attachments gives an empty array.
        /// </summary>
        public static string[] GetDistinctReceivers(DocumentModel model)
        {
            List<string> list = new List<string>();
            foreach (AttachmentModel attachment in model.Attachments)
            {
                string text = attachment.AdditionalReceiver;
                // An empty receiver adds the RDU enum name, while a text match adds the RDU
                // description.
                if (string.IsNullOrEmpty(text))
                {
                    list.Add(Type.RDU.ToString());
                    continue;
                }
                // The checks are substring checks and do not exclude each other, so one receiver
                // text can add two or three kinds.
                if (text.ToUpper().Contains(Type.RDU.GetDescription()))
                {
                    list.Add(Type.RDU.GetDescription());
                }
                if (text.ToUpper().Contains(Type.NADZOR.GetDescription()))
                {
                    list.Add(Type.NADZOR.GetDescription());
                }
                if (text.ToUpper().Contains(Type.RIO.GetDescription()))
                {
                    list.Add(Type.RIO.GetDescription());
                }
            }
            // Duplicates come from several attachments naming the same kind.
            return list.Distinct().ToArray();
        }

        /// <summary>
        /// Joins all receiver texts into one string and looks for each description anywhere in it,
        /// so which attachment named which kind does not matter.
        /// </summary>
        public static Type GetAdditionalReceiverType(DocumentModel model)
        {
            string text = "";
            for (int i = 0; i < model.Attachments.Count; i++)
            {
                // The space separator keeps adjacent texts apart, and an empty receiver adds the
                // RDU description, so one blank attachment is enough to bring RDU into the result.
                text = ((!model.Attachments[i].AdditionalReceiver.IsNullOrEmpty()) ? (text + " " + model.Attachments[i].AdditionalReceiver.ToUpper()) : (text + " " + Type.RDU.GetDescription()));
            }
            // All three checks come first, because the RIO branch below can only return a two-kind
            // combination.
            if (text.Contains(Type.RDU.GetDescription()) && text.Contains(Type.RIO.GetDescription()) && text.Contains(Type.NADZOR.GetDescription()))
            {
                return Type.RDU_NADZOR_RIO;
            }
            // For example, one attachment naming RIO plus one with an empty receiver reaches this
            // branch and returns RDU_RIO. RIO with NADZOR but no RDU returns NADZOR_RIO.
            if (text.Contains(Type.RIO.GetDescription()))
            {
                if (text.Contains(Type.RDU.GetDescription()) && text.Contains(Type.RIO.GetDescription()))
                {
                    return Type.RDU_RIO;
                }
                if (text.Contains(Type.RIO.GetDescription()) && text.Contains(Type.NADZOR.GetDescription()))
                {
                    return Type.NADZOR_RIO;
                }
                return Type.RIO;
            }
            if (text.Contains(Type.NADZOR.GetDescription()))
            {
                if (text.Contains(Type.RDU.GetDescription()) && text.Contains(Type.NADZOR.GetDescription()))
                {
                    return Type.RDU_NADZOR;
                }
                return Type.NADZOR;
            }
            if (text.Contains(Type.RDU.GetDescription()))
            {
                return Type.RDU;
            }
            // Reached only when none of the three descriptions occurs in the joined text.
            return Type.OTHER;
        }
    }
}

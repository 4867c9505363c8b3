/*
 * Composes a Polish title sentence from an ILegalActTitle by appending parts in a fixed order:
 * type, ' nr' number, legislative body in the genitive, ' z dnia' date and subject. Every part
 * helper returns an empty string when its data is missing, and every part after the type starts
 * with a space, so absent parts just drop out. Each sentence method then adds a final period if
 * missing, collapses doubled spaces, trims and applies UppercaseFirst.
 */
using System;
using System.Text;
using Solmeren.Common.Enumerations;
using Solmeren.Domain.LegalActs.Model;
using CommonShared;

namespace Solmeren.Domain.LegalActs
{
    public class LegalActTitleAdapter : ILegalActTitleAdapter
    {
        public string GetSentence(ILegalActTitle title)
        {
            if (title == null) return string.Empty;
            var sb = new StringBuilder();

            var typeText = GetType(title);
            sb.Append(typeText);

            var numberText = GetNumber(title);
            sb.Append(numberText);

            var bodyText = GetLegisltiveBody(title);
            sb.Append(bodyText);

            var dateText = GetDate(title);
            sb.Append(dateText);

            var subjectText = GetSubject(title);
            sb.Append(subjectText);

            // A subject already ending in '.' gets no second period, and an empty builder gets
            // none at all.
            if (sb.Length > 0 && sb[sb.Length - 1] != '.')
                sb.Append(".");

            // Replace runs one pass, so each pair of spaces becomes one. Example: type 'uchwała',
            // number '5', subject 'w sprawie X' and no body or date give 'uchwała nr 5 w sprawie
            // X.' before UppercaseFirst.
            return sb.ToString().Replace("  ", " ").Trim().UppercaseFirst();
        }

        public string GetSentenceInGenetive(ILegalActTitle title)
        {
            if (title == null) return string.Empty;
            var sb = new StringBuilder();

            // Only the type part differs from GetSentence: it uses NameInGenetive.
            var typeText = GetTypeInGenetive(title);
            sb.Append(typeText);

            var numberText = GetNumber(title);
            sb.Append(numberText);

            var bodyText = GetLegisltiveBody(title);
            sb.Append(bodyText);

            var dateText = GetDate(title);
            sb.Append(dateText);

            var subjectText = GetSubject(title);
            sb.Append(subjectText);

            if (sb.Length > 0 && sb[sb.Length - 1] != '.')
                sb.Append(".");

            return sb.ToString().Replace("  ", " ").Trim().UppercaseFirst();
        }
        public string GetSubject(ILegalActTitle title)
        {
            if (title != null && !string.IsNullOrEmpty(title.Subject))
            {
                return string.Format(" {0}", title.Subject);
            }
            return string.Empty;
        }
        public string GetType(ILegalActTitle title)
        {
            if (title != null && title.Type != null)
            {
                return title.Type.NameInNominative.ToLower();
            }
            return string.Empty;
        }
        public string GetTypeInGenetive(ILegalActTitle title)
        {
            if (title != null && title.Type != null)
            {
                return title.Type.NameInGenetive.ToLower();
            }
            return string.Empty;
        }
        public string GetNumber(ILegalActTitle title)
        {
            if (title != null && !string.IsNullOrEmpty(title.Number))
            {
                return string.Format(" nr {0}", title.Number);
            }
            return string.Empty;
        }
        public string GetDate(ILegalActTitle title)
        {
            if (title != null)
            {
                if (title.Date.HasValue)
                {
                    // A date equal to DateTime.MinValue is treated like no date.
                    if (title.Date.Value > DateTime.MinValue)
                    {
                        // Casts the month number 1–12 straight to Month, and the day is written
                        // without a leading zero.
                        var month = (Month)title.Date.Value.Month;
                        return string.Format(" z dnia {0} {1} {2} r.", title.Date.Value.Day, month.GetGenetiveName().ToLower(), title.Date.Value.Year);
                    }
                }
            }
            return string.Empty;
        }
        public string GetLegisltiveBody(ILegalActTitle title)
        {
            if (title != null && title.LegislativeBody != null)
            {
                return string.Format(" {0}", title.LegislativeBody.NameInGenetive);
            }
            return string.Empty;
        }

        public string GetSentenceWithoutLegislativeBody(ILegalActTitle title)
        {
            if (title == null) return string.Empty;
            var sb = new StringBuilder();
            // Without an attachment number the normal part order is used; with one, the attachment
            // format below replaces it.
            if (title.AttachmentNumber.IsNullOrEmpty())
            {
                var typeText = GetType(title);
                sb.Append(typeText);

                var numberText = GetNumber(title);
                sb.Append(numberText);

                // The body is appended only when a type is set and is not Codification, so a title
                // without a type loses its body too.
                if (title.Type != null && title.Type.Enum != CommonShared.Enumerations.LegalActType.Codification)
                {
                    var bodyText = GetLegisltiveBody(title);
                    sb.Append(bodyText);
                }

                var dateText = GetDate(title);
                sb.Append(dateText);

                var subjectText = GetSubject(title);
                sb.Append(subjectText);
            }
            else
            {
                // Attachment form: 'Zal. nr', the attachment number, the type with UppercaseFirst,
                // the bare number without 'nr' and the subject; body and date are left out.
                sb.AppendFormat("Zal. nr {0}. {1} {2}  {3}", title.AttachmentNumber,
                                GetType(title).UppercaseFirst(), title.Number, GetSubject(title));
            }

            if (sb.Length > 0 && sb[sb.Length - 1] != '.')
                sb.Append(".");

            return sb.ToString().Replace("  ", " ").Trim().UppercaseFirst();
        }
    }
}

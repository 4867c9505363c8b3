using Solmeren.Recognition.Services.Interfaces;
using Solmeren.Recognition.Services.Models;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.Services.Services
{
    /// <summary>
    /// Recognizes who signed a document: the signer's position and name.
    /// </summary>
    public class PublisherRecognitionService : BaseRecognitionService, IPublisherRecognitionService
    {
        private string positionPattern = "(wice)?(prezydent|wójt|burmistrz|prezes|naczelnik|starosta|dyrektor|wojewoda|szef|kierownik|przewodniczący|zastępca|podsekretarz|inspektor)";

        public PublisherRecognitionService() { }

        /// <summary>
        /// Finds the last signature in the text: a name line ("(-) Jan Kowalski") with the
        /// position before the name on the same line or on the line before ("Przewodniczący Rady
        /// Gminy"). With alwaysCheckLineBefore the line before is looked at even when the name line
        /// holds a position. Returns null when there is no signature.
        /// </summary>
        public DocumentPublisher RecognizePublisher(string text, int startIndex = 0, bool alwaysCheckLineBefore = false)
        {
            if (text.IsNullOrEmpty())
            {
                return null;
            }

            var lines = Regex.Matches(text, @"[^\n\v]+").Cast<Match>().Where(x => x.Value.Trim().Length > 0).ToList();
            var nameRegex = new Regex(@"^(?<POSITION>.*?)\s*((\(-\)|/-/|\(—\))\s*)?(?<FORENAME>\p{Lu}\p{Ll}+)\s+(?<LASTNAME>\p{Lu}\p{Ll}+(-\p{Lu}\p{Ll}+)?)\s*$");
            var positionRegex = new Regex(@"^\s*(z\s+up\.\s+)?" + positionPattern, regOptions);

            for (int i = lines.Count - 1; i >= 0; i--)
            {
                var match = nameRegex.Match(lines[i].Value);
                if (!match.Success)
                {
                    continue;
                }

                var position = GetGroupValue(match.Groups, "POSITION").Trim();
                if (position.Length > 0 && !positionRegex.IsMatch(position))
                {
                    continue;
                }

                var first = lines[i];
                if ((position.Length == 0 || alwaysCheckLineBefore) && i > 0 && positionRegex.IsMatch(lines[i - 1].Value))
                {
                    first = lines[i - 1];
                    position = (lines[i - 1].Value.Trim() + " " + position).Trim();
                }

                if (position.Length == 0)
                {
                    continue;
                }

                var end = lines[i].Index + lines[i].Value.TrimEnd().Length;
                var originalText = text.Substring(first.Index, end - first.Index);
                return new DocumentPublisher
                {
                    Forename = GetGroupValue(match.Groups, "FORENAME"),
                    Lastname = GetGroupValue(match.Groups, "LASTNAME"),
                    Position = Regex.Replace(position, @"\s+", " "),
                    OriginalText = originalText,
                    StartIndex = startIndex + first.Index,
                    EndIndex = startIndex + first.Index + originalText.Length - 1
                };
            }

            return null;
        }

    }
}

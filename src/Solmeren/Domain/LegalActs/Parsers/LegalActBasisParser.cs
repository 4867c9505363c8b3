namespace Solmeren.Domain.LegalActs.Parsers
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Parser for legal act basis.
    /// </summary>
    /// <seealso cref="Solmeren.Domain.LegalActs.Parsers.ILegalActBasisParser" />
    public class LegalActBasisParser : ILegalActBasisParser
    {
        #region Private Visible

        /// <summary>
        /// Pattern for legal act basis.
        /// </summary>
        private const string PATTERN = @"(?<value>((na\s*podstawie\s*)|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(podstaw[aą]\s*zawarcia.*(jest|s[aą])\s*)).*?(((((uchwal(a)|(aj[aą]))|(zarz[aą]dza)(\s|,)).*(nast[eę]puje\s?))[:,\.])|(zarządzam)|(pomiędzy)|(postan[ao]wi[ał])))";

        /// <summary>
        /// Pattern for legal act basis.
        /// </summary>
        private const string START_PATTERN = @"(?<value>((na\s*podstawie\s*)|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(podstaw[aą]\s*zawarcia.*(jest|s[aą])\s*))";

        /// <summary>
        /// Pattern for legal act basis.
        /// </summary>
        private const string END_PATTERN = @"(((((uchwal(a)|(aj[aą]))|(zarz[aą]dza)(\s|,)).*(nast[eę]puje\s?))[:,\.])|(zarządzam)|(pomiędzy)|(postan[ao]wi[ał])))";

        private const string VALUE = "value";

        #endregion Private Visible

        #region Public Methods

        /// <summary>
        /// Gets the legal act basis.
        /// </summary>
        /// <param name="text">The text of legal act to get the basis.</param>
        /// <returns>Legal act baseis.</returns>
        public string GetLegalActBasis(string text)
        {
            string correctedText = this.GetCorrectText(text);
            // Takes the clause from its opening ("na podstawie", "w związku z", "zgodnie z",
            // "podstawą zawarcia … jest") up to the first closing verb form such as "uchwala, co
            // następuje:", "zarządzam" or "postanawia". START_PATTERN and END_PATTERN are the same
            // two parts, but only the combined PATTERN is used. The result is empty if nothing
            // matches.
            string legalActBasis = this.GetBasis(correctedText, PATTERN);
            return legalActBasis.Trim();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Removes unwanted signs;
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private string GetCorrectText(string text)
        {
            // This is a plain Replace, not a regex, so it looks for the six literal characters
            // backslash-u-00A0. The \s+ collapse below handles real non-breaking spaces.
            string correctedText = text.Replace("\\u00A0", " ");
            correctedText = correctedText.Replace("\r\n", " ");
            correctedText = correctedText.Replace("\n", " ");
            correctedText = correctedText.Replace("\r", " ");
            // Joins the text into one line so the pattern can span line breaks, since "." does not
            // match a new line.
            correctedText = Regex.Replace(correctedText, @"\s+", " ");

            return correctedText;
        }

        private string GetBasis(string text, string pattern)
        {
            string result = string.Empty;
            Match match = this.GetMatch(text, pattern);
            if (match.Success && match.Groups[VALUE] != null)
            {
                result = match.Groups[VALUE].ToString().Trim();
            }

            return result;
        }

        /// <summary>
        /// Gets the match by pattern.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private Match GetMatch(string text, string pattern, RegexOptions options = RegexOptions.IgnoreCase)
        {
            // Matching ignores case by default, so capitalised openings such as "Na podstawie" are
            // found.
            Regex regexPattern = new Regex(pattern, options);
            Match match = regexPattern.Match(text);
            return match;
        }

        #endregion Private Methods
    }
}

/*
 * Shared regex helpers for recognition subclasses: one set of regex options, and group lookups
 * that fall back to an empty string or null. The class carries an Obsolete attribute that points
 * to BaseRecognitionService.
 */
using System.Text.RegularExpressions;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    [System.Obsolete("Klasa utworzona w Solmeren.Recognition.Shared - BaseRecognitionService")]
    internal abstract class RecognitionBase : LegalBasisBase
    {
        #region Funkcje przydatne przy rozpoznawaniu

        /// <summary>
        /// Under IgnorePatternWhitespace, unescaped spaces in a pattern are ignored, so patterns
        /// must write a literal space as \s or as an escaped space.
        /// </summary>
        protected RegexOptions regOptions
        {
            get
            {
                return RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            }
        }

        /// <summary>
        /// For an unknown name, the indexer gives a failed group whose Value is empty. A null
        /// collection also ends in an empty string.
        /// </summary>
        protected string GetGroupValue(GroupCollection groups, string groupName)
        {
            string res = "";

            if (groups != null)
            {
                if (groups[groupName] != null)
                {
                    return groups[groupName].Value;
                }
            }

            return res;
        }

        protected Group GetGroup(GroupCollection groups, string groupName)
        {
            if (groups != null)
            {
                if (groups[groupName] != null)
                {
                    return groups[groupName];
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the base GetValue, this keeps closing parentheses and backslashes. It strips only
        /// whitespace and quotation marks.
        /// </summary>
        private string GetValue(string p)
        {
            Regex reg = new Regex("\\s*");
            p = reg.Replace(p, "");

            reg = new Regex("[\\„\\”\\„\\”\\\"]*"); //[„”]*
            p = reg.Replace(p, "");
            return p;
        }

        #endregion Funkcje przydatne przy rozpoznawaniu

    }
}

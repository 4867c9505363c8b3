/*
 * Builds and adjusts search links to an external site for a journal position, optionally pointing
 * at one article and a point-in-time date. CreateUrlToBelteto composes the link from journal type,
 * year, position, article and date. AddArticleUnitToLink inserts an article part into an existing
 * link ahead of its PIT parameter. Both can put a caller-supplied prefix in front.
 */
using CommonShared;
using CommonShared.Enumerations;
using System;
using System.Linq;
using System.Text;

namespace CommonShared.Helpers
{
    public static class BeltetoMeltazaUrlHelper
    {
        #region Metody statyczne

        public static string CreateUrlToBelteto(string articleUnit, int? journalPosition, int? journalYear, DateTime date, JournalType journalType, string urlPrefix = null)
        {
            StringBuilder sbLegalActVersionUrl = new StringBuilder();
            var type = "DZU";
            if (journalType == JournalType.MP)
            {
                type = "MP";
            }
            // Unless both position and year are given, only the bare site address is produced, and
            // articleUnit and date are ignored.
            if (journalPosition == null || journalYear == null)
            {
                sbLegalActVersionUrl.Append("https://belteto.meltaza.pl");
            }
            else
            {
                sbLegalActVersionUrl.Append("https://belteto.meltaza.pl/oneLineSearch.seam?OLS=");
                // For example MP, year 2010, position 15 and article "5" give
                // OLS=XXX_MP_2010_15_ART_5 followed by &PIT= and the date as dd.MM.yyyy. Any type
                // other than MP is written as DZU.
                sbLegalActVersionUrl.AppendFormat("XXX_{0}_{1}_", type, journalYear.Value);
                sbLegalActVersionUrl.Append(journalPosition.Value);

                if (articleUnit.IsNotNullOrEmpty())
                {
                    sbLegalActVersionUrl.AppendFormat("{0}{1}", "_ART_", articleUnit);
                }
                sbLegalActVersionUrl.AppendFormat("&{0}={1}", "PIT", date.ToString("dd.MM.yyyy"));
            }

            if (urlPrefix.IsNotNullOrEmpty())
            {
                sbLegalActVersionUrl.Insert(0, urlPrefix);
            }
            return sbLegalActVersionUrl.ToString();
        }
        /// <summary>
        /// Inserts the article unit into the link before the PIT parameter
        /// </summary>
        /// <param name="articleUnit"></param>
        /// <param name="urlToLegalBasisAct"></param>
        /// <param name="urlPrefix"></param>
        /// <returns></returns>
        public static string AddArticleUnitToLink(string articleUnit, string urlToLegalBasisAct, string urlPrefix = null)
        {
            string newUrl = urlToLegalBasisAct ?? string.Empty;
            // Only links that contain &PIT= are changed, with the article part placed right before
            // its first occurrence. lastUrlPart is built by removing firsUrlPart's text from the
            // URL.
            if (articleUnit.IsNotNullOrEmpty() && urlToLegalBasisAct.IndexOf("&PIT=") >= 0)
            {
                var pitIndex = urlToLegalBasisAct.IndexOf("&PIT=");
                var firsUrlPart = urlToLegalBasisAct.Substring(0, pitIndex);
                var lastUrlPart = urlToLegalBasisAct.Replace(firsUrlPart, "");

                newUrl = $"{firsUrlPart}_ART_{articleUnit}{lastUrlPart}";
            }
            // The prefix is added only when the link does not already start with it, so calling
            // this twice does not double it.
            if (urlPrefix.IsNotNullOrEmpty() && newUrl.IndexOf(urlPrefix) != 0)
            {
                return $"{urlPrefix}{newUrl}";
            }
            return newUrl;
        }
        #endregion Metody statyczne
    }
}

using System;
using Solmeren.Common.Extensions;
using VELVENEX.Meltaza.Model;

namespace VELVENEX.Meltaza
{
    /// <summary>
    /// The act chosen in the legal-basis search and the units of it that are the basis (e.g. "art. 18 ust. 2").
    /// </summary>
    public class LegalBasisFindDialogFormResult
    {
        public Product Product { get; set; }

        public string ArticleString { get; set; }

        /// <summary>
        /// The legal basis as an act cites it: the units, the act's type in the genitive with its date and title, and
        /// its journal, e.g. "art. 18 ust. 2 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)".
        /// </summary>
        public string GetOriginalString()
        {
            if (Product == null)
                return ArticleString;
            string text = (ArticleString ?? string.Empty).Trim();
            text += " " + Product.ActType.GetGenitiveName();
            if (Product.Date > DateTime.MinValue)
                text += " " + Product.Date.GetDateName("z dnia");
            text += " " + Product.Title;
            if (Product.Journal != null)
                text += " (" + (Product.Journal.JournalInfoString ?? Product.Journal.PublishNumber) + ")";
            return text.Trim();
        }
    }
}

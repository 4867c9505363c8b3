/*
 * Case-aware matching of one string against an array, used to filter product names against
 * requested application names.
 */
using System;
using Solmeren.Common.Crm;
using Solmeren.Crm.Client.UI.WinForms.Controls;
using Solmeren.Crm.Client.UI.WinForms.Forms;
using DevExpress.XtraEditors;

namespace Solmeren.Crm.Client.UI.WinForms
{
    internal static class OtherExtensions
    {
        /// <summary>
        /// Returns true at the first entry that equals text (equals true) or occurs inside text
        /// (equals false), comparing lowercased copies when ignoreCase is set; empty or null text,
        /// or a null array, gives false. For example, "Legislator Magic" against {"magic"} is true
        /// only with equals false and ignoreCase true.
        /// </summary>
        public static bool ContainsInTable(this string text, string[] strings, bool ignoreCase = true, bool equals = true)
        {
            if (!string.IsNullOrEmpty(text) && strings != null)
            {
                foreach (var productBundleUrlsFragment in strings)
                {
                    if (ignoreCase)
                    {
                        if (equals)
                        {
                            if (productBundleUrlsFragment.ToLower() == text.ToLower()) return true;
                        }
                        else
                        {
                            if (text.ToLower().Contains(productBundleUrlsFragment.ToLower())) return true;
                        }
                    }
                    else
                    {
                        if (equals)
                        {
                            if (productBundleUrlsFragment == text) return true;
                        }
                        else
                        {
                            if (text.Contains(productBundleUrlsFragment)) return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}

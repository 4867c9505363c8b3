/*
 * Extracts an attachment number from a file name. GetAttachmentFromFileName tries the "zal_"
 * marker first and, when that gives 0, falls back to the text after the last underscore. Both
 * parsers return 0 rather than fail on names they cannot use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace VELVENEX.Export.Redaction.XML
{
    public class AttachmentNameParser
    {
        /// <summary>
        /// Przykładowa paczka 
        /// "2015-11-10_13-16-07_#4488#_Zal_1.Zrodlo_informacji_o_wyborcow_wedlug_stanu_na_31.12.2014r"
        /// Numer zalacznika wyciagamy w metodzie GetAttachmentNumberSingleUnderline
        /// </summary>
        public static int GetAtachmentNumber(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return 0;
            }

            // Matching is case-insensitive because the search runs on a lowercased copy, so "Zal_"
            // and "ZAL_" both count.
            var lowerFileName = filename.ToLower();
            if (!lowerFileName.Contains("zal_"))
            {
                return 0;
            }

            string attachmentNumber = string.Empty;
            var indexZal = lowerFileName.LastIndexOf("zal_");
            // A name that starts with "zal_" has index 0, so this branch is skipped and
            // attachmentNumber stays empty.
            if (indexZal > 0)
            {
                // Everything after the last "zal_" is the candidate: "akt_zal_3" yields "3".
                attachmentNumber = lowerFileName.Substring(indexZal + 4);
            }
            var numberInt = attachmentNumber.ToInt();
            if (numberInt > 0)
            {
                return numberInt;
            }
            return 0;
        }

        public static int GetAttachmentFromFileName(string fileNameWithoutExtension)
        {
            var value = GetAtachmentNumber(fileNameWithoutExtension);
            if (value == 0)
            {
                // For example, "scan_7" has no "zal_", so the first parser gives 0 and this one
                // reads 7.
                return GetAttachmentNumberSingleUnderline(fileNameWithoutExtension);
            }
            return value;
        }

        /// <summary>
        /// A null or empty name, or a name without "_", gives 0.
        /// Non-numeric or non-positive text gives 0.
        /// </summary>
        public static int GetAttachmentNumberSingleUnderline(string filename)
        {
            //Wyciągnij secwencje znaków ostanni ciąg linaj między ostatnim wystąpieniem _ a końcem stringa
            var underscoreIndex = string.IsNullOrEmpty(filename) ? -1 : filename.LastIndexOf("_");
            if (underscoreIndex < 0)
            {
                return 0;
            }
            string numberText = filename.Substring(underscoreIndex).Remove("_");
            var numberInt = numberText.ToInt();
            if (numberInt > 0)
            {
                return numberInt;
            }
            return 0;
        }
    }
}

/*
 * Gets an attachment number from a file name. It tries a "zal_" pattern first, then a looser
 * pattern on the text from the last underscore, and returns null when neither matches or the name
 * is null.
 */
using System;
using CommonShared;
using System.Text.RegularExpressions;

namespace Solmeren.Zipx.Common
{
    public class FileNameNumberExtractor
    {
        /// <summary>
        /// Matches "zal_nr_12.xml" or "zal_12.xml", and both give "12".
        /// </summary>
        private const string ATTACHMENT_NUMBER_PATTERN = @"zal_(nr_)?(?<nr>[0-9a-z]+)\.";
        private const string ATTACHMENT_NUMBER_PATTERN_2 = @"_(?<nr>[0-9a-z]+)\.";

        public string ExtractNumberFromAttachmentFileName(string fileName)
        {
            if (fileName.IsNotNull())
            {
                var res = Regex.Match(fileName, ATTACHMENT_NUMBER_PATTERN, RegexOptions.IgnoreCase);

                if (res.Success && res.Groups.Count > 0 && res.Groups["nr"].IsNotNull())
                {
                    return res.Groups["nr"].Value;
                }

                // Fallback example: for "scan_7b.pdf" the first pattern fails, the last underscore
                // leaves "_7b.pdf", and the second pattern gives "7b".
                int index = fileName.LastIndexOf("_");

                if (index != -1)
                {
                    string secondHalfPath = fileName.Substring(index);
                    res = Regex.Match(secondHalfPath, ATTACHMENT_NUMBER_PATTERN_2, RegexOptions.IgnoreCase);

                    if (res.Success && res.Groups.Count > 0 && res.Groups["nr"].IsNotNull())
                    {
                        return res.Groups["nr"].Value;
                    }
                }
            }

            return null;
        }
    }
}

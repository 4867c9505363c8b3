/*
 * Carries a Word document's core properties, settable only inside this assembly, with helpers that
 * split the keyword string and render it as HTML, plus paths to a document's thumbnail images.
 */
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Word
{
    public class WordCoreInfo
    {
        public string Title { get; internal set; }

        public string Subject { get; internal set; }

        public string Description { get; internal set; }

        public string Category { get; internal set; }

        public string Keywords { get; internal set; }

        public string Creator { get; internal set; }

        public IEnumerable<string> KeywordList
        {
            get
            {
                List<string> result = new List<string>();
                if (!string.IsNullOrEmpty(Keywords))
                {
                    // Splits on commas and semicolons without trimming or dropping empty entries:
                    // "a, b;;c" gives "a", " b", "", "c".
                    result.AddRange(Keywords.Split(new char[] { ',', ';' }));
                }
                return result;
            }
        }

        public string KeywordListHtml
        {
            get
            {
                string result = string.Empty;
                foreach (string keyword in KeywordList)
                {
                    // Each keyword is HTML-encoded and followed by <br/>, so a non-empty result
                    // ends with a break; no keywords give an empty string.
                    result += System.Net.WebUtility.HtmlEncode(keyword) + "<br/>";
                }
                return result;
            }
        }
    }

    public class WordThumbnailInfo
    {
        public string SmallImagePath { get; internal set; }

        public string OrginalImagePath { get; internal set; }
    }
}

/*
 * Joins lines into one text, each line followed by a line break, so the result ends with a break.
 * An empty list gives an empty string.
 */
using System.Collections.Generic;
using System.Text;

namespace Solmeren.OfficeMailbox.Services
{
    public static class ListExtension
    {
        public static string GetJoinTextWithAppendLine(this List<string> data)
        {
            StringBuilder text = new StringBuilder();

            foreach (string line in data)
            {
                text.AppendFormat("{0}", line);
                text.AppendLine();
            }

            return text.ToString();
        }
    }
}

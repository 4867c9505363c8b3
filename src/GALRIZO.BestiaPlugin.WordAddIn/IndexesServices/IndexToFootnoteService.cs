using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Model;
using Microsoft.Office.Interop.Word;

namespace GALRIZO.BestiaPlugin.WordAddIn.IndexesServices
{
    /// <summary>
    /// A forecast report marks its footnotes in the HTML with links "fnote://id" on the upper index; once Word has
    /// inserted the report, each such link becomes a Word footnote with the text of the report's index of that id.
    /// </summary>
    public class IndexToFootnoteService
    {
        public const string FOOTNOTE_LINK = "fnote://";

        public void ReplaceUpperIndexToFootnotes1(WizardOutputModelMagic model, Section section, Document document)
        {
            if (model.ModelIndexes == null || model.ModelIndexes.Count == 0)
            {
                return;
            }
            var scope = section != null ? section.Range : document.Content;
            var links = new List<dynamic>();
            foreach (dynamic link in document.Hyperlinks)
            {
                string address = link.Address;
                if (address != null && address.StartsWith(FOOTNOTE_LINK) && link.Range.Start >= scope.Start && link.Range.End <= scope.End)
                {
                    links.Add(link);
                }
            }
            // From the end, so the positions of the links not yet replaced stay valid.
            foreach (var link in links.OrderByDescending(l => (int)l.Range.Start))
            {
                string id = ((string)link.Address).Substring(FOOTNOTE_LINK.Length);
                var index = model.ModelIndexes.FirstOrDefault(i => i.Id == id);
                if (index == null)
                {
                    continue;
                }
                Range mark = link.Range;
                link.Delete();
                mark.Text = string.Empty;
                document.Footnotes.Add(mark, Type.Missing, index.Text);
            }
        }
    }
}

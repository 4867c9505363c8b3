using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Common;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    public class EditorVersionService
    {
        /// <summary>
        /// Picks the editor from the first comment anywhere in the tree that matches one of the
        /// checks below, tested in that order per comment. Returns MELBEREL when there are no comments
        /// or none match.
        /// </summary>
        public EditorVersion GetEditorVersion(XElement x)
        {
            var editorVersion = EditorVersion.MELBEREL;
            var commentList = x.DescendantNodesAndSelf().Where(e => e is XComment);
            if (commentList.Count() > 0)
            {
                foreach (var comment in commentList.Cast<XComment>())
                {
                    // Checked before the plain "Legislator" test below, which would also match
                    // this text.
                    if (comment.Value.Contains("Legislator Government"))
                    {
                        editorVersion = EditorVersion.LegislatorMagic2;
                        break;
                    }
                    // Any comment containing "Magic" counts here, so this must stay ahead of the
                    // "Legislator" check.
                    if (comment.Value.Contains("Legislator TextMagic") || comment.Value.Contains("Magic"))
                    {
                        editorVersion = EditorVersion.SOLMERENMagic;
                        break;
                    }
                    if (comment.Value.Contains("SOLMEREN PRO Sp. z o.o.") || comment.Value.Contains("ProgId: VELVENEX") || comment.Value.Contains("Legislator"))
                    {
                        editorVersion = EditorVersion.SOLMEREN;
                        break;
                    }
                    if (comment.Value.Contains("eNadzor "))
                    {
                        editorVersion = EditorVersion.eNadzor;
                        break;
                    }
                }
            }

            return editorVersion;
        }
    }
}

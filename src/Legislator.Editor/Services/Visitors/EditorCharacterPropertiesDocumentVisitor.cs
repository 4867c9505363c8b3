using System.Collections.Generic;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor.Services.Model;

namespace Legislator.Editor.Services.Visitors
{
    /// <summary>
    /// Collects the formatting of each text run of a range, in document order.
    /// </summary>
    public class EditorCharacterPropertiesDocumentVisitor : DocumentVisitorBase
    {
        public List<IEditorCharacterProperties> Runs { get; } = new List<IEditorCharacterProperties>();

        public override void Visit(DocumentText text)
        {
            Runs.Add(new EditorCharacterProperties(text.TextProperties, text.Position, text.Length));
        }
    }
}

/*
 * Reports whether a document contains coloured text by walking all of its elements and visiting
 * each text run. The walk stops at the first run that has non-empty text and a non-black fore
 * colour, and the method returns true; it returns false when no such run exists. The flag lives in
 * a field, so calls through the shared Singleton reuse it.
 */
using CommonShared;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Drawing;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.Visitors
{
    public class DocumentHasColoredTextDocumentVisitor : DocumentVisitorBase
    {
        private bool _break;

        private static DocumentHasColoredTextDocumentVisitor _Singleton;

        public static DocumentHasColoredTextDocumentVisitor Singleton => _Singleton.IsNull() ? _Singleton = new DocumentHasColoredTextDocumentVisitor() : _Singleton;

        public bool DocumentHasColoredText(Document document)
        {
            _break = false;
            var iterator = new DocumentIterator(document.Range, true);
            while (iterator.MoveNext())
            {
                iterator.Current.Accept(this);
                if (_break) break;
            }
            return _break;
        }

        public override void Visit(DocumentText text)
        {
            // Empty runs are skipped, so a coloured run with no text does not count.
            if (!text.TextProperties.ForeColor.CompareColors(Color.Black) && text.Text.IsNotNullOrEmpty())
            {
                _break = true;
            }
        }

    }
}

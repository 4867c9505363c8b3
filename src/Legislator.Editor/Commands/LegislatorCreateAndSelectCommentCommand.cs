/*
 * Creates a comment over the current selection, records its index, then fills and formats the
 * comment's content. When the caret is already inside a comment, the new comment covers that
 * comment's range instead. For a Legislator editor, ExecuteCore takes the author name from the
 * configured editor settings. It then calls Execute, which creates the comment and moves editing
 * into its content, and then SetTextAndFont. SetTextAndFont depends on CreatedCommentIndex, which
 * Execute sets, and throws if it is called first. For other controls the base NewCommentCommand
 * runs unchanged.
 */
using Solmeren.Common.Interfeces.Security;
using Solmeren.Common.NGLog.SysLog;
using Solmeren.Common.NGLog.SysLog.SubLog;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
using System;
using System.Collections.Generic;

namespace Legislator.Editor.Commands
{
    public class LegislatorCreateAndSelectCommentCommand : NewCommentCommand, IDisposable
    {
        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public ILegislatorEditor LegislatorEditor { get; private set; }

        /// <summary>
        /// Stays -1 until Execute creates a comment; SetTextAndFont treats -1 as a wrong call
        /// order.
        /// </summary>
        public int CreatedCommentIndex { get; private set; }

        public LegislatorCreateAndSelectCommentCommand(IRichEditControl control) : base(control)
        {
            CreatedCommentIndex = -1;

            // Null when the control is not an ILegislatorEditor; members that use it check
            // IsLegislatorEditor first.
            LegislatorEditor = control as ILegislatorEditor;            
        }

        protected override void ExecuteCore()
        {
            if (IsLegislatorEditor)
            {
                string commentAuthor = LegislatorEditor.MessageBoxController.LogFileController.ConfigFileController.ConfigFile.EditorSettings.GetUserName();

                Execute(commentAuthor);

                // Called without arguments here, so only the font, a single appended space and
                // left alignment are applied.
                SetTextAndFont();
            }
            else
            {
                base.ExecuteCore();
            }
        }

        /// <summary>
        /// Public so callers can pass any author name. All changes sit inside one
        /// BeginUpdate/EndUpdate pair, and EndUpdate runs in finally even if a step throws.
        /// </summary>
        public void Execute(string commentAuthor)
        {
            this.DocumentModel.BeginUpdate();

            try
            {
                // The internal Items list of the selection is read through a helper. The comment
                // spans from the normalized start of the first item to the normalized end of the
                // last, so several ranges become one continuous comment. The code needs at least
                // one item.
                List<SelectionItem> items = ClassHelper.GetInternalProperty<List<SelectionItem>>(this.DocumentModel.Selection, "Items");
                DocumentLogPosition commentStart = items[0].NormalizedStart;
                DocumentLogPosition commentEnd = items[items.Count - 1].NormalizedEnd;
                // Inside a comment's content, the new comment takes the start and end of that
                // existing comment in the main piece table. The active piece table is switched
                // through history before the comment is created.
                if (this.ActivePieceTable.IsComment)
                {
                    int commentIndex = FindActiveCommentIndex();
                    commentEnd = CalculateCommentEnd(commentIndex);
                    commentStart = this.MainPieceTable.Comments[commentIndex].Start;
                    ChangeActivePieceTableViaHistory(commentEnd);
                }

                // For example, a selection from 10 to 25 gives a length of 15, and a caret at 10
                // with no selection gives 0.
                int length = commentEnd - commentStart;
                
                DevExpress.XtraRichEdit.Model.Comment comment = CreateComment(commentStart, length, commentAuthor);
                CreatedCommentIndex = comment.Index;

                // Moves editing into the new comment's own piece table, using the section found at
                // the comment start.
                ChangeActivePieceTable(comment.Content.PieceTable, CalculateCommentSection(commentStart));
            }
            finally
            {
                this.DocumentModel.EndUpdate();
            }
        }

        /// <summary>
        /// Every parameter is optional, and a null value skips its part. An empty prefix or
        /// description is treated like null, but an empty rtfText is still appended.
        /// </summary>
        public void SetTextAndFont(string commentprefix = null, string rtfText = null, string description = null)
        {
            if (CreatedCommentIndex == -1)
            {
                throw new Exception("Call Execute method before SetFont!");
            }

            if (IsLegislatorEditor && LegislatorEditor.IsNotNull())
            {
                var comment = LegislatorEditor.Document.Comments[CreatedCommentIndex];
                if (comment.IsNotNull())
                {
                    var doc = comment.BeginUpdate();

                    try
                    {
                        var charprop = doc.BeginUpdateCharacters(doc.Range);

                        try
                        {
                            charprop.FontName = LegislatorEditor.ZipxConf.DocumentOptions.LegalActFormatting.FontFamily;
                            // One point below the configured legal-act size; for example, 12 gives
                            // 11.
                            charprop.FontSize = LegislatorEditor.ZipxConf.DocumentOptions.LegalActFormatting.FontSize - 1;
                        }
                        finally
                        {
                            doc.EndUpdateCharacters(charprop);
                        }

                        // A prefix is added as an underlined line wrapped in underscores between
                        // line breaks. Without a prefix, a single space is appended instead.
                        if (commentprefix.IsNotNullOrEmpty())
                        {
                            doc.AppendHtmlText("<br><u>_" + commentprefix + "_</u><br>");
                        }
                        else
                        {
                            doc.AppendText(" ");
                        }

                        if (rtfText.IsNotNull())
                        {
                            doc.AppendRtfText(rtfText);
                        }

                        // The description follows an underlined heading line and is appended as
                        // plain text.
                        if (description.IsNotNullOrEmpty())
                        {
                            doc.AppendHtmlText("<br><u>Uzasadnienie</u><br>");
                            doc.AppendText(description);
                        }


                        // Applied after all the appends, so the alignment covers the content range
                        // as it stands at that point.
                        var paraprop = doc.BeginUpdateParagraphs(doc.Range);
                        try
                        {
                            paraprop.Alignment = ParagraphAlignment.Left;
                        }
                        finally
                        {
                            doc.EndUpdateParagraphs(paraprop);
                        }
                    }
                    finally
                    {
                        // Runs even when an earlier step throws, so the comment update is always
                        // closed and the editor's active document becomes the comment content.
                        comment.EndUpdate(doc);
                        LegislatorEditor.Document.ChangeActiveDocument(doc);
                    }
                }
            }
        }

        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state)
        {
            base.UpdateUIStateCore(state);
        }

        /// <summary>
        /// Stamps the comment with the current local time. The Name is set to the author's
        /// initials, and any exception from that step is swallowed so the comment is still
        /// returned.
        /// </summary>
        private DevExpress.XtraRichEdit.Model.Comment CreateComment(DocumentLogPosition position, int length, string commentAuthor)
        {
            DateTime now = DateTime.Now;
            CommentContentType commentContentType = new CommentContentType(this.DocumentModel);
            var comment = this.DocumentModel.MainPieceTable.CreateComment(position, length, commentAuthor, now, commentContentType);

            try
            {
                comment.Name = GetInitials(commentAuthor);
            }
            catch { }

            return comment;
        }

        /// <summary>
        /// Splits on spaces and dots. Only when there are at least two parts does it join the
        /// upper-cased first letter of each non-empty part; for example, "a.b c" gives "ABC". A
        /// single word, an empty author or a result with no letters returns the author unchanged.
        /// </summary>
        private string GetInitials(string author)
        {
            string result = string.Empty; ;

            if (author.IsNotNullOrEmpty())
            {
                var wordsauthor = author.Split(' ', '.');

                if (wordsauthor.Length > 1)
                {
                    for (int i = 0; i < wordsauthor.Length; i++)
                    {
                        string wsa = wordsauthor[i];
                        if (wsa.IsNotNullOrEmpty())
                        {
                            result += wsa[0].ToString().ToUpper();
                        }
                    }
                }
            }

            if (result.IsNullOrEmpty())
            {
                result = author;
            }

            return result;
        }
        
        public void Dispose()
        {
        }
    }
}

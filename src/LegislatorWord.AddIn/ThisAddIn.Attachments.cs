/*
 * Inserts an attachment or a justification ("UZASADNIENIE") section into the active Word document
 * and keeps the document structure tree in step with the paragraphs it adds. AddFile first makes
 * sure the document is saved (binary attachments only) and the tree is current. It then picks an
 * insertion paragraph from the tree parent and gets the formatted text from
 * Tree.WordMain.AddAttachment. It types that text through the Word selection, may embed a content
 * control for a binary file through AddBinaryFile, and then passes the new paragraphs to
 * Tree.WordMain.NewParagraphs before refreshing the tree. The shared flag paragraphChanging is
 * held true while Word is being edited, and it is reset on the early returns taken after it is set
 * and in the catch. The other members unblock a protected document, build a PDF from XML stored in
 * the ZIPX file, and decide whether a document goes on the recently used list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Solmeren.WindowsForms.Splash;
using Solmeren.Common;
using Solmeren.ImageSpliter;
using Solmeren.Recognition.LegalBasis;

using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;

using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.AddIn.Properties;
using LegislatorWord.Common;
using LegislatorWord.Configuration;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.ZTP;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.LegalActs;
using LegislatorWord.JALTAVEL;
using LegislatorWord.Xml;

using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;

using ThreadState = System.Threading.ThreadState;
using Timer = System.Windows.Forms.Timer;
using Utils = LegislatorWord.AddIn.Behaviour.Utils;

namespace LegislatorWord.AddIn
{
    public sealed partial class ThisAddIn : IKeys
    {
        /// <summary>
        /// parent is the tree node after which the attachment goes; null means the end of the
        /// document. binary asks for a binary attachment, uzasadnienie inserts the justification
        /// heading instead of an attachment, and imageAttachment is passed to AddAttachment and
        /// later forces portrait orientation. Any exception is caught at the end and reported
        /// through SetErrorText.
        /// </summary>
        public void AddFile(ITreeElem<IDocumentElement> parent, bool binary, bool uzasadnienie, bool imageAttachment)
        {
            try
            {
                // Set to !noMetric for binary attachments and passed to AddBinaryFile as its
                // containsMetrics argument, which shapes the control's tag.
                var binaryMessage2 = false;
                // True when AddAttachment returns no footer file text for a binary attachment;
                // passed as AddBinaryFile's fourth argument.
                var localFile = false;

                // zapisujemy przed dodaniem załącznika, gdyż GetParagraph zwraca Nr w Word z czasem programu do momentu zapisania dokumentu
                if (binary)
                {
                    var noChange = false;
                    var noBackup = false;
                    var attributes = new List<IDocGroupAttribute>();
                    noChange = false;
                    noBackup = false;
                    attributes = GetAttributesOfDocument(activeDoc);
                    // Only binary attachments force a save first. If OnDocumentBeforeSave returns
                    // false, the user is told to save and nothing is inserted.
                    if (!LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(activeDoc, Tree?.WordMain.Tree, ref noChange, ref noBackup, attributes, false, AddFileToMruList(activeDoc)))
                    {
                        SetMessageText("Aby wstawić załącznik binarny, należy zapisać dokument.");
                        return;
                    }
                }

                // If automatic analysis is off or the tree is stale, the user must agree to a
                // refresh and the refresh must succeed, otherwise the method stops. When the tree
                // is current, only the active paragraph is re-processed through ParagraphChanged.
                if (!Tree.AutoAnalysis || !TreeRefreshed(activeDoc))
                {
                    // jeżeli nie, no zapytaj czy odświeżyć drzewo
                    if (!SetQuestionText("Aby wstawić " + (uzasadnienie ? "uzasadnienie" : "załącznik") + " należy odświeżyć drzewo struktury. Czy chcesz wykonać tę operację?"))
                        return;

                    // odświeżanie drzewa
                    if (!RefreshTree(fromButton: true, fromCode: false, doc: activeDoc, saveData: false, init: false))
                        return;
                }
                else
                    ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, false, null, true, false, true);

                // aktualna pozycja w Word
                Utils.GetActiveParagraphNr(app, activeDoc);

                // aktualna ilość paragrafów w dokumencie - potrzebna do sprawdzania ile nowych paragrafów po dodaniu załącznika się pojawiło
                // i tym samym weryfikacji czy coś w ogóle się dodało - jeżeli nie, wtedy nie wpuszczamy operacji
                var paragraphsCountBefore = Utils.GetParagraphsCount(activeDoc);

                //zaznaczamy że w trakcie operacji dodawania załącznika nie wykonujemy zdarzeń zmiany paragrafu
                paragraphChanging = true;


                #region Adding attachment

                // pos is a Word paragraph number. With a next sibling it becomes the paragraph
                // just before that sibling; for example, a sibling at Word paragraph 40 gives 39.
                // Without a sibling but with children, it becomes the paragraph of the last leaf,
                // or of the last child when there is no leaf.
                var pos = 0;

                var insertParagraph = (Paragraph)null;
                if (parent != null)
                {
                    if (parent.Next != null)
                        pos = Utils.GetWordParagraphNr(parent.Next.ParagraphNumberOnTree, activeDoc) - 1;
                    else if (parent.Child != null)
                    {
                        var last = parent.GetLastLeaf();
                        if (last == null)
                            last = parent.GetLastChild();
                        pos = Utils.GetWordParagraphNr(last.ParagraphNumberOnTree, activeDoc);
                    }

                    // A zero here means neither branch above set pos, or the sibling mapped to
                    // Word paragraph 1. The insertion point then falls back to the last paragraph
                    // of the document.
                    if (pos == 0)
                        pos = Utils.GetParagraphNr(activeDoc, activeDoc.Paragraphs.Last);

                    insertParagraph = activeDoc.Paragraphs[pos];
                }
                else
                {
                    // pos is still 0 on this path, so with no parent the attachment always goes
                    // after the last paragraph.
                    if (pos == 0)
                        pos = Utils.GetParagraphNr(activeDoc, activeDoc.Paragraphs.Last);

                    insertParagraph = activeDoc.Paragraphs[pos];
                }

                // This checks the user's current selection, not insertParagraph. A cursor inside a
                // table aborts the operation with a message.
                if (app.Selection.Paragraphs.First.Range.Tables.Count > 0)
                {
                    SetMessageText("Ustaw kursor poza tabelą!");
                    paragraphChanging = false;
                    return;
                }

                // The number is kept so that the paragraph can be re-read by index after
                // AddAttachment and AddInternalFile have run.
                var n2 = Utils.GetParagraphNr(activeDoc, insertParagraph);

                var attachment = (string)null;
                var file = (string)null;
                var symbol = (string)null;
                var containsTitle = false;
                var noMetric = false;

                #region Pobranie tekstu sformatowanego zgodnie z WTA

                // Besides the text, AddAttachment returns the footer line (file), whether the text
                // carries a title, whether metrics are absent, and the symbol used for binary
                // files.
                if (!uzasadnienie)
                {
                    attachment = Tree.WordMain.AddAttachment(parent, GetAttributesOfDocument(activeDoc), out file, out containsTitle, binary, out noMetric, out symbol, imageAttachment);
                    if (binary)
                    {
                        // An empty or whitespace file value marks the binary file as local.
                        if (string.IsNullOrWhiteSpace(file))
                            localFile = true;

                        binaryMessage2 = !noMetric;
                    }
                }
                else
                {
                    // The justification is a fixed heading. containsTitle is true, so a next-page
                    // section break is inserted before it, and file is empty, so it gets no
                    // footer.
                    symbol = "";
                    noMetric = false;
                    attachment = "UZASADNIENIE";
                    file = "";
                    containsTitle = true;
                }

                #endregion

                var internalFileName = (string)null;

                // For image attachments, a null symbol or empty text ends the operation quietly
                // after clearing the flag.
                if (imageAttachment)
                {
                    if (symbol == null || attachment.IsNullOrEmpty())
                    {
                        paragraphChanging = false;
                        return;
                    }
                }

                // internalFileName stays null when the attachment is not binary or the symbol is
                // empty. In that case AddBinaryFile inserts nothing.
                if (binary && symbol.IsNotNullOrEmpty())
                    internalFileName = Tree.WordMain.AddInternalFile(activeDoc, symbol);

                // jeżeli jesteśmy jest paragraf który ma strona lub sekcja, nie wchodzimy do niego
                insertParagraph = activeDoc.Paragraphs[n2];
                // "\f" is Word's page or section break character. A normal paragraph puts the
                // cursor at its end, which is the start of the next paragraph. For "\f\r" the
                // cursor goes two characters back, in front of the break. A lone "\f" is probed
                // two characters back for a table.
                if (insertParagraph.Range.Text != "\f")
                {
                    if (insertParagraph.Range.Text == "\f\r")
                    {
                        app.Selection.SetRange(insertParagraph.Range.End - 2, insertParagraph.Range.End - 2);
                    }
                    else
                    {
                        app.Selection.SetRange(insertParagraph.Range.End, insertParagraph.Range.End);
                    }
                }
                else
                {
                    // sprawdz czy mamy jakies tabele
                    app.Selection.SetRange(insertParagraph.Range.End - 2, insertParagraph.Range.End - 2);
                    // When a table sits right before the break, three empty paragraphs are typed
                    // with plain left alignment, no indent, no bold and no italic. This is done
                    // with paragraphChanging off so that EnterPressed is handled normally. The
                    // paragraph count baseline is then taken again so these paragraphs are not
                    // counted as attachment paragraphs.
                    if (app.Selection.Range.Tables.Count > 0)
                    {
                        var pos33 = Utils.GetActiveParagraphNr(app, activeDoc);

                        // dodawanie pustych paragrafów przed załącznikiem
                        paragraphChanging = false;

                        app.Selection.SetRange(insertParagraph.Range.End - 1, insertParagraph.Range.End - 1);
                        EnterPressed();
                        app.Selection.Paragraphs.First.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                        app.Selection.Paragraphs.First.LeftIndent = 0;
                        app.Selection.Paragraphs.First.FirstLineIndent = 0;
                        app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                        app.Selection.Paragraphs.First.Range.Font.Italic = 0;
                        EnterPressed();
                        app.Selection.Paragraphs.First.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                        app.Selection.Paragraphs.First.LeftIndent = 0;
                        app.Selection.Paragraphs.First.FirstLineIndent = 0;
                        app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                        app.Selection.Paragraphs.First.Range.Font.Italic = 0;
                        EnterPressed();
                        app.Selection.Paragraphs.First.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                        app.Selection.Paragraphs.First.LeftIndent = 0;
                        app.Selection.Paragraphs.First.FirstLineIndent = 0;
                        app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                        app.Selection.Paragraphs.First.Range.Font.Italic = 0;

                        // aktualizacja tabel
                        paragraphsCountBefore = Utils.GetParagraphsCount(activeDoc);
                        DrawTreeOnForm(true);

                        // od tego punktu trwa w bardzo, przez co następuje problem z poprawnym uzyskaniem listy pararafów w 'activeParagraphs' w zdarzeniu 'activeDocParagraphsCountChanged'
                        paragraphChanging = true;

                        // The insertion point moves two paragraphs past the cursor position read
                        // before typing. For example, pos33 = 50 puts the cursor at the end of
                        // paragraph 52.
                        pos = pos33 + 2;
                        insertParagraph = activeDoc.Paragraphs[pos];
                        n2 = Utils.GetParagraphNr(activeDoc, insertParagraph);
                        app.Selection.SetRange(insertParagraph.Range.End, insertParagraph.Range.End);
                    }
                }

                // Reached when AddAttachment returned no text; nothing is typed.
                if (string.IsNullOrWhiteSpace(attachment))
                {
                    paragraphChanging = false;
                    return;
                }

                // dodanie załącznika w postaci tekstu
                var pos2 = Utils.GetActiveParagraphNr(app, activeDoc);

                // czy na aktualnym paragrzafie jest tabela? wtedy potrzeba 5 paragrafów pomiędzy dodawanym załącznikiem - 4 puste + aktualny (zawierający tabelę)
                var text = app.Selection.Paragraphs.First.Range.Text.Trim();

                // ilość nowych paragrafów przed załącznikiem
                var newParNumberPre = pos2;

                // "127 załącznik - pierwszy paragraf", załacznik jest mnogoparagrafowy
                var newParNumberInside = attachment.Split('\r').Count();
                if (newParNumberInside == 0) newParNumberInside = 1;

                var hasTable = false;

                // Content controls on the current paragraph are treated like a table. The
                // attachment is written into the first following paragraph that has no controls.
                // If there is none, or the last paragraph still has controls, two empty paragraphs
                // are typed at the cursor instead.
                if (app.Selection.Paragraphs.First.Range.ContentControls.Count > 0)
                {
                    hasTable = true;

                    // szukamy pierwszego wolnego pola, gdyż do tego wpiszemy załacznik
                    var freeParagraph = app.Selection.Paragraphs.Last.Next();
                    while (freeParagraph != null && freeParagraph != activeDoc.Paragraphs.Last
                        && freeParagraph.Range.ContentControls.Count > 0)
                        freeParagraph = freeParagraph.Next();

                    // sytuacja taka, że koniec dokumentu i następny paragraf ma kontrolę
                    if (freeParagraph != null && freeParagraph.Range.ContentControls.Count > 0)
                        freeParagraph = null;

                    var freePos = 0;
                    if (freeParagraph != null)
                    {
                        freePos = Utils.GetParagraphNr(activeDoc, freeParagraph);

                        // Paragraphs.Add at the free paragraph's range inserts a new paragraph
                        // there, and the cursor is placed at the start of paragraph freePos.
                        activeDoc.Paragraphs.Add(freeParagraph.Range);

                        // ustawienie kursora do poczatku paragrafu
                        app.Selection.SetRange(activeDoc.Paragraphs[freePos].Range.Start, activeDoc.Paragraphs[freePos].Range.Start);
                    }
                    // sytuacja taka, ze paragraf jest calkowicie pelny, trzeba dopisac nowy paragraf na koncu - nowy paragraf nie moze byc pod tabela
                    else
                    {
                        var par = activeDoc.Paragraphs.Last;
                        freePos = Utils.GetParagraphNr(activeDoc, par);

                        // dodawanie pustych paragrafów przed załącznikiem
                        paragraphChanging = false;
                        EnterPressed();
                        app.Selection.Paragraphs.First.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                        app.Selection.Paragraphs.First.LeftIndent = 0;
                        app.Selection.Paragraphs.First.FirstLineIndent = 0;
                        app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                        app.Selection.Paragraphs.First.Range.Font.Italic = 0;

                        EnterPressed();
                        app.Selection.Paragraphs.First.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                        app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                        app.Selection.Paragraphs.First.Range.Font.Italic = 0;

                        paragraphChanging = true;

                        // These two increments account for the two empty paragraphs typed just
                        // above.
                        newParNumberPre++;
                        newParNumberPre++;

                        // The baseline is taken again so that the empty paragraphs are excluded
                        // from newParagraphsCount.
                        paragraphsCountBefore = activeDoc.Paragraphs.Count;
                    }
                }

                // jeżeli na bieżącym paragrafie nie ma tabeli to w tym miejscu

                // ABY NIE DODAWAĆ \R!
                if (!hasTable && text != "\r" && !containsTitle)
                {
                    // The leading "\r" starts the attachment in its own paragraph and is counted
                    // as one more paragraph before it.
                    attachment = "\r" + attachment;
                    newParNumberPre++;
                }

                // do wstawionego tekstu doklejam "enter"
                attachment += "\r" + file + (string.IsNullOrEmpty(file) ? "" : "\r");

                if (containsTitle)
                {
                    // A titled attachment or justification starts on a new page in its own
                    // section. The cursor moves to the end of the new paragraph, which adds one to
                    // the count before the attachment.
                    app.Selection.Range.InsertBreak(WdBreakType.wdSectionBreakNextPage);
                    app.Selection.SetRange(app.Selection.Paragraphs.Last.Range.End, app.Selection.Paragraphs.Last.Range.End);
                    newParNumberPre++;
                }

                if (hasTable)
                {
                    app.Selection.Paragraphs.First.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    app.Selection.Paragraphs.First.LeftIndent = 0;
                    app.Selection.Paragraphs.First.FirstLineIndent = 0;
                    app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                    app.Selection.Paragraphs.First.Range.Font.Italic = 0;
                }

                // TypeText turns each "\r" into a paragraph mark, which is how a multi-line
                // attachment becomes several Word paragraphs.
                app.Selection.TypeText(attachment);


                if (imageAttachment)
                    app.Selection.PageSetup.Orientation = WdOrientation.wdOrientPortrait;

                // After typing "UZASADNIENIE\r" the cursor is in the paragraph below the heading.
                // Previous() is therefore the heading, which is centred and made bold, and the
                // cursor paragraph gets 9 points of space before it.
                if (uzasadnienie)
                {
                    app.Selection.Range.Paragraphs.First.Previous().Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    app.Selection.Range.Paragraphs.First.Previous().Range.Font.Bold = 1;
                    app.Selection.Range.Paragraphs.First.SpaceBefore = 9;
                }

                #region Wstawienie załącznika binarnego

                // The condition reduces to binary && !noMetric. Attachments with metrics get the
                // control at the end of their first line, which is made right-aligned and
                // unindented.
                if (binary && !(binary && noMetric))
                {
                    var z = activeDoc.Paragraphs[newParNumberPre];
                    app.Selection.SetRange(z.Range.Start, z.Range.Start);
                    app.Selection.Paragraphs.First.LeftIndent = 0;
                    app.Selection.Paragraphs.First.Alignment = WdParagraphAlignment.wdAlignParagraphRight;

                    app.Selection.SetRange(z.Range.End - 1, z.Range.End - 1);

                    AddBinaryFile(symbol, internalFileName, binaryMessage2, localFile);
                }

                #endregion

                #region Stopka występująca po załączniku

                // This is the first paragraph after the attachment's lines, and it holds the
                // footer when file is set. For example, pre 20 and 3 lines give 23.
                var newParNumberAfter = newParNumberPre + newParNumberInside;

                if (!string.IsNullOrEmpty(file))
                {
                    var y = activeDoc.Paragraphs[newParNumberAfter];
                    app.Selection.SetRange(y.Range.Start, y.Range.Start);

                    app.Selection.Paragraphs.First.Range.Calculate();
                    app.Selection.Paragraphs.First.LeftIndent = 0;
                    app.Selection.Paragraphs.First.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    app.Selection.Paragraphs.First.Range.Font.Bold = 1;
                }

                #endregion

                #region Kursor po załączniku wstawiony przed paragrafem o nr paragrafTreeNrAfter

                // jezeli stopka jest w nowym paragrafie - wskazujemy z kursorem na nowy paragraf
                var pp = activeDoc.Paragraphs[!string.IsNullOrEmpty(file) ? newParNumberAfter + 1 : newParNumberAfter];

                var added = 0;
                if (pp.Range.Text != "\r")
                {
                    app.Selection.SetRange(pp.Range.Start, pp.Range.Start);
                    app.Selection.TypeParagraph();

                    pp = activeDoc.Paragraphs[!string.IsNullOrEmpty(file) ? newParNumberAfter + 1 : newParNumberAfter];
                    added = 1;
                }

                // The trailing empty paragraph is reset to justified, non-bold text with no
                // indent, so that following text does not inherit footer formatting.
                if (pp.Range.Text == "\r")
                {
                    app.Selection.SetRange(pp.Range.Start, pp.Range.Start);
                    app.Selection.Paragraphs.First.Alignment = WdParagraphAlignment.wdAlignParagraphJustify;
                    app.Selection.Paragraphs.First.Range.Font.Bold = 0;
                    app.Selection.Paragraphs.First.LeftIndent = 0;
                }

                // Binary attachments without metrics get their control in the trailing empty
                // paragraph, followed by a new paragraph mark.
                if (binary && noMetric)
                {
                    app.Selection.SetRange(pp.Range.End - 1, pp.Range.End - 1);
                    AddBinaryFile(symbol, internalFileName, binaryMessage2, localFile);

                    app.Selection.SetRange(pp.Range.End, pp.Range.End);
                    app.Selection.TypeText("\r");
                }

                #endregion

                SetActiveParagraphNumberAndCount(activeDoc);

                #endregion


                #region Drzewo wlaciwe

                // ilość dodanych paragrafów jako różnica paragrafów liczby właściwa (live w word) - paragrafCountWhenSave (zapisana przed dodawaniem załącznika)
                var newParagraphsCount = activeDoc.Paragraphs.Count - paragraphsCountBefore;

                // utworzenie paragrafów z programu
                var paragrafy = new List<IWordParagraph>();

                // pierwszy paragraf w Word od którego należy obliczyć paragrafy które trzeba przekazać do Tree.AddParagraphs
                newParNumberPre -= added;

                var firstParNrInWord = newParNumberPre;
                // Each paragraph gets its tree number. The first failure, such as an index past
                // the end, stops the loop.
                for (var i = newParNumberPre; i <= newParNumberPre + newParagraphsCount - 1; i++)
                {
                    var iKopia = i;
                    try
                    {
                        var pp1 = new WordParagraph(null, GetTreeParagraphNr(iKopia, activeDoc), iKopia);
                        paragrafy.Add(pp1);
                    }
                    catch
                    {
                        break;
                    }
                }

                // odświeżanie drzewa dla nowo dodanych paragrafów
                var order = new List<int>();
                // The new paragraphs are inserted into the tree relative to the tree number of the
                // first one. The out results are not used here.
                Tree.WordMain.NewParagraphs(false, GetTreeParagraphNr(firstParNrInWord, activeDoc), paragrafy, out order, out var otherEdition, out var cross, false, AutoRefreshTree);

                SetActiveParagraphNumberAndCount(activeDoc);

                // dodawanie załącznika do drzewa zostało wywołane poprzez klawisz
                var p1 = paragrafy[0];
                p1.TextFromWord = Utils.GetParagraphText(app, activeDoc, p1.NrInWord);
                ParagraphChanged(p1, true, false, false, true, false, true);

                var nodes = new List<ITreeElem<IDocumentElement>>();

                // Collects the new nodes whose structure element marks an attachment's date,
                // number or legislative body, or whose symbol is "zalacznik_zalacznika".
                // Paragraphs without a node are skipped.
                for (var i = newParNumberPre; i <= newParNumberPre + newParagraphsCount - 1; i++)
                {
                    var iKopia = i;
                    try
                    {
                        // odświeżenie informacji w konkretnej gałęzi tylko dodanych załączników
                        var par2 = GetTreeParagraphNr(iKopia, activeDoc);
                        var node = Tree.WordMain.GetNode(par2);

                        if (node.Key.StructureElem.AttachmentDocumentDate ||
                            node.Key.StructureElem.AttachmentDocumentNr ||
                            node.Key.StructureElem.AttachmentDocumentNr_OnlyDocType ||
                            node.Key.StructureElem.AttachmentLegislativeBody ||
                            node.Key.StructureElem.Symbol == "zalacznik_zalacznika")
                            nodes.Add(node);
                    }
                    catch
                    {
                    }
                }

                // Only real attachments are formatted; the justification keeps the formatting set
                // above.
                if (!uzasadnienie)
                    FormatAttachments(activeDoc, nodes);

                // The paragraph just before the insertion is re-processed because its tree state
                // may change. Failures, such as pos34 being 0 when the insertion starts at
                // paragraph 1, are ignored.
                var pos34 = newParNumberPre - 1;
                try
                {
                    var paragrafa = new WordParagraph();
                    paragrafa.NrInWord = pos34;
                    paragrafa.NrOnTree = GetTreeParagraphNr(pos34, activeDoc);
                    paragrafa.TextFromWord = Utils.GetParagraphText(app, activeDoc, paragrafa.NrInWord);
                    ParagraphChanged(paragrafa, true, false, false, true, false, true);
                }
                catch { }

                // the attachment's paragraphs, and those after it, get their nodes as an analysis of the document gives them
                RefreshTree(fromButton: true, fromCode: true, doc: activeDoc, saveData: false, init: false);

                // Paragraph-change events resume only after the full tree refresh.
                paragraphChanging = false;

                #endregion

                #region Przejście kursora do dodawanego załącznika

                // Moves the cursor to the start of the last new paragraph; for example, pre 19 and
                // count 6 give paragraph 24. The main text story is selected first so that the
                // range selection lands in the body.
                if (activeDoc.Paragraphs.Count >= newParNumberPre + newParagraphsCount - 1)
                {
                    var pos32 = newParNumberPre + newParagraphsCount - 1;
                    activeDoc.StoryRanges[WdStoryType.wdMainTextStory].Select();
                    activeDoc.Range(activeDoc.Paragraphs[pos32].Range.Start, activeDoc.Paragraphs[pos32].Range.Start).Select();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Clears the flag so that a failed insertion does not leave paragraph-change
                // handling switched off.
                paragraphChanging = false;
                SetErrorText(true, "Wystąpił błąd podczas dodawania załącznika", ex);
            }
        }

        /// <summary>
        /// Relays the splitter's progress message to the wait form.
        /// </summary>
        private void splitter_OnShowProgressChanges(object sender, SpliterEventArgs e)
        {
            ShowWaitFormOnLoad(e.Message);
        }

        /// <summary>
        /// Hides the wait form when the splitter reports that its progress has finished.
        /// </summary>
        private void splitter_OnHideProgress(object sender, EventArgs e)
        {
            HideWaitForm();
        }

        #region Metody

        /// <summary>
        /// Guid.ToString() uses the hyphenated format without braces, so the result is 36
        /// upper-case characters in 8-4-4-4-12 groups.
        /// </summary>
        public static string GenerateId()
        {
            return Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();
        }

        /// <summary>
        /// <para>Wstawia kontrolę (ContentControl) wskazującą na plik binarny, umieszczony w archiwum ZIPX.</para>
        /// </summary>
        /// <param name="filePath">Ścieżka pliku binarnego.</param>
        /// <param name="zipxInternalFileName">Wewnętrzna nazwa pliku binarnego, umieszczonego w archiwum ZIPX.</param>
        /// <param name="containsMetrics">Czy załącznik zawiera metryczkę.</param>
        /// <param name="containsTitle">Czy załącznik zawiera tytuł.</param>
        public void AddBinaryFile(string filePath, string zipxInternalFileName, bool containsMetrics, bool containsTitle)
        {
            // Nothing is inserted when filePath is empty or the internal name is null. AddFile
            // passes the attachment symbol here as filePath.
            if (!string.IsNullOrEmpty(filePath) && zipxInternalFileName.IsNotNull())
            {
                var file = new FileInfo(filePath);

                // wstawienie kontroli
                var cc = app.Selection.Range.ContentControls.Add(WdContentControlType.wdContentControlRichText, app.Selection.Range);
                cc.Range.Text = "załącznik";

                cc.Title = "Załącznik binarny";
                // For example, containsMetrics false, containsTitle true and internal name
                // "solmeren" give the tag "zal_binNoMetrics_solmeren".
                cc.Tag = "zal_bin" + (containsMetrics ? string.Empty : "NoMetrics") + (containsTitle ? string.Empty : "NoTitle") + "_" + zipxInternalFileName;

                cc.Range.Font.Italic = 1;
                cc.Range.Font.Shading.BackgroundPatternColor = WdColor.wdColorYellow;
                cc.LockContents = true;
            }
        }

        /// <summary>
        /// Returns the value of the first attribute with symbol "nr_dokumentu", or null if none
        /// matches.
        /// </summary>
        private string GetDocumentNumber(List<IDocGroupAttribute> attributes)
        {
            var docNumber = (string)null;
            foreach (var cnt in attributes)
            {
                if (cnt.Symbol == "nr_dokumentu")
                {
                    docNumber = cnt.ValueInDocument;
                    break;
                }
            }

            return docNumber;
        }

        /// <summary>
        /// Returns the value of the first attribute with symbol "data_dokumentu", or null if none
        /// matches.
        /// </summary>
        private string GetDocumentDate(List<IDocGroupAttribute> attributes)
        {
            var docDate = (string)null;
            foreach (var cnt in attributes)
            {
                if (cnt.Symbol == "data_dokumentu")
                {
                    docDate = cnt.ValueInDocument;
                    break;
                }
            }

            return docDate;
        }

        /// <summary>
        /// Formats the given attachment nodes against the attachment list held by Tree.WordMain.
        /// </summary>
        public void FormatAttachments(Microsoft.Office.Interop.Word.Document doc, List<ITreeElem<IDocumentElement>> nodes)
        {
            FormatAttachments(doc, nodes, Tree.WordMain.Attachments);
        }

        /// <summary>
        /// The tag text comes from WordMain, so the tag format is defined there.
        /// </summary>
        private void SetTagOfAttachmentContentControl(Microsoft.Office.Interop.Word.ContentControl cControl, IAttachmentProperties attProps)
        {
            cControl.Tag = Tree.WordMain.GetTagOfAttachmentContentControl(attProps);
        }

        /// <summary>
        /// The options form opens only when the document's ZIPX file exists on disk; otherwise the
        /// user is warned that the document has not been saved.
        /// </summary>
        internal void EditDocumentOptionsData(Microsoft.Office.Interop.Word.Document Document)
        {
            var info = LegislatorInfoControllerInstance.GetLegislatorInfo(Document);
            if (info.ZipxFilePath.FileExists())
                LegislatorInfoControllerInstance.ApiController.ShowDocumentOptionsEditForm(info.ZipxFilePath);
            else
                LegislatorInfoControllerInstance.ApiController.ShowWarning("Nie zapisano dokumentu. Nie można otworzyć ustawień formatowania dokumentu technicznego.");
        }

        /// <summary>
        /// A document goes on the recently used list unless its ZIPX contains a redaction file.
        /// </summary>
        private bool AddFileToMruList(LegislatorInfo info)
        {
            return !IsZipxContainRedactionFile(info);
        }

        /// <summary>
        /// Defaults to true, and a null info or any exception while reading it leaves the default
        /// in place.
        /// </summary>
        private bool AddFileToMruList(Microsoft.Office.Interop.Word.Document doc)
        {
            var addToRecentFileList = true;
            try
            {
                var info = LegislatorInfoControllerInstance.GetLegislatorInfo(doc);
                if (info.IsNotNull())
                {
                    addToRecentFileList = AddFileToMruList(info);
                }
            }
            catch { }
            return addToRecentFileList;
        }

        /// <summary>
        /// If WordMain unblocks the document, Word protection is removed, the document is saved
        /// (the save result is not checked) and the error panel is hidden. The user may then be
        /// asked to refresh. When no refresh happens, automatic refresh and analysis are turned off
        /// on both the tree and the add-in. Protection properties and ribbon groups are updated in
        /// every case, and finally copies DocumentProtected to the tree even after an error.
        /// </summary>
        public void UnBlock(bool askIfRefreshTree)
        {
            try
            {
                var unblocked = Tree.WordMain.UnBlock(activeDoc);

                if (unblocked)
                {
                    TryUnprotectWordDocument(activeDoc);

                    var noChange = false;
                    var noBackup = false;
                    var addToRecentFileList = AddFileToMruList(activeDoc);

                    var attributes = GetAttributesOfDocument(activeDoc);
                    LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(activeDoc, Tree?.WordMain.Tree, ref noChange, ref noBackup, attributes, false, addToRecentFileList);

                    SetVisibilityOfErrorPanel(false);

                    var refreshed = false;
                    if (askIfRefreshTree && SetQuestionText("Aby włączyć funkcje Legislator Magic, należy odświeżyć drzewo struktury. Czy chcesz wykonać teraz tę operację?"))
                    {
                        refreshed = RefreshTree(fromButton: true, fromCode: false, doc: activeDoc, saveData: false, init: false);
                    }

                    if (!refreshed)
                    {
                        Tree.AutoRefreshTree = false;
                        Tree.AutoAnalysis = false;
                        AutoRefreshTree = false;
                    }
                }

                SetProtectionProperties(activeDoc);
                SetRibbonGroupsVisibility(true, true, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
            }
            catch (Exception exc)
            {
                SetErrorText(false, "Wystąpił błąd podczas odblokowywania dokumentu.", exc);
            }
            finally
            {
                Tree.DocumentProtected = DocumentProtected;
            }
        }

        /// <summary>
        /// Returns the PDF path, or null when saving or XML creation fails or an exception occurs.
        /// An unprotected document is saved first. Its tree is then prepared and written to XML,
        /// and the ZIPX attachments are replaced with that XML and the generated files. The PDF is
        /// always built from the ZIPX.
        /// </summary>
        public string CreatePdfFromXml(Microsoft.Office.Interop.Word.Document document, bool show)
        {
            try
            {
                ZTPReport.GetAsposeLicenses();

                bool noChange = false, noBackup = false;
                var info = LegislatorInfoControllerInstance.GetLegislatorInfo(document);
                var addToRecentFileList = AddFileToMruList(info);
                var attributes = new List<IDocGroupAttribute>();

                var docProtectionState = document.ProtectionType;
                var wordMainOK = true;
                if (docProtectionState == WdProtectionType.wdNoProtection)
                {
                    noChange = false;
                    noBackup = false;
                    attributes = GetAttributesOfDocument(document);
                    wordMainOK = LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(document, Tree?.WordMain.Tree, ref noChange, ref noBackup, attributes, false, addToRecentFileList);
                }

                // This return happens before the wait form is shown, but finally still runs
                // HideWaitForm.
                if (!wordMainOK)
                    return null;

                ShowWaitFormOnLoad("Przygotowanie dokumentu technicznego PDF na podstawie XML");

                // callPrepareTree is true only for unprotected documents. Protected documents skip
                // XML regeneration and get their PDF from the ZIPX as stored.
                var callPrepareTree = (bool?)null;

                // This path is overwritten by CreateXML's out parameter before it is used.
                var xmlPath = Path.Combine(XmlDirectory, CommonSharedStringExtensions.GenerateId(string.Empty) + ".xml");
                var api = LegislatorInfoControllerInstance.ApiController;

                // jeżeli doc ma zapisany tag protection 2.0
                docProtectionState = document.ProtectionType;
                if (docProtectionState == WdProtectionType.wdNoProtection)
                    callPrepareTree = true;
                else
                    callPrepareTree = false;

                if (callPrepareTree == true)
                {
                    info = LegislatorInfoControllerInstance.GetLegislatorInfo(document);

                    var pars = new List<IWordSection>();
                    attributes = new List<IDocGroupAttribute>();
                    var generatedPars = new List<string>();
                    if (docProtectionState == WdProtectionType.wdNoProtection)
                        PrepareTree(document, out attributes, out pars, true, true);

                    string structure = null;
                    var xmlPath2 = Tree.WordMain.CreateXML(XmlDirectory, Tree.WordMain.Tree, attributes, pars, out xmlPath, out generatedPars, document.Paragraphs.Count, info, Tree.WordMain.FirstTable, true, out structure);
                    if (xmlPath2 == null)
                        return null;

                    // Clearing the attachments first means the ZIPX holds only the newly generated
                    // XML and files.
                    api.ClearAttachments(info.ZipxFilePath);
                    api.AppendFiles(info.ZipxFilePath, xmlPath, generatedPars.ToArray());

                    SaveFormattingXml(structure);
                }

                ShowWaitFormOnLoad("Przygotowanie dokumentu technicznego PDF");

                var pdfPath = api.CreatePdfFile(info.ZipxFilePath, false);
                // The single & evaluates both operands, so the file check always runs.
                // Process.Start opens the PDF in the system's associated viewer.
                if (pdfPath.FileExists() & show)
                    Process.Start(pdfPath);

                return pdfPath;
            }
            catch (Exception ex)
            {
                // The error is reported and the method falls through to return null; finally hides
                // the wait form again.
                HideWaitForm();
                SetErrorText(false, "Wystąpił błąd podczas generowania podglądu PDF", ex);
            }
            finally
            {
                HideWaitForm();
            }

            return null;
        }

        #endregion
    }
}

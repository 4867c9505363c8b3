/*
 * Adds document-type checks, XML export, image import, signature insertion and message helpers to
 * the Word add-in class, all driving the Word object model through the shared app, activeDoc and
 * Tree members. Documents are classified by Word document variables: the E-Nadzor and geo checks
 * scan doc.Variables by name and fall back to cached flags. XML export and geo formatting both run
 * WordMain.OnDocumentBeforeSave first. Image import and signature insertion edit text at the Word
 * selection, so each step depends on where the previous one left the caret, and both report
 * changed paragraphs to the tree through ParagraphChanged.
 */
namespace LegislatorWord.AddIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using LegislatorWord.Document.Main;
    using LegislatorWord.DocTree.Logic;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using Microsoft.Office.Tools;
    using Solmeren.Common;
    using LegislatorWord.DocTree.Logic.Paragraph;
    using LegislatorWord.Document.UserSettings;
    using Solmeren.ImageSpliter;
	using LegislatorWord.AddIn.Behaviour;
	using Utils = LegislatorWord.AddIn.Behaviour.Utils;
	using Solmeren.WindowsForms;
	using LegislatorWord.DocTree;
	using LegislatorWord.Common.Configuration;
	using LegislatorWord.Configuration;
	using LegislatorWord.Templates;
	using SettingsFile = LegislatorWord.Document.UserSettings.SettingsFile;

	using Word = Microsoft.Office.Interop.Word;

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    public sealed partial class ThisAddIn : AddInBase, IKeys
    {
        #region E-Nadzor related
        /// <summary>
        /// Exposes the variable name kept on WordMain, so lookups here and in WordMain use the same
        /// name.
        /// </summary>
        public string ENadzorVariableName { get { return WordMain.eNadzorVariableName; } }

        /// <summary>
        /// Returns true when the document carries a variable with that name, and records this in
        /// the shared _eNadzorDocument field.
        /// </summary>
        public bool ENadzorDocument(Document doc)
        {
            if (doc.IsNotNull())
            {
                foreach (Variable var in doc.Variables)
                {
                    if (var.Name == ENadzorVariableName)
                    {
                        _eNadzorDocument = true;

                        return true;
                    }
                }
            }

            // With no matching variable, or with a null document, the result is the shared field,
            // so a document without the variable still reports true if the field is already set.
            return _eNadzorDocument;
        }

        /// <summary>
        /// Unlike ENadzorDocument, this check uses a fixed variable name and reads no cached field,
        /// so its answer depends only on the given document.
        /// </summary>
        public bool IsENadzorDocument(Document doc)
        {
            if (doc.IsNotNull())
            {
                // Any variable with this exact, case-sensitive name counts; a document with no
                // variables returns false.
                return doc.Variables.Cast<Variable>().Where(x => x.Name == "ENadzorDocument").Count() > 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds E-Nadzor XML into XmlDirectory, either by running the signature-only before-save
        /// step and then building from the refreshed tree, or, for a blocked read-only document, by
        /// pulling the XML out of its zipx.
        /// </summary>
        public void CreateXMLENadzor(Document document)
        {
            try
            {
                ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");
                bool ignoreDocBindindings = false;
                bool updateAttributes = false;

                // Stays empty for protected documents; only the unprotected branch fills it before
                // the before-save call.
                List<IDocGroupAttribute> attr = new List<IDocGroupAttribute>();

                bool beforeSave = true;
                if (document.ProtectionType == WdProtectionType.wdNoProtection)
                {
                    ignoreDocBindindings = false;
                    updateAttributes = false;
                    attr = GetAttributesOfDocument(document);

                    // Keeps only attributes whose symbol contains "podpis" (case-sensitive), so
                    // with symbols "podpis", "podpis_imie" and "tytul" the first two are passed
                    // on.
                    var atts = new List<IDocGroupAttribute>();
                    foreach (var att in attr)
                    {
                        if (att.Symbol.Contains("podpis"))
                        {
                            atts.Add(att);
                        }
                    }
                    attr = atts;

                    // Tree may be null here, in which case a null tree is passed; a false result
                    // cancels the export below.
                    beforeSave = WordMain.OnDocumentBeforeSave(document, Tree == null ? null : Tree.WordMain.Tree, ref ignoreDocBindindings, ref updateAttributes, attr, false, null, false);
                }

                // Returning inside try still runs the finally block, so the wait form is hidden on
                // this path too.
                if (!beforeSave) { return; }

                bool localDocument = true;
                // A read-only document that WordMain reports as blocked takes its XML straight
                // from the zipx; other protection types go on to the local build.
                if (document.ProtectionType == WdProtectionType.wdAllowOnlyReading)
                {
                    // This line reads Tree.WordMain without the null check used earlier in the
                    // method.
                    if (Tree.WordMain.IsBlocked(document))
                    {
                        localDocument = false;
                        Tree.WordMain.GetXmlFromZipx(document, XmlDirectory);
                    }
                }

                if (localDocument)
                {
                    ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");
                    var synInfo = new List<IDocGroupAttribute>();
                    var wordSections = new List<IWordSection>();

                    // PrepareTree fills the attribute and section lists that CreateXML_ENadzor
                    // needs; when it returns false no XML is written.
                    if (PrepareTree(document, out synInfo, out wordSections, true, true))
                    {
                        ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");
                        // NonTableParagraphsCount is read after PrepareTree has run, and the
                        // legislator info is looked up for this same document.
                        Tree.WordMain.CreateXML_ENadzor(XmlDirectory, synInfo, wordSections, NonTableParagraphsCount, LegislatorInfoControllerInstance.GetLegislatorInfo(document), document);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are reported without stopping auto-analysis, which is what the first
                // argument selects.
                SetErrorText(false, "Wystąpił błąd podczas tworzenia XML.", ex);
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        #endregion E-Nadzor related

        #region Image import
        /// <summary>
        /// Lets the user pick a JPG, splits it with ImageSpliterService, and inserts either the
        /// single image or the split parts at the selection, then copies the original file into the
        /// document's zipx and updates the tree.
        /// </summary>
        private void AddImages(Word.Document doc)
        {
            string path = GetPathFormOpenDialogForJpg();
            // An empty path means the dialog was cancelled.
            if (string.IsNullOrEmpty(path)) { return; }

            // Progress handlers are attached only while SplitImage runs and are detached right
            // after, so a later splitter call does not drive this form.
            ImageSpliterService splitter = new ImageSpliterService();
            splitter.OnHideProgress += splitter_OnHideProgress;
            splitter.OnShowProgressChanges += splitter_OnShowProgressChanges;

            // These sizes are passed unchanged to SplitImage, in the order page, picture,
            // landscape.
            SizeF picSize = new SizeF(27f, 13f);
            SizeF pagePicSize = new SizeF(17f, 20.5f);
            SizeF landscapePicSize = new SizeF(17f, 19f);

            SplitResult result = splitter.SplitImage(path, pagePicSize, picSize, landscapePicSize);

            splitter.OnHideProgress -= splitter_OnHideProgress;
            splitter.OnShowProgressChanges -= splitter_OnShowProgressChanges;

            // Returns before the try block, so the refresh flags below are never set on cancel.
            if (result.IsUserCanceledAction) { return; }

            try
            {
                // The refresh flag and its document are set while pictures go in, cleared before
                // the tree update below, and cleared again in finally for the error path.
                MRefreshingTree = true;
                mRefreshingTreeDocument = doc;

                ShowWaitFormOnLoad("Wstawianie obrazków");

                // When no split is needed, only the original file is inserted inline; no legend,
                // section break or zipx copy is made.
                if (result.IsNoNeedToSplit)
                {
                    Globals.ThisAddIn.Application.ScreenUpdating = false;
                    app.Selection.InlineShapes.AddPicture(path, ref missing, ref missing, ref missing);
                    Globals.ThisAddIn.Application.ScreenUpdating = true;
                    HideWaitForm();
                    return;
                }

                // No parts means nothing to insert.
                if (result.Parts.Count == 0) { HideWaitForm(); return; }

                Globals.ThisAddIn.Application.ScreenUpdating = false;
                // Screen updating stays off while all parts are inserted and is turned back on
                // only after the zipx copy.
                InsertImagesToDocument(result);
                ShowWaitFormOnLoad(string.Format("Wstawianie obrazu do pliku zipx:"));

                AddOriginalImageToZipx(doc, path);
                HideWaitForm();

                Globals.ThisAddIn.Application.ScreenUpdating = true;

                int nrOfInserted = 0;
                MRefreshingTree = false;
                mRefreshingTreeDocument = null;

                // ActiveParagraphNr and ParagraphsCount still hold the values stored before
                // insertion, because SetActiveParagraphNumberAndCount runs only after they are
                // read.
                if (Tree.AutoRefreshTree)
                {
                    int nr = ActiveParagraphNr;
                    // Counts the paragraphs added by the import, e.g. 40 stored paragraphs and 44
                    // now give parCount 4.
                    int parCount = doc.Paragraphs.Count - ParagraphsCount;

                    bool oneNewParagraph;
                    bool lastMainTitle;
                    bool lastMainIdent;
                    bool importNotPossibleEditor;
                    int createdParagraphNr;

                    WordParagraph.BreakType breakType;

                    // Most of the out values are not used afterwards; the call registers the new
                    // paragraphs with the tree before the per-paragraph updates.
                    ParagraphsCreated(ActiveParagraphNr, false, true, out nrOfInserted, out oneNewParagraph, out createdParagraphNr, out importNotPossibleEditor, out lastMainTitle, out lastMainIdent, out breakType, true);

                    SetActiveParagraphNumberAndCount(doc);

                    // The bound is inclusive, so parCount + 1 paragraphs are updated: from active
                    // paragraph 10 with parCount 4, paragraphs 10 to 14.
                    for (int i = nr; i <= nr + parCount; i++)
                    {
                        ParagraphChanged(i, 0, false, null, false, false, true, false, null, true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the error reporter and the finally block still clears the
                // refresh flags.
                SetErrorText(false, true, null, ex);
            }
            finally
            {
                MRefreshingTree = false;
                mRefreshingTreeDocument = null;
            }
        }

        /// <summary>
        /// Writes a centred "Legenda:" line with the first part under it, then starts a new section
        /// with the split's orientation and margins, and puts each numbered part on its own page
        /// with an "Obszar n" caption.
        /// </summary>
        private void InsertImagesToDocument(SplitResult splitResult)
        {
            Word.Paragraph par = app.Selection.Range.Paragraphs[1];
            par.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
            par.SpaceAfter = par.SpaceBefore = 6;
            // The "\r" ends the caption paragraph, so the picture below lands in a new paragraph.
            app.Selection.TypeText("Legenda:\r");

            // The first part is always inserted as the legend picture, whatever its NR.
            ImagePart first = splitResult.Parts.First();
            app.Selection.InlineShapes.AddPicture(first.Path, ref missing, ref missing, ref missing);

            InsertSectionBeakNextPageWitOrientation(splitResult.IsLandscapeOrientation);

            // Word page margins are in points; these set left, right and bottom together and then
            // the top, for the section just created.
            app.Selection.PageSetup.LeftMargin =
            app.Selection.PageSetup.RightMargin =
            app.Selection.PageSetup.BottomMargin = 42.55f;
            app.Selection.PageSetup.TopMargin = 70.9f;
            
            // Pictures scaled below size percent are shrunk by a further newSize percentage points
            // in both directions.
            int size = 65;
            int newSize = 3;

            // In Word interop -1 stands for True, so caption paragraphs keep their lines together
            // and stay with the picture that follows.
            int keepTWOn = -1;

            foreach (ImagePart item in splitResult.Parts)
            {
                // Parts with NR 0 or below are skipped here; the legend picture is already in
                // place.
                if (item.NR > 0)
                {
                    // Part 1 follows the section break made above; each later part gets its own
                    // next-page section break so every area starts a new page.
                    if (item.NR > 1)
                    {
                        app.Selection.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdSectionBreakNextPage);
                    }

                    ShowWaitFormOnLoad(string.Format("Wstawianie obrazu: {0} z{1}", item.NR, splitResult.Parts.Count));

                    Word.Paragraph parP = app.Selection.Range.Paragraphs[1];
                    parP.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    parP.SpaceAfter = parP.SpaceBefore = 6;
                    parP.KeepTogether = keepTWOn;
                    parP.KeepWithNext = keepTWOn;
                    app.Selection.TypeText(String.Format("Obszar {0}\r", item.NR));

                    Word.InlineShape inlin = app.Selection.InlineShapes.AddPicture(item.Path, ref missing, ref missing, ref missing);

                    // Example: a picture inserted at ScaleWidth 60 becomes 57 wide and three
                    // points lower in height scale; one at 65 or more is left as inserted.
                    if (inlin.ScaleWidth < size)
                    {
                        inlin.ScaleWidth = inlin.ScaleWidth - newSize;
                        inlin.ScaleHeight = inlin.ScaleHeight - newSize;
                    }

                    // Resets spacing of the paragraph holding the picture, so only the caption has
                    // 6 points before and after.
                    app.Selection.Range.Paragraphs[1].Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    app.Selection.Range.Paragraphs[1].SpaceAfter = app.Selection.Range.Paragraphs[1].SpaceBefore = 0;
                }
            }
        }

        /// <summary>
        /// Inserts a next-page section break at the selection and sets the orientation of the new
        /// section, since the selection now lies in it.
        /// </summary>
        private static void InsertSectionBeakNextPageWitOrientation(bool isLandscape)
        {
            app.Selection.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdSectionBreakNextPage);
            if (isLandscape)
            {
                app.Selection.PageSetup.Orientation = Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape;
            }
            else
            {
                app.Selection.PageSetup.Orientation = Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
            }
        }

        /// <summary>
        /// Returns the chosen file name, or an empty string when the dialog is not confirmed; the
        /// filter lists only .jpg files.
        /// </summary>
        private string GetPathFormOpenDialogForJpg()
        {
            string path = "";
            using (OpenFileDialog o = new OpenFileDialog() { Filter = "Wszystkie dokumenty|*.jpg;", DefaultExt = "jpg" })
            {
                if (o.ShowDialog() == DialogResult.OK)
                {
                    path = o.FileName;
                }
            }

            return path;
        }

        /// <summary>
        /// The zipx copy is handled entirely by WordMain for the given document.
        /// </summary>
        private void AddOriginalImageToZipx(Document doc, string filePath)
        {
            Tree.WordMain.AddAdditionalFileToZipx(doc, filePath);
        }
        #endregion Image import

        #region Geo related

        public string GeoVariableName { get { return WordMain.geoVariableName; } }
        public string GeoPublishedVariableName { get { return WordMain.geoPublishedVariableName; } }

        /// <summary>
        /// For a geo document, merges units, applies formatting, runs the before-save step with the
        /// zipx path stored in the geo variable, removes the tree pane and then closes the document
        /// and quits Word.
        /// </summary>
        public void FormatGeoDocument(Document doc)
        {
            try
            {
                if (GeoDocument(doc))
                {
                    // The same steps run in order for every geo document: merge, format, collect
                    // attributes, then save through WordMain.
                    MergeAllUnits(false);

                    SetFormatting(doc, false, false);
                    var attr = new List<IDocGroupAttribute>();
                    attr = GetAttributesOfDocument(doc);

                    bool onOff = false;
                    bool on = false;

                    // GeoZipxPath supplies the save target; the before-save result is not checked,
                    // so the document is closed either way.
                    bool beforeSave = WordMain.OnDocumentBeforeSave(doc, Tree == null ? null : Tree.WordMain.Tree, ref onOff, ref on, attr, false, GeoZipxPath(doc), false);

                    CustomTaskPane tree;

                    try
                    {
                        // Removing tree from active document
                        if (Tree.IsNotNull())
                        {
                            // Pane removal is looked up by activeDoc, not by doc, and any failure
                            // there is ignored so closing still happens.
                            Utils.GetTree(this.CustomTaskPanes, activeDoc, out tree);
                            if (tree != null)
                                CustomTaskPanes.Remove(tree);
                        }
                    }
                    catch { }

                    doc.Close();
                    // Quits the whole Word application, not just this document.
                    app.Quit();
                }
            }
            catch (Exception ex)
            {
                // An error shows a box only when GeoDocument does not report activeDoc as a geo
                // document; that check also consults the shared _geoDocument flag.
                if (!GeoDocument(activeDoc))
                {
                    System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas pracy z dokumentem: " + ex.Message, "Legislator Magic", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns true when the document has the geo variable and records this in _geoDocument;
        /// otherwise, or for a null document, it returns that shared flag.
        /// </summary>
        public bool GeoDocument(Document doc)
        {
            if (doc.IsNotNull())
            {
                foreach (Variable var in doc.Variables)
                {
                    if (var.Name == GeoVariableName)
                    {
                        _geoDocument = true;

                        return true;
                    }
                }
            }

            return _geoDocument;
        }

        /// <summary>
        /// Checks only the given document for the published-geo variable, with no cached flag.
        /// </summary>
        public bool GeoPublishedDocument(Document doc)
        {
            if (doc.IsNotNull())
            {
                return doc.Variables.Cast<Variable>().Where(x => x.Name == GeoPublishedVariableName).Count() > 0;
            }

            return false;
        }

        public bool IsGeopolisDocument(Document doc)
        {
            if (doc.IsNotNull())
            {
                // Any variable named exactly "LegalActId" marks the document; a null document
                // gives false.
                return doc.Variables.Cast<Variable>().Where(x => x.Name == "LegalActId").Count() > 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the value of the first geo variable found, or null if there is none; doc must
        /// not be null because it is enumerated directly.
        /// </summary>
        public string GeoZipxPath(Document doc)
        {
            foreach (Variable var in doc.Variables)
            {
                if (var.Name == GeoVariableName)
                {
                    return var.Value;
                }
            }
            return null;
        }

        #endregion Geo related

        #region Signature
        /// <summary>
        /// Ustawia podpis
        /// </summary>
        private void SetSignature(Word.Application app, Document doc)
        {
            // Only an unprotected document is changed; any error is swallowed and the refresh flag
            // is cleared in finally.
            try
            {
                if (doc.ProtectionType == WdProtectionType.wdNoProtection)
                {
                    // The paragraphs WordMain returns are the signature text; with none, nothing
                    // is selected or changed.
                    List<IWordParagraph> tekstPodpisu = Tree.WordMain.SetSignature();
                    if (tekstPodpisu.Count > 0)
                    {
                        int parNr = Behaviour.Utils.GetWordParagraphNr(tekstPodpisu[0].NrOnTree, doc);
                        int parCnt = Behaviour.Utils.GetWordParagraphNr(tekstPodpisu[tekstPodpisu.Count - 1].NrOnTree, doc);

                        // Selects from the start of the first signature paragraph to just before
                        // the last one's paragraph mark, so the mark stays outside the attribute.
                        app.Selection.SetRange(doc.Paragraphs[parNr].Range.Start, doc.Paragraphs[parCnt].Range.End - 1);

                        IDocGroupAttribute att = Tree.WordMain.GetAttributeBySymbol("podpis");
                        bool onOff = false;

                        // The refresh flag stays set while the attribute is applied and fields are
                        // written, and finally clears it.
                        MRefreshingTree = true;
                        attribute_Click(att.Symbol, false, att.Name, ref onOff, true);

                        foreach (IWordParagraph par in tekstPodpisu)
                        {
                            // Tree numbers are mapped to Word paragraph numbers again after the
                            // attribute is applied, and stored in NrInWord for the update below.
                            int nr = Behaviour.Utils.GetWordParagraphNr(par.NrOnTree, doc);
                            par.NrInWord = nr;

                            var p = doc.Paragraphs[nr];
                            Behaviour.Utils.SetFields(app, doc, p, par, false);
                        }

                        // Because of the break, only the first signature paragraph is reported
                        // through ParagraphChanged.
                        foreach (IWordParagraph par in tekstPodpisu)
                        {
                            ParagraphChanged(par.NrInWord, par.NrInWord, false, null, true, false, true, false, null, true, false);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                MRefreshingTree = false;
            }
        }

        /// <summary>
        /// Inserts a signature block: function line, optional title, first name and surname, each
        /// tagged with its own attribute, then formats it, marks empty fields as required and adds
        /// a plain paragraph after it.
        /// </summary>
        public void AddNewSignature(bool inActiveSelection, bool showForm)
        {
            try
            {

                // Outside the active selection, the caret is first moved to the standard signature
                // position, which requires an up-to-date tree.
                if (!inActiveSelection)
                {
                    if (!Tree.AutoAnalysis || !TreeRefreshed(activeDoc))
                    {
                        // The user may refuse the refresh, and a failed refresh also cancels; for
                        // geo documents SetQuestionText answers yes without asking.
                        if (!SetQuestionText("Aby wstawić podpis standardowy należy odświeżyć drzewo struktury. Czy chcesz wykonać tę operację?"))
                            return;

                        if (!RefreshTree(true, false, activeDoc, false, false, false, true))
                        {
                            return;
                        }
                    }
                    else
                    {
                        ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, false, null, true, false, true, false, null, true, false);
                    }

                    ITreeElem<IDocumentElement> signNode = Tree.WordMain.GetNodeAfterStandardSignature();

                    if (signNode != null)
                    {
                        // The caret goes to the end of the paragraph before the node that follows
                        // the standard signature, just before its paragraph mark.
                        int parNrInWord = Utils.GetWordParagraphNr(signNode.ParagraphNumberOnTree, activeDoc);
                        Word.Paragraph tablePar = activeDoc.Paragraphs[parNrInWord - 1];
                        app.Selection.SetRange(tablePar.Range.End - 1, tablePar.Range.End - 1);
                    }
                    else
                    {
                        // Without such a node the caret goes to just before the final paragraph
                        // mark of the document.
                        app.Selection.SetRange(activeDoc.Content.Paragraphs.Last.Range.End - 1, activeDoc.Content.Paragraphs.Last.Range.End - 1);
                    }
                }

                // addingSignature stays true for the whole insertion; finally resets it on every
                // exit, including cancel.
                addingSignature = true;

                string imie = "";
                string nazwisko = "";
                string funkcja = "";
                string tytul = "";

                LegislatorInfo legInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(activeDoc);               

                // Without legislator info there is no template, and all four values start empty.
                string templateId = (legInfo != null) ? legInfo.TemplateId : null;

                if (showForm)
                {
                    try
                    {
                        if (templateId.IsNotNullOrEmpty())
                        {
                            // Values come from the first template whose TemplateID matches;
                            // symbols are compared in upper case, so "podpis_imie" also matches.
                            foreach (var template in SettingsFile.GetTemplateSettings())
                            {
                                if (template.TemplateID == templateId)
                                {
                                    foreach (var element in template.StructureElementValues)
                                    {
                                        if (element.StructureElementSymbol.ToUpper() == "PODPIS_IMIE")
                                        {
                                            imie = element.Value; continue;
                                        }

                                        if (element.StructureElementSymbol.ToUpper() == "PODPIS_NAZWISKO")
                                        {
                                            nazwisko = element.Value; continue;
                                        }

                                        if (element.StructureElementSymbol.ToUpper() == "PODPIS_FUNKCJA")
                                        {
                                            funkcja = element.Value; continue;
                                        }

                                        if (element.StructureElementSymbol.ToUpper() == "PODPIS_TYTUL")
                                        {
                                            tytul = element.Value; continue;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Cancelling the form inserts nothing.
                    if (!NewSignatureForm.AddSignature(ref imie, ref nazwisko, ref funkcja, ref tytul))
                    {
                        return;
                    }
                }

                // Emptiness is recorded before placeholders are filled in, so the content controls
                // of these fields can be cleared later.
                bool imieEmpty = (imie.Length == 0);
                bool nazwiskoEmpty = (nazwisko.Length == 0);
                bool funkcjaEmpty = (funkcja.Length == 0);
                bool tytulEmpty = (tytul.Length == 0);


                // Empty name, surname and function get placeholder text so their controls have
                // content; an empty title is simply left out.
                if (imieEmpty) { imie = "podpis: imię"; }
                if (nazwiskoEmpty) { nazwisko = "podpis: nazwisko"; }
                if (funkcjaEmpty) { funkcja = "podpis: pełniona funkcja"; }

                string address = funkcja + "\r" + (tytulEmpty ? "" : tytul + " ") + imie + " " + nazwisko;

                bool parOnOff = false;

                // A non-empty last paragraph outside a table gets a fresh empty paragraph for the
                // signature; an empty one or a table is used as it is.
                if (app.Selection.Paragraphs.Last.Range.Text != "\r" && app.Selection.Tables.Count == 0)
                {
                    // For a paragraph ending in a form feed (a page or section break), Enter is
                    // pressed twice and the caret is put at the end of the paragraph before the
                    // last one, so the signature stays before the break.
                    if (app.Selection.Paragraphs.Last.Range.Text.EndsWith("\f"))
                    {
                        app.Selection.SetRange(app.Selection.Range.Paragraphs.Last.Range.End - 1, app.Selection.Range.Paragraphs.Last.Range.End - 1);
                        SetActiveParagraphNumberAndCount(activeDoc);
                        EnterPressed();
                        SetActiveParagraphNumberAndCount(activeDoc);

                        app.Selection.SetRange(app.Selection.Range.Paragraphs.Last.Range.Start, app.Selection.Range.Paragraphs.Last.Range.Start);
                        SetActiveParagraphNumberAndCount(activeDoc);
                        EnterPressed();
                        app.Selection.SetRange(app.Selection.Range.Paragraphs.Last.Previous().Range.End - 1, app.Selection.Range.Paragraphs.Last.Previous().Range.End - 1);
                    }
                    else
                    {
                        app.Selection.SetRange(app.Selection.Range.Paragraphs.Last.Range.End - 1, app.Selection.Range.Paragraphs.Last.Range.End - 1);
                        SetActiveParagraphNumberAndCount(activeDoc);
                        EnterPressed();
                    }

                    // The new paragraph starts without bold or italic so the typed signature does
                    // not inherit them.
                    app.Selection.Paragraphs.Last.Range.Font.Bold = app.Selection.Range.Font.Italic = 0;
                }

                // signStart keeps the start of the function text for the podpis_funkcja range at
                // the end.
                int start = app.Selection.Range.Start;
                int signStart = start;

                SetActiveParagraphNumberAndCount(activeDoc);
                app.Selection.TypeText(funkcja);
                // Selecting sign text upto last paragraph mark.
                int end = app.Selection.Paragraphs.First.Range.End;
                app.Selection.SetRange(start, app.Selection.Range.End);
                var attr = Tree.WordMain.GetAttributeBySymbol("podpis");
                attribute_Click(attr.Symbol, false, attr.Name, ref parOnOff, true);
                app.Selection.SetRange(app.Selection.Range.End, app.Selection.Range.End);
                
                // start is recorded before EnterPressed; the ranges below begin at start + 1, just
                // past that position.
                start = app.Selection.Range.Start;
                EnterPressed();
				if (!tytulEmpty)
				{
					app.Selection.TypeText(tytul + " ");
					// The range stops one character before the end so the trailing space stays
					// outside the podpis_tytul control.
					app.Selection.SetRange(start + 1, app.Selection.Range.End - 1);
					attr = Tree.WordMain.GetAttributeBySymbol("podpis_tytul");
					attribute_Click(attr.Symbol, false, attr.Name, ref parOnOff, true);
					app.Selection.SetRange(app.Selection.Range.End, app.Selection.Range.End);
					// The caret is moved one position past the end of the range, and start is
					// reset there for the name.
					app.Selection.SetRange(app.Selection.Range.End + 1, app.Selection.Range.End + 1);
					start = app.Selection.Range.End;
				}
				// A leading space separates the name from the title; without a title none is
				// typed.
				app.Selection.TypeText((tytulEmpty ? "" : " ") + imie + " ");
                app.Selection.SetRange(start + 1, app.Selection.Range.End - 1);
                attr = Tree.WordMain.GetAttributeBySymbol("podpis_imie");
                attribute_Click(attr.Symbol, false, attr.Name, ref parOnOff, true);
                app.Selection.SetRange(app.Selection.Range.End, app.Selection.Range.End);

                app.Selection.SetRange(app.Selection.Range.End + 1, app.Selection.Range.End + 1);
                start = app.Selection.Range.End;
                app.Selection.TypeText(" " + nazwisko);
                // The surname range runs to the selection end, since nothing is typed after it.
                app.Selection.SetRange(start + 1, app.Selection.Range.End);
                attr = Tree.WordMain.GetAttributeBySymbol("podpis_nazwisko");
                attribute_Click(attr.Symbol, false, attr.Name, ref parOnOff, true);

                // Reselects from signStart to the function paragraph end recorded earlier and tags
                // it podpis_funkcja.
                app.Selection.SetRange(signStart, end);
                attr = Tree.WordMain.GetAttributeBySymbol("podpis_funkcja");
                attribute_Click(attr.Symbol, false, attr.Name, ref parOnOff, true);

                List<ContentControl> ctrls2 = Utils.GetContentControlsOfRange(activeDoc, app.Selection.Range);
                List<ContentControl> ctrls = new List<ContentControl>();
                ContentControl par = null;

                // Each control tagged "podpis" is formatted, and its child controls are collected;
                // if several match, only the last one's children and control are kept.
                foreach (ContentControl ctrl2 in ctrls2)
                {
                    try
                    {
                        if (Utils.GetAttributeSymbolByTag(ctrl2.Tag, true) == "podpis")
                        {
                            par = ctrl2;

                            // addingAttribute is set only around FormatSignature.
                            addingAttribute = true;
                            FormatSignature(ctrl2.Range);
                            addingAttribute = false;

                            try
                            {
                                ctrls = Utils.GetContentControlsOfRange(activeDoc, ctrl2.Range);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }


                foreach (ContentControl ctrl in ctrls)
                {
                    try
                    {
                        var symbol = Utils.GetAttributeSymbolByTag(ctrl.Tag, true);
                        // Controls of fields the user left empty are cleared and shaded as
                        // required fields, so the placeholders typed above do not remain as text.
                        if (symbol != null && ((symbol.Contains("podpis_imie") && imieEmpty) || (symbol.Contains("podpis_nazwisko") && nazwiskoEmpty) || (symbol.Contains("podpis_funkcja") && funkcjaEmpty)))
                        {
                            ctrl.Range.Text = null;
                            ctrl.Range.Font.Shading.BackgroundPatternColor = requiredFieldBackColor;
                            ctrl.Range.Font.ColorIndex = copyFieldForeColor;
                        }
                    }
                    catch
                    {

                    }
                }

                SetActiveParagraphNumberAndCount(activeDoc);
                // Outside a table a plain paragraph follows the signature: justified, no indents,
                // not bold.
                if (par.Range.Tables.Count == 0)
                {
                    app.Selection.SetRange(par.Range.Paragraphs.Last.Range.End, par.Range.Paragraphs.Last.Range.End);
                    EnterPressed();
                    app.Selection.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphJustify;
                    app.Selection.Range.ParagraphFormat.FirstLineIndent = app.Selection.Range.ParagraphFormat.LeftIndent = 0;
                    app.Selection.Range.Font.Bold = 0;

                    // ActiveParagraphNr - 2 is used for the ParagraphChanged call made after the
                    // extra Enter.
                    ParagraphChanged(ActiveParagraphNr - 2, ActiveParagraphNr - 2, false, null, false, false, false, true, null, true, false);
                    SetActiveParagraphNumberAndCount(activeDoc);
                }

                addingSignature = false;
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
            finally
            {
                addingSignature = false;
            }
        }

        #endregion Signature

        #region Overrides

		/// <summary>
		/// Hides any wait form first, ignoring errors, then shows the text through the API
		/// controller or, if that throws, a MessageBox titled with the product name.
		/// </summary>
		public	void SetMessageText(string messageText)
		{
			try
			{
				HideWaitForm();
			}
			catch
			{
			}

			try
			{
				LegislatorInfoController.ApiController.ShowInformation(messageText);
			}
			catch
			{
				MessageBox.Show(messageText, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Returns true only on a Yes answer; geo documents get true without any prompt, and a
		/// MessageBox Yes/No is the fallback when the API call throws.
		/// </summary>
		public bool SetQuestionText(string messageText)
		{
			if (GeoDocument(activeDoc)) { return true; }

			try
			{
				HideWaitForm();
			}
			catch
			{
			}

			try
			{
				return LegislatorInfoController.ApiController.ShowQuestion(messageText) == DialogResult.Yes;
			}
			catch
			{
				return MessageBox.Show(messageText, System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			}
		}

		/// <summary>
		/// Forwards to the four-argument overload with true as its second argument.
		/// </summary>
		public void SetErrorText(bool stopAutoAnalysis, string txt, Exception ex = null)
        {
            SetErrorText(stopAutoAnalysis, true, txt, ex);
        }

		#endregion
	}
}

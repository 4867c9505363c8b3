/*
 * Drives the add-in's work on Word documents: exporting and templating copies of a document,
 * filling content controls from settings or given values, and building the right-click attribute
 * menus. Export and template creation both copy the whole document through the clipboard into a
 * new document, hold paragraphChanging true while they run and hide the wait form in a finally
 * block. The menu path starts in app_WindowBeforeRightClick. It removes buttons and popups tagged
 * with the ATTRIBUTES_ prefix from five context menus, chooses attributes from the content control
 * at the selection, fills each one's ValueInDocument and adds menu items plus an all-attributes
 * popup. attributeMenuReady is raised there and cleared by attribute_Click, which decodes the
 * clicked button's tag back into an attribute symbol.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.Common;
using LegislatorWord.Configuration;
using LegislatorWord.Document;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.Document.UserSettings;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.LegalActs;
using LegislatorWord.Templates;
using SettingsFile = LegislatorWord.Document.UserSettings.SettingsFile;
using UserDocumentTypeSettings = LegislatorWord.Document.UserSettings.UserDocumentTypeSettings;
using StructureElementValue = LegislatorWord.Document.UserSettings.StructureElementValue;
using IconConverter = LegislatorWord.AddIn.Behaviour.IconConverter;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Word;
using Word = Microsoft.Office.Interop.Word;
using System.Security.Permissions;
using LegislatorWord.AddIn.Properties;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Office = Microsoft.Office.Core;

namespace LegislatorWord.AddIn
{
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// Saves a copy of the document under a path the user picks. The copy is a new document
        /// that receives the full content by copy and paste, is saved and then closed. Cancelling
        /// the dialog creates nothing, but the finally block still hides the wait form.
        /// </summary>
        public void ExportToDocx(Word.Document doc)
        {
            try
            {
                // Raised before the dialog and the clipboard work, and lowered again on both the
                // normal path and the exception path.
                paragraphChanging = true;                
                using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
                {
                    saveFileDialog1.Filter = "Pliki docx (*.docx)|*.docx|Wszystkie pliki (*.*)|*.*";
                    saveFileDialog1.Title = "Eksport do docx";
                    saveFileDialog1.DefaultExt = "*.docx";
                    // The dialog starts with the source document's own name as the suggested file
                    // name.
                    saveFileDialog1.FileName = doc.Name;
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        object newPath = saveFileDialog1.FileName;
                        Word.Document newDoc = new Word.Document();
                        // Range with both bounds missing spans the whole document. Copy goes
                        // through the system clipboard, so whatever the user had copied before is
                        // replaced.
                        doc.Range(ref missing, ref missing).Copy();
                        newDoc.Range(ref missing, ref missing).Paste();
                        // The wait form appears only after the paste and stays up through the
                        // save; HideWaitForm in the finally block removes it.
                        ShowWaitFormOnLoad("Eksport dokumentu");
                        // Only the target path is passed; every other SaveAs2 argument is left
                        // missing, so Word applies its defaults for them.
                        newDoc.SaveAs2(ref newPath, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                        object saveChanges = Type.Missing;
                        object originalFormat = Type.Missing;
                        object routeDocument = Type.Missing;
                        // The exported copy is closed straight after saving, so it never stays
                        // open beside the source document.
                        newDoc.Close(ref saveChanges, ref originalFormat, ref routeDocument);
                    }
                }
                paragraphChanging = false;
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
                paragraphChanging = false;
            }
            finally
            {
                HideWaitForm();
            }
        }

        /// <summary>
        /// Returns a new list holding the content controls that Word reports inside the selection's
        /// range. The list is empty when there are none.
        /// </summary>
        public List<Word.ContentControl> GetFieldsOfSelection(Word.Selection sel)
        {
            Word.Range range = sel.Range;

            List<Word.ContentControl> fields = new List<Word.ContentControl>();

            foreach (Microsoft.Office.Interop.Word.ContentControl cc in sel.Range.ContentControls)
            {
                fields.Add(cc);
            }
            return fields;
        }

        /// <summary>
        /// Clears the text of each content control whose range contains the current selection. Each
        /// match re-selects that control's range. Later checks in the same loop therefore compare
        /// against this new selection, not the one the user started with.
        /// </summary>
        public void ResetSelectedContentControl()
        {
            foreach (Microsoft.Office.Interop.Word.ContentControl cc in app.Selection.Document.ContentControls)
            {
                if (app.Selection.InRange(cc.Range) == true)
                {
                    cc.Range.Select();
                    // Assigning null to Text empties the control's range.
                    cc.Range.Text = null;
                }
            }
        }


        /// <summary>
        /// Same call as DeleteSelectedContentControl except for the last argument, and the
        /// control's text is not cleared first.
        /// </summary>
        public void RemoveSelectedContentControl()
        {
            RemoveAttribute(app.Selection.Document, null, app.Selection.Range, false);
        }

        public void DeleteSelectedContentControl()
        {
            // Reset runs first. It leaves the selection on the matched control's range, and that
            // range is what RemoveAttribute then receives through app.Selection.
            ResetSelectedContentControl();            
            RemoveAttribute(app.Selection.Document, null, app.Selection.Range, true);
        }

        /// <summary>
        /// Writes template metadata into the document and then runs the before-save routine with an
        /// empty attribute list. A null tree is passed when no tree is loaded.
        /// </summary>
        public void EditTemplate(Word.Document doc)
        {
            XElement metadata = null;
            WordMain.SetTemplateMetadata(doc, out metadata);
            bool removedAllAttr = false;
            bool isEditable = false;
            // Arguments are evaluated left to right, so AddFileToMruList(doc) runs before
            // OnDocumentBeforeSave starts.
            LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(doc, this.Tree != null ? this.Tree.WordMain.Tree : null, ref removedAllAttr, ref isEditable, new List<IDocGroupAttribute>(), false, AddFileToMruList(doc));
        }

        /// <summary>
        /// Builds a template from the document: a new document gets template metadata and a
        /// clipboard copy of the content. Its content controls are converted unless the add-in is
        /// already in template mode. When it is saved as a template, the add-in switches into
        /// template mode.
        /// </summary>
        public void CreateTemplate(Word.Document doc)
        {
            try
            {
                paragraphChanging = true;
                // The tree is read once, before the new document exists, and the same instance is
                // used for every content control below.
                var tree = Tree;
                Word.Document docTemplate = new Word.Document();
                XElement metadata = null;
                var b = WordMain.SetNewTemplateMetadata(docTemplate, doc, out metadata);
                if (!b) { paragraphChanging = false; return; }
                doc.Range(ref missing, ref missing).Copy();
                docTemplate.Range(ref missing, ref missing).Paste();
                
                ShowWaitFormOnLoad("Tworzenie szablonu");
                // When Template is already true, the pasted controls are kept exactly as copied.
                if (!this.Template)
                {
                    foreach (Microsoft.Office.Interop.Word.ContentControl contentControl in docTemplate.ContentControls)
                    {
                        CreateTemplateContentControl(docTemplate, contentControl, tree);
                    }
                }
                if (WordMain.SaveAsTemplate(docTemplate))
                {
                    this.Template = true;
                    // The wait form is hidden before the tree and ribbon are updated. The finally
                    // block calls HideWaitForm again, so on success it runs twice.
                    HideWaitForm();
                    AddTreeToActiveDocument();
                    SetRibbonGroupsVisibility(true, true, false, false, false);
                }
                paragraphChanging = false;
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
                paragraphChanging = false;
            }
            finally
            {
                HideWaitForm();
            }
        }

        /// <summary>
        /// Prepares content controls after a document loads, and does nothing in template mode.
        /// First, each control whose attribute symbol is organ_wydajacy gets a legislative-body
        /// combo box. Then, when the document's package file is missing or lies under the temporary
        /// Legislator folder, copy-prefixed controls are filled from the stored template settings.
        /// Any exception ends the work silently.
        /// </summary>
        public void SetAttributesOnLoad(Word.Document doc)
        {
            try
            {
                if (this.Template) { return; }                
                // Failures in the combo-box pass are swallowed separately, so the settings pass
                // below still runs.
                try
                {
                    foreach (Word.ContentControl contentControl in doc.ContentControls)
                    {
                        if (Utils.GetAttributeSymbolByTag(contentControl.Tag, false) == "organ_wydajacy")
                        {
                            Utils.CreateLegislativeBodyComboBox(contentControl);
                        }
                    }
                }
                catch { }

                 // The legislator info is read for activeDoc, not for the doc parameter. The
                 // template lookup only matches when both refer to the same document.
                 var templateInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(activeDoc);
                 var templateId = templateInfo?.TemplateId;
                 if (templateId == null) { return; }

                // Saved values are applied only in two cases: the package file no longer exists,
                // or its path begins with the temporary folder joined with Legislator. A package
                // elsewhere on disk leaves the controls untouched. The StartsWith comparison is
                // case-sensitive.
                if (!File.Exists(templateInfo.ZipxFilePath) || templateInfo.ZipxFilePath.StartsWith(Path.Combine(System.IO.Path.GetTempPath(),"Legislator")))
                {
                    UserDocumentTypeSettings userDocumentTypeSettings = null;
                    // The first settings entry whose TemplateID equals the document's template id
                    // wins, and the loop stops there.
                    foreach (var settings in SettingsFile.GetTemplateSettings())
                    {
                        if (settings.TemplateID == templateId)
                        {
                            userDocumentTypeSettings = settings;
                            break;
                        }
                    }

                    if (userDocumentTypeSettings == null) { return; }

                    foreach (Word.ContentControl contentControl in doc.ContentControls)
                    {
                        // The prefix is compared against the lowercased tag, so copyAttribPrefix
                        // can only match when it is written in lowercase itself.
                        if (contentControl.Tag != null && contentControl.Tag.ToLower().StartsWith(copyAttribPrefix))
                        {
                            string tag = Utils.GetAttributeSymbolByTag(contentControl.Tag, false);

                            // Every value entry with the same symbol is applied in turn, so when
                            // several match, the last non-empty one is the text that remains.
                            foreach (StructureElementValue value in userDocumentTypeSettings.StructureElementValues)
                            {

                                if (value.StructureElementSymbol == tag)
                                {
                                    // Null or empty stored values leave the control's current text
                                    // as it is.
                                    if (value.Value != null && value.Value.Length > 0)
                                    {
                                        contentControl.Range.Text = value.Value;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch { }


        }

        /// <summary>
        /// Writes the document number and date into every content control whose tag contains
        /// nr_dokumentu or data_dokumentu. It reprocesses each edited paragraph, re-protects the
        /// document and runs the before-save routine with the document's attributes. It returns
        /// true on every path that finishes.
        /// </summary>
        public bool SetDocumentNrAndDate(string nr, string date, Word.Document doc)
        {
            // Protection is checked on activeDoc but removed on doc, so both must be the same
            // document for the edits below to be allowed.
            if (activeDoc.ProtectionType == WdProtectionType.wdAllowOnlyReading)
            {
                Tree.WordMain.UnprotectWordDocument(doc);
            }
            int paraNr = 0;
            foreach (Word.ContentControl cc in doc.ContentControls)
            {

                try
                {
                    // A tag that contains both markers is treated as a number field only, because
                    // the date test is in the else branch.
                    if (cc.Tag.IsNotNull() && cc.Tag.Contains("nr_dokumentu"))
                    {


                        cc.Range.Text = nr;
                        paraNr = Utils.GetParagraphNr(doc, cc.Range.Paragraphs.First);
                        // The start and end paragraph are the same index, so only the paragraph
                        // holding the edited control is reprocessed.
                        ParagraphChanged(paraNr, paraNr, false, null, false, false, false, false, null, true, false);
                    }
                    else if (cc.Tag.IsNotNull() && cc.Tag.Contains("data_dokumentu"))
                    {
                        // The date string goes through ToDateTime and is rewritten in the current
                        // culture's short date format. If the conversion throws, the catch below
                        // skips this control and the loop continues.
                        cc.Range.Text = date.ToDateTime().ToShortDateString();
                        paraNr = Utils.GetParagraphNr(doc, cc.Range.Paragraphs.First);
                        ParagraphChanged(paraNr, paraNr, false, null, false, false, false, false, null, true, false);
                    }
                }
                catch { }
            }

            // Protection is applied whether or not it was removed above.
            Tree.WordMain.ProtectWordDocument(doc);

            bool removedAllAttr = false;
            bool isEditable = false;
            var attributes = GetAttributesOfDocument(doc);
            LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(doc, this.Tree != null ? this.Tree.WordMain.Tree : null, ref removedAllAttr, ref isEditable, attributes, false, AddFileToMruList(doc));

            return true;
        }

        /// <summary>
        /// Rebuilds the attribute entries of the context menus before Word shows them. Old entries
        /// are cleared first, even when no legislator info exists, so menus never keep items from
        /// an earlier click. When the selection sits in a content control with no known attribute,
        /// the handler returns after clearing and adds nothing.
        /// </summary>
        void app_WindowBeforeRightClick(Word.Selection Sel, ref bool Cancel)
        {
            try
            {
                List<CommandBar> commandBars = GetCommandBarsOfAttributes();
                List<CommandBar> commandBarsWithAttributes = new List<CommandBar>();
                ClearMenuAttributes(commandBars);

                if (LegislatorInfoExists())
                {
                    // Raised before any further checks, so attribute_Click accepts the next click
                    // even when the menu ends up without new attribute items.
                    attributeMenuReady = true;
                    if (!DocumentProtected)
                    {

                        List<IDocGroupAttribute> attributes = new List<IDocGroupAttribute>();

                        Word.ContentControl selectionContentControl = Utils.GetFirstContentControlOfRange(activeDoc, app.Selection.Range);
                        IDocGroupAttribute attribute = null;
                        if (selectionContentControl != null && selectionContentControl.Tag != null)
                        {
                            // GetAttributeSymbolByTag is called with true here, unlike the false
                            // used in SetAttributesOnLoad.
                            attribute = selectionContentControl != null ? Tree.WordMain.GetAttributeBySymbol(Utils.GetAttributeSymbolByTag(selectionContentControl.Tag, true)) : null;
                        }
                        if (attribute == null && selectionContentControl != null)
                        {
                            return;
                        }
                        // Three cases: no control at the selection, or a top-level attribute with
                        // no children, offers every attribute of the document type. A child
                        // attribute with no children offers only itself. Any attribute that has
                        // children offers its child attributes.
                        if (selectionContentControl == null || (attribute != null && attribute.Parent == null && attribute.Childs.Count == 0))
                        {
                            attributes = Tree.WordMain.GetAttributesOfDocumentType();
                        }
                        else if (attribute.Parent != null && attribute.Childs.Count == 0)
                        {
                            attributes.Add(attribute);
                        }
                        else
                        {
                            attributes = Tree.WordMain.GetChildAttributesOfAttribute(Utils.GetAttributeSymbolByTag(selectionContentControl.Tag, true));
                        }

                        // Must run before the menu is built, because the item icons are chosen
                        // from each attribute's ValueInDocument.
                        SetAttributesProperties(attributes, activeDoc, selectionContentControl);

                        SetAttributesOnMenu(commandBars, attributes, false);
                        if (attribute != null)
                        {
                            // A removal entry is added when the selection is collapsed or the
                            // control still shows its placeholder text. A non-empty selection over
                            // real text gets no removal entry.
                            if (app.Selection.Range.Start == app.Selection.Range.End || (selectionContentControl != null && selectionContentControl.Range.Text == selectionContentControl.PlaceholderText.Value))
                            {
                                List<IDocGroupAttribute> attributesToDel = new List<IDocGroupAttribute>();
                                attributesToDel.Add(attribute);
                                SetAttributesOnMenu(commandBars, attributesToDel, true);
                            }
                        }

                        attributesAdded = true;
                        // The all-attributes popup is appended last, below the entries added
                        // above.
                        AddAllAtributes(commandBars);

                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Adds one "all attributes" popup to each command bar. lp counts the bars from 1 in list
        /// order, so Text gets 1 and Table Headings gets 5, and that number is passed on to
        /// AddAttributes.
        /// </summary>
        private void AddAllAtributes(List<CommandBar> commandBars)
        {
            int lp = 1;
            foreach (CommandBar commandbar in commandBars)
            {
                // The last Controls.Add argument is Temporary, so the popup is not kept in Word's
                // saved menu customisations.
                CommandBarPopup popup = (CommandBarPopup)commandbar.Controls.Add(MsoControlType.msoControlPopup, missing, missing, missing, true);

                popup.Caption = "WSZYSTKIE ATRYBUTY";
                // The ATTRIBUTES_ prefix on the tag is what lets ClearMenuAttributes find and
                // delete this popup on the next right-click.
                popup.Tag = "ATTRIBUTES_";

                // BeginGroup draws a separator line above the popup.
                popup.BeginGroup = true;
                var attributes = Tree.WordMain.GetAllAttributesOfDocumentGroup();
                AddAttributes(attributes, popup, false, false, lp,true);

                lp++;
            }
        }

        /// <summary>
        /// Returns Word's Text, Table Text, Spelling, Headings and Table Headings context menus,
        /// always in this order. Callers number the bars by their position in this list.
        /// </summary>
        private List<CommandBar> GetCommandBarsOfAttributes()
        {
            // This local shadows the class's app field inside this method.
            Word.Application app = Globals.ThisAddIn.Application;
            List<CommandBar> result = new List<CommandBar>();
            CommandBar cb = app.CommandBars["Text"];
            result.Add(cb);
            cb = app.CommandBars["Table Text"];
            result.Add(cb);
            cb = app.CommandBars["Spelling"];
            result.Add(cb);
            cb = app.CommandBars["Headings"];
            result.Add(cb);
            cb = app.CommandBars["Table Headings"];
            result.Add(cb);
            return result;
        }

        /// <summary>
        /// Sets ValueInDocument on each attribute from the values found in the document. With
        /// Multiple at 0, it is simply the first value found, or null. With a positive Multiple, it
        /// is null when fewer values than Multiple were found. Otherwise the current value is kept
        /// unless it is null or a null value was found, in which case the first value is taken.
        /// Example: Multiple 2, values a and b, current value null gives a; current value x keeps
        /// x.
        /// </summary>
        private void SetAttributesProperties(List<IDocGroupAttribute> attributes, Word.Document doc, Word.ContentControl selectionContentControl)
        {
            foreach (IDocGroupAttribute attr in attributes)
            {
                List<string> valuesInDocument;
                string temp = GetValueInDocument(attr, doc, out valuesInDocument, selectionContentControl);
                if (attr.Multiple == 0)
                {
                    attr.ValueInDocument = temp;
                }
                else
                {
                    if (valuesInDocument.Count < attr.Multiple)
                    {
                        attr.ValueInDocument = null;
                        continue;
                    }

                    foreach (string val in valuesInDocument)
                    {
                        if (val == null)
                        {
                            attr.ValueInDocument = null;
                        }
                    }

                    if (attr.ValueInDocument == null)
                    {
                        // With a positive Multiple, this point is reached only when at least
                        // Multiple values were found, so index 0 exists.
                        attr.ValueInDocument = valuesInDocument[0];
                    }
                }
            }
        }

        /// <summary>
        /// Collects the values of matching content controls across the document and returns the
        /// first one, or null when none match. Leaf attributes without a parent match anywhere.
        /// Leaf attributes with a parent match only inside the selected control's range, and
        /// nothing matches when there is no selected control. Attributes with children are matched
        /// through their main child's symbol, and nothing matches without one.
        /// </summary>
        private string GetValueInDocument(IDocGroupAttribute attr, Word.Document doc, out List<string> valuesInDocument, Word.ContentControl selectionContentControl)
        {
            string result = null;
            valuesInDocument = new List<string>();
            foreach (Word.ContentControl contentControl in doc.ContentControls)
            {

                if (attr.Childs.Count == 0)
                {
                    if (attr.Parent == null)
                    {
                        if (Utils.IsAttributeField(contentControl, attr.Symbol, out result))
                        {
                            valuesInDocument.Add(result);
                        }
                    }
                    else
                    {
                        // InRange is true when this control lies inside the selected control's
                        // range, which includes the selected control itself.
                        if (selectionContentControl != null && contentControl.Range.InRange(selectionContentControl.Range))
                        {
                            if (Utils.IsAttributeField(contentControl, attr.Symbol, out result))
                            {
                                valuesInDocument.Add(result);
                            }
                        }
                    }
                }
                else
                {
                    var mainChildAttr = attr.GetMainChildAttribute();
                    if (mainChildAttr != null)
                    {
                        if (Utils.IsAttributeField(contentControl, mainChildAttr.Symbol, out result))
                        {
                            valuesInDocument.Add(result);
                        }
                    }
                }
            }
            if (valuesInDocument.Count > 0)
            {
                return valuesInDocument[0];
            }

            return null;
        }

        /// <summary>
        /// Runs the single-bar cleanup on each bar; one bar failing does not stop the others,
        /// because the per-bar method swallows its errors.
        /// </summary>
        private void ClearMenuAttributes(List<CommandBar> commandBars)
        {
            foreach (CommandBar commandbar in commandBars)
            {
                ClearMenuAttributes(commandbar);
            }
        }

        /// <summary>
        /// Adds the same attribute list to every bar, numbering the bars from 1 in list order for
        /// AddAttributes.
        /// </summary>
        private void SetAttributesOnMenu(List<CommandBar> commandBars, List<IDocGroupAttribute> attributes, bool attributesToRemove)
        {
            int lp = 1;
            foreach (CommandBar commandbar in commandBars)
            {
                AddAttributes(attributes, commandbar, attributesToRemove, true, lp, false);
                lp++;
            }
        }

        /// <summary>
        /// Deletes the buttons and popups on one bar whose tag starts with ATTRIBUTES_. Matches are
        /// collected first and deleted in a second pass, so the Controls collection is not changed
        /// while it is being enumerated. A control with a null tag throws inside the try and is
        /// simply skipped.
        /// </summary>
        private void ClearMenuAttributes(CommandBar popupCommandBar)
        {
            List<CommandBarButton> controlsToDel = new List<CommandBarButton>();
            List<CommandBarPopup> popupsToDel = new List<CommandBarPopup>();
            foreach (var item in popupCommandBar.Controls)
            {
                CommandBarButton button = item as CommandBarButton;
                try
                {
                    if (button != null)
                    {
                        if (button.Tag.StartsWith("ATTRIBUTES_"))
                        {
                            controlsToDel.Add(button);
                        }
                    }
                    else
                    {
                        CommandBarPopup popup = item as CommandBarPopup;
                        if (popup != null && popup.Tag.StartsWith("ATTRIBUTES_"))
                        {
                            popupsToDel.Add(popup);
                        }
                    }
                }
                catch { }
            }
            foreach (CommandBarButton button in controlsToDel)
            {
                try
                {
                    button.Delete();
                }
                catch { }
            }
            foreach (CommandBarPopup popup in popupsToDel)
            {
                try
                {
                    // Popup Delete takes an optional Temporary argument, passed here as
                    // Missing.Value.
                    popup.Delete(System.Reflection.Missing.Value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Maps a number to one of the stored command bar buttons: 1 to 80 each map to their own
        /// field, and so do the multiples of 1000 from 1000 to 80000. Any other number, such as 81
        /// or 1500, returns null. Example: 3 gives commandBarButton3 and 3000 gives
        /// commandBarButton3000.
        /// </summary>
        private CommandBarButton GetButton(int lp)
        {
            switch (lp)
            {
                case 1:
                    return commandBarButton1;
                case 2:
                    return commandBarButton2;
                case 3:
                    return commandBarButton3;
                case 4:
                    return commandBarButton4;
                case 5:
                    return commandBarButton5;
                case 6:
                    return commandBarButton6;
                case 7:
                    return commandBarButton7;
                case 8:
                    return commandBarButton8;
                case 9:
                    return commandBarButton9;
                case 10:
                    return commandBarButton10;
                case 11:
                    return commandBarButton11;
                case 12:
                    return commandBarButton12;
                case 13:
                    return commandBarButton13;
                case 14:
                    return commandBarButton14;
                case 15:
                    return commandBarButton15;
                case 16:
                    return commandBarButton16;
                case 17:
                    return commandBarButton17;
                case 18:
                    return commandBarButton18;
                case 19:
                    return commandBarButton19;
                case 20:
                    return commandBarButton20;
                case 21:
                    return commandBarButton21;
                case 22:
                    return commandBarButton22;
                case 23:
                    return commandBarButton23;
                case 24:
                    return commandBarButton24;
                case 25:
                    return commandBarButton25;
                case 26:
                    return commandBarButton26;
                case 27:
                    return commandBarButton27;
                case 28:
                    return commandBarButton28;
                case 29:
                    return commandBarButton29;
                case 30:
                    return commandBarButton30;
                case 31:
                    return commandBarButton31;
                case 32:
                    return commandBarButton32;
                case 33:
                    return commandBarButton33;
                case 34:
                    return commandBarButton34;
                case 35:
                    return commandBarButton35;
                case 36:
                    return commandBarButton36;
                case 37:
                    return commandBarButton37;
                case 38:
                    return commandBarButton38;
                case 39:
                    return commandBarButton39;
                case 40:
                    return commandBarButton40;
                case 41:
                    return commandBarButton41;
                case 42:
                    return commandBarButton42;
                case 43:
                    return commandBarButton43;
                case 44:
                    return commandBarButton44;
                case 45:
                    return commandBarButton45;
                case 46:
                    return commandBarButton46;
                case 47:
                    return commandBarButton47;
                case 48:
                    return commandBarButton48;
                case 49:
                    return commandBarButton49;
                case 50:
                    return commandBarButton50;
                case 51:
                    return commandBarButton51;
                case 52:
                    return commandBarButton52;
                case 53:
                    return commandBarButton53;
                case 54:
                    return commandBarButton54;
                case 55:
                    return commandBarButton55;
                case 56:
                    return commandBarButton56;
                case 57:
                    return commandBarButton57;
                case 58:
                    return commandBarButton58;
                case 59:
                    return commandBarButton59;
                case 60:
                    return commandBarButton60;
                case 61:
                    return commandBarButton61;
                case 62:
                    return commandBarButton62;
                case 63:
                    return commandBarButton63;
                case 64:
                    return commandBarButton64;
                case 65:
                    return commandBarButton65;
                case 66:
                    return commandBarButton66;
                case 67:
                    return commandBarButton67;
                case 68:
                    return commandBarButton68;
                case 69:
                    return commandBarButton69;
                case 70:
                    return commandBarButton70;
                case 71:
                    return commandBarButton71;
                case 72:
                    return commandBarButton72;
                case 73:
                    return commandBarButton73;
                case 74:
                    return commandBarButton74;
                case 75:
                    return commandBarButton75;
                case 76:
                    return commandBarButton76;
                case 77:
                    return commandBarButton77;
                case 78:
                    return commandBarButton78;
                case 79:
                    return commandBarButton79;
                case 80:
                    return commandBarButton80;


                case 1000:
                    return commandBarButton1000;
                case 2000:
                    return commandBarButton2000;
                case 3000:
                    return commandBarButton3000;
                case 4000:
                    return commandBarButton4000;
                case 5000:
                    return commandBarButton5000;
                case 6000:
                    return commandBarButton6000;
                case 7000:
                    return commandBarButton7000;
                case 8000:
                    return commandBarButton8000;
                case 9000:
                    return commandBarButton9000;
                case 10000:
                    return commandBarButton10000;
                case 11000:
                    return commandBarButton11000;
                case 12000:
                    return commandBarButton12000;
                case 13000:
                    return commandBarButton13000;
                case 14000:
                    return commandBarButton14000;
                case 15000:
                    return commandBarButton15000;
                case 16000:
                    return commandBarButton16000;
                case 17000:
                    return commandBarButton17000;
                case 18000:
                    return commandBarButton18000;
                case 19000:
                    return commandBarButton19000;
                case 20000:
                    return commandBarButton20000;
                case 21000:
                    return commandBarButton21000;
                case 22000:
                    return commandBarButton22000;
                case 23000:
                    return commandBarButton23000;
                case 24000:
                    return commandBarButton24000;
                case 25000:
                    return commandBarButton25000;
                case 26000:
                    return commandBarButton26000;
                case 27000:
                    return commandBarButton27000;
                case 28000:
                    return commandBarButton28000;
                case 29000:
                    return commandBarButton29000;
                case 30000:
                    return commandBarButton30000;
                case 31000:
                    return commandBarButton31000;
                case 32000:
                    return commandBarButton32000;
                case 33000:
                    return commandBarButton33000;
                case 34000:
                    return commandBarButton34000;
                case 35000:
                    return commandBarButton35000;
                case 36000:
                    return commandBarButton36000;
                case 37000:
                    return commandBarButton37000;
                case 38000:
                    return commandBarButton38000;
                case 39000:
                    return commandBarButton39000;
                case 40000:
                    return commandBarButton40000;
                case 41000:
                    return commandBarButton41000;
                case 42000:
                    return commandBarButton42000;
                case 43000:
                    return commandBarButton43000;
                case 44000:
                    return commandBarButton44000;
                case 45000:
                    return commandBarButton45000;
                case 46000:
                    return commandBarButton46000;
                case 47000:
                    return commandBarButton47000;
                case 48000:
                    return commandBarButton48000;
                case 49000:
                    return commandBarButton49000;
                case 50000:
                    return commandBarButton50000;
                case 51000:
                    return commandBarButton51000;
                case 52000:
                    return commandBarButton52000;
                case 53000:
                    return commandBarButton53000;
                case 54000:
                    return commandBarButton54000;
                case 55000:
                    return commandBarButton55000;
                case 56000:
                    return commandBarButton56000;
                case 57000:
                    return commandBarButton57000;
                case 58000:
                    return commandBarButton58000;
                case 59000:
                    return commandBarButton59000;
                case 60000:
                    return commandBarButton60000;
                case 61000:
                    return commandBarButton61000;
                case 62000:
                    return commandBarButton62000;
                case 63000:
                    return commandBarButton63000;
                case 64000:
                    return commandBarButton64000;
                case 65000:
                    return commandBarButton65000;
                case 66000:
                    return commandBarButton66000;
                case 67000:
                    return commandBarButton67000;
                case 68000:
                    return commandBarButton68000;
                case 69000:
                    return commandBarButton69000;
                case 70000:
                    return commandBarButton70000;
                case 71000:
                    return commandBarButton71000;
                case 72000:
                    return commandBarButton72000;
                case 73000:
                    return commandBarButton73000;
                case 74000:
                    return commandBarButton74000;
                case 75000:
                    return commandBarButton75000;
                case 76000:
                    return commandBarButton76000;
                case 77000:
                    return commandBarButton77000;
                case 78000:
                    return commandBarButton78000;
                case 79000:
                    return commandBarButton79000;
                case 80000:
                    return commandBarButton80000;
            }
            return null;
        }

        /// <summary>
        /// Turns the bitmap into a two-colour mask and converts it for Office. Pure black pixels
        /// (red, green and blue all 0) become white, and every other pixel becomes black, while
        /// each pixel keeps its alpha. A pixel with red 10 and the rest 0 therefore becomes black.
        /// The bitmap passed in is changed in place, and a null bitmap gives null.
        /// </summary>
        private stdole.IPictureDisp GetPictureMask(Bitmap img)
        {

            if (img.IsNotNull())
            {
                Color mem;
                for (int i = 0; i < img.Height; i++)
                {
                    for (int j = 0; j < img.Width; j++)
                    {
                        mem = img.GetPixel(j, i);

                        Color replace = Color.Empty;
                        if (mem.B == 0 && mem.R == 0 && mem.G == 0)
                        {
                            replace = Color.White;
                        }
                        else
                        {
                            replace = Color.Black;
                        }

                        img.SetPixel(j, i, Color.FromArgb(mem.A, replace.R, replace.G, replace.B));

                    }
                }
                return IconConverter.GetIPictureDispFromImage(img);
            }

            return null;
        }

        /// <summary>
        /// Chooses the icon for a menu entry. A removal entry always gets the delete icon. An
        /// attribute with a value in the document gets the valid icon. One without a value gets the
        /// required icon when RequiredInDocumentType is true, and the optional icon when it is
        /// false.
        /// </summary>
        private Bitmap GetManagedPicture(IDocGroupAttribute attr, bool attrToDel)
        {
            Bitmap img = attrToDel ? Resources._16x16_atrybut_usun : Resources._16x16_atrybut_poprawny;
            if (!attrToDel && string.IsNullOrEmpty(attr.ValueInDocument))
            {
                img = attr.RequiredInDocumentType ? Resources._16x16_atrybut_wymagany : Resources._16x16_atrybut_opcjonalny;
            }
            return img;
        }

        /// <summary>
        /// Same icon choice as GetManagedPicture, converted to the picture type that Office command
        /// bar buttons use.
        /// </summary>
        private stdole.IPictureDisp GetPicture(IDocGroupAttribute attr, bool attrToDel)
        {
            return IconConverter.GetIPictureDispFromImage(GetManagedPicture(attr, attrToDel));
        }

        /// <summary>
        /// Returns the submenu whose tag equals groupName, creating it if needed. New submenus get
        /// the caption groupName with a "* " prefix when required, or a single space prefix when
        /// not. An existing submenu gains the star when a required attribute arrives later, but
        /// never loses it. Example: a group created optional as " Dane" that is later required
        /// becomes "*  Dane", with two spaces.
        /// </summary>
        private CommandBarPopup AddGroup(CommandBarPopup commandBarButton, string groupName, bool required)
        {
            string add = " ";
            if (required)
            {
                add = "* ";
            }
            CommandBarPopup groupPopup = null;
            bool exists = false;
            foreach (var item in commandBarButton.Controls)
            {
                CommandBarPopup popup = item as CommandBarPopup;
                if (popup != null)
                {
                    try
                    {
                        // A popup with a null tag throws on Equals and is skipped by the empty
                        // catch.
                        if (popup.Tag.Equals(groupName))
                        {
                            exists = true;
                            groupPopup = popup;
                            if (required)
                            {
                                if (!popup.Caption.Contains("*"))
                                {
                                    popup.Caption = add + popup.Caption;
                                }
                            }
                            break;
                        }
                    }
                    catch { }
                }
            }

            if (!exists)
            {
                // Created as a temporary control, like the all-attributes popup, so it is not kept
                // in Word's saved menus.
                groupPopup = (CommandBarPopup)commandBarButton.Controls.Add(MsoControlType.msoControlPopup, missing, missing, missing, true);
                groupPopup.Caption = add + groupName;
                groupPopup.Tag = groupName;
            }
            return groupPopup;
        }

        void attribute_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // The attributeMenuReady flag is set by the right-click handler and cleared here. Only the first
            // click after a menu build is handled. A later click arriving before the menu is
            // rebuilt is ignored.
            if (!attributeMenuReady) { return; }

            attributeMenuReady = false;
            // The tag has the form ATTRIBUTES_, optionally DEL_, then the symbol and an underscore
            // suffix. Example: ATTRIBUTES_DEL_abc_2 sets delAttr, strips down to abc_2, and then
            // drops _2 to give abc.
            string symbol = Ctrl.Tag;
            bool delAttr = symbol.Contains("_DEL_");
            string attributeSymbol = symbol.Replace("ATTRIBUTES_", "");

            attributeSymbol = attributeSymbol.Replace("DEL_", "");

            string[] subSymbol = attributeSymbol.Split('_');
            // Replace removes every occurrence of the last underscore segment, not only the final
            // one. A tag with no underscore left, such as abc, stays unchanged because the search
            // text _abc does not occur.
            attributeSymbol = attributeSymbol.Replace("_" + subSymbol[subSymbol.Count() - 1],"");

            // The button caption is passed along with the decoded symbol and the delete flag; the
            // final false is fixed for every menu click.
            attribute_Click(attributeSymbol, delAttr, Ctrl.Caption, ref CancelDefault, false);

        }
    }
}

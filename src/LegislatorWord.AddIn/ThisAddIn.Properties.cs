/*
 * Exposes the add-in's state through properties and holds helpers that guard Word events. They
 * decide whether selection-changed handling may run, detect an action by another plugin through
 * document variables, select the tree node under the Word cursor, and keep focus on the document
 * whose tree is being refreshed. The flags read in EventSelChanged are the ones ChangeLevel and
 * other operations set while they edit the document.
 */
using System;
using System.Windows.Forms;
using LegislatorWord.AddIn;
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;

namespace LegislatorWord.AddIn
{
	public partial class ThisAddIn
	{
	  
        public event EventHandler TreeAdded;
        public bool TemplateLoaded
        {
            get { return templateLoaded; }
        }
        public bool Template
        {
            get { return vTempl; }
            set { vTempl = value; }
        }
        public Microsoft.Office.Interop.Word.Document ActiveDoc
        {
            get { return activeDoc;}
        }

        /// <summary>
        /// This is the host Word application, taken from the add-in's Globals.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application WApplication
        {
            get { return LegislatorWord.AddIn.Globals.ThisAddIn.Application; }
        }
        public bool AutoFormatting
        {
            get { return autoFormatting; }
            set { autoFormatting = value; }
        }
        public bool AutoRenumbering
        {
            get { return autoRenumbering; }
            set { autoRenumbering = value; }
        }
        public bool NextEnter
        {
            get { return this.AutoRefreshTree; }
            set { }
        }
        public string ErrorLogDirectory2
        {
            set { }
            get { return @"C:\Users\jan.nowak\Documents"; ; }
        }
        /// <summary>
        /// Returns false while any busy flag is set or another plugin is acting. Otherwise it
        /// returns eventSelectionChanged, which ChangeLevel clears during its work.
        /// </summary>
        private bool EventSelChanged()
        {
          if (paragraphChanging || paragraphRemoving || addingNotes || enterPressed || 
              addingAttribute || fixingError || IsOtherPluginExecutingAction())
            return false;
        else
            return eventSelectionChanged;
        }

        /// <summary>
        /// Returns true if the active document has a variable with either plugin code name. Any
        /// exception while reading the variables is swallowed and counts as no action.
        /// </summary>
        public  bool IsOtherPluginExecutingAction()
        {
          try
              {
                 foreach (Microsoft.Office.Interop.Word.Variable v in ActiveDoc.Variables)
                  {
                      if (v.Name == Plugin_CODE_NME_BESTIA || v.Name == Plugin_CODE_NME_BESTIA_REPORT)
                          return true;
                  }
              }
              catch
              {}
          return false;
        }

        /// <summary>
        /// nodeFromWordClicked stays true only during the selection and is reset in finally, even
        /// on error. Inside a table, the paragraph before the table's first paragraph is used.
        /// Errors are ignored.
        /// </summary>
        private void SetClickedParagraphOnTree()
        {
          try
          {
            if (Tree != null)
            {
              nodeFromWordClicked = true;
              
              int paragraphNr = AddIn.Behaviour.Utils.GetActiveParagraphNr(app, activeDoc);
              if (app.Selection.Paragraphs.First.Range.Tables.Count > 0)
                paragraphNr = AddIn.Behaviour.Utils.GetParagraphNr(ActiveDoc, app.Selection.Tables[1].Range.Paragraphs.First.Previous());
              Tree.SelectNode(Tree.WordMain.GetNode(GetTreeParagraphNr(paragraphNr, activeDoc)));
            }
          }
          catch
          { return; }
          finally
          { nodeFromWordClicked = false; }
        }

        /// <summary>
        /// While a tree refresh runs in another document, activating a different document shows a
        /// message. A newly opened document is also closed when no XML is being created. The
        /// refreshing document is then reactivated and the ribbon is updated, and finally the wait
        /// form is hidden.
        /// </summary>
        private void Application_WindowActivate(Microsoft.Office.Interop.Word.Document Doc, Microsoft.Office.Interop.Word.Window Wn)
        {
          try
          {
            if (MRefreshingTree && mRefreshingTreeDocument != Doc && MRefreshingTree)
            {
              Microsoft.Office.Interop.Word.Document cDoc = null;

              if (!MCreatingXML)
              {
                if (!mRefreshingTreeOpenedDocuments.Contains(Doc))
                {
                  cDoc = WApplication.ActiveDocument;
                  HideWaitForm();
                  SetErrorText(false, "Nie można otworzyć dokumentu, gdyż trwa podpisywanie/odświeżanie/przenumerowywanie drzewa struktury w innym dokumencie!", null);
                }
                else
                {
                  HideWaitForm();
                  SetErrorText(false, "Nie można aktywować dokumentu, gdyż trwa podpisywanie/odświeżanie/przenumerowywanie drzewa struktury w innym dokumencie!", null);
                }
              }
              if (cDoc != null && LegislatorWord.AddIn.Globals.ThisAddIn.Application.Documents.Count > 0)
              {
                object missing = global::System.Type.Missing;
                cDoc.Close(ref missing, ref missing, ref missing);
              }
                mRefreshingTreeDocument.Activate();
                global::Solmeren.WindowsForms.Splash.WaitForm.Show();
                SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                appDocumentChanging = false;
            }
          }
          catch (Exception Ex)
          {
            SetErrorText(true, "", Ex);
          }
          finally
          {
            HideWaitForm();
          }
        }

        /// <summary>
        /// Caches Word's active document in activeDoc and returns it, or returns null when reading
        /// it throws.
        /// </summary>
        private Microsoft.Office.Interop.Word.Document GetActiveDoc()
        {
          try
          {
            activeDoc = WApplication.ActiveDocument;
            return activeDoc;
          }
          catch
          { }
          return null;
        }
	}
}

/*
 * Presenter joining an ILTreeView to an IWordMain object: the constructor stores both, then runs
 * Initialize followed by InitializeEvents. Two private handlers accept paragraph events from the
 * view, keyed by one or two int values plus a paragraph list.
 */
using LegislatorWord.Document.Main;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace LegislatorWord.Document.UserControls.Presenters
{
    public class LTreePresenter
    {
        ILTreeView View;
        /// <summary>
        /// Root of a tree whose nodes carry DocumentElement values.
        /// </summary>
        TreeElem<DocumentElement> docTree; 
        IWordMain WordMain;

        public LTreePresenter(ILTreeView view, IWordMain wordMain)
        {
            View = view;
            WordMain = wordMain;

            // Both fields are assigned before these calls, so either step may use View and
            // WordMain.
            Initialize();
            InitializeEvents();
        }

       
        void Initialize()
        {
        }

        void InitializeEvents()
        {
        }


        private void View_ParagrafChanged(object sender, EventArgs<int, List<IWordParagraph>> e)
        {
        }

        private void View_ParagrafsCreated(object sender, EventArgs<int, int, List<IWordParagraph>> e)
        {
            try
            {
                // Entity3 is the third event value, the List<IWordParagraph>, read here through
                // the IList interface.
                IList<IWordParagraph> paragrafy = e.Entity3;
            }
            catch (Exception ex)
            {
            }

        }

    }
}

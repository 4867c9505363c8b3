/*
 * Carries the template that a grid double click picked to the TemplateClick handlers; only the
 * constructor sets it, so handlers cannot replace it.
 */
using System;
using LegislatorWord.Common.Configuration;

namespace VELVENEX.Editor.Word.Controls
{
    /// <summary>
    /// The template whose entry was clicked.
    /// </summary>
    internal class LegislatorTemplateInfoClickEventArgs : EventArgs
    {
        public LegislatorTemplateInfoClickEventArgs(LegislatorTemplateInfo template)
        {
            Template = template;
        }

        public LegislatorTemplateInfo Template { get; private set; }
    }
}

/*
 * Contract for a disposable object that exposes a DevExpress SpellChecker, attaches it to rich
 * edit controls and holds its dictionary folder.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;

namespace Legislator.SpellCheck
{
    public interface ISpellCheckerController : IDisposable
    {
        SpellChecker SpellChecker { get; }
        void SetSpellChecker(RichEditControl editor,
            SpellCheckMode mode = SpellCheckMode.OnDemand);
        string  SpellCheckerFolderPath { get; set; }
    }
}

using System.Runtime.InteropServices;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// What the add-in offers over COM (RequestComAddInAutomationService returns the add-in): the
    /// macros of the key-binding template call CallKey for the keys it takes over (1 Enter,
    /// 2 Backspace, 3 Delete, 4 level up, 5 level down), and attribute_Click for an attribute field.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IKeys
    {
        void CallKey(int i);

        bool attribute_Click(string attrSymbol, bool attrToDel, string caption, ref bool CancelDefault, bool fromRibbonMenu);
    }
}

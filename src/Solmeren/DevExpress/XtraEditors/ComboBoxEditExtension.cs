/*
 * Fills a DevExpress combo box with the Name of each dictionary object, clearing it first and
 * optionally putting a placeholder entry at the top.
 */
using Solmeren.Core.DictionaryFramework;
using System.Collections.Generic;

namespace DevExpress.XtraEditors
{
    public static class ComboBoxEditExtension
    {
        public static void SetItems<T>(this ComboBoxEdit cmb, IEnumerable<T> items) where T : IXPDictionaryObject
        {
            cmb.SetItems(items, null);
        }

        public static void SetItems<T>(this ComboBoxEdit cmb, IEnumerable<T> items, string emptyItemName) where T : IXPDictionaryObject
        {
            cmb.Properties.Items.Clear();
            // With a placeholder, item i of the sequence sits at combo index i+1; a null sequence
            // leaves only the placeholder, or an empty list.
            if (emptyItemName != null)
            {
                cmb.Properties.Items.Add(emptyItemName);
            }
            if (items != null)
            {
                foreach (var item in items)
                {
                    var d = (IXPDictionaryObject)item;
                    cmb.Properties.Items.Add(d.Name);
                }
            }
        }
    }
}

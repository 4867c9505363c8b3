/*
 * Lists every LegalActType except none by its description, ticking those in the given selection,
 * and maps ticked rows back to types by their index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Legislator.Forms
{
    /// <summary>
    /// A list of act types (by their descriptions) to tick.
    /// </summary>
    public class LegalActTypesDialogForm : DialogFormBase
    {
        private readonly CheckedListBox list = new CheckedListBox { Height = 300, CheckOnClick = true };
        /// <summary>
        /// Rows are added in this list's order, so a checked index of the box is also an index
        /// here, which Selected relies on.
        /// </summary>
        private readonly List<LegalActType> types = Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>().Where(x => x != LegalActType.none).ToList();

        public LegalActTypesDialogForm(string title, IEnumerable<LegalActType> selected)
        {
            Text = title;
            // A null selection leaves every row unticked.
            types.ForEach(x => list.Items.Add(x.GetDescription(), selected != null && selected.Contains(x)));
            AddRow(null, list);
        }

        public List<LegalActType> Selected => list.CheckedIndices.Cast<int>().Select(i => types[i]).ToList();
    }
}

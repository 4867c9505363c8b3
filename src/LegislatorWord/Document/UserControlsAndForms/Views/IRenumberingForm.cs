/*
 * Form contract that exposes the WinForms tree nodes the user has selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LegislatorWord.Document.UserControlsAndForms.Views
{
    public interface IRenumberingForm
    {
        List<TreeNode> SelectedNodes { get; }
    }
}

using System.Drawing;
using DevExpress.XtraEditors;

namespace Solmeren.Core.UI.Controls
{
    /// <summary>
    /// The base of a user control laid out for the screen's resolution (the counterpart of BaseForm).
    /// </summary>
    public class BaseXtraUserControl : XtraUserControl
    {
        /// <summary>True when the screen has more than 96 dots per inch.</summary>
        protected bool DpiScaling()
        {
            using (Graphics graphics = CreateGraphics())
                return graphics.DpiX > 96;
        }
    }
}

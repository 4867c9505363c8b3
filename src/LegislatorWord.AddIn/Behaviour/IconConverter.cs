/*
 * Subclasses AxHost only to reach its protected static picture conversion, turning a managed Image
 * into an OLE IPictureDisp.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.AddIn.Behaviour {
    public class IconConverter : AxHost {
        private IconConverter() : base(string.Empty) { }

        public static stdole.IPictureDisp GetIPictureDispFromImage(Image image) {
            return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
        }
    }
}

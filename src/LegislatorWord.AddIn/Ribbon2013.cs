using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Office = Microsoft.Office.Core;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The add-in's ribbon for Word 2013 and later: its customUI XML (Ribbon2013.xml, embedded)
    /// names the controls whose callbacks LegislatorRibbonBase answers.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon2013 : LegislatorRibbonBase, Office.IRibbonExtensibility
    {
        public string GetCustomUI(string ribbonID)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LegislatorWord.AddIn.Ribbon2013.xml"))
            using (StreamReader reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// The ribbon's onLoad: keeps the ribbon and follows the add-in's trees and Word's document
        /// changes, which decide what the ribbon shows.
        /// </summary>
        public void Ribbon_Load(Office.IRibbonUI ribbonUI)
        {
            ribbon = ribbonUI;
            Globals.ThisAddIn.TreeAdded += ThisAddIn_TreeAdded;
            Globals.ThisAddIn.Application.DocumentChange += Application_DocumentChange;
            Application_DocumentChange();
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Linq;

namespace CommonShared.Helpers
{
    public static class XmlElementTextHelper
    {
        #region Metody publiczne statyczne
        /// <summary>
        /// Zwraca tekst wraz z indeksami górnymi [12]
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static string GetCorrectValueWithPrim(XElement element)
        {
            //nie mogę wprowadzic do oryginalnego element zmian bo je zapamięta w bazie, trzeba zrobic kopię
            XElement elementCopy = new XElement(element);
            var prims = elementCopy.Elements().Where(x => x.Name.LocalName == "indeks-gorny").ToList();
            for (int i = prims.Count - 1; i >= 0; i--)
            {
                string prim = prims[i].Value;
                XText newText = new XText(string.Format("[{0}]", prim));
                prims[i].AddBeforeSelf(newText);
                prims[i].Remove();
            }
            return elementCopy.Value;
        }

        #endregion
    }
}

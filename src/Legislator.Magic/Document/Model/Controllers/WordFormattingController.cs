using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Legislator.Common;
using Legislator.Magic.Document.Model.Formatting;

namespace Legislator.Magic.Document.Model.Controllers
{
    /// <summary>
    /// Kontroler formatujący dokument Wordml w postaci zamienionej na format 
    /// przeznaczony do księgowania; interpretuje ona operacje formatowania 
    /// użytkownika i odzwierciedla je w 'tradycyjny' zestaw sekcji i akapitów
    /// </summary>
    public class WordFormattingController : List<WordFormattingSection>, IDisposable
    {

        public WordFormattingController()
        {
            this.Add(new WordFormattingSection());
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Builds the formatowanie root with one sekcja per section, in list order.
        /// </summary>
        public XElement GetXml()
        {
            XElement xFormatowanie = new XElement(N("formatowanie"));

            foreach (WordFormattingSection sekcja in this)
            {
               xFormatowanie.Add(sekcja.GetXml());
            }

            return xFormatowanie;
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}

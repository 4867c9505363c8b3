/*
 * Holds one section's four margins and its paragraphs as a list of WordFormattingItem. It turns
 * them into a sekcja element that carries the margins as attributes and has one akapit child per
 * item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Legislator.Common;
using Legislator.Magic.Document.Model.Formatting;

namespace Legislator.Magic.Document.Model.Controllers
{
    public class WordFormattingSection: List<WordFormattingItem>, IDisposable
    {
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }

        public XElement GetXml()
        {
            XElement xSekcja = new XElement(N("sekcja"), 
                    new XAttribute("margines-lewy", LeftMargin),
                    new XAttribute("margines-prawy", RightMargin),
                    new XAttribute("margines-gorny", TopMargin),
                    new XAttribute("margines-dolny", BottomMargin)
            );

            // Children follow list order; an empty section still yields a sekcja with only its
            // margin attributes.
            foreach (WordFormattingItem item in this)
            {
                xSekcja.Add(item.GetXml());
            }

            return xSekcja;
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }

        public void Dispose()
        {
        }
    }
}

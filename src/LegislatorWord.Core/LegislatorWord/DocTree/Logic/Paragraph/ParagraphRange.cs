/*
 * Groups paragraph elements into one range that shares an IRangeFormat and a flag for adding the
 * range at the end of the paragraph.
 */
using System;
using System.Collections.Generic;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable]
    public class ParagraphRange : IParagraphRange
    {
        public bool AddRangeAtTheEndOfParagraph { get; set; }
        private List<IParagraphElement> parElems = new List<IParagraphElement>();
        public List<IParagraphElement> ParElems
        {
            get { return parElems; }
        }
        public IRangeFormat Format { get; set; }

        public ParagraphRange()
        {
            parElems = new List<IParagraphElement>();
        }
       
        /// <summary>
        /// Appends the element and points its back-reference at this range; an element added to two
        /// ranges keeps only the last one. Adding through the ParElems list directly skips the
        /// back-reference.
        /// </summary>
        public void AddParElem(IParagraphElement elem)
        {
            parElems.Add(elem);
            elem.ParagraphRange = this;
        }
    }
}

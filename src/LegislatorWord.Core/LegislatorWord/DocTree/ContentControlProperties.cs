/*
 * Carries a content control's settings as plain settable properties with no logic: flags such as
 * Copy, Required, PredefindField and Mulitply, title, symbol and empty-text texts, a number, and a
 * current and original tag.
 */
using System;


using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.DocTree
{
    public class ContentControlProperties : IContentControlProperties
    {
        public Boolean Copy { get; set; }
        public Boolean Required { get; set; }
        public String EmptyTextDescription { get; set; }
        public String Title { get; set; }
        public String Symbol { get; set; }
        public String SymbolWithoutNr { get; set; }
        public Boolean PredefindField { get; set; }
        public Boolean Mulitply { get; set; }
        public int Nr { get; set; }

        /// <summary>
        /// Tag and OriginalTag are stored independently, and nothing here keeps them in step.
        /// </summary>
        public String Tag { get; set; }
        public String OriginalTag { get; set; }

        public ContentControlProperties()
        {

        }
    }
}

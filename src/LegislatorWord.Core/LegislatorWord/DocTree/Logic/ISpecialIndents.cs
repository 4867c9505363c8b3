/*
 * Pairs a left indent and a first-line indent with conditions. AddCondition adds a single
 * condition, while the setter replaces the whole list.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    public interface ISpecialIndents
    {
        IParagraph_Indent Paragraph_LeftIndent { get; set; }


        IParagraph_Indent Paragraph_FirstLineIndent { get; set; }


        List<ICondition> Conditions { get; set; }

        void AddCondition(ICondition c);
    }
}

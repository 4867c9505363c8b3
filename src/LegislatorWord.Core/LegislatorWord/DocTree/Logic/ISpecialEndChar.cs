/*
 * Declares an alternative end character for a structure element. It holds accepted and error end
 * characters, conditions, a regex exception text, and the next elements proposed for it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    public interface ISpecialEndChar
    {
        string ExceptRegExText { get; set; }
        bool SyntacticError { get; set; }

        [XmlIgnore]
        IStructureElement StructureElement { get; set; }

        string EndChar { get; set; }
        List<string> OtherAsEndChars { get; set; }
        List<ICondition> Conditions { get; set; }
        /// <summary>
        /// Propozycja operatora dla odpowiedniego znaku końcowego
        /// </summary>
        List<INextElement> NextElems { get; }
        List<string> ErrorEndChars { get; set; }

        /// <summary>
        /// NextElems exposes no setter, so this method is the interface's way to add entries.
        /// </summary>
        void AddNextElement(INextElement nextElem);

        void AddCondition(ICondition condition);
    }
}

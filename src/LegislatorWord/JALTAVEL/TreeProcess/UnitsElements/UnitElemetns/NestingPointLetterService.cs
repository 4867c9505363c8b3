/*
 * Works out how deep a quoted tiret or letter sits by checking the names of its parent and
 * grandparent units. Only ancestors that are themselves quoted count.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns{
    public class NestingPointLetterService{
        private const string ELEMENT_LITERA = "lit";
        private const string ELEMENT_PUNKT = "pkt";


        /// <summary>
        /// Example: a tiret under a quoted lit under a quoted pkt gives Point, and one under a
        /// quoted lit alone gives Letter. A tiret directly under a quoted pkt gives Other.
        /// </summary>
        public ElementNestingLevel GetTiretElementNesting(UnitElement element){
            if (CompareParentElementName(element, ELEMENT_LITERA)){
                if (CompareParentElementName(element.Parent, ELEMENT_PUNKT)){
                    return ElementNestingLevel.Point;
                }else{
                    return ElementNestingLevel.Letter;
                }
            }
            return ElementNestingLevel.Other;
        }

        public ElementNestingLevel GetLetterNesting(UnitElement elementUnit){
            if (CompareParentElementName(elementUnit, ELEMENT_PUNKT)){
                return ElementNestingLevel.Point;
            }
            return ElementNestingLevel.Other;
        }

        private bool CompareParentElementName(UnitElement elementUnit, string elementName){
            if (elementUnit.Parent != null && elementUnit.Parent.Name == elementName && elementUnit.Parent.InCitation){
                return true;
            }
            return false;
        }
    }
}

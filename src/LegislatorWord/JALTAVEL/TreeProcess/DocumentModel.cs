/*
 * Defines the base unit that the tree service builds for each tree node and that DocumentProcess
 * asks for a Word style, plus three units that always map to Style_007_NIEART_TEKST. Subclasses
 * pick their style from the template type, the citation flags and the parent that the tree service
 * sets on them.
 */
using LegislatorWord.JALTAVEL.Templete;
using System.Collections.Generic;

namespace LegislatorWord.JALTAVEL.TreeProcess {
    public abstract class UnitElement {

        public bool IsOutsideMainDocument { get; set; }
        public TemplateType TemplateType { get; set; }

        public string Name { get; set; }
        public bool InCitation { get; set; }
        
        //referencja do elementu nadrzędnego
        public UnitElement Parent { get; set; }

        //kontener elementów 
        public List<UnitElement> Children { get; set; }

        /// <summary>
        /// One-based Word paragraph index; DocumentProcess styles the paragraph with this number.
        /// </summary>
        public int ParagraphNumberInWord { get; set; }

        public CitationElementType CitationElementType { get; set; }

        public string PrevElementBaseName { get; set; }

        /// <summary>
        /// True only for the Otj template when the unit is not inside an attachment.
        /// </summary>
        public bool IsOtjInMainDocument() {
            if(TemplateType == TemplateType.Otj && !IsOutsideMainDocument) {
                return true;
            }
            return false;
        }

        public abstract JaltavelStyles GetJaltavelStyle();
    }

    public class DocumentRoot : UnitElement{
        public override JaltavelStyles GetJaltavelStyle(){
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }
    
    }

    internal class NotDefinedUnit : UnitElement{
        public override JaltavelStyles GetJaltavelStyle(){
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }
    }

    public class PodstawaPrawnaUnit : UnitElement {

        public override JaltavelStyles GetJaltavelStyle() {
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }
    }
}

/*
 * Maps an act type name to a template type: only "obwieszczenie", in any letter case, gives Otj;
 * anything else gives Standard.
 */
using System;

namespace LegislatorWord.JALTAVEL.Templete
{
    public class TempleteTypeMapService
    {
        public TemplateType GetTemplateType(String actype)
        {
            if (actype.ToLower() == "obwieszczenie")
                return TemplateType.Otj;
 
            return TemplateType.Standard;
        }
    }
}

/*
 * Creates a new budget header and has it load its own fields from the given XML header element.
 */
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Service
{
    public class BudgedHeaderParser : IBudgedHeaderParser
    {
        public BudgedHeader LoadHeader(XElement xmlheaderElement)
        {
            var budgedHeader = new BudgedHeader();

            budgedHeader.Load(xmlheaderElement);
            return budgedHeader;
        }
    }
}

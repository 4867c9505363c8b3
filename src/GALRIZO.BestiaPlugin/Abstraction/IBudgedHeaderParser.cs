/*
 * Declares how a header XML element is turned into a BudgedHeader model.
 */
using GALRIZO.BestiaPlugin.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Abstraction
{
    interface IBudgedHeaderParser
    {
        BudgedHeader LoadHeader(XElement headerElement);
    }
}

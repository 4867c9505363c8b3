/*
 * Loads an OrganizationUnit model from an XML element.
 */
using GALRIZO.BestiaPlugin.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Abstraction
{
    public interface IOrganizationUnit
    {
        OrganizationUnit Load(XElement xml);
    }
}

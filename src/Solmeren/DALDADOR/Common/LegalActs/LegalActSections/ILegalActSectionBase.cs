/*
 * Members common to every section: its XML element, its model section and removal.
 */
using System.Xml.Linq;
using ModelSection = DALDADOR.Common.LegalActs.LegalActSection;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActSectionBase
    {
        XElement Xml { get; }
        ModelSection Section { get; }

        void Remove();
    }
}

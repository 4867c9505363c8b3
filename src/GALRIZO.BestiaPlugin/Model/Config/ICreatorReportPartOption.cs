/*
 * Defines one report element's option: its sort order, description, output settings and title,
 * with XML saved through GetXml and read back through Load.
 */
using GALRIZO.BestiaPlugin.Enums;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public interface ICreatorReportPartOption
    {
        int GetSortOrderValue();
        string GetDescription();
        string ReportElement { get; }

        bool GenerateAsParagraph { get; set; }

        GenerateOutputKind GenerateOutputKind { get; set; }

        string OptionalTitle { get; set; }

        /// <summary>
        /// Pairs with Load, so an element produced here should load back into the same settings.
        /// </summary>
        XElement GetXml();

        /// <summary>
        /// LOad setting from xml Config
        /// </summary>
        /// <param name="xmlCongig"></param>
        void Load(XElement xmlCongig);
    }
}

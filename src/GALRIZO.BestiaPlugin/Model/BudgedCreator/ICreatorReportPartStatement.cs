/*
 * Describes one statement report part to generate: whether and how it is output, its title and
 * number, its report element, paragraph group mappings and a typed options collection.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.Config;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public interface ICreatorReportPartStatement
    {
        bool GenerateAsParagraph { get; set; }

        GenerateOutputKind GenerateOutputKind { get; set; }

        bool Generate { get; set; }

        StOptionsCollection GetControlOptions();

        string OptionalTitle { get; set; }

        string ElementNumber { get; set; }

        StatementCreatorReportElement ReportElement { get; set; }

        List<ParagrafGroupMappingItem> ParagraphOptions { get; set; }
    }
}

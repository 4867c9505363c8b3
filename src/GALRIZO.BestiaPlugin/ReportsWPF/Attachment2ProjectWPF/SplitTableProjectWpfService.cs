/*
 * Turns the report options into one table per year range: the split calculator yields the options
 * list, and the table generator is called once for each entry, keeping its order.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF
{
    public class SplitTableProjectWpfService
    {
        IGeneratorCommonHelper htmlGenerator;
        SplitTableOptionGeneratorWprProject splitCalculator;
        PojectWPFTableGenerator reportGenerator;
        public SplitTableProjectWpfService(IGeneratorCommonHelper generatorCommonHelper)
        {
            htmlGenerator = generatorCommonHelper;
            splitCalculator = new SplitTableOptionGeneratorWprProject();
            // Both collaborators are created once per service and reused for every table it
            // generates.
            reportGenerator = new PojectWPFTableGenerator(htmlGenerator);
        }

        public List<TableContentOutput> GenerateTables(WpfReportOptions options, PlaningDocumentModel document)
        {
            List<TableContentOutput> result = new List<TableContentOutput>();
            List<SplitTableOptions> splitOptions = splitCalculator.CalculateSplitOptions(options.ProjectWpf);

            int numberOfTables = splitOptions.Count;

            // generate tables and add it to list
            foreach (var item in splitOptions)
            {
                // Each table is built against the whole document; only the year range and column
                // flags differ between calls.
                TableContentOutput tableGenerated = reportGenerator.GenerateTable(options, document, item);
                result.Add(tableGenerated);
            }

            return result;



        }

        
    }
}

/*
 * Holds the positions, text attachment and source file name that came from the budget importer,
 * and gives the report creator the subset of positions each report element needs. The public
 * constructor takes positions and text from the importer model and keeps only the file-name part
 * of the input path. GetPositionForReportCreator maps each report element to one of two kinds of
 * selection. Some elements use a plain filter on AttachmentType. Others use the alcohol or
 * assigned-task filter object, which receives the whole position list and does its own selection.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ReportFilters;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service
{
    /// <summary>
    /// Read-only source of report data for the creator. Only the public constructor fills it, and
    /// the report elements only read from it.
    /// </summary>
    public class BudgedCreatorSourceService // ta klasa musi zapewnić API do ppobierania tego co będzie potrzebne do zasilenia kreatora
    {

        /// <summary>
        /// Stays null when the importer model has no input path, so consumers must allow for a
        /// missing name.
        /// </summary>
        public string XmlFIleName { get; set; }
        public AlcoholReportSoruceFilters Alcoholfilter { get; }
        public TaskAssignedPositionsFilter TaskAssignedFilter { get; }
        public string TextAttachment { get; set; }
        public List<BudgedPosition> Positions { get; }

        /// <summary>
        /// Creates both filter objects and an empty list. The public constructor chains here so the
        /// filters exist before any report element asks for them.
        /// </summary>
        private BudgedCreatorSourceService()
        {
            Positions = new List<BudgedPosition>();
            Alcoholfilter = new AlcoholReportSoruceFilters();
            TaskAssignedFilter = new TaskAssignedPositionsFilter();
        }

        /// <param name="budgedPositionData">dane z importera</param>
        public BudgedCreatorSourceService(BudgedImportedDataModel budgedPositionData) : this()
        {
            // Replaces the empty list with the importer's own list object rather than a copy, so
            // later changes to either list are visible through both.
            Positions = budgedPositionData.Positions;
            TextAttachment = budgedPositionData.TextAttachment;

            if (!string.IsNullOrEmpty(budgedPositionData.XmlInputFileNamePath))
            {
                XmlFIleName = Path.GetFileName(budgedPositionData.XmlInputFileNamePath);
            }


        }

        /// <summary>
        /// Zwraca listę BudgedPosition filtrowaną na podstawie przetwarzanego załącznika
        /// </summary>
        public List<BudgedPosition> GetPositionForReportCreator(BudgedCreatorReportElement reportElement)
        {
            // Starts as an empty list, so BudgedText and any element without a case return an
            // empty list rather than null.
            List<BudgedPosition> selectedPositions = new List<BudgedPosition>();

            switch (reportElement)
            {
                case BudgedCreatorReportElement.Income:
                    // The attachment-type cases keep the order of Positions and build a new list
                    // with ToList.
                    selectedPositions = Positions.Where(position => position.AttachmentType == AttachmentType.Dochody).ToList();
                    break;
                case BudgedCreatorReportElement.Expense:
                    selectedPositions = Positions.Where(position => position.AttachmentType == AttachmentType.Wydatki).ToList();
                    break;
                case BudgedCreatorReportElement.RevenueExpenditaries:
                    // Unlike the single-type cases, this element needs two attachment types at
                    // once, so it goes through a helper.
                    selectedPositions = GetRevenueAndExpenditariesPosition();
                    break;
                case BudgedCreatorReportElement.Revenue:
                    selectedPositions = Positions.Where(position => position.AttachmentType == AttachmentType.Przychody).ToList();
                    break;
                case BudgedCreatorReportElement.Expenditaries:
                    selectedPositions = Positions.Where(position => position.AttachmentType == AttachmentType.Rozchody).ToList();
                    break;
                case BudgedCreatorReportElement.AssignedTaskVariantII:
                    // The three assigned-task elements and the alcohol element hand the whole list
                    // to a filter object, which decides the selection itself.
                    selectedPositions = TaskAssignedFilter.GetTaskAssignedReportDataSourceByPlanOrBudgedKind(Positions);
                    break;
                case BudgedCreatorReportElement.AssignedTaskIncome:
                    selectedPositions = TaskAssignedFilter.GetTaskAssignedIncome(Positions);
                    break;
                case BudgedCreatorReportElement.AssignedTaskExpense:
                    selectedPositions = TaskAssignedFilter.GetTaskAssignedExpense(Positions);
                    break;
                case BudgedCreatorReportElement.AlcoholPrograme:
                    selectedPositions = Alcoholfilter.GetAlcoholSource(Positions);
                    break;
                case BudgedCreatorReportElement.CapitalExpenditures:
                    selectedPositions = Positions.Where(pos => pos.AttachmentType == AttachmentType.WydatkiInwestycyjne).ToList();
                    break;
                case BudgedCreatorReportElement.BudgedText:
                    
                    break;
                default:
                    break;
            }
            return selectedPositions;
        }

        /// <summary>
        /// Any position whose type is Przychody or Rozchody qualifies, and the original order of
        /// Positions is kept.
        /// </summary>
        private List<BudgedPosition> GetRevenueAndExpenditariesPosition()
        {
            // w [Attachment Przychody i rozchody] zawarto zarówno przychody jak i  rozchody 
            // w bazie nie ma pozycji Przychody i rozchody
            return Positions.Where(position => position.AttachmentType == AttachmentType.Przychody || position.AttachmentType == AttachmentType.Rozchody).ToList();
        }
    }

}

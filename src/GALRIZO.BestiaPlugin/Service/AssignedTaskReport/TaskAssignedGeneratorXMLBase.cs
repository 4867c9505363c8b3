/*
 * Holds the shared row-building logic for the assigned-task report table, plus the abstract hooks
 * that decide element names, cell creation and style attributes. AddRow asks the subclass for the
 * row element name and a style list for each column. It then creates every cell through the
 * abstract CreateColumn, so the one method yields either markup format. Each subclass builds the
 * table header itself in GetTableStructure.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service.AssignedTaskReport
{
    /// <summary>
    /// Builds report rows from the data and leaves markup to subclasses. The HTML subclass writes
    /// inline CSS, while the VELVENEX subclass writes the editor's XML through XmlGeneratorCommonHelper.
    /// </summary>
    public abstract class TaskAssignedGeneratorXMLBase
    {
        #region//Dane

        /// <summary>
        /// Style for the paragraph-number cell; unlike the other column styles it takes no format
        /// options, so it cannot become bold.
        /// </summary>
        protected abstract List<XAttribute> GetdParagraphColumnStyle();

        #endregion

        #region//Tworzenie nagłowków tabeli

        
        public  abstract XElement GetTableStructure(bool showParagraph);

        #endregion

        #region//Tworzenie wierszy danych

        /// <summary>
        /// Builds one data row. Division and chapter share the group-format style, while the
        /// description and both money cells use their own styles driven by the format. The
        /// paragraph cell is always built but added only when ShowParagraph is true. This gives
        /// five or six cells in the order division, chapter, paragraph, description, income,
        /// expense.
        /// </summary>
        public XElement AddRow(TaskReportRecordArguments recordValues)
        {
           XElement tableRow = new XElement(GetRowElementName);
            XElement divisionColumn =  CreateColumn(recordValues.Division,GetChapterAndParagraphColumnStyle(recordValues.GroupFormat)  );
            XElement chapterColumn = CreateColumn(recordValues.Chapter, GetChapterAndParagraphColumnStyle(recordValues.GroupFormat));
            XElement paragraphColumn  = CreateColumn(recordValues.Paragraph, GetdParagraphColumnStyle() );
            XElement description  = CreateColumn(recordValues.Description, GetDecriptionColumnTextStyle(recordValues.GroupFormat)  );
            XElement incomeValue  = CreateColumn(recordValues.IncomeValue,GetValueMoneyColumnStyle(recordValues.GroupFormat)  );
            XElement expenseValue  = CreateColumn(recordValues.ExpenseValue,  GetValueMoneyColumnStyle(recordValues.GroupFormat) );

            tableRow.Add(divisionColumn);
            tableRow.Add(chapterColumn);

            if (recordValues.ShowParagraph == true)
            {
                tableRow.Add(paragraphColumn);
            }

            tableRow.Add(description);
            tableRow.Add(incomeValue);
            tableRow.Add(expenseValue);
          
            return tableRow;
        }

        /// <summary>
        /// Builds a header cell with the standard header style, which is not bold.
        /// </summary>
        private XElement AddHeaderColumnForChapterParAndDescription(string columnName)
        {
            return CreateColumn(columnName, ColumnHeaderAttributeStandardName());
        }

 

        /// <summary>
        /// Element name that AddRow gives to each table row.
        /// </summary>
        protected abstract string GetRowElementName { get; }

        #endregion


        #region//Formatowanie zawartości tabela
        protected abstract List<XAttribute> GetDecriptionColumnTextStyle(TableColumnFormatOptions tableColumnFormatOptions);
        protected abstract XElement CreateColumn(string value, List<XAttribute> list);
        protected abstract List<XAttribute> ColumnHeaderAttributeBold();
        protected abstract XAttribute AddRowSpanAttribute(int rowsCount);
        /// <summary>
        /// Overload for cells that need one extra attribute, such as a row or column span.
        /// </summary>
        protected abstract XElement CreateColumn(string value, List<XAttribute> list, XAttribute attribute);
        protected abstract List<XAttribute> ColumnHeaderAttributeStandardName();
        protected abstract XAttribute AddCellSpanAttribute(int cellCount);
        public abstract List<XAttribute> GetColumnNumberStyle();
        protected abstract List<XAttribute> GetChapterAndParagraphColumnStyle(TableColumnFormatOptions tableColumnFormatOptions);
        protected abstract List<XAttribute> GetValueMoneyColumnStyle(TableColumnFormatOptions tableColumnFormatOptions);

        #endregion

    }
}

/*
 * Renders the same report table in the editor's XML form, with "wiersz" as the row element. Cells,
 * spans and style attributes come from an XmlGeneratorCommonHelper created in the constructor.
 * Each style method starts from the list returned by GetStyleBorderSolid and appends centre, right
 * or bold attributes from the same helper, in the order the method adds them. Headers come from
 * TableStructureHeaderAssignedTask, which is given that same helper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;


namespace GALRIZO.BestiaPlugin.Service.AssignedTaskReport
{
    public class TaskAssignedGeneratorXmlVELVENEXImp : TaskAssignedGeneratorXMLBase
    {
        #region//Konstruktor

        /// <summary>
        ///     Konstruktor klasy
        /// </summary>
        public TaskAssignedGeneratorXmlVELVENEXImp()
        {
            // Created once per instance and used by every style, cell and header method.
            _htmlHelper = new XmlGeneratorCommonHelper();
        }

        #endregion

        #region//Tworzenie nagłowków tabeli


        public override XElement GetTableStructure(bool showParagraph)
        {
            
            TableStructureHeaderAssignedTask tableStructrue = new TableStructureHeaderAssignedTask(_htmlHelper);

            return tableStructrue.GetTableStructure(showParagraph);
        }


        #endregion

        #region//Formatowanie styli 

     

        /// <summary>
        /// Header cells get a border, centred text and bold, in that order.
        /// </summary>
        protected override List<XAttribute> ColumnHeaderAttributeBold()
        {
            var attributeList = _htmlHelper.GetStyleBorderSolid();
            attributeList.Add(_htmlHelper.GetStyleTextCentre());
            attributeList.Add(_htmlHelper.GetStyleTextBold());
         
               return attributeList;
        }

        protected override XAttribute AddRowSpanAttribute(int rowsCount)
        {
            return _htmlHelper.GetRowspan(rowsCount);
        }
       

        protected override List<XAttribute> ColumnHeaderAttributeStandardName()
        {
            var attributeList = _htmlHelper.GetStyleBorderSolid();
            attributeList.Add(_htmlHelper.GetStyleTextCentre());
            return attributeList;
        }

        protected override XAttribute AddCellSpanAttribute(int cellCount)
        {
            return _htmlHelper.GetColspan(cellCount);
        }



      

        /// <summary>
        /// Description cells use GetFormatedStyleOptions, so their bold and alignment follow the
        /// group format.
        /// </summary>
        protected override List<XAttribute> GetDecriptionColumnTextStyle(
            TableColumnFormatOptions tableColumnFormatOptions)
        {
         return GetFormatedStyleOptions(tableColumnFormatOptions);
        }
        protected override List<XAttribute> GetChapterAndParagraphColumnStyle(
            TableColumnFormatOptions tableColumnFormatOptions)
        {
            var attributeList = _htmlHelper.GetStyleBorderSolid();
            attributeList.Add(_htmlHelper.GetStyleTextCentre());

            if (tableColumnFormatOptions.IsBold)
            {
                attributeList.Add(_htmlHelper.GetStyleTextBold());
            }
            return attributeList;
        }

        public override List<XAttribute> GetColumnNumberStyle()
        {
            var attributeList = _htmlHelper.GetStyleBorderSolid();
            attributeList.Add(_htmlHelper.GetStyleTextCentre());
            return attributeList;
        }

        /// <summary>
        /// Money cells get a border and right alignment, plus bold when the group format is bold.
        /// </summary>
        protected override List<XAttribute> GetValueMoneyColumnStyle(TableColumnFormatOptions tableColumnFormatOptions)
        {
            var attributeList = _htmlHelper.GetStyleBorderSolid();
            attributeList.Add(_htmlHelper.GetStyleTextRight());
            if (tableColumnFormatOptions.IsBold == true)
            {
                attributeList.Add(_htmlHelper.GetStyleTextBold());
                
            }
            return attributeList;
        }

        #endregion

        #region//Dane
        protected override string GetRowElementName => "wiersz";

        private XmlGeneratorCommonHelper _htmlHelper;
        #endregion


        #region//Formatowanie styli w tabeli

        /// <summary>
        /// Adds bold before alignment. Right and Center each add an alignment attribute; any other
        /// value leaves only the border and, when set, bold.
        /// </summary>
        private List<XAttribute> GetFormatedStyleOptions(TableColumnFormatOptions tableColumnFormatOptions)
        {
            var attributeList = _htmlHelper.GetStyleBorderSolid();

            if (tableColumnFormatOptions.IsBold)
            {
                attributeList.Add(_htmlHelper.GetStyleTextBold());
            }

            if (tableColumnFormatOptions.CellTextAligment == CellTextAligment.Right)
            {
                attributeList.Add(_htmlHelper.GetStyleTextRight());
                
            }
            else if (tableColumnFormatOptions.CellTextAligment == CellTextAligment.Center)
            {
                attributeList.Add(_htmlHelper.GetStyleTextCentre());
            }

            return attributeList;
        }

        #endregion

        protected override XElement CreateColumn(string value, List<XAttribute> list)
        {
            return _htmlHelper.CreateColumn(value, list);
        }

        /// <summary>
        /// Adds the extra attribute, such as a span, to the list that was passed in rather than to
        /// a copy, then builds the cell from that list.
        /// </summary>
        protected override XElement CreateColumn(string value, List<XAttribute> list, XAttribute attribute)
        {
            List<XAttribute> attributeList = list;
            attributeList.Add(attribute);
            return _htmlHelper.CreateColumn(value, attributeList);
        }

        /// <summary>
        /// Paragraph numbers reuse the centred column-number style.
        /// </summary>
        protected override List<XAttribute> GetdParagraphColumnStyle()
        {
            return GetColumnNumberStyle();
        }
    }
}

/*
 * Renders the report table as HTML. Rows are tr elements, cells are td elements with inline CSS in
 * a single style attribute, and spans become rowspan and colspan attributes. Each style method
 * returns a one-item attribute list built from fixed strings. Every string starts with a solid
 * one-pixel black border and adds bold or alignment rules from the format options. Table headers
 * are produced by TableStructureHeaderAssignedTask with an HtmlGeneratorCommonHelper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;


namespace GALRIZO.BestiaPlugin.Service.AssignedTaskReport
{
    public class TaskAssignedGeneratorXmlHTMLImp : TaskAssignedGeneratorXMLBase

    {
        #region//Konstruktor

        /// <summary>
        ///     Konstruktor klasy
        /// </summary>
        public TaskAssignedGeneratorXmlHTMLImp()
        {
        }

        #endregion

        public override List<XAttribute> GetColumnNumberStyle()
        {
            return new List<XAttribute>
            {
                new XAttribute("style", $"border: solid 1px black; text-align:center; ")
            };
        }

        #region //Get , Use

        /// <summary>
        /// Helper passed to TableStructureHeaderAssignedTask; each GetTableStructure call creates a
        /// new header builder around it.
        /// </summary>
        private IGeneratorCommonHelper htmHelper = new HtmlGeneratorCommonHelper();

        #endregion
        #region//Dane
        protected override string GetRowElementName => "tr";

     

        #endregion

     

        #region//Styli i formatowanie

        /// <summary>
        /// Span values are written as decimal text, so a span of 3 becomes colspan="3".
        /// </summary>
        protected override XAttribute AddCellSpanAttribute(int cellCount)
        {
            return new XAttribute("colspan", cellCount.ToString());
        }

        protected override List<XAttribute> ColumnHeaderAttributeBold()
        {
            return new List<XAttribute>
            {
                new XAttribute("style", $"border: solid 1px black; text-align:center; font-weight:bold; ")
            };
        }

        protected override XAttribute AddRowSpanAttribute(int rowsCount)
        {
            return new XAttribute("rowspan", rowsCount.ToString());
        }


        protected override List<XAttribute> ColumnHeaderAttributeStandardName()
        {
            return new List<XAttribute>
            {
                new XAttribute("style", $"border: solid 1px black; text-align:center; ")
            };
        }

        #endregion

        #region//Tworzenie nagłowków tabeli


        public override XElement GetTableStructure(bool showParagraph)
        {
            TableStructureHeaderAssignedTask tableStructrue = new TableStructureHeaderAssignedTask(htmHelper);

            return tableStructrue.GetTableStructure(showParagraph);
        }


        #endregion

        #region//Formatowanie styli w tabeli

        protected override List<XAttribute> GetDecriptionColumnTextStyle(
            TableColumnFormatOptions tableColumnFormatOptions)
        {
            return new List<XAttribute>
            {
                new XAttribute("style", $"{GetFormatedStyleOptions(tableColumnFormatOptions)}")
            };
        }

        /// <summary>
        /// Money cells are always right-aligned; bold is added only when the group format asks for
        /// it.
        /// </summary>
        protected override List<XAttribute> GetValueMoneyColumnStyle(TableColumnFormatOptions tableColumnFormatOptions)
        {
            string atttribute = $"border: solid 1px black; text-align:right ; ";

            if (tableColumnFormatOptions.IsBold == true)
            {
                atttribute = $"border: solid 1px black; text-align:right ; font-weight:bold; ";
            }
            return new List<XAttribute>
            {
                new XAttribute("style", atttribute)
            };
        }

        /// <summary>
        /// Division and chapter codes are centred, and bold is added only for bold group formats.
        /// </summary>
        protected override List<XAttribute> GetChapterAndParagraphColumnStyle(
            TableColumnFormatOptions tableColumnFormatOptions)
        {
            string attribute = $"border: solid 1px black; text-align:center; ";

            if (tableColumnFormatOptions.IsBold == true)
            {
                attribute = $"border: solid 1px black; text-align:center; font-weight:bold; ";
            }

            return new List<XAttribute>
            {
                new XAttribute("style", $"{attribute}")
            };
        }

        /// <summary>
        /// Builds the description CSS from the border, optional bold and alignment. Right and
        /// Center add a text-align rule; any other alignment adds none, leaving the default. For
        /// example, bold with Right yields "border: solid 1px black; font-weight:bold;
        /// text-align:right ; ".
        /// </summary>
        private string GetFormatedStyleOptions(TableColumnFormatOptions tableColumnFormatOptions)
        {
            string attribute = $"border: solid 1px black; ";

            if (tableColumnFormatOptions.IsBold)
            {
                attribute += $"font-weight:bold; ";
            }

            if (tableColumnFormatOptions.CellTextAligment == CellTextAligment.Right)

            {
                attribute += $"text-align:right ; ";
            }
            else if (tableColumnFormatOptions.CellTextAligment == CellTextAligment.Center)
            {
                attribute += $"text-align:center; ";
            }

            return attribute;
        }

        #endregion

        /// <summary>
        /// Puts the value as the text content of the td and attaches the style attributes; XElement
        /// escapes the text when it is serialized.
        /// </summary>
        protected override XElement CreateColumn(string value, List<XAttribute> list)
        {
            return new XElement("td",
                value,
                list
            );
        }

        /// <summary>
        /// Same as the two-argument form, with one extra attribute such as colspan or rowspan added
        /// after the style list.
        /// </summary>
        protected override XElement CreateColumn(string value, List<XAttribute> list, XAttribute attribute)
        {
            return new XElement("td",
                value,
                list,
                attribute
               );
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

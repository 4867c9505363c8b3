/*
 * Supplies the HTML building blocks for the horizontal expense report by overriding the base
 * generator's hooks. It creates rows, bordered td cells, colspan attributes and formatted number
 * cells, and loads the column-header template. It hands title handling to
 * HtmlGeneratorCommonHelper, while the base class decides the order of calls. Most cell helpers
 * create the td and append it to the given row. CreateRow, CreateColumn and
 * CreateColumnWithDefaultFontSize only create an element for the caller to place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator;

namespace GALRIZO.BestiaPlugin.Utils
{
	public class ExpenseHtmlGenHorizontal : ExpenseGenHorizontalBase
	{
		private const string DEFAULT_FONT_SIZE_Style = "font-size:8px; ";
		private string styleAlignRigtAndPadding = " text-align:right; padding-right:2px;";
		protected override XElement GetTDForDecimalVal(decimal value, XElement parentRow)
		{
			XElement xElement = this.GetTDRow(parentRow, this.styleAlignRigtAndPadding);
			// The cell is right-aligned with 2px right padding, and
			// XmlHelper.ValueToDoublePrecision formats the value.
			xElement.Value = XmlHelper.ValueToDoublePrecision(value);
			return xElement;
		}

		protected override XElement GetParseTable()
		{
			// Budget years after 2019 use the ExpenseColumnHeader2019 resource, earlier years the
			// older header; both are parsed as XML.
			return XElement.Parse((BudgetYear > 2019) == true
				? Properties.Resources.ExpenseColumnHeader2019
				: Properties.Resources.ExpenseColumnHeader
				);
		}

		protected override XElement GetTable(XElement xml)
		{
			// Single throws unless the template holds exactly one table element.
			return (from el in xml.Descendants("table")
					select el).Single<XElement>();
		}

		protected override void DeleteAttributeParagraf(XElement table)
		{
			// Removes the td whose id is paragrafcolumn when present; SingleOrDefault throws if
			// more than one td carries that id.
			XElement xElement = (from zz in table.Descendants("td")
								 where zz.Attribute("id") != null && zz.Attribute("id").Value == "paragrafcolumn"
								 select zz).SingleOrDefault<XElement>();
			if (xElement != null)
			{
				xElement.Remove();
			}
		}

		protected override XElement CreateColumnWithStyleBorder(string value, XElement xml)
		{
			XElement xElement = GetTDRow(xml);
			xElement.Value = value;
			return xElement;
		}

		protected override XElement CreateColumnWithStyleBorderSolidAndStyleTextCenter(XElement xml, string value = null)
		{
			XElement xElement = GetTDRow(xml, "text-align:center; ");
			if (value.IsNotNull())
			{
				xElement.Value = value;
			}
			return xElement;
		}

		protected override XElement CreateColumnWithDefaultFontSize()
		{
			// Builds a div holding a style element whose text is the 8px font-size declaration;
			// nothing is appended to a row.
			XElement xElement = new XElement("div", new XElement("style", DEFAULT_FONT_SIZE_Style));
			return xElement;
		}

		public XElement GetTDRow(XElement xSummary)
		{
            XElement xElement = new XElement("td", new XAttribute("style", "border:1px solid black;"));
			xSummary.Add(xElement);
			return xElement;
		}
		public XElement GetTDRow(XElement xSummary, string additionalStyle)
		{
            // Every cell starts with a 1px solid black border, and the extra declarations follow
            // it, such as the right alignment used for numbers.
            XElement xElement = new XElement("td", new XAttribute("style", $"border:1px solid black; {additionalStyle}"));
			xSummary.Add(xElement);
			return xElement;
		}
		protected override XElement CreateRow()
		{
			return new XElement("tr");
		}

		protected override List<XAttribute> GetStyleBorderTextCenter()
		{
			return new List<XAttribute> { new XAttribute("style", "border: 1px solid black; text-align:center;") };
		}

		protected override XElement CreateColumn(string value, List<XAttribute> style)
		{
			return new XElement("td", value, style);
		}

		protected override XAttribute GetColspan(int value)
		{
			return new XAttribute("colspan", value);
		}
		public override XElement WrapReportInContainerWitTitle(XElement reportTable, string reportTitle)
		{
			return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(reportTable, reportTitle);
		}

		public override XElement AddTableReportTitle(string reportHeaderTitle)
		{
			return HtmlGeneratorCommonHelper.GetReportTitleElement(reportHeaderTitle);
		}
	}
}

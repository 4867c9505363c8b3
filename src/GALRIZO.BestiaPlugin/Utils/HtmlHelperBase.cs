/*
 * Builds small HTML fragments as LINQ to XML elements for report output: title blocks and bordered
 * table cells. Each style constant ends in a separator, so several can be concatenated into one
 * style attribute. The GetTDRow overloads attach the new cell to the row passed in and return it,
 * so the caller fills a cell that is already in place.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Utils
{
        public class HtmlHelperBase
        {
            public const string style_alignTextCenter = "text-align:center; ";
            public const string style_alignTextRight = "text-align:right; ";
            public const string style_text_Bold = "font-weight:bold; ";
            public const string style_border_Solid1 = "border: solid 1px black;";
            public const string style_Bold_And_Center = "text-align:center; font-weight:bold; ";
            public const string style_Bold_And_Right = "text-align:right; font-weight:bold; ";

            public XElement GetReportKindTitleName(TaskKind budgedKind)
            {
                // GetDescription gives an empty string if the kind is not a single named member,
                // which leaves the bold span empty.
                var budgedKindText = budgedKind.GetDescription();
                XElement div = new XElement("div", new XAttribute("style", "padding:20px 10px 10px 10px"));
                XElement br = new XElement("br");
                div.Add(br);
                // The value span is added inside this label div, so the label and the value render
                // together on one line.
                XElement divLabel = new XElement("div", "Rodzaj zadania:  ", new XAttribute("style", "padding:20px 10px 10px 10px"));
                div.Add(divLabel);
                XElement divValue = new XElement("span", budgedKindText, new XAttribute("style", "font-weight:bold"));
                divLabel.Add(divValue);

                return div;
            }

            public XElement GetReportTitleExpenseName()
            {

                XElement div = new XElement("div", new XAttribute("style", "padding:20px 10px 10px 10px"));
                XElement br = new XElement("br");
                div.Add(br);
                // Uses the same layout as GetReportTitleElement, but with fixed title text.
                XElement divLabel = new XElement("div", "Raport wydatków  ", new XAttribute("style", "padding:20px 10px 10px 10px; font-weight:bold;"));
                div.Add(divLabel);

                return div;
            }
             public XElement GetReportTitleElement(string reportTitleText)
            {

                XElement div = new XElement("div", new XAttribute("style", "padding:20px 10px 10px 10px"));
                XElement br = new XElement("br");
                div.Add(br);
                XElement divLabel = new XElement("div", reportTitleText, new XAttribute("style", "padding:20px 10px 10px 10px; font-weight:bold;"));
                div.Add(divLabel);

                return div;
            }
            public XElement GetTDRow(XElement xSummary)
            {
                // The cell is appended to xSummary before being returned, so calling this twice
                // adds two cells.
                XElement td = new XElement("td", new XAttribute("style", "border:1px solid black;"));
                xSummary.Add(td);
                return td;
            }

            public XElement GetTDRow(XElement xSummary, string additionalStyle)
            {
                // additionalStyle follows the border rule; for example, style_alignTextRight gives
                // "border:1px solid black; text-align:right; ".
                XElement td = new XElement("td", new XAttribute("style", String.Format("border:1px solid black; {0}", additionalStyle)));
                xSummary.Add(td);
                return td;
            }
        }

    }

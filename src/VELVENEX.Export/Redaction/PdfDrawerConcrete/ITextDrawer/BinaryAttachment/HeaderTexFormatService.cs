/*
 * Builds the text lines of a binary attachment's header from HeaderDataArgs. GetLines takes the
 * user's custom lines when UseUserCustomText is set. Otherwise it asks
 * AttachmentHeaderToActFormater for the standard lines, built from the redaction settings and
 * header data. Both paths append to one list and return it.
 */
using VELVENEX.Export.Redaction.XML;
using System.Collections.Generic;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.BinaryAttachment
{
    public class HeaderTexFormatService
    {
        private IRedactionSettings _redactionSettings;
        private HeaderDataArgs _headerArgs;

        public HeaderTexFormatService(IRedactionSettings redactionSettings, HeaderDataArgs headerData)
        {
            _redactionSettings = redactionSettings;
            _headerArgs = headerData;
        }
        public List<HeaderLineInfo> GetLines()
        {
            var listofLines = new List<HeaderLineInfo>();
            if (_headerArgs.UseUserCustomText)
            {
                listofLines = GetCustomTextLines(listofLines);
            }
            else
            {
                listofLines = GetStandardHeaderLines(listofLines);
            }
            return listofLines;
        }

        /// <summary>
        /// The attachment number comes first. Legislative body and act date follow, in that order,
        /// only when this is not an attachment to an attachment, so the result has one or three
        /// lines.
        /// </summary>
        private List<HeaderLineInfo> GetStandardHeaderLines(List<HeaderLineInfo> listofLines)
        {
            AttachmentHeaderToActFormater formater = new AttachmentHeaderToActFormater(_redactionSettings, _headerArgs);
            HeaderLineInfo l1 = new HeaderLineInfo();
            l1.LineText = formater.GetAttachmentNumberText();
            listofLines.Add(l1);
            if (_headerArgs.IsAttachmentToAttachment == false)
            {
                HeaderLineInfo l2 = new HeaderLineInfo();
                l2.LineText = formater.GetLegislativeBodyLine();
                HeaderLineInfo l3 = new HeaderLineInfo();
                l3.LineText = formater.GetActDateLine();
                listofLines.Add(l2);
                listofLines.Add(l3);
            }

            return listofLines;
        }

        private List<HeaderLineInfo> GetCustomTextLines(List<HeaderLineInfo> listofLines)
        {
            // One line per custom entry, kept in order; an empty collection gives an empty list,
            // and a null one throws when enumerated.
            foreach (var item in _headerArgs.CustomText)
            {
                HeaderLineInfo headerLine = new HeaderLineInfo();
                headerLine.LineText = item;
                listofLines.Add(headerLine);
            }
            return listofLines;
        }
    }

    public class HeaderTextLines
    {

        public string Line1 { get; set; }

        public string Line2 { get; set; }

        public string Line3 { get; set; }
    }
}

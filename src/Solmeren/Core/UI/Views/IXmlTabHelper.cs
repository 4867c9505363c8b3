/*
 * Exposes the XML tab's work: a change event, building the legal-act XML, adding footnotes and
 * showing the XML, which by default is shown as HTML with ids removed.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Interfeces;

namespace Solmeren.Core.UI.Views
{
    public interface IXmlTabHelper
    {
        event EventHandler<EventArgs<XElement, bool>> XmlChanged;
        /// <summary>
        /// The parameters match the argument types of the XmlChanged event; clearXml defaults to
        /// false.
        /// </summary>
        void OnXmlChanged(XElement e, bool clearXml = false);
        XElement GetLegalActXml(bool saveImages = false, bool saveToZipx = false);
        int AppendMarkFootnotes(XElement xml);
        void AppendFootnotesContent(XElement xml, int startValue);
        void ShowXML(bool asHtml = true, bool removeIds = true);
    }
}

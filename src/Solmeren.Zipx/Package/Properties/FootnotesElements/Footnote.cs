/*
 * Holds one footnote: its id, tab name, text and type, plus two scratch offsets that are not shown
 * as properties. It can be built directly from values, or loaded from an older XML form through
 * ImportPreviousVersionXml. That loader flattens the element's mixed content into plain text,
 * turning each nl element into a CRLF line break. FullId prefixes the id with URL_PREFIX to give a
 * link-style identifier.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;

namespace Solmeren.Zipx.Package.Properties.FootnotesElements
{
  [IdPropertyVisibility(true)]
  public class Footnote : ZipxXmlBase
  {
    /// <summary>
    /// Used only by FullId in this class, so changing it changes every identifier FullId produces.
    /// </summary>
    public const string URL_PREFIX = "fnote://";

    public string TabName { get; set; }

    public string Text { get; set; }

    public FootnoteType Type { get; set; }

    [PropertyVisibility(false)]
    public string FullId => string.Format("{0}{1}", URL_PREFIX, this.Id);

    [PropertyVisibility(false)]
    public int TempStartIndex { get; set; }

    [PropertyVisibility(false)]
    public int TempLength { get; set; }

    public Footnote()
    {
      // -1 marks both scratch values as unset until a caller records a real start index and
      // length.
      this.TempLength = -1;
      this.TempStartIndex = -1;
    }

    public Footnote(string id, string tabName, string text) : this()
    {
      this.Id = id;
      this.TabName = tabName;
      this.Text = text;
    }

    protected override void ImportPreviousVersionXml(XElement xml)
    {
      if (xml != null)
      {
        this.Id = xml.Attribute("id").Value();
        this.TabName = xml.Attribute("tab-name").Value();
        // "Normal" is passed as the fallback to Value, so a footnote without a type attribute is
        // read as the Normal type.
        this.Type = (FootnoteType)((typeof(FootnoteType)).GetEnumByName(xml.Attribute("type").Value("Normal")));

        // Text is reset first because the loop below appends to it; text nodes are joined in
        // document order, nl elements become "\r\n", and any other child element is dropped.
        this.Text = string.Empty;
        foreach (XNode node in xml.Nodes())
        {
          if (node is XText) this.Text += (node as XText).Value;
          else if (node is XElement)
          {
            XElement elem = (node as XElement);
            if (elem.Name.LocalName == "nl") this.Text += "\r\n";
          }
        }
      }
    }

    protected override XName N(string localName) => this.Get(localName, "footnotes");

    public void Update(string text) => this.Text = text;
  }
}

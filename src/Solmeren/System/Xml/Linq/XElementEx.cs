/*
 * Loads and parses XML text, first tidying it: HTML character entities, empty text between tags,
 * non-breaking spaces and a leading BOM. With repairNl set, every "|" inside a podpis element's
 * funkcja attribute becomes an extra funkcja child holding <nl/> breaks, and any "|" left in the
 * tree becomes <nl/>. The Load overloads read the file as UTF-8 and hand the text to Parse, but
 * when no change is requested they try XElement.Load first. ParseEx and the string extension are
 * shortcuts that tidy only.
 */
namespace System.Xml.Linq
{
  using CommonShared.Extensions;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Text;
  using System.Xml;
  using System.Xml.Linq;
  using System.Xml.Schema;
  using System.Xml.XPath;

  public class XElementEx : XElement
  {
    public XElementEx(XName name)
      : base(name)
    {
    }

    /// <summary>
    /// Hides XElement.Load and asks for no replacement and no repair, so the direct XElement.Load
    /// path is tried first.
    /// </summary>
    public new static XElement Load(string uri)
    {
      return Load(uri, string.Empty, false);
    }

    public static XElement Load(string uri, char replaceHardSpaces, bool repairNl)
    {
      return Load(uri, replaceHardSpaces.ToString(), repairNl);
    }

    public static XElement Load(string uri, string replaceHardSpaces, bool repairNl)
    {
      // With nothing to rewrite, the file is loaded as it is; if that throws, the code falls
      // through to reading the text itself.
      if (!repairNl && string.IsNullOrEmpty(replaceHardSpaces))
      {
        try
        {
          return XElement.Load(uri);
        }
        catch
        {
        }
      }
      if (StringExtensions.FileExists(uri))
      {
        string fileText = System.IO.File.ReadAllText(uri, System.Text.Encoding.UTF8);
        return Parse(fileText, replaceHardSpaces, repairNl);
      }
      // null when the file is not found.
      return null;
    }

    public static XElement ParseEx(string text)
    {
      return Parse(text, null, false);
    }

    /// <param name="text"></param>
    /// <param name="replaceHardSpaces"></param>
    /// <param name="repairNl">Znaleźć wszystkie elementy: podpis@funkcja i jeżeli zawierają znak "|" to je dzielimy na dodatkowy element funkcja
    /// </param>
    public static XElement Parse(string text, string replaceHardSpaces, bool repairNl)
    {
      if (text.IsNotNullOrEmpty())
      {
        text = text.ReplaceHtmlCharacterExtended();

        // A single space between tags becomes U+00A0 so that XElement.Parse does not drop it as
        // whitespace-only text.
        text = text.Replace("> </", ">\u00A0</");
        if (replaceHardSpaces.IsNotNullOrEmpty())
        {
          text = text.Replace("&#160;", replaceHardSpaces);
          // Only the first character of replaceHardSpaces replaces the U+00A0 characters, but the
          // whole string replaces "&#160;".
          text = text.Replace('\u00A0', replaceHardSpaces[0]);
        }

        // Usuwamy BOM (o ile taki występuje)
        text = StringExtensions.TrimBom(text, "<");

        // Malformed XML makes XElement.Parse throw here, outside the try, so the exception reaches
        // the caller.
        XElement result = XElement.Parse(text);
        if (repairNl)
        {
          try
          {
            // If a podpis element has no funkcja attribute, Attribute returns null and the
            // exception goes to the catch below, which returns the tree unrepaired.
            var ret = result.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "podpis" && xe.Attribute("funkcja").Value.Contains("|"));
            if (ret.Count() > 0)
            {
              // The lazy query is turned into an array before the loop, because the loop adds
              // children to the elements it is enumerating.
              var resultArr = ret.ToArray();

              for (int i = 0, count = resultArr.Length; i < count; i++)
              {
                var item = resultArr[i];
                var val = item.Attribute("funkcja").Value;

                item.Attribute("funkcja").Value = val.Remove(new string[] { "|" });

                // Example: funkcja "A|B" becomes the child <funkcja xmlns="…">A<nl/>B</funkcja>,
                // with an id attribute from GenerateId.
                var value = val.Replace("|", "<nl/>");
                value = string.Format("{0}{1}</funkcja>", string.Format("<funkcja xmlns=\"{0}\">", "http://www.briletec.gov.pl/xml/schematy/edap/2010/01/02"), value);
                XElement xe = XElement.Parse(value);
                xe.Add(new XAttribute("id", CommonSharedStringExtensions.GenerateId(string.Empty)));
                item.Add(xe);
              }
            }

            // After the repair the whole tree is written out, every remaining "|" becomes "<nl/>"
            // and the text is parsed again; a failure there goes to the catch and returns the
            // repaired tree.
            text = result.ToString();
            if (text.Contains("|"))
            {
              text = text.Replace("|", "<nl/>");
              text = text.Trim();
              return XElement.Parse(text);
            }
          }
          catch (Exception ex)
          {

          }
        }
        return result;
      }
      // Null or empty text gives null.
      return null;
    }
  }

  public static class XElementExExtensions
  {
    /// <summary>
    /// Tekst XML jako XElement, odczytany przez XElementEx.ParseEx; pusty tekst daje null.
    /// </summary>
    public static XElement ParseEx(this string text)
    {
      return XElementEx.ParseEx(text);
    }
  }
}

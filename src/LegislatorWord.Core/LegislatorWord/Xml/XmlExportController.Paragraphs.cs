/*
 * Turns parts of an open Word document into XML for export. Attribute values become dates or
 * XML-safe strings. WordprocessingML run properties, found under names built by GW, become a small
 * tree of elements named through N. Each paragraph node either yields an akapit element, built
 * from its Word range, its paragraph XML and its alignment, or has its formatting merged into the
 * XML being built. Helpers convert EMU and twips, read a default font size from style XML, and
 * copy an internal file out of the document's zipx archive into a temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Cache;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Common;
using LegislatorWord.Common.Xml;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using Solmeren.Common;
using LegislatorWord.Configuration;
using LegislatorWord.Common.Configuration;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.Plugins.Core.API;
using System.Windows;
using static LegislatorWord.DocTree.Logic.XmlConfig;
using Solmeren.Common.Interfeces;

namespace LegislatorWord.Xml
{
    public static partial class XmlExportController
    {
        /// <summary>
        /// Returns an object of one of three kinds. Date attributes whose text holds only ellipsis
        /// and dot characters give DateTime.MinValue. Other dates give the Value of an XmlDateTime
        /// built from the parsed text. Every other type gives the text with non-XML characters
        /// replaced by spaces. Failures are rethrown with the same message and the original as
        /// inner exception.
        /// </summary>
        private static object GetValueOfAttribute(IDocGroupAttribute attr)
        {
            try
            {
                if (attr.Type == DocGroupAttribute.AttributeType.date)
                {
                    if (attr.ValueInDocument.ContainsOnly('…', '.'))
                    {
                        return DateTime.MinValue;
                    }
                    else
                    {
                        return new XmlDateTime(attr.ValueInDocument.GetDateByName()).Value;
                    }
                }

                return attr.ValueInDocument.StripNonValidXMLCharacters();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// gdzie 1 cal ~ 96 pikseli: using 96 since I believe 96 DPI is the smallest resolution windows supports
        /// gdzie 914400 EMU - jeden cal; http://officeopenxml.com/drwSize-emu.php
        /// gdzie 72 - domyślne dpi; 
        /// </summary>
        /// <param name="sizeEMU"></param>
        private static int EMU2Pixels(float sizeEMU)
        {
            // Divides by 914400 EMU per inch and scales to 96 pixels per inch; the *72 and /72
            // cancel each other out. Example: 457200 EMU is half an inch, which gives 48 pixels.
            // The int cast truncates toward zero.
            return (int)(((sizeEMU / 914400) * 72) / 72 * 96);
        }

        /// <summary>
        /// http://www.questionhome.com/question/278195/convert-twips-to-points-in-c
        /// </summary>
        /// <param name="value"></param>
        private static float GetSizeInPoints(float value)
        {
            // One point is 20 twips, so 240 gives 12 points; the float result keeps fractions, so
            // 250 gives 12.5.
            return value / 20;
        }

        /// <summary>
        /// gdzie 1 cal ~ 96 pikseli: using 96 since I believe 96 DPI is the smallest resolution windows supports
        /// </summary>
        /// <param name="points"></param>
        private static int Points2Pixels(double points)
        {
            //http://www.endmemo.com/sconvert/pixelpoint.php
            return (int)((points / 72) * 96);
        }



        /// <summary>
        /// Each call returns a fresh random GUID in its hyphenated 36-character form, unrelated to
        /// document content.
        /// </summary>
        private static string GetIdentifier()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Only wdOrientLandscape maps to "pozioma"; every other orientation of the range's page
        /// setup gives "pionowa".
        /// </summary>
        private static string GetOrientation(Range range)
        {
            if (range.PageSetup.Orientation == WdOrientation.wdOrientLandscape)
            {
                return "pozioma";
            }

            return "pionowa";
        }

        /// <summary>
        /// A null mark counts as off, and a mark without val counts as on. Only the exact,
        /// case-sensitive values false, 0, off and none turn a mark off, so val="False" counts as
        /// on.
        /// </summary>
        private static bool IsMarkOn(XElement mark)
        {
            if (mark == null)
            {
                return false;
            }

            XAttribute val = mark.Attribute(GW("val"));
            return val == null || (val.Value != "false" && val.Value != "0" && val.Value != "off" && val.Value != "none");
        }

        /// <summary>
        /// Builds at most six elements in a fixed order: bold, italic, underline, strike, caps,
        /// then subscript or superscript. The first one present becomes the returned root, and each
        /// later one is added as a direct child of that root, not of the previous element.
        /// lastChild is the most recently added child, or null when fewer than two apply, and with
        /// none present the method returns null. Example: b plus superscript gives wytluszczenie
        /// containing indeks-gorny, with lastChild set to that indeks-gorny; b, i and u give
        /// wytluszczenie with sibling children kursywa and podkreslenie.
        /// </summary>
        private static XElement GetFormatting(XElement format, out XElement lastChild)
        {
            XElement last = null;
            // For b, i and u the first one below format is tested, and a val that switches it off
            // is honoured. For strike and caps only presence is tested.
            bool isB = IsMarkOn(format.Descendants(GW("b")).FirstOrDefault());
            bool isI = IsMarkOn(format.Descendants(GW("i")).FirstOrDefault());
            bool isU = IsMarkOn(format.Descendants(GW("u")).FirstOrDefault());
            bool isStrike = format.Descendants(GW("strike")).FirstOrDefault() != null;
            bool isCaps = format.Descendants(GW("caps")).FirstOrDefault() != null;
            bool isSub = false;
            bool isSup = false;
            lastChild = null;

            if (isB)
            {
                last = new XElement(N("wytluszczenie"));
            }

            if (isI)
            {
                XElement tmp = new XElement(N("kursywa"));
                if (last == null)
                {
                    last = tmp;
                }
                else
                {
                    last.Add(tmp);
                    lastChild = tmp;
                }
            }

            if (isU)
            {
                XElement tmp = new XElement(N("podkreslenie"));
                if (last == null)
                {
                    last = tmp;
                }
                else
                {
                    last.Add(tmp);
                    lastChild = tmp;
                }
            }

            if (isStrike)
            {
                XElement tmp = new XElement(N("skreslenie"));
                if (last == null)
                {
                    last = tmp;
                }
                else
                {
                    last.Add(tmp);
                    lastChild = tmp;
                }
            }

            if (isCaps)
            {
                XElement tmp = new XElement(N("wszystkie-wersaliki"));
                if (last == null)
                {
                    last = tmp;
                }
                else
                {
                    last.Add(tmp);
                    lastChild = tmp;
                }
            }

            // Only the first vertAlign below format is read, and only the values subscript and
            // superscript add an element; a missing or other val adds nothing.
            XElement vertAllign = format.Descendants(GW("vertAlign")).FirstOrDefault();

            if (vertAllign != null)
            {
                XAttribute valueType = vertAllign.Attribute(GW("val"));
                if (valueType != null)
                {
                    isSub = valueType.Value == "subscript";
                    isSup = valueType.Value == "superscript";
                }
            }

            if (isSub || isSup)
            {
                XElement tmp = new XElement(N(isSub ? "indeks-dolny" : "indeks-gorny"));
                if (last == null)
                {
                    last = tmp;
                }
                else
                {
                    last.Add(tmp);
                    lastChild = tmp;
                }
            }

            return last;
        }

        /// <summary>
        /// When CreateXmlElement rejects the node, AddFormattingOfNode applies the node's
        /// formatting to xml and the method returns null, so callers must skip null results.
        /// Otherwise it delegates to CreateParagraphElement with the node's Word range and
        /// paragraph number. Errors are rethrown prefixed with the method name.
        /// </summary>
        private static XElement GetParagraphElement(XElement xml, ITreeElem<IDocumentElement> node, List<IWordSection> sections)
        {
            try
            {
                XElement retval = null;

                if (CreateXmlElement(node))
                {
                    retval = CreateParagraphElement(xml, node.Key.ParagraphTextInWord.ParagraphTextInWord,
                        node.ParagraphNumberInWord, sections);
                }
                else
                {
                    AddFormattingOfNode(xml, node);
                    return null;
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception("GetParagraphElement: " + ex.Message, ex);
            }

        }

        /// <summary>
        /// The paragraph number does double duty: it selects the paragraph XML that GetContent
        /// receives as formatting, and it is written out as akapit_nr. wyrownanie beside it comes
        /// from the range's alignment.
        /// </summary>
        private static XElement CreateParagraphElement(XElement xml, Microsoft.Office.Interop.Word.Range range, int paragraphNrInWord,
            List<IWordSection> sections)
        {
            try
            {
                XElement retval = new XElement(N("akapit"));

                var formatting = GetParagraphXmlFromWord(paragraphNrInWord);
                retval.Add(GetContent(xml, ValueTypes.formattedText, range, sections, paragraphNrInWord, formatting),
                    new XAttribute("akapit_nr", paragraphNrInWord),
                    new XAttribute("wyrownanie", GetAlignment(range))
                   );
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception("CreateParagraphElement: " + ex.Message, ex);
            }

        }


        public static string StripNonValidXMLCharacters(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }

            StringBuilder retval = new StringBuilder(inputString.Length, inputString.Length);
            foreach (char ch in inputString.ToCharArray())
            {
                if (ch == '\t' || ch == '\n' || ch == '\r' ||
                    ch >= ' ' && ch <= '\uD7FF' ||
                    ch >= '\uE000' && ch <= '\uFFFD')
                {
                    retval.Append(ch);
                    continue;
                }

                retval.Append(" ");
            }

            return retval.ToString();
        }

        /// <summary>
        /// Disposing the BinaryWriter also closes s, so the caller cannot keep using the stream
        /// after this call.
        /// </summary>
        private static void Write(Stream s, byte[] bytes)
        {
            using (var bw = new BinaryWriter(s))
            {
                bw.Write(bytes);
            }
        }

        /// <summary>
        /// numer odnosi sie czcionek w wordzie
        /// np  'Arial', 'Times New Roman', 'Tahoma', 'Verdana', 'Calibri', 'Arial Unicode', 'Neuton', 'Open Sans', 'Source Sans Pro'
        /// 0       20      24          30          22          38              112         112         125
        /// połowa tego dla Calibri 10
        /// </summary>
        /// <param name="wordXml"></param>
        /// <param name="styleName"></param>
        /// <param name="styleType"></param>
        private static string FindDefaultFontSize(XElement wordXml, string styleName, string styleType)
        {
            // Each styles element is checked on its own. A style whose type and styleId match only
            // acts as a gate, and the value returned is the sz under that same element's
            // docDefaults. It is halved because sz counts half-points, using integer division, so
            // 22 gives "11" and 21 gives "10".
            var styles = wordXml.Descendants(GW("styles"));
            foreach (var style in styles)
            {

                var s = style.Descendants(GW("style")).Where(ss =>
                   ss.Attribute(GW("type")) != null && ss.Attribute(GW("type")).Value == styleType
                   && ss.Attribute(GW("styleId")) != null && ss.Attribute(GW("styleId")).Value == styleName);

                var firstS = s.FirstOrDefault();
                if (firstS != null)
                {
                    // A missing val, or a value that is not numeric or does not fit Int16, throws
                    // here and is ignored, so the search moves on to the next styles element. Null
                    // is returned when no element yields a size.
                    try
                    {
                        XElement docDefaults = style.Descendants(GW("docDefaults")).FirstOrDefault();
                        if (docDefaults.IsNotNull())
                        {
                            XElement defaultSize = docDefaults.Descendants(GW("sz")).FirstOrDefault();
                            if (defaultSize.IsNotNull())
                            {
                                return (Convert.ToInt16(defaultSize.Attribute(GW("val")).Value) / 2).ToString();
                            }
                        }
                    }
                    catch { }
                }
            }


            return null;
        }

        /// <summary>
        /// Looks up the document's legislator info. When both the info and the shared API
        /// controller exist, it writes the named file's bytes from the zipx archive into tempDir
        /// under the same name, overwriting any file already there, and returns that path;
        /// otherwise it returns null. Any failure is rethrown wrapped in a fixed message, with the
        /// original as inner exception.
        /// </summary>
        public static string GetInternalFile(Document doc, string internalFileName, string tempDir)
        {
            try
            {
                LegislatorInfoControllerImp legislatorInfCtrl = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController);
                LegislatorInfo ietmConfig = legislatorInfCtrl.GetLegislatorInfo(doc);
                if (ietmConfig.IsNotNull())
                {
                    var zipx = ietmConfig.ZipxFilePath;
                    var controler = legislatorInfCtrl.ApiController;

                    if (controler.IsNotNull())
                    {
                        string path = Path.Combine(tempDir, internalFileName);
                        File.WriteAllBytes(path, controler.GetInternalFile(ietmConfig.ZipxFilePath, internalFileName));
                        return path;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych załącznika binarnego", ex);
            }

        }
    }
}

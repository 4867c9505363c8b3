using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace Aspose.Words
{
    /// <summary>
    /// The project's own builder of a legal act's document (it lives in Aspose's namespace beside the DocumentBuilder it
    /// extends): it writes the act XML (the metric, the legal basis, the units with their numbers, higher-order units,
    /// tables, signatures, attachments and the justification, footnotes at the end of each part) into the document, laid
    /// out plainly in the act's font and page setup.
    /// </summary>
    public class LegalActBuilder : DocumentBuilder, IDisposable
    {
        /// <summary>Indentation of each nesting level of the units, in points.</summary>
        private const double LevelIndent = 18;

        private static readonly HashSet<string> Units = new HashSet<string>
        {
            "paragraf", "artykul", "ustep", "punkt", "litera", "wielka-litera", "cyfra-rzymska", "tiret", "podwojne-tiret",
            "potrojne-tiret", "poczworne-tiret", "popiatne-tiret", "podwyliczenie"
        };

        private static readonly HashSet<string> HigherUnits = new HashSet<string> { "ksiega", "czesc", "tyt", "dzial", "rozdzial", "oddzial" };

        private static readonly HashSet<string> Skipped = new HashSet<string>
        {
            "Signature", // the XML signature (ds:Signature) of a signed act
            "przypisy", "tresc-przypisow", "tresc-przypisow-nowelizacyjnych", "obraz", "lista-aktow-zmieniajacych", "wyspa-info"
        };

        private readonly Section blankSection;
        private readonly List<string> footnotes = new List<string>();
        private bool pageHasContent;

        public LegalActBuilder(IZipxConfiguration zipxConf, Document document, XElement actXml, string temporaryDirectory, bool landscapeSupport)
            : base(document)
        {
            ZipxConf = zipxConf;
            ActXml = actXml;
            TemporaryDirectory = temporaryDirectory;
            LandscapeSupport = landscapeSupport;
            Activator = new LegalActElementActivator(this);
            var options = zipxConf?.DocumentOptions;
            var formatting = options?.LegalActFormatting;
            if (formatting != null && !string.IsNullOrEmpty(formatting.FontFamily))
                Document.Styles[StyleIdentifier.Normal].Font.Name = formatting.FontFamily;
            if (formatting != null && formatting.FontSize > 0)
                Document.Styles[StyleIdentifier.Normal].Font.Size = formatting.FontSize;
            var margins = options?.PageSetup?.Margins;
            PageSetup.PaperSize = PaperSize.A4;
            if (margins != null && margins.Top + margins.Bottom + margins.Left + margins.Right > 0)
            {
                PageSetup.TopMargin = margins.Top * 72 / 2.54;
                PageSetup.BottomMargin = margins.Bottom * 72 / 2.54;
                PageSetup.LeftMargin = margins.Left * 72 / 2.54;
                PageSetup.RightMargin = margins.Right * 72 / 2.54;
            }
            blankSection = (Section)Document.FirstSection.Clone(true);
        }

        public IZipxConfiguration ZipxConf { get; }

        /// <summary>The whole act, which attachments and footnote references are looked up in.</summary>
        public XElement ActXml { get; }

        public string TemporaryDirectory { get; }

        public bool LandscapeSupport { get; }

        public LegalActElementActivator Activator { get; }

        /// <summary>The number of the last footnote written; numbering goes on from it.</summary>
        public int FootnoteNumber { get; set; }

        /// <summary>
        /// The room (in points from the top of the page) that the first page keeps free above the text, as the published
        /// act's first page does for the journal's header piece; 0 for none.
        /// </summary>
        public double FirstPageRoom { get; set; }

        private bool written;

        /// <summary>Writes the whole act.</summary>
        public void Build() => WritePart(ActXml);

        /// <summary>Writes one part of the act (the act, an attachment, the justification) and the footnotes it refers to.</summary>
        public void WritePart(XElement part)
        {
            var element = Activator.CreateDocumentElement(part);
            if (element != null)
                element.Execute();
            WriteFootnotes();
        }

        /// <summary>Starts a new page (a new section of the same page setup) unless nothing has been written on this one.</summary>
        public void StartNewPage()
        {
            if (!pageHasContent)
                return;
            Document.AppendChild(blankSection.Clone(true));
            MoveToDocumentEnd();
            pageHasContent = false;
        }

        public void Dispose()
        {
        }

        internal void WriteElement(XElement element, int level)
        {
            string name = element.Name.LocalName;
            if (Skipped.Contains(name))
                return;
            if (name == "metryka" || name == "metryczka")
                WriteMetric(element);
            else if (Units.Contains(name))
                WriteBlock(element, level, NumbersInText(element) ? null : UnitPrefix(element, name), ParagraphAlignment.Justify, level + 1);
            else if (HigherUnits.Contains(name))
            {
                if (!NumbersInText(element))
                    WriteLine(HigherUnitTitle(element, name), ParagraphAlignment.Center, true);
                WriteChildren(element, level);
            }
            else if (name == "tytul" || name == "srodtytul" || name == "nazwa")
                WriteBlock(element, level, null, ParagraphAlignment.Center, level, true);
            else if (name == "zalacznik" || name == "zalacznik-opisowy")
            {
                WriteFootnotes();
                StartNewPage();
                WriteLine(AttachmentTitle(element), ParagraphAlignment.Right, false);
                WriteChildren(element, level);
            }
            else if (name == "uzasadnienie")
            {
                WriteFootnotes();
                StartNewPage();
                WriteLine("Uzasadnienie", ParagraphAlignment.Center, true);
                WriteChildren(element, level);
            }
            else if (name == "podpisy" || name == "podpis" || name == "kontrasygnata")
                WriteBlock(element, level, null, ParagraphAlignment.Right, level);
            else if (name == "tabela" || name == "tabela-word")
                WriteTable(element);
            else if (name == "podzial-strony")
                StartNewPage();
            else if (element.Nodes().OfType<XText>().Any(t => t.Value.Trim().Length > 0))
                WriteBlock(element, level, null, ParagraphAlignment.Justify, level);
            else
                WriteChildren(element, level);
        }

        private void WriteChildren(XElement element, int level)
        {
            foreach (var child in element.Elements())
                WriteElement(child, level);
        }

        /// <summary>
        /// Writes an element's own text (with its inline formatting) as one paragraph, then its nested units and blocks
        /// as paragraphs of their own.
        /// </summary>
        private void WriteBlock(XElement element, int level, string prefix, ParagraphAlignment alignment, int childLevel, bool bold = false)
        {
            bool open = false;
            foreach (var node in element.Nodes())
            {
                var child = node as XElement;
                if (child != null && IsBlock(child))
                {
                    // A unit whose text begins with a nested unit has its label on the nested unit's line ("Art. 2. 1. ..."),
                    // before any other nested block on a line of its own.
                    if (!open && prefix != null)
                    {
                        string label = prefix;
                        prefix = null;
                        if (Units.Contains(child.Name.LocalName))
                        {
                            WriteBlock(child, level, label + " " + UnitPrefix(child, child.Name.LocalName), alignment, childLevel + 1);
                            continue;
                        }
                        StartParagraph(level, alignment);
                        Write(label);
                        open = true;
                    }
                    if (open)
                        Writeln();
                    open = false;
                    WriteElement(child, childLevel);
                    continue;
                }
                if (!open)
                {
                    // White space between nested blocks starts no paragraph.
                    if (node is XText && ((XText)node).Value.Trim().Length == 0)
                        continue;
                    StartParagraph(level, alignment);
                    Bold = bold;
                    if (prefix != null)
                        Write(prefix + " ");
                    prefix = null;
                    open = true;
                }
                WriteInline(node);
            }
            if (!open && prefix != null)
            {
                StartParagraph(level, alignment);
                Write(prefix);
                open = true;
            }
            if (open)
                Writeln();
            Bold = false;
        }

        private bool IsBlock(XElement element)
        {
            string name = element.Name.LocalName;
            return Units.Contains(name) || HigherUnits.Contains(name) || name == "tabela" || name == "tabela-word" || name == "zalacznik"
                || name == "zalaczniki" || name == "uzasadnienie" || name == "podpisy" || name == "podzial-strony" || name == "akapit"
                || name == "blok" || name == "srodtytul" || name == "cytowanie" || Skipped.Contains(name);
        }

        private void WriteInline(XNode node)
        {
            var text = node as XText;
            if (text != null)
            {
                Write(Regex.Replace(text.Value, @"\s+", " "));
                return;
            }
            var element = node as XElement;
            if (element == null)
                return;
            switch (element.Name.LocalName)
            {
                case "nl":
                    InsertBreak(BreakType.LineBreak);
                    return;
                case "tab":
                case "tabs":
                    Write("\t");
                    return;
                case "space":
                case "nbsp":
                    Write("\u00A0");
                    return;
                case "przypis":
                case "przypis-nowelizacyjny":
                    WriteFootnoteReference(element);
                    return;
                case "wytluszczenie":
                    WriteFormatted(element, () => Bold, v => Bold = v);
                    return;
                case "kursywa":
                    WriteFormatted(element, () => Italic, v => Italic = v);
                    return;
                case "podkreslenie":
                    var underline = Underline;
                    Underline = Underline.Single;
                    foreach (var child in element.Nodes())
                        WriteInline(child);
                    Underline = underline;
                    return;
                default:
                    foreach (var child in element.Nodes())
                        WriteInline(child);
                    return;
            }
        }

        private void WriteFormatted(XElement element, Func<bool> get, Action<bool> set)
        {
            bool before = get();
            set(true);
            foreach (var child in element.Nodes())
                WriteInline(child);
            set(before);
        }

        /// <summary>
        /// A footnote is numbered on from the last one and its text goes to the end of the part; the text is the
        /// element's own or that of the footnote it refers to by its "id" or "ref".
        /// </summary>
        private void WriteFootnoteReference(XElement element)
        {
            FootnoteNumber++;
            Write(FootnoteNumber + ")");
            string reference = (string)element.Attribute("ref") ?? (string)element.Attribute("id");
            string text = element.Value;
            if (text.Trim().Length == 0 && reference != null && ActXml != null)
            {
                var content = ActXml.Descendants().FirstOrDefault(x => x != element && (string)x.Attribute("id") == reference);
                text = content?.Value ?? string.Empty;
            }
            footnotes.Add(FootnoteNumber + ") " + Regex.Replace(text, @"\s+", " ").Trim());
        }

        private void WriteFootnotes()
        {
            if (footnotes.Count == 0)
                return;
            WriteLine("______________", ParagraphAlignment.Left, false);
            foreach (var footnote in footnotes)
                WriteLine(footnote, ParagraphAlignment.Left, false);
            footnotes.Clear();
        }

        /// <summary>
        /// The act's metric: its type and number, the legislative body, the date and the title, centred. The values are
        /// the metric's attributes or child elements (nazwa or opis-typu, numer, organ-wydajacy, data, tytul or przedmiot-regulacji).
        /// </summary>
        private void WriteMetric(XElement metric)
        {
            string type = Value(metric, "opis-typu") ?? Value(metric, "nazwa") ?? string.Empty;
            string number = Value(metric, "numer");
            string body = Value(metric, "organ-wydajacy");
            string date = Value(metric, "data");
            WriteLine((type + (string.IsNullOrEmpty(number) ? string.Empty : " Nr " + number)).ToUpper().Trim(), ParagraphAlignment.Center, true);
            if (!string.IsNullOrEmpty(body))
                WriteLine(body.ToUpper(), ParagraphAlignment.Center, true);
            DateTime actDate;
            if (DateTime.TryParse(date, out actDate))
                WriteLine(actDate.GetDateName("z dnia"), ParagraphAlignment.Center, false);
            var title = metric.Elements().FirstOrDefault(x => x.Name.LocalName == "tytul" || x.Name.LocalName == "przedmiot-regulacji");
            if (title != null)
                WriteBlock(title, 0, null, ParagraphAlignment.Center, 0, true);
        }

        private static string Value(XElement element, string name)
        {
            string value = (string)element.Attribute(name) ?? element.Elements().FirstOrDefault(x => x.Name.LocalName == name)?.Value;
            return string.IsNullOrWhiteSpace(value) ? null : Regex.Replace(value, @"\s+", " ").Trim();
        }

        /// <summary>Whether the act or its part says that its units' numbers stand in their text (nie-renderuj-numerow-jednostek).</summary>
        private static bool NumbersInText(XElement unit) => unit.AncestorsAndSelf().Any(x => (string)x.Attribute("nie-renderuj-numerow-jednostek") == "tak");

        private static string UnitPrefix(XElement unit, string name)
        {
            string number = (string)unit.Attribute("nr") ?? string.Empty;
            switch (name)
            {
                case "paragraf": return "§ " + number + ".";
                case "artykul": return "Art. " + number + ".";
                case "ustep": return number.Length > 0 ? number + "." : null;
                case "tiret": return "–";
                case "podwojne-tiret": return "– –";
                case "potrojne-tiret": return "– – –";
                case "poczworne-tiret": return "– – – –";
                case "popiatne-tiret": return "– – – – –";
                default: return number.Length > 0 ? number + ")" : null;
            }
        }

        private static string HigherUnitTitle(XElement unit, string name)
        {
            string number = (string)unit.Attribute("nr") ?? string.Empty;
            string label = name == "rozdzial" ? "Rozdział" : name == "dzial" ? "Dział" : name == "oddzial" ? "Oddział"
                : name == "czesc" ? "Część" : name == "ksiega" ? "Księga" : "Tytuł";
            return (label + " " + number).Trim();
        }

        private static string AttachmentTitle(XElement attachment)
        {
            string number = (string)attachment.Attribute("nr");
            return string.IsNullOrEmpty(number) ? "Załącznik" : "Załącznik Nr " + number;
        }

        private void WriteTable(XElement table)
        {
            var rows = table.Descendants().Where(x => x.Name.LocalName == "wiersz").ToList();
            if (rows.Count == 0)
                return;
            StartParagraph(0, ParagraphAlignment.Left);
            StartTable();
            foreach (var row in rows)
            {
                foreach (var cell in row.Elements().Where(x => x.Name.LocalName == "komorka"))
                {
                    InsertCell();
                    foreach (var node in cell.Nodes())
                    {
                        var child = node as XElement;
                        if (child != null && IsBlock(child))
                            Write(Regex.Replace(child.Value, @"\s+", " ").Trim() + " ");
                        else
                            WriteInline(node);
                    }
                }
                EndRow();
            }
            EndTable();
        }

        private void WriteLine(string text, ParagraphAlignment alignment, bool bold)
        {
            StartParagraph(0, alignment);
            Bold = bold;
            Writeln(text);
            Bold = false;
        }

        private void StartParagraph(int level, ParagraphAlignment alignment)
        {
            pageHasContent = true;
            ParagraphFormat.Alignment = alignment;
            ParagraphFormat.LeftIndent = level * LevelIndent;
            ParagraphFormat.SpaceAfter = 4;
            ParagraphFormat.SpaceBefore = written ? 0 : System.Math.Max(0, FirstPageRoom - PageSetup.TopMargin);
            written = true;
        }
    }

    /// <summary>
    /// Makes the document element that writes an XML element of the act.
    /// </summary>
    public class LegalActElementActivator
    {
        private readonly LegalActBuilder builder;

        internal LegalActElementActivator(LegalActBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>Returns null for no element.</summary>
        public LegalActDocumentElement CreateDocumentElement(XElement xml) => xml == null ? null : new LegalActDocumentElement(builder, xml);
    }

    /// <summary>
    /// One XML element of the act, written into the builder's document by Execute.
    /// </summary>
    public class LegalActDocumentElement
    {
        private readonly LegalActBuilder builder;

        internal LegalActDocumentElement(LegalActBuilder builder, XElement xml)
        {
            this.builder = builder;
            Xml = xml;
        }

        public XElement Xml { get; }

        public void Execute() => builder.WriteElement(Xml, 0);
    }
}

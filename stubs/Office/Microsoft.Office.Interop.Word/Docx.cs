// Stand-in for Word's .docx reading and writing: hands on to DocumentFormat.OpenXml. Reads and writes the
// paragraphs with their styles and run formatting, content controls, bookmarks, fields, footnotes and endnotes,
// tables, pictures, equations (as text), document variables, custom XML parts, custom properties, protection,
// the attached template and the page setup.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;
using W = DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Microsoft.Office.Interop.Word
{
    internal static class Docx
    {
        // ---------------------------------------------------------------- reading

        internal static void LoadFile(Document doc, string file)
        {
            using (var w = WordprocessingDocument.Open(file, false))
                Read(doc, w);
        }

        internal static Document Load(string flatOpc, Application app)
        {
            var doc = new Document(app);
            using (var w = WordprocessingDocument.FromFlatOpcString(flatOpc))
                Read(doc, w);
            return doc;
        }

        static void Read(Document doc, WordprocessingDocument w)
        {
            // Headers, footers and comments are not read in this stub, unlike Word, which loads
            // them with the document.
            var main = w.MainDocumentPart;
            ReadStyles(doc, main.StyleDefinitionsPart?.Styles);
            var r = new Reader(doc, main);
            var body = main.Document.Body;
            r.Blocks(doc.Main, body.ChildElements);
            // the story begins with one empty paragraph; the read text took its place before it
            var st = doc.Main;
            if (st.Length > 1) st.DropLast();
            var settings = main.DocumentSettingsPart?.Settings;
            if (settings != null)
            {
                foreach (var v in settings.Descendants<W.DocumentVariable>())
                    doc.Variables.Add(v.Name?.Value, v.Val?.Value);
                var prot = settings.GetFirstChild<W.DocumentProtection>();
                if (prot != null && prot.Enforcement != null && prot.Enforcement.Value)
                    doc.ProtectionType = prot.Edit?.Value == W.DocumentProtectionValues.ReadOnly ? WdProtectionType.wdAllowOnlyReading
                        : prot.Edit?.Value == W.DocumentProtectionValues.Comments ? WdProtectionType.wdAllowOnlyComments
                        : prot.Edit?.Value == W.DocumentProtectionValues.Forms ? WdProtectionType.wdAllowOnlyFormFields
                        : prot.Edit?.Value == W.DocumentProtectionValues.TrackedChanges ? WdProtectionType.wdAllowOnlyRevisions : WdProtectionType.wdNoProtection;
                var tpl = settings.GetFirstChild<W.AttachedTemplate>();
                if (tpl?.Id?.Value != null)
                {
                    var rel = main.DocumentSettingsPart.ExternalRelationships.FirstOrDefault(x => x.Id == tpl.Id.Value);
                    if (rel != null) doc.attachedTemplate = new Template(Uri.UnescapeDataString(rel.Uri.OriginalString.Replace("file:///", "")));
                }
            }
            foreach (var part in main.CustomXmlParts)
                using (var s = new StreamReader(part.GetStream()))
                {
                    var xml = s.ReadToEnd();
                    if (xml.Length > 0) ((Microsoft.Office.Core.CustomXMLParts)doc.CustomXMLParts).Add(xml);
                }
            var props = w.CustomFilePropertiesPart?.Properties;
            if (props != null)
                foreach (var p in props.Elements<CustomDocumentProperty>())
                    ((Microsoft.Office.Core.DocumentProperties)doc.CustomDocumentProperties).Add(p.Name?.Value, false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, p.InnerText);
            // Only the last section's page size and margins are read, and the orientation is not
            // read at all in this stub. Word keeps every section's page setup and takes the
            // orientation from the file.
            var sect = body.Elements<W.SectionProperties>().LastOrDefault();
            var size = sect?.GetFirstChild<W.PageSize>();
            var mar = sect?.GetFirstChild<W.PageMargin>();
            if (size?.Width != null) doc.PageSetup.PageWidth = size.Width.Value / 20f;
            if (size?.Height != null) doc.PageSetup.PageHeight = size.Height.Value / 20f;
            if (mar != null)
            {
                if (mar.Left != null) doc.PageSetup.LeftMargin = mar.Left.Value / 20f;
                if (mar.Right != null) doc.PageSetup.RightMargin = mar.Right.Value / 20f;
                if (mar.Top != null) doc.PageSetup.TopMargin = mar.Top.Value / 20f;
                if (mar.Bottom != null) doc.PageSetup.BottomMargin = mar.Bottom.Value / 20f;
            }
            st.Version++;
        }

        static void ReadStyles(Document doc, W.Styles styles)
        {
            if (styles == null) return;
            var docDefaults = styles.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle;
            foreach (var s in styles.Elements<W.Style>())
            {
                var type = s.Type?.Value == W.StyleValues.Character ? WdStyleType.wdStyleTypeCharacter
                    : s.Type?.Value == W.StyleValues.Table ? WdStyleType.wdStyleTypeTable
                    : s.Type?.Value == W.StyleValues.Numbering ? WdStyleType.wdStyleTypeList : WdStyleType.wdStyleTypeParagraph;
                var name = s.StyleName?.Val?.Value ?? s.StyleId?.Value;
                var st = doc.Styles.list.FirstOrDefault(x => x.StyleId == s.StyleId?.Value) ?? doc.Styles.list.FirstOrDefault(x => x.NameLocal == name);
                if (st == null) { st = doc.Styles.Add(name, type); st.StyleId = s.StyleId?.Value; }
                st.NameLocal = name;
                st.BuiltIn = s.CustomStyle == null || !s.CustomStyle.Value;
                if (s.UIPriority?.Val != null) st.Priority = s.UIPriority.Val.Value;
                if (s.BasedOn?.Val != null) st.BaseStyle = s.BasedOn.Val.Value;
                ReadRun(st.CharFormat, s.StyleRunProperties);
                ReadPara(st.ParaFormat, s.StyleParagraphProperties);
            }
            foreach (var st in doc.Styles.list)
                if (st.BaseStyle is string b && b.Length > 0) st.BaseStyle = doc.Styles.Find(b)?.NameLocal ?? b;
        }

        static bool On(W.OnOffType t) => t != null && (t.Val == null || t.Val.Value);

        static void ReadRun(CharFmt c, OpenXmlElement rPr)
        {
            if (rPr == null) return;
            foreach (var e in rPr.ChildElements)
                switch (e)
                {
                    case W.Bold b: c.Bold = On(b) ? 1 : 0; break;
                    case W.Italic i: c.Italic = On(i) ? 1 : 0; break;
                    case W.Caps k: c.AllCaps = On(k) ? 1 : 0; break;
                    case W.SmallCaps k: c.SmallCaps = On(k) ? 1 : 0; break;
                    case W.Vanish v: c.Hidden = On(v) ? 1 : 0; break;
                    case W.Strike k: c.StrikeThrough = On(k) ? 1 : 0; break;
                    // Every underline kind other than none becomes a single underline in this
                    // stub. Word keeps double, dotted, wavy and the other kinds as their own
                    // WdUnderline values.
                    case W.Underline u: c.Underline = u.Val == null || u.Val.Value != W.UnderlineValues.None ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone; break;
                    case W.VerticalTextAlignment v:
                        c.Superscript = v.Val?.Value == W.VerticalPositionValues.Superscript ? 1 : 0;
                        c.Subscript = v.Val?.Value == W.VerticalPositionValues.Subscript ? 1 : 0; break;
                    case W.FontSize z when z.Val != null: c.Size = float.Parse(z.Val.Value) / 2f; break;
                    case W.RunFonts f when f.Ascii != null: c.Name = f.Ascii.Value; break;
                    case W.Color col when col.Val != null && col.Val.Value != "auto":
                        try { int rgb = Convert.ToInt32(col.Val.Value, 16); c.Color = (WdColor)(((rgb & 0xFF) << 16) | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF)); } catch { }
                        break;
                    // Any highlight colour is read as yellow in this stub, unlike Word, where
                    // HighlightColorIndex gives the colour the file names.
                    case W.Highlight h when h.Val != null: c.HighlightColorIndex = WdColorIndex.wdYellow; break;
                }
        }

        static void ReadPara(ParaFmt p, OpenXmlElement pPr)
        {
            if (pPr == null) return;
            foreach (var e in pPr.ChildElements)
                switch (e)
                {
                    case W.Justification j when j.Val != null:
                        var v = j.Val.Value;
                        p.Alignment = v == W.JustificationValues.Center ? WdParagraphAlignment.wdAlignParagraphCenter
                            : v == W.JustificationValues.Right || v == W.JustificationValues.End ? WdParagraphAlignment.wdAlignParagraphRight
                            : v == W.JustificationValues.Both ? WdParagraphAlignment.wdAlignParagraphJustify : WdParagraphAlignment.wdAlignParagraphLeft;
                        break;
                    case W.Indentation ind:
                        if ((ind.Left ?? ind.Start) != null) p.LeftIndent = float.Parse((ind.Left ?? ind.Start).Value) / 20f;
                        if ((ind.Right ?? ind.End) != null) p.RightIndent = float.Parse((ind.Right ?? ind.End).Value) / 20f;
                        if (ind.FirstLine != null) p.FirstLineIndent = float.Parse(ind.FirstLine.Value) / 20f;
                        if (ind.Hanging != null) p.FirstLineIndent = -float.Parse(ind.Hanging.Value) / 20f;
                        break;
                    case W.SpacingBetweenLines sp:
                        if (sp.Before != null) p.SpaceBefore = float.Parse(sp.Before.Value) / 20f;
                        if (sp.After != null) p.SpaceAfter = float.Parse(sp.After.Value) / 20f;
                        if (sp.Line != null)
                        {
                            float l = float.Parse(sp.Line.Value);
                            if (sp.LineRule?.Value == W.LineSpacingRuleValues.Exact) { p.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly; p.LineSpacing = l / 20f; }
                            else if (sp.LineRule?.Value == W.LineSpacingRuleValues.AtLeast) { p.LineSpacingRule = WdLineSpacing.wdLineSpaceAtLeast; p.LineSpacing = l / 20f; }
                            else { p.LineSpacing = l / 240f * 12f; p.LineSpacingRule = l == 240 ? WdLineSpacing.wdLineSpaceSingle : l == 360 ? WdLineSpacing.wdLineSpace1pt5 : l == 480 ? WdLineSpacing.wdLineSpaceDouble : WdLineSpacing.wdLineSpaceMultiple; }
                        }
                        break;
                    case W.KeepNext k: p.KeepWithNext = On(k) ? -1 : 0; break;
                    case W.KeepLines k: p.KeepTogether = On(k) ? -1 : 0; break;
                    case W.PageBreakBefore k: p.PageBreakBefore = On(k) ? -1 : 0; break;
                }
        }

        sealed class Reader
        {
            readonly Document doc;
            readonly MainDocumentPart main;
            readonly Dictionary<string, Bookmark> open = new Dictionary<string, Bookmark>();
            readonly Stack<Field> fields = new Stack<Field>();
            readonly Stack<StringBuilder> codes = new Stack<StringBuilder>();
            readonly Stack<bool> inResult = new Stack<bool>();

            internal Reader(Document doc, MainDocumentPart main) { this.doc = doc; this.main = main; }

            static int End(Story st) => st.Length - 1;

            void Append(Story st, string text, CharFmt c)
            {
                if (fields.Count > 0 && !inResult.Peek()) { codes.Peek().Append(text); return; }
                st.Append(text, c);
            }

            internal void Blocks(Story st, IEnumerable<OpenXmlElement> items)
            {
                foreach (var e in items)
                    switch (e)
                    {
                        case W.Paragraph p: Paragraph(st, p); break;
                        case W.Table t: Table(st, t); break;
                        case W.SdtBlock sdt:
                            int s = End(st);
                            var cc = Control(sdt.SdtProperties);
                            Blocks(st, sdt.SdtContentBlock?.ChildElements ?? Enumerable.Empty<OpenXmlElement>());
                            cc.Start = s; cc.End = Math.Max(s, End(st) - 1);
                            st.Add(cc);
                            break;
                        case W.BookmarkStart _:
                        case W.BookmarkEnd _:
                            Marker(st, e); break;
                        case W.CustomXmlBlock x: Blocks(st, x.ChildElements); break;
                    }
            }

            void Paragraph(Story st, W.Paragraph p)
            {
                int at = End(st);
                Inline(st, p.ChildElements);
                int mark = End(st);
                st.Append("\r", mark > at ? st.Chars[mark - 1] : null);
                var f = new ParaFmt { Style = doc.Styles.Find(p.ParagraphProperties?.ParagraphStyleId?.Val?.Value) ?? doc.Styles.Normal };
                if (f.Style != null) CopyPara(f.Style.ParaFormat, f);
                ReadPara(f, p.ParagraphProperties);
                if (p.ParagraphProperties?.NumberingProperties != null) f.ListString = ListString(st, p);
                st.Paras[mark] = f;
            }

            static void CopyPara(ParaFmt from, ParaFmt to)
            {
                to.Alignment = from.Alignment; to.LeftIndent = from.LeftIndent; to.RightIndent = from.RightIndent; to.FirstLineIndent = from.FirstLineIndent;
                to.SpaceBefore = from.SpaceBefore; to.SpaceAfter = from.SpaceAfter; to.LineSpacing = from.LineSpacing; to.LineSpacingRule = from.LineSpacingRule;
            }

            readonly Dictionary<string, int> counters = new Dictionary<string, int>();
            string ListString(Story st, W.Paragraph p)
            {
                var num = p.ParagraphProperties.NumberingProperties;
                var id = num.NumberingId?.Val?.Value.ToString() ?? "0";
                var lvl = num.NumberingLevelReference?.Val?.Value ?? 0;
                var key = id + ":" + lvl;
                counters[key] = counters.TryGetValue(key, out var n) ? n + 1 : 1;
                foreach (var k in counters.Keys.Where(k => k.StartsWith(id + ":") && int.Parse(k.Split(':')[1]) > lvl).ToList()) counters.Remove(k);
                var absId = main.NumberingDefinitionsPart?.Numbering?.Elements<W.NumberingInstance>().FirstOrDefault(x => x.NumberID?.Value.ToString() == id)?.AbstractNumId?.Val?.Value;
                var level = main.NumberingDefinitionsPart?.Numbering?.Elements<W.AbstractNum>().FirstOrDefault(a => a.AbstractNumberId?.Value == absId)?.Elements<W.Level>().FirstOrDefault(l => l.LevelIndex?.Value == lvl);
                var text = level?.LevelText?.Val?.Value ?? "%1.";
                if (level?.NumberingFormat?.Val?.Value == W.NumberFormatValues.Bullet) return text;
                // Only the paragraph's own level placeholder is replaced, by a decimal count that
                // starts at 1 for each numbering id and level. Word's ListString instead follows
                // the level's number format and start value, and fills in the counts of any higher
                // levels the text names.
                return text.Replace("%" + (lvl + 1), counters[key].ToString());
            }

            CharFmt Run(W.RunProperties rPr)
            {
                var c = new CharFmt();
                var cs = doc.Styles.Find(rPr?.RunStyle?.Val?.Value);
                if (cs != null) { c = cs.CharFormat.Clone(); c.CharStyle = cs; }
                ReadRun(c, rPr);
                return c;
            }

            void Inline(Story st, IEnumerable<OpenXmlElement> items)
            {
                foreach (var e in items)
                    switch (e)
                    {
                        case W.Run r: RunContent(st, r); break;
                        case W.SdtRun sdt:
                            int s = End(st);
                            var cc = Control(sdt.SdtProperties);
                            Inline(st, sdt.SdtContentRun?.ChildElements ?? Enumerable.Empty<OpenXmlElement>());
                            cc.Start = s; cc.End = End(st);
                            st.Add(cc);
                            break;
                        case W.SimpleField sf:
                            int fs = End(st);
                            Inline(st, sf.ChildElements);
                            st.Add(new Field { Type = Fields.FieldType(sf.Instruction?.Value), code = sf.Instruction?.Value?.Trim(), Start = fs, End = End(st) });
                            break;
                        // A hyperlink gives only its text in this stub, with no entry for it among
                        // the document's hyperlinks and no address kept, unlike Word.
                        case W.Hyperlink h: Inline(st, h.ChildElements); break;
                        // Tracked inserted text is taken as ordinary text, and deleted text is
                        // skipped because the switch has no case for it. Word keeps both as
                        // revisions.
                        case W.InsertedRun ins: Inline(st, ins.ChildElements); break;
                        case W.CustomXmlRun x: Inline(st, x.ChildElements); break;
                        case W.BookmarkStart _:
                        case W.BookmarkEnd _:
                            Marker(st, e); break;
                        case M.OfficeMath om:
                            int ms = End(st);
                            Append(st, string.Concat(om.Descendants<M.Text>().Select(t => t.Text)), new CharFmt());
                            st.Add(new OMath { Start = ms, End = End(st) });
                            break;
                        case M.Paragraph mp: Inline(st, mp.ChildElements); break;
                    }
            }

            void RunContent(Story st, W.Run r)
            {
                var c = Run(r.RunProperties);
                foreach (var e in r.ChildElements)
                    switch (e)
                    {
                        case W.Text t: Append(st, t.Text, c); break;
                        case W.TabChar _: Append(st, "\t", c); break;
                        case W.CarriageReturn _: Append(st, "\v", c); break;
                        case W.Break b: Append(st, b.Type?.Value == W.BreakValues.Page ? "\f" : "\v", c); break;
                        case W.NoBreakHyphen _: Append(st, "\u001e", c); break;
                        case W.SymbolChar sc: Append(st, ((char)Convert.ToInt32(sc.Char?.Value ?? "20", 16)).ToString(), c); break;
                        case W.FieldCode fc: if (codes.Count > 0) codes.Peek().Append(fc.Text); break;
                        case W.FieldChar fch:
                            if (fch.FieldCharType?.Value == W.FieldCharValues.Begin)
                            { fields.Push(new Field { Start = End(st) }); codes.Push(new StringBuilder()); inResult.Push(false); }
                            else if (fch.FieldCharType?.Value == W.FieldCharValues.Separate && fields.Count > 0)
                            { inResult.Pop(); inResult.Push(true); fields.Peek().Start = End(st); }
                            else if (fch.FieldCharType?.Value == W.FieldCharValues.End && fields.Count > 0)
                            {
                                var f = fields.Pop(); inResult.Pop();
                                f.code = codes.Pop().ToString().Trim();
                                f.Type = Fields.FieldType(f.code);
                                f.End = End(st);
                                st.Add(f);
                            }
                            break;
                        case W.FootnoteReference fr: Note<Footnote>(st, c, fr.Id?.Value, false); break;
                        case W.EndnoteReference er: Note<Endnote>(st, c, er.Id?.Value, true); break;
                        case W.Drawing d: Picture(st, d, c); break;
                    }
            }

            void Note<T>(Story st, CharFmt c, long? id, bool endnote) where T : Note, new()
            {
                int at = End(st);
                st.Append("\u0002", c);
                var note = Notes<T>.Attach<T>(doc, st, at, at + 1, endnote, null);
                IEnumerable<OpenXmlElement> body = endnote
                    ? main.EndnotesPart?.Endnotes?.Elements<W.Endnote>().FirstOrDefault(n => n.Id?.Value == id)?.ChildElements
                    : main.FootnotesPart?.Footnotes?.Elements<W.Footnote>().FirstOrDefault(n => n.Id?.Value == id)?.ChildElements;
                if (body == null) return;
                // the note's text is read into a story of its own, then moved into the notes story at the note's place
                var tmp = new Story(doc, endnote ? WdStoryType.wdEndnotesStory : WdStoryType.wdFootnotesStory);
                var saved = new Reader(doc, main);
                saved.Blocks(tmp, body);
                if (tmp.Length > 1) tmp.DropLast();
                int n = tmp.Length - 1;
                var text = tmp.Substring(0, n);
                text = text.TrimStart('\u0002', ' ');
                int skip = n - text.Length;
                var r = note.Range;
                r.Text = text;
                for (int i = 0; i < text.Length; i++) r.Story.Chars[r.Start + i] = tmp.Chars[skip + i];
                int lastMark = tmp.MarkAtOrAfter(Math.Max(0, n - 1));
                r.Story.Paras[r.Story.MarkAtOrAfter(r.End)] = tmp.Paras[lastMark];
            }

            void Picture(Story st, W.Drawing d, CharFmt c)
            {
                var blip = d.Descendants<A.Blip>().FirstOrDefault();
                var extent = d.Descendants<DW.Extent>().FirstOrDefault();
                var chart = d.Descendants<DocumentFormat.OpenXml.Drawing.Charts.ChartReference>().FirstOrDefault();
                byte[] data = null;
                string ctype = "image/png";
                if (blip?.Embed?.Value != null && main.GetPartById(blip.Embed.Value) is ImagePart ip)
                    using (var s = ip.GetStream()) using (var ms = new MemoryStream()) { s.CopyTo(ms); data = ms.ToArray(); ctype = ip.ContentType; }
                int at = End(st);
                st.Append("/", c);
                var shape = new InlineShape { Data = data, ContentType = ctype, Start = at, End = at + 1, Type = chart != null ? WdInlineShapeType.wdInlineShapeChart : WdInlineShapeType.wdInlineShapePicture };
                if (extent?.Cx != null) shape.Width = extent.Cx.Value / 12700f;
                if (extent?.Cy != null) shape.Height = extent.Cy.Value / 12700f;
                st.Add(shape);
            }

            void Marker(Story st, OpenXmlElement e)
            {
                if (e is W.BookmarkStart bs && bs.Name?.Value != null && bs.Id?.Value != null && !bs.Name.Value.StartsWith("_GoBack"))
                {
                    var b = new Bookmark { Name = bs.Name.Value, Start = End(st), End = End(st) };
                    open[bs.Id.Value] = b;
                    st.Add(b);
                }
                else if (e is W.BookmarkEnd be && be.Id?.Value != null && open.TryGetValue(be.Id.Value, out var b))
                {
                    b.End = End(st);
                    open.Remove(be.Id.Value);
                }
            }

            ContentControl Control(W.SdtProperties pr)
            {
                var cc = new ContentControl
                {
                    Tag = pr?.GetFirstChild<W.Tag>()?.Val?.Value,
                    Title = pr?.GetFirstChild<W.SdtAlias>()?.Val?.Value,
                };
                var lk = pr?.GetFirstChild<W.Lock>()?.Val?.Value;
                cc.LockContents = lk == W.LockingValues.SdtContentLocked || lk == W.LockingValues.ContentLocked;
                cc.LockContentControl = lk == W.LockingValues.SdtContentLocked || lk == W.LockingValues.SdtLocked;
                var ph = pr?.GetFirstChild<W.SdtPlaceholder>();
                if (pr?.GetFirstChild<W.SdtContentDate>() is W.SdtContentDate date) { cc.Type = WdContentControlType.wdContentControlDate; cc.DateDisplayFormat = date.DateFormat?.Val?.Value ?? cc.DateDisplayFormat; }
                else if (pr?.GetFirstChild<W.SdtContentComboBox>() is W.SdtContentComboBox cb) { cc.Type = WdContentControlType.wdContentControlComboBox; foreach (var li in cb.Elements<W.ListItem>()) cc.DropdownListEntries.Add(li.DisplayText?.Value, li.Value?.Value); }
                else if (pr?.GetFirstChild<W.SdtContentDropDownList>() is W.SdtContentDropDownList dl) { cc.Type = WdContentControlType.wdContentControlDropdownList; foreach (var li in dl.Elements<W.ListItem>()) cc.DropdownListEntries.Add(li.DisplayText?.Value, li.Value?.Value); }
                else if (pr?.GetFirstChild<W.SdtContentText>() != null) cc.Type = WdContentControlType.wdContentControlText;
                else if (pr?.GetFirstChild<W.SdtContentPicture>() != null) cc.Type = WdContentControlType.wdContentControlPicture;
                else if (pr?.GetFirstChild<W.SdtContentGroup>() != null) cc.Type = WdContentControlType.wdContentControlGroup;
                if (ph != null) cc.placeholder = null;
                return cc;
            }

            void Table(Story st, W.Table t)
            {
                int s = End(st);
                var rows = t.Elements<W.TableRow>().ToList();
                int cols = rows.Count == 0 ? 0 : rows.Max(r => r.Elements<W.TableCell>().Count());
                foreach (var row in rows)
                {
                    var cells = row.Elements<W.TableCell>().ToList();
                    for (int i = 0; i < cols; i++)
                    {
                        if (i < cells.Count)
                        {
                            Blocks(st, cells[i].ChildElements);
                            int e = End(st);
                            if (e > s && st.Text[e - 1] == '\r') { st.Text[e - 1] = '\a'; continue; }
                        }
                        int at = End(st);
                        st.Append("\a", null);
                    }
                }
                var tb = new Table { rows = rows.Count, columns = cols, Start = s, End = End(st) };
                var b = t.GetFirstChild<W.TableProperties>()?.TableBorders;
                if (b != null)
                {
                    // Only the four outer borders are read, each as none or single, so double and
                    // other styles and the inside borders are lost in this stub. Word's table
                    // Borders keep them all.
                    tb.Borders[WdBorderType.wdBorderTop].LineStyle = Line(b.TopBorder);
                    tb.Borders[WdBorderType.wdBorderBottom].LineStyle = Line(b.BottomBorder);
                    tb.Borders[WdBorderType.wdBorderLeft].LineStyle = Line(b.LeftBorder ?? (W.BorderType)b.StartBorder);
                    tb.Borders[WdBorderType.wdBorderRight].LineStyle = Line(b.RightBorder ?? (W.BorderType)b.EndBorder);
                }
                st.Add(tb);
            }

            static WdLineStyle Line(W.BorderType b) => b?.Val == null || b.Val.Value == W.BorderValues.None || b.Val.Value == W.BorderValues.Nil ? WdLineStyle.wdLineStyleNone : WdLineStyle.wdLineStyleSingle;
        }

        // ---------------------------------------------------------------- writing

        internal static void SaveFile(Document doc, string file, Range part)
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(file, Save(doc, part));
        }

        internal static string ToFlatOpc(byte[] docx)
        {
            using (var ms = new MemoryStream(docx))
            using (var w = WordprocessingDocument.Open(ms, false))
                return w.ToFlatOpcString();
        }

        internal static byte[] Save(Document doc, Range part)
        {
            var ms = new MemoryStream();
            using (var w = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
            {
                var main = w.AddMainDocumentPart();
                var writer = new Writer(doc, main);
                var body = new W.Body();
                var story = part?.Story ?? doc.Main;
                writer.Blocks(body, story, part?.Start ?? 0, part?.End ?? story.Length);
                var ps = doc.PageSetup;
                body.Append(new W.SectionProperties(
                    new W.PageSize { Width = (UInt32Value)(uint)(ps.PageWidth * 20), Height = (UInt32Value)(uint)(ps.PageHeight * 20), Orient = ps.Orientation == WdOrientation.wdOrientLandscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait },
                    new W.PageMargin { Left = (UInt32Value)(uint)(ps.LeftMargin * 20), Right = (UInt32Value)(uint)(ps.RightMargin * 20), Top = (int)(ps.TopMargin * 20), Bottom = (int)(ps.BottomMargin * 20) }));
                main.Document = new W.Document(body);
                main.Document.AddNamespaceDeclaration("m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
                WriteStyles(doc, main);
                writer.Notes();
                var settings = new W.Settings();
                if (doc.ProtectionType != WdProtectionType.wdNoProtection)
                    settings.Append(new W.DocumentProtection
                    {
                        Edit = doc.ProtectionType == WdProtectionType.wdAllowOnlyReading ? W.DocumentProtectionValues.ReadOnly
                            : doc.ProtectionType == WdProtectionType.wdAllowOnlyComments ? W.DocumentProtectionValues.Comments
                            : doc.ProtectionType == WdProtectionType.wdAllowOnlyFormFields ? W.DocumentProtectionValues.Forms : W.DocumentProtectionValues.TrackedChanges,
                        Enforcement = true,
                    });
                var sp = main.AddNewPart<DocumentSettingsPart>();
                if (doc.attachedTemplate != null && !string.IsNullOrEmpty(doc.attachedTemplate.FullName))
                {
                    var rel = sp.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/attachedTemplate", new Uri("file:///" + doc.attachedTemplate.FullName.Replace('\\', '/'), UriKind.Absolute));
                    settings.Append(new W.AttachedTemplate { Id = rel.Id });
                }
                if (doc.Variables.Count > 0)
                    settings.Append(new W.DocumentVariables(doc.Variables.list.Select(v => new W.DocumentVariable { Name = v.Name, Val = v.Value ?? "" })));
                sp.Settings = settings;
                foreach (var x in (Microsoft.Office.Core.CustomXMLParts)doc.CustomXMLParts)
                {
                    var cx = main.AddCustomXmlPart(CustomXmlPartType.CustomXml);
                    using (var s = cx.GetStream(FileMode.Create)) { var b = Encoding.UTF8.GetBytes(x.XML); s.Write(b, 0, b.Length); }
                }
                var props = (Microsoft.Office.Core.DocumentProperties)doc.CustomDocumentProperties;
                if (props.Count > 0)
                {
                    var cp = w.AddCustomFilePropertiesPart();
                    cp.Properties = new Properties();
                    int pid = 2;
                    foreach (Microsoft.Office.Core.DocumentProperty p in props)
                        cp.Properties.Append(new CustomDocumentProperty(new VTLPWSTR(Convert.ToString(p.Value))) { FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}", PropertyId = pid++, Name = p.Name });
                }
            }
            return ms.ToArray();
        }

        static void WriteStyles(Document doc, MainDocumentPart main)
        {
            var styles = new W.Styles();
            // Only paragraph and character styles are written, so table and list styles read from
            // a file are left out in this stub. Word saves every style.
            foreach (var s in doc.Styles.list.Where(x => x.Type == WdStyleType.wdStyleTypeParagraph || x.Type == WdStyleType.wdStyleTypeCharacter))
            {
                var e = new W.Style
                {
                    Type = s.Type == WdStyleType.wdStyleTypeCharacter ? W.StyleValues.Character : W.StyleValues.Paragraph,
                    StyleId = s.StyleId,
                    CustomStyle = s.BuiltIn ? null : (OnOffValue)true,
                };
                if (s.StyleId == "Normal" || s.StyleId == "DefaultParagraphFont") e.Default = true;
                e.Append(new W.StyleName { Val = s.NameLocal });
                var based = s.BaseStyle is string b && b.Length > 0 ? doc.Styles.Find(b) : s.BaseStyle as Style;
                if (based != null) e.Append(new W.BasedOn { Val = based.StyleId });
                e.Append(new W.UIPriority { Val = s.Priority });
                if (s.Type == WdStyleType.wdStyleTypeParagraph) e.Append(ParaProps<W.StyleParagraphProperties>(s.ParaFormat, null));
                e.Append(RunProps<W.StyleRunProperties>(s.CharFormat, null, true));
                styles.Append(e);
            }
            main.AddNewPart<StyleDefinitionsPart>().Styles = styles;
        }

        static T ParaProps<T>(ParaFmt f, string styleId) where T : OpenXmlCompositeElement, new()
        {
            var p = new T();
            if (styleId != null) p.Append(new W.ParagraphStyleId { Val = styleId });
            if (f.KeepWithNext != 0) p.Append(new W.KeepNext());
            if (f.KeepTogether != 0) p.Append(new W.KeepLines());
            if (f.PageBreakBefore != 0) p.Append(new W.PageBreakBefore());
            var sp = new W.SpacingBetweenLines { Before = ((int)(f.SpaceBefore * 20)).ToString(), After = ((int)(f.SpaceAfter * 20)).ToString() };
            if (f.LineSpacingRule == WdLineSpacing.wdLineSpaceExactly || f.LineSpacingRule == WdLineSpacing.wdLineSpaceAtLeast)
            { sp.Line = ((int)(f.LineSpacing * 20)).ToString(); sp.LineRule = f.LineSpacingRule == WdLineSpacing.wdLineSpaceExactly ? W.LineSpacingRuleValues.Exact : W.LineSpacingRuleValues.AtLeast; }
            else
            {
                int l = f.LineSpacingRule == WdLineSpacing.wdLineSpace1pt5 ? 360 : f.LineSpacingRule == WdLineSpacing.wdLineSpaceDouble ? 480 : f.LineSpacingRule == WdLineSpacing.wdLineSpaceMultiple ? (int)(f.LineSpacing / 12f * 240) : 240;
                sp.Line = l.ToString(); sp.LineRule = W.LineSpacingRuleValues.Auto;
            }
            p.Append(sp);
            var ind = new W.Indentation { Left = ((int)(f.LeftIndent * 20)).ToString(), Right = ((int)(f.RightIndent * 20)).ToString() };
            if (f.FirstLineIndent >= 0) ind.FirstLine = ((int)(f.FirstLineIndent * 20)).ToString(); else ind.Hanging = ((int)(-f.FirstLineIndent * 20)).ToString();
            p.Append(ind);
            p.Append(new W.Justification
            {
                Val = f.Alignment == WdParagraphAlignment.wdAlignParagraphCenter ? W.JustificationValues.Center
                    : f.Alignment == WdParagraphAlignment.wdAlignParagraphRight ? W.JustificationValues.Right
                    : f.Alignment == WdParagraphAlignment.wdAlignParagraphJustify ? W.JustificationValues.Both : W.JustificationValues.Left
            });
            return p;
        }

        static T RunProps<T>(CharFmt c, string styleId, bool full) where T : OpenXmlCompositeElement, new()
        {
            var r = new T();
            if (styleId != null) r.Append(new W.RunStyle { Val = styleId });
            r.Append(new W.RunFonts { Ascii = c.Name, HighAnsi = c.Name, ComplexScript = c.Name });
            if (c.Bold != 0) r.Append(new W.Bold());
            if (c.Italic != 0) r.Append(new W.Italic());
            if (c.AllCaps != 0) r.Append(new W.Caps());
            if (c.SmallCaps != 0) r.Append(new W.SmallCaps());
            if (c.StrikeThrough != 0) r.Append(new W.Strike());
            if (c.Hidden != 0) r.Append(new W.Vanish());
            if (c.Color != WdColor.wdColorAutomatic) { int v = (int)c.Color; r.Append(new W.Color { Val = ((v & 0xFF) << 16 | (v & 0xFF00) | (v >> 16) & 0xFF).ToString("X6") }); }
            r.Append(new W.FontSize { Val = ((int)(c.Size * 2)).ToString() });
            // Highlight is always written as yellow and underline as single in this stub. Word
            // writes the highlight colour and underline kind that are set.
            if (c.HighlightColorIndex != WdColorIndex.wdNoHighlight) r.Append(new W.Highlight { Val = W.HighlightColorValues.Yellow });
            if (c.Underline != WdUnderline.wdUnderlineNone) r.Append(new W.Underline { Val = W.UnderlineValues.Single });
            if (c.Superscript != 0) r.Append(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Superscript });
            else if (c.Subscript != 0) r.Append(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Subscript });
            return r;
        }

        sealed class Writer
        {
            readonly Document doc;
            readonly MainDocumentPart main;
            readonly List<Note> notes = new List<Note>();
            int bookmarkId;
            readonly Dictionary<Bookmark, int> bookmarkIds = new Dictionary<Bookmark, int>();
            readonly HashSet<Bookmark> emitted = new HashSet<Bookmark>();

            internal Writer(Document doc, MainDocumentPart main) { this.doc = doc; this.main = main; }

            internal void Blocks(OpenXmlElement parent, Story st, int s, int e)
            {
                e = Math.Min(e, st.Length);
                int pos = s;
                if (pos >= e) { parent.Append(new W.Paragraph()); return; }
                while (pos < e)
                {
                    var table = st.Anchors.OfType<Table>().FirstOrDefault(t => t.Start == pos && t.End <= e && t.End > t.Start);
                    if (table != null) { parent.Append(TableXml(st, table)); pos = table.End; continue; }
                    var block = st.Anchors.OfType<ContentControl>().Where(c => c.Start == pos && c.End <= e && st.Substring(c.Start, c.End).IndexOf('\r') >= 0)
                        .OrderByDescending(c => c.End).FirstOrDefault();
                    if (block != null)
                    {
                        int blockEnd = st.MarkAtOrAfter(block.End) + 1;
                        var content = new W.SdtContentBlock();
                        st.Anchors.Remove(block);
                        try { Blocks(content, st, pos, Math.Min(blockEnd, e)); }
                        finally { st.Anchors.Add(block); }
                        parent.Append(new W.SdtBlock(Props(block), content));
                        pos = Math.Min(blockEnd, e);
                        continue;
                    }
                    int pe = Math.Min(st.MarkAtOrAfter(pos) + 1, e);
                    parent.Append(ParagraphXml(st, pos, pe));
                    pos = pe;
                }
            }

            W.SdtProperties Props(ContentControl c)
            {
                var p = new W.SdtProperties();
                if (c.Title != null) p.Append(new W.SdtAlias { Val = c.Title });
                if (c.Tag != null) p.Append(new W.Tag { Val = c.Tag });
                p.Append(new W.SdtId { Val = int.Parse(c.ID) });
                if (c.LockContents || c.LockContentControl)
                    p.Append(new W.Lock { Val = c.LockContents && c.LockContentControl ? W.LockingValues.SdtContentLocked : c.LockContents ? W.LockingValues.ContentLocked : W.LockingValues.SdtLocked });
                switch (c.Type)
                {
                    case WdContentControlType.wdContentControlDate: p.Append(new W.SdtContentDate(new W.DateFormat { Val = c.DateDisplayFormat })); break;
                    case WdContentControlType.wdContentControlComboBox: p.Append(new W.SdtContentComboBox(c.DropdownListEntries.list.Select(x => new W.ListItem { DisplayText = x.Text, Value = x.Value }))); break;
                    case WdContentControlType.wdContentControlDropdownList: p.Append(new W.SdtContentDropDownList(c.DropdownListEntries.list.Select(x => new W.ListItem { DisplayText = x.Text, Value = x.Value }))); break;
                    case WdContentControlType.wdContentControlText: p.Append(new W.SdtContentText()); break;
                    case WdContentControlType.wdContentControlGroup: p.Append(new W.SdtContentGroup()); break;
                    case WdContentControlType.wdContentControlPicture: p.Append(new W.SdtContentPicture()); break;
                }
                return p;
            }

            W.Table TableXml(Story st, Table t)
            {
                var x = new W.Table();
                var borders = new W.TableBorders(
                    new W.TopBorder { Val = Border(t.Borders[WdBorderType.wdBorderTop]), Size = 4 },
                    new W.LeftBorder { Val = Border(t.Borders[WdBorderType.wdBorderLeft]), Size = 4 },
                    new W.BottomBorder { Val = Border(t.Borders[WdBorderType.wdBorderBottom]), Size = 4 },
                    new W.RightBorder { Val = Border(t.Borders[WdBorderType.wdBorderRight]), Size = 4 },
                    new W.InsideHorizontalBorder { Val = Border(t.Borders[WdBorderType.wdBorderHorizontal]), Size = 4 },
                    new W.InsideVerticalBorder { Val = Border(t.Borders[WdBorderType.wdBorderVertical]), Size = 4 });
                x.Append(new W.TableProperties(new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" }, borders));
                // as Word does, a grid column per column: the columns' width, else the text width split evenly
                var ps = doc.PageSetup;
                float colWidth = t.Columns.Width > 0 ? t.Columns.Width : (ps.PageWidth - ps.LeftMargin - ps.RightMargin) / t.columns;
                x.Append(new W.TableGrid(Enumerable.Range(0, t.columns).Select(c => new W.GridColumn { Width = ((int)(colWidth * 20)).ToString() })));
                var cells = t.CellRanges();
                for (int r = 0; r < t.rows; r++)
                {
                    var row = new W.TableRow();
                    for (int c = 0; c < t.columns; c++)
                    {
                        int i = r * t.columns + c;
                        var cell = new W.TableCell();
                        if (i < cells.Count)
                        {
                            var cr = cells[i];
                            // a cell's text has no mark of its own: its last paragraph ends at the cell mark
                            st.Text[cr.End] = '\r';
                            try { Blocks(cell, st, cr.Start, cr.End + 1); }
                            finally { st.Text[cr.End] = '\a'; }
                        }
                        else cell.Append(new W.Paragraph());
                        row.Append(cell);
                    }
                    x.Append(row);
                }
                return x;
            }

            static W.BorderValues Border(Border b) => b.LineStyle == WdLineStyle.wdLineStyleNone ? W.BorderValues.Nil : b.LineStyle == WdLineStyle.wdLineStyleDouble ? W.BorderValues.Double : W.BorderValues.Single;

            W.Paragraph ParagraphXml(Story st, int s, int e)
            {
                int mark = st.MarkAtOrAfter(s);
                var f = st.Paras[mark] ?? new ParaFmt();
                var p = new W.Paragraph(ParaProps<W.ParagraphProperties>(f, f.Style?.StyleId));
                int textEnd = Math.Min(e, mark);
                Inline(p, st, s, textEnd);
                return p;
            }

            void Inline(OpenXmlElement parent, Story st, int s, int e)
            {
                // containers (inline content controls, fields, equations) opened at a position, innermost last
                var stack = new Stack<(Anchor a, OpenXmlElement el)>();
                stack.Push((null, parent));
                var inline = st.Anchors.Where(a => (a is ContentControl || a is Field || a is OMath) && a.Start >= s && a.End <= e
                    && st.Substring(a.Start, a.End).IndexOf('\r') < 0).ToList();
                var bookmarks = st.Anchors.OfType<Bookmark>().ToList();
                int pos = s;
                while (true)
                {
                    while (stack.Count > 1 && stack.Peek().a.End <= pos) stack.Pop();
                    foreach (var b in bookmarks.Where(b => b.End == pos && bookmarkIds.ContainsKey(b)))
                    { stack.Peek().el.Append(new W.BookmarkEnd { Id = bookmarkIds[b].ToString() }); bookmarkIds.Remove(b); }
                    foreach (var b in bookmarks.Where(b => b.Start == pos && emitted.Add(b)))
                    {
                        int id = bookmarkId++;
                        stack.Peek().el.Append(new W.BookmarkStart { Id = id.ToString(), Name = b.Name });
                        if (b.End == pos) stack.Peek().el.Append(new W.BookmarkEnd { Id = id.ToString() }); else bookmarkIds[b] = id;
                    }
                    if (pos >= e) break;
                    foreach (var a in inline.Where(a => a.Start == pos).OrderByDescending(a => a.End))
                    {
                        OpenXmlElement el, inner;
                        switch (a)
                        {
                            case ContentControl c: var cr = new W.SdtContentRun(); el = new W.SdtRun(Props(c), cr); inner = cr; break;
                            case Field f: el = inner = new W.SimpleField { Instruction = " " + f.code + " " }; break;
                            default: el = inner = new M.OfficeMath(); break;
                        }
                        stack.Peek().el.Append(el);
                        stack.Push((a, inner));
                    }
                    var note = st.Anchors.OfType<NoteAnchor>().FirstOrDefault(n => n.Start == pos && n.End > pos);
                    var shape = st.Anchors.OfType<InlineShape>().FirstOrDefault(n => n.Start == pos && n.End > pos);
                    if (note != null)
                    {
                        notes.Add(note.Note);
                        var run = new W.Run(new W.RunProperties(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Superscript }));
                        run.Append(note.Note.IsEndnote ? (OpenXmlElement)new W.EndnoteReference { Id = notes.Count } : new W.FootnoteReference { Id = notes.Count });
                        stack.Peek().el.Append(run);
                        pos = Math.Min(note.End, e);
                        continue;
                    }
                    if (shape != null)
                    {
                        stack.Peek().el.Append(PictureXml(shape));
                        pos = Math.Min(shape.End, e);
                        continue;
                    }
                    int next = e;
                    foreach (var a in st.Anchors)
                    {
                        if (a.Start > pos && a.Start < next) next = a.Start;
                        if (a.End > pos && a.End < next) next = a.End;
                    }
                    int q = pos + 1;
                    while (q < next && ReferenceEquals(st.Chars[q], st.Chars[pos])) q++;
                    bool math = stack.Peek().a is OMath;
                    stack.Peek().el.Append(math ? MathRun(st.Substring(pos, q)) : Run(st.Chars[pos], st.Substring(pos, q)));
                    pos = q;
                }
            }

            static OpenXmlElement MathRun(string text) => new M.Run(new M.Text(text));

            static W.Run Run(CharFmt c, string text)
            {
                var r = new W.Run(RunProps<W.RunProperties>(c, c.CharStyle?.StyleId, false));
                var sb = new StringBuilder();
                void Flush() { if (sb.Length > 0) { r.Append(new W.Text(sb.ToString()) { Space = SpaceProcessingModeValues.Preserve }); sb.Clear(); } }
                foreach (char ch in text)
                    switch (ch)
                    {
                        case '\t': Flush(); r.Append(new W.TabChar()); break;
                        case '\v': Flush(); r.Append(new W.Break()); break;
                        case '\f': Flush(); r.Append(new W.Break { Type = W.BreakValues.Page }); break;
                        case '\u001e': Flush(); r.Append(new W.NoBreakHyphen()); break;
                        default: if (ch >= ' ') sb.Append(ch); break;
                    }
                Flush();
                return r;
            }

            int pictures;
            W.Run PictureXml(InlineShape s)
            {
                // A shape with no picture data, such as a chart read from a file, is written as an
                // empty run in this stub, so it drops out of the saved file. Word saves charts and
                // other shapes.
                if (s.Data == null) return new W.Run();
                var part = main.AddImagePart(s.ContentType == "image/jpeg" ? ImagePartType.Jpeg : s.ContentType == "image/gif" ? ImagePartType.Gif : ImagePartType.Png);
                using (var ms = new MemoryStream(s.Data)) part.FeedData(ms);
                var id = main.GetIdOfPart(part);
                long cx = (long)(s.Width * s.ScaleWidth / 100f * 12700), cy = (long)(s.Height * s.ScaleHeight / 100f * 12700);
                uint n = (uint)++pictures;
                var inline = new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.DocProperties { Id = n, Name = "Obraz " + n },
                    new A.Graphic(new A.GraphicData(
                        new PIC.Picture(
                            new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = n, Name = "obraz" + n + ".png" }, new PIC.NonVisualPictureDrawingProperties()),
                            new PIC.BlipFill(new A.Blip { Embed = id }, new A.Stretch(new A.FillRectangle())),
                            new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                { DistanceFromTop = 0, DistanceFromBottom = 0, DistanceFromLeft = 0, DistanceFromRight = 0 };
                return new W.Run(new W.Drawing(inline));
            }

            /// <summary>Writes the notes met in the text into the footnotes and endnotes parts.</summary>
            internal void Notes()
            {
                var fn = new W.Footnotes(new W.Footnote(new W.Paragraph(new W.Run(new W.SeparatorMark()))) { Type = W.FootnoteEndnoteValues.Separator, Id = -1 },
                    new W.Footnote(new W.Paragraph(new W.Run(new W.ContinuationSeparatorMark()))) { Type = W.FootnoteEndnoteValues.ContinuationSeparator, Id = 0 });
                var en = new W.Endnotes(new W.Endnote(new W.Paragraph(new W.Run(new W.SeparatorMark()))) { Type = W.FootnoteEndnoteValues.Separator, Id = -1 },
                    new W.Endnote(new W.Paragraph(new W.Run(new W.ContinuationSeparatorMark()))) { Type = W.FootnoteEndnoteValues.ContinuationSeparator, Id = 0 });
                for (int i = 0; i < notes.Count; i++)
                {
                    var note = notes[i];
                    OpenXmlCompositeElement x = note.IsEndnote ? (OpenXmlCompositeElement)new W.Endnote { Id = i + 1 } : new W.Footnote { Id = i + 1 };
                    var r = note.Range;
                    Blocks(x, r.Story, r.Start, r.End + 1);
                    var first = x.GetFirstChild<W.Paragraph>();
                    var refRun = new W.Run(new W.RunProperties(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Superscript }));
                    refRun.Append(note.IsEndnote ? (OpenXmlElement)new W.EndnoteReferenceMark() : new W.FootnoteReferenceMark());
                    if (first != null) first.InsertAfter(refRun, first.ParagraphProperties);
                    if (note.IsEndnote) en.Append(x); else fn.Append(x);
                }
                if (notes.Any(n => !n.IsEndnote)) main.AddNewPart<FootnotesPart>().Footnotes = fn;
                if (notes.Any(n => n.IsEndnote)) main.AddNewPart<EndnotesPart>().Endnotes = en;
            }
        }
    }
}

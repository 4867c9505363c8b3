/*
 * Turns a Word range into the content objects of the XML export. GetContent is the entry point:
 * plain text becomes one text node, formatted text goes through GetContentOfRange, and a
 * `podzial-strony` element is added when a section starts after the given paragraph.
 * GetContentOfRange exports floating shapes and non-picture inline objects as separate docx
 * `wyspa` files, and otherwise hands the range's first w:p to GetContentOfParagraph, which calls
 * GetContentOfRun for each run, drawing, tab list, hyperlink and equation. The methods share
 * class-level state: PicturesOfRange, EquationsOfRange and ChartsOfRange must be filled before
 * runs are read, and footNoteNr, endNoteNr and attachmentsFilesOfDocument advance as notes,
 * islands and charts are written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using Document = Microsoft.Office.Interop.Word.Document;
using Element = System.Xml.Linq.XElement;

namespace LegislatorWord.Xml
{
	public static partial class XmlExportController
	{
		/// <summary>
		/// Returns one island, an island between recursively built neighbour arrays, the paragraph
		/// content, or null. A null rangeXmlFromWord means the XML, pictures, equations and charts
		/// are read for this range alone; otherwise the document-wide collections are reused.
		/// </summary>
		private static Object[] GetContentOfRange(Element xmlRoot, Microsoft.Office.Interop.Word.Range range, List<IWordSection> sections, Int32 paragraphNrInWord,
			Element rangeXmlFromWord)
		{
			try
			{
				// Duplicate gives a separate Range object with the same bounds, so the work below
				// runs on it rather than on the caller's range.
				Microsoft.Office.Interop.Word.Range rangeClone = range.Duplicate;
				var paragraphWordXml = rangeXmlFromWord; // znacznik akapitu w którym istnieje odwołanie
				if (paragraphWordXml.IsNull())
				{
					var rangeXml = GetWordXmlOfRange(rangeClone); // pobieram xml dla zakresu
					paragraphWordXml = GetWordBodyXmlOfRange(rangeXml);
					// pobieram wszystkie obrazy należące do zakresu
					PicturesOfRange = SavePicturesOfRange(xmlDirectory, rangeClone, rangeXml, "", false, "", false);
					// GetContentOfRun matches these entries by Id against a per-paragraph equation
					// counter, so they must be set before the paragraph is read.
					EquationsOfRange = SaveEquations(rangeClone);

					//FENDEVIO_666
					ChartsOfRange = SaveCharts(rangeClone, xmlDirectory);
					//!FENDEVIO_666
				}
				else
				{
					//obrazy pobrane już wczesniej dla całego dokumentu
					PicturesOfRange = PicturesOfDocument;
					EquationsOfRange = EquationsOfDocument;
					ChartsOfRange = ChartsOfDocument;
				}

				// Any floating shape in the range makes the whole range a single island; the loop
				// returns on its first item.
				foreach (object item in rangeClone.ShapeRange)
				{
					Shape shape = (Shape) item;
					var islandOfRange = CreateIslandOfRange(rangeClone);
					return new Object[] {islandOfRange};
				}

				// sprawdzanie czy zakres zawiera wstawiony obiekt OLE
				foreach (InlineShape item in rangeClone.InlineShapes)
				{
					// obiekt inny niż obraz i chart
					if (item.Type != WdInlineShapeType.wdInlineShapeChart
						&& item.Type != WdInlineShapeType.wdInlineShapePicture
						&& item.Type != WdInlineShapeType.wdInlineShapeLinkedPicture)
					{
						// The first inline object that is not a chart, picture or linked picture
						// splits the range into the text before it, the object as an island, and
						// the text after it.
						var contentStart = default(object[]);

						// pobieram fragment dokumentu przed
						if(item.Range.Start > rangeClone.Start)
						{
							Microsoft.Office.Interop.Word.Range contentRange
								= rangeClone.Document.Range(rangeClone.Start, item.Range.Start);
							// The null XML argument makes the recursive call read its own XML and
							// overwrite PicturesOfRange, EquationsOfRange and ChartsOfRange for
							// the sub-range.
							contentStart = GetContentOfRange(xmlRoot, contentRange, sections, paragraphNrInWord, null);
						}
						
						// zapisuję zakres jako wyspę i wstawię jako złożoną treść
						var islandOfRange = CreateIslandOfRange(item.Range);

						// pobieram fragment dokumentu po
						var contentEnd = default(object[]);
						// The after-part starts one character past the object's end, so an object
						// ending at 11 in a range ending at 20 yields the sub-range 12–20, and
						// nothing when End + 1 reaches the range end.
						if ((item.Range.End + 1) < rangeClone.End)
						{
							Microsoft.Office.Interop.Word.Range contentRange =
								rangeClone.Document.Range(item.Range.End + 1, rangeClone.End);
							contentEnd = GetContentOfRange(xmlRoot, contentRange, sections, paragraphNrInWord, null);
						}

						// zwracam wynik
						if(contentStart.IsNotNull() && contentEnd.IsNotNull())
						{
							// contentStart and contentEnd are themselves Object[] values, so the
							// result nests arrays around the island element.
							return new Object[] {contentStart, islandOfRange, contentEnd};
						}
						else if(contentStart.IsNotNull())
						{
							return new Object[] {contentStart, islandOfRange};
						}
						else if(contentEnd.IsNotNull())
						{
							return new Object[] {islandOfRange, contentEnd};
						}

						return new Object[] {islandOfRange};
					}
				}

				// DescendantsAndSelf also accepts XML whose root is the w:p itself.
				if(paragraphWordXml.IsNotNull())
				{
					Element paragraph = paragraphWordXml.DescendantsAndSelf(GW("p")).FirstOrDefault();
					if (paragraph.IsNotNull())
					{
						return GetContentOfParagraph(xmlRoot, paragraph, rangeClone.Document, sections);
					}
				}

				// Reached when no paragraph XML exists or it holds no w:p element.
				return null;
			}
			catch (Exception ex)
			{
				// Adds the method name and the range text to the message and keeps the original
				// exception as the inner one.
				throw new Exception("GetContentOfRange: " + ex.Message + range.Text, ex);
			}
		}

		/// <summary>
		/// Writes the range to a file in xmlDirectory, records its path among the document's
		/// attachments, applies font and page setup to that file, and returns a `wyspa` element
		/// naming the file with a fresh identifier.
		/// </summary>
		private static Element CreateIslandOfRange(Microsoft.Office.Interop.Word.Range rangeToExport)
		{
			// Every island gets its own file name, so each island is written to a separate path.
			String islandName = "AttachmentDescData_" + Guid.NewGuid().ToString("N") + ".dat";
			String islandPath = Path.Combine(xmlDirectory, islandName);
			// ExportFragment saves only this range as a separate document in Word's default
			// format.
			rangeToExport.ExportFragment(islandPath, WdSaveFormat.wdFormatDocumentDefault);
			attachmentsFilesOfDocument.Add(islandPath);
			SetFontAndPageSetup(rangeToExport, islandPath);
			return new Element(N("wyspa"),
				new XAttribute("typ", "docx"),
				new XAttribute("nazwa", islandName),
				new XAttribute("id", GetIdentifier())
				);
		}

		/// <summary>
		/// Exactly one collected element yields that element's content wrapped in its formatting;
		/// any other count, zero included, yields an array holding the list of `fragment` and
		/// `tabs` elements. Null comes back when the paragraph is null or the single element
		/// produced no content.
		/// </summary>
		private static Object[] GetContentOfParagraph(Element xmlRoot, Element paragraph, Document document, List<IWordSection> sections)
		{
			Element defaultFormatting = (Element)null;
			Element formatting = (Element)null;
			List<Element> parts = new List<Element>();
			if (paragraph != null)
			{
				// These runs serve only as a fallback source of formatting in the single-element
				// case.
				IEnumerable<Element> descendants1 = paragraph.Descendants(GW("r"));
				//FENDEVIO_666
				IEnumerable<Element> descendants3 = paragraph.Descendants(XName.Get("oMath", NAMESPACE_W_MATH));
				IEnumerable<Element> descendants4 = new List<Element>();
				//!FENDEVIO_666
				List<Element> elementList = new List<Element>();
				// Descendants walks in document order, so the list keeps the order of the
				// paragraph's content.
				foreach (Element descendant in paragraph.Descendants())
					if (descendant.Name == GW("drawing") || descendant.Name == GW("tabs") || descendant.Name == GW("r") || descendant.Name == GW("hyperlink") ||
						descendant.Name == XName.Get("oMath", NAMESPACE_W_MATH))
					{
						// FENDEVIO_4553 - pomijam przypis umieszczony w hiperłączu źródłowym 
						Boolean isAdded = true;
						// Runs inside a hyperlink are dropped unless the hyperlink is itself the
						// element being read, because GetContentOfRun turns the hyperlink into a
						// link by calling this method on it, where its runs are kept.
						if (paragraph.Name != GW("hyperlink"))
						{
							if (descendant.Name == GW("r"))
							{
								if (descendant.Parent.Name == GW("hyperlink"))
								{
									isAdded = false;
								}
							}
						}
						if (isAdded)
							elementList.Add(descendant);
					}
				if (elementList.Count<Element>() == 1)
				{
					Int32 noteStartedEnded;
					Element runElemOfText;
					Element xml = xmlRoot;
					List<Element> parts1 = parts;
					// The last argument of the call below becomes GetContentOfRun's mathNr, so a
					// paragraph with any oMath looks up equation Id 1 and one without looks up Id
					// 0.
					Element r = elementList[0];
					// FENDEVIO_666 - przekazuję informację czy akapit ma ruchome obiekty
					object contentOfRun = GetContentOfRun(xml, parts1, r, document, sections,
						descendants3.Count<Element>() > 0 || descendants4.Count<Element>() > 0 ? 1 : 0, out noteStartedEnded, out runElemOfText);
					// Formatting comes from the run holding the text, or, failing that, from the
					// paragraph's first run.
					if (contentOfRun != null)
					{
						if (runElemOfText != null)
							defaultFormatting = runElemOfText.Descendants(GW("rPr")).FirstOrDefault<Element>();
						if (defaultFormatting == null && descendants1.Count<Element>() > 0)
							defaultFormatting = descendants1.First<Element>().Descendants(GW("rPr")).FirstOrDefault<Element>();
						Element formatting1 = (Element)null;
						if (defaultFormatting != null)
						{
							// Content goes into the inner element when GetFormatting supplies one
							// through its out parameter, otherwise into the returned element.
							formatting = GetFormatting(defaultFormatting, out formatting1);
						}
						// Without formatting, the bare content is returned.
						if (formatting == null)
							return new Object[] {contentOfRun};
						if (formatting1 != null)
							formatting1.Add(contentOfRun);
						else
							formatting.Add(contentOfRun);
						return new Object[] {formatting};
					}
				}
				else
				{
					// recording marks being inside a field: set when a run reports a field begin
					// and cleared at its end. While it is set, content is kept only if the run has
					// a w:t under a w:r, or if it is a link.
					bool recording = false;
					Int32 mathNr = 0;
					foreach (Element r in elementList)
					{
						if (r.Name == GW("drawing") || r.Name == GW("r") || r.Name == GW("hyperlink") || r.Name == XName.Get("oMath", NAMESPACE_W_MATH) ||
							r.Name == XName.Get("oMathPara", NAMESPACE_W_MATH))
						{
							// Each equation raises mathNr before the lookup, so the first oMath in
							// the paragraph matches Id 1 and the second Id 2.
							if (r.Name == XName.Get("oMath", NAMESPACE_W_MATH) || r.Name == XName.Get("oMathPara", NAMESPACE_W_MATH))
								mathNr++;
							Element runElemOfText = null;
							// FENDEVIO_666 - przekazuję informację czy akapit ma ruchome obiekty
							Int32 noteStartedEnded;
							Object content = GetContentOfRun(xmlRoot, parts, r, document, sections, mathNr, out noteStartedEnded,
								out runElemOfText);

							bool isLink = false;
							// Content may be an XText, on which the cast throws; the empty catch
							// then leaves isLink false.
							try
							{
								if (content.IsNotNull())
								{
									var link = (Element) content;
									if (link.IsNotNull() && link.Name == N("link"))
									{
										isLink = true;
									}
								}
							}
							catch
							{
								// do nothing
							}

							// && binds tighter than ||, so a link is always added, and other
							// content is added outside a field or when it carries text inside one.
							if (content != null && (!recording || recording && runElemOfText.IsNotNull()) || isLink)
							{
								Element fragmnet = new Element(N("fragment"));
								// Each fragment takes the formatting of its own element's first
								// rPr.
								defaultFormatting = r.Descendants(GW("rPr")).FirstOrDefault<Element>();
								Element formatting1 = (Element)null;
								if (defaultFormatting != null)
								{
									formatting = GetFormatting(defaultFormatting, out formatting1);
									if (formatting == null)
									{
										fragmnet.Add(content);
									}
									else
									{
										if (formatting1 != null)
											formatting1.Add(content);
										else
											formatting.Add(content);
										fragmnet.Add((Object)formatting);
									}
								}
								else
								{
									fragmnet.Add(content);
								}

								// For text runs, a w:tab or w:br inside the run is placed before
								// the text node. This is skipped when the content is not an XText.
								if (r.Name == GW("r"))
								{
									// FENDEVIO_1132 - obsługa tabulatora
									if (r.Descendants(GW("tab")).FirstOrDefault().IsNotNull())
									{
										var tabulator = new Element(N("tab"));
										XText verifierTextOrDrawing = content as XText;
										if(verifierTextOrDrawing.IsNotNull())
										{
											verifierTextOrDrawing.AddBeforeSelf(tabulator);
										}
									}
									if (r.Descendants(GW("br")).FirstOrDefault().IsNotNull())
									{
										// A w:br in the run adds an `nl` element before the text.
										var tabulator = new Element(N("nl"));
										XText verifierTextOrDrawing = content as XText;
										if(verifierTextOrDrawing.IsNotNull())
										{
											verifierTextOrDrawing.AddBeforeSelf(tabulator);
										}
									}
								}

								parts.Add((Element) fragmnet);
							}
							// The state changes after the current element is judged, so the begin
							// run's own content, such as a note reference, is still added.
							if (!recording && noteStartedEnded == 1)
								recording = true;
							if (recording && noteStartedEnded == 2)
								recording = false;
						}
						else if (r.Name == GW("tabs"))
						{
							// Tab stops become `tab` elements with an alignment from GetAlign and
							// a position converted by GetSizeInPoints; each attribute is set only
							// when present.
							var positions = new Element(N("tabs"));
							foreach (var tab in r.Descendants(GW("tab")))
							{
								var tabulator = new Element(N("tab"));
								positions.Add(tabulator);

								if (tab.Attribute(GW("val")).IsNotNull())
								{
									var value = tab.Attribute(GW("val")).Value;
									tabulator.SetAttributeValue(XName.Get("wyrownanie"), GetAlign(value));
								}

								if (tab.Attribute(GW("pos")).IsNotNull())
								{
									var value = tab.Attribute(GW("pos")).Value;
									if (!String.IsNullOrWhiteSpace(value))
									{
										tabulator.SetAttributeValue(XName.Get("pozycja"), GetSizeInPoints((float)Convert.ToDouble(value)));
									}
								}
							}
							parts.Add(positions);
						}
					}

					// The list is wrapped as a single array item.
					return new Object[] {parts};
				}
			}

			return null;
		}

		/// <summary>
		/// The text type yields one stripped text node and formattedText yields GetContentOfRange's
		/// array; other types leave content null but still return an array. Null is returned only
		/// for a null range.
		/// </summary>
		private static Object[] GetContent(Element xml, LegislatorWord.DocTree.Logic.XmlConfig.ValueTypes valueType, Microsoft.Office.Interop.Word.Range range, List<IWordSection> sections, Int32 paragraphNrInWord,
			Element rangeXmlFromWord)
		{
			try
			{
				Object[] content = null;
				Element parameterToPass = null;
				if (range != null)
				{
						switch (valueType)
						{
							case LegislatorWord.DocTree.Logic.XmlConfig.ValueTypes.text:
								if (range.Text != null)
								{
									content = new Object[] {new XText(StripNonValidXMLCharacters(range.Text))};
								}
								break;
							case LegislatorWord.DocTree.Logic.XmlConfig.ValueTypes.formattedText:
								if (range.Text != null)
								{
									content = GetContentOfRange(xml, range, sections, paragraphNrInWord, rangeXmlFromWord);
								}
								break;
						}

					//definicja orientacji strony
					foreach (var section in sections)
					{
						// Only the first section starting after this paragraph is used; it adds a
						// page break carrying that paragraph's orientation and registers the
						// section's formatting.
						if (section.AfterParagraphNr == paragraphNrInWord)
						{
							// Word's Paragraphs collection is indexed from 1, matching
							// paragraphNrInWord.
							var certainParagraph = range.Document.Paragraphs[paragraphNrInWord];
							if(certainParagraph.IsNull()) break;
							parameterToPass = new Element(N("podzial-strony"),
								new XAttribute("orientacja", GetOrientation(certainParagraph.Range)));
							AddSectionToFormattingXML(section);
							break;
						}
					}

					if (parameterToPass != null)
					{
						return new Object[] {content, parameterToPass};
					}

					return new Object[] {content};
				}
				return null;
			}
			catch (Exception ex)
			{
				// Rethrows with the same message and the original exception as the inner one.
				throw new Exception(ex.Message, ex);
			}
		}

		/// <summary>
		/// Overload for callers that do not need the run holding the text.
		/// </summary>
		private static Object GetContentOfRun(Element xml, List<Element> runsOfParagraph, Element r, Document document,
			List<IWordSection> sections, Int32 mathNr, out Int32 noteRefrenceStartedEnded)
		{
			Element runElemOfText;
			return GetContentOfRun(xml, runsOfParagraph, r, document, sections, mathNr, out noteRefrenceStartedEnded, out runElemOfText);
		}

		/// <summary>
		/// Checks run in a fixed order: equation, chart, symbol, then pictures, fields, breaks,
		/// tabs and notes when there is neither text nor a hyperlink, then hyperlink, then plain
		/// text. The out value is 1 for a field begin, 2 for a field end, otherwise 0.
		/// </summary>
		private static Object GetContentOfRun(Element xml, List<Element> runsOfParagraph, Element r, Document document,
			List<IWordSection> sections, Int32 mathNr, out Int32 noteRefrenceStartedEnded, out Element runElemOfText)
		{
			try
			{
				noteRefrenceStartedEnded = 0;
				Object content = null;
				runElemOfText = null;
				//definicje rownania
				Element mathML = null;
				if (r.Name == XName.Get("oMath", NAMESPACE_W_MATH))
				{
					mathML = r;
				}
				else if (r.Name == XName.Get("oMathPara", NAMESPACE_W_MATH))
				{
					mathML = r.Descendants(XName.Get("oMath", NAMESPACE_W_MATH)).FirstOrDefault();
				}

				if (mathML != null)
				{
					// With no equation of matching Id, the element falls through to the later
					// checks.
					foreach (XmlEquation xmlEquation in EquationsOfRange)
					{
						if (xmlEquation.Id == mathNr)
						{
							content = new Element(N("wyspa"), new XAttribute("typ", "mathml"));
							(content as Element).Add(xmlEquation.MathML);
							return content;
						}
					}
				}

				//dla wykresów
				Element chartr = null;
				// A chart is found either under a w:drawing element or in an inline drawing that
				// contains a chart.
				if (r.Name == GW("drawing"))
					chartr = r.Descendants(XName.Get("chart", NAMESPACE_CHART)).FirstOrDefault();
				// This takes an inline drawing element only when it holds a chart.
				if (chartr.IsNull()) chartr = (Element) r.Descendants(XName.Get("inline", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing"))
					.Where(x => x.Descendants(XName.Get("chart", NAMESPACE_CHART)).Any())
					.FirstOrDefault();
				if (chartr != null)
				{
					Element elementExtent = r
						.Descendants(XName.Get("extent", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing")).FirstOrDefault();
					// The extent's cx and cy are converted by EMU2Pixels into the link's height
					// and width.
					Int32 height = EMU2Pixels(Convert.ToInt64(elementExtent.Attribute("cy").Value));
					Int32 width = EMU2Pixels(Convert.ToInt64(elementExtent.Attribute("cx").Value));
					// The first entry of ChartsOfRange whose file path is not yet listed as an
					// attachment is used, so each chart is emitted only once per export.
					foreach (XmlPicture xmlPicture in ChartsOfRange)
					{
						Element element = new Element(N("link"),
							new XAttribute("cel", xmlPicture.FileName),
							new XAttribute("typ", "zalacznik"),
							new XAttribute("mime", "jpg"),
							new XAttribute("wysokosc", height),
							new XAttribute("szerokosc", width)
							);
						String path = Path.Combine(xmlDirectory, xmlPicture.FileName);
						if (!attachmentsFilesOfDocument.Contains(path))
						{
							attachmentsFilesOfDocument.Add(Path.Combine(xmlDirectory, xmlPicture.FileName));
							return (Object) element;
						}
						else
						{
							continue;
						}
					}
				}

				// FENDEVIO_659
				// - uwaga wstawiane pustego tekstu
				Element runElemOfTextAny = r.Descendants(GW("t")).FirstOrDefault();
				// runElemOfText is set only when the first w:t sits directly under a w:r; callers
				// use it for formatting and for the field filter.
				if(runElemOfTextAny.IsNotNull())
				{
					if (runElemOfTextAny.Parent.IsNotNull())
					{
						if (runElemOfTextAny.Parent.Name == GW("r"))
						{
							runElemOfText = runElemOfTextAny.Parent;
						}
					}
				}

				Element first = r.Descendants(GW("t")).FirstOrDefault();
				Element sym = r.Descendants(GW("sym")).FirstOrDefault();
				// A symbol wins over any text or picture in the run; each attribute is copied only
				// when the w:sym has it.
				if (sym != null)
				{
					String fontSym = sym.Attribute(GW("font")).IsNotNull()
						? sym.Attribute(GW("font")).Value
						: null;
					String charSym = sym.Attribute(GW("char")).IsNotNull()
						? sym.Attribute(GW("char")).Value
						: null;

					var symbolElement = new Element(N("symbol"));
					if (charSym.IsNotNull())
					{
						symbolElement.Add(new XAttribute("znak", charSym));
					}

					if (fontSym.IsNotNull())
					{
						symbolElement.Add(new XAttribute("czcionka", fontSym));
					}

					return symbolElement;
				}

				Element hyperlinkPart = r.DescendantsAndSelf(GW("hyperlink")).FirstOrDefault();
				// No text and no hyperlink: the element may be a picture, a field marker, a break,
				// a tab or a note reference.
				if (first == null && hyperlinkPart == null)
				{
					// obrazy
					Element drawing = r.Descendants(GW("drawing")).FirstOrDefault();
					if (drawing != null)
					{
						Element picture = drawing.Descendants(XName.Get("pic", "http://schemas.openxmlformats.org/drawingml/2006/picture")).FirstOrDefault();
						if (picture != null)
						{
							content = GetPictureElement(drawing, picture);
							return content;
						}
					}

					// VML pictures are read through their v:shape element.
					Element pict = r.Descendants(GW("pict")).FirstOrDefault();
					if (pict != null)
					{
						Element shape = pict.Descendants(XName.Get("shape", NAMESPACE_V)).FirstOrDefault();
						if (shape != null)
						{
							content = GetPictureElement(pict, shape);
							return content;
						}
					}

					Element refrence = r.Descendants(GW("fldChar")).FirstOrDefault();
					if (refrence != null)
					{
						//Gdy znaleziony znak pocztku giniczy to znaczy że jest to odwołanie danego typu.
						XAttribute at = refrence.Attribute(GW("fldCharType"));
						// begin gives 1 and end gives 2, while any other type, such as separate,
						// gives 0. Only a begin produces content, trying a note reference first
						// and then a hyperlink.
						noteRefrenceStartedEnded = at.Value == "begin" ? 1 : at.Value == "end" ? 2 : 0;
						if (noteRefrenceStartedEnded == 1)
						{
							//Sprawdza odwołanie dla danego typu (na podstawie rodzczcego elementu fldChar w którym znajduje się
							//znacznik fldCharType przyjmujcy war. begin lub end)
							content = GetNoteReference(xml, runsOfParagraph, r, document);

							if (content.IsNull())
							{
								content = GetHyperlink(xml, r, document);
							}
						}

						return content;
					}

					// A break is checked before tabs and note references; a page-type break gives
					// `podzial-strony`, any other break gives `nl`.
					Element br = r.Descendants(GW("br")).FirstOrDefault();
					Element footnoteReference = r.Descendants(GW("footnoteReference")).FirstOrDefault();
					Boolean isFootnote = true;
					if (footnoteReference == null)
					{
						footnoteReference = r.Descendants(GW("endnoteReference")).FirstOrDefault();
						isFootnote = false;
					}

					if (br != null)
					{
						if (br.Attribute(GW("type")) != null && br.Attribute(GW("type")).Value == "page")
							content = new Element(N("podzial-strony"));
						else
							content = new Element(N("nl"));
					}
					else if (r.Descendants(GW("tab")).FirstOrDefault() != null || r.Name == GW("tab"))
					{
						content = new Element(N("tab"));
					}
					else if (footnoteReference != null)
					{
						String bookmarkId = null;
						// A bookmarkStart right before the run supplies the bookmark-id attribute.
						if (r.PreviousNode is Element previousNode1 && previousNode1.Name == GW("bookmarkStart"))
							bookmarkId = previousNode1.Attribute(GW("name")).Value;
						//OPEN_011
						//Numeracja przypisów jest konieczna w przypadku, gdy tylko część przypisów podlega
						//ekastrakcji (np. w komórkach tabel)
						String id = GetIdentifier();


						// The counter picks the note at that 1-based position in the document's
						// collection; with footNoteNr at 3, the third Footnote is read.
						Int32 noteNr = isFootnote ? footNoteNr : endNoteNr;

						//Odwołanie ustawione w tekscie zaś z treści pobieram odwołanie
						Microsoft.Office.Interop.Word.Range noteRange = null;

						Int32 i = 1;
						if (isFootnote)
						{
							foreach (Footnote note in document.Footnotes)
							{
								if (i == noteNr)
								{
									noteRange = note.Range;
									break;
								}

								i += 1;
							}
						}
						else
						{
							foreach (Endnote note in document.Endnotes)
							{
								if (i == noteNr)
								{
									noteRange = note.Range;
									break;
								}

								i += 1;
							}
						}

						// The note's own equations replace the current ones while its text is
						// written and are restored afterwards, so equation numbering inside the
						// note and in the rest of the paragraph each match their own list.
						List<XmlEquation> equationsofRange = EquationsOfRange;
						EquationsOfRange = SaveEquations(noteRange);

						if (bookmarkId.IsNotNull())
						{
							content = new Element(N("przypis"),
								new XAttribute("nr", noteNr),
								new XAttribute("id", id),
								new XAttribute("bookmark-id", bookmarkId)
							);
						}
						else
						{
							content = new Element(N("przypis"),
								new XAttribute("nr", noteNr),
								new XAttribute("id", id)
							);
						}

						// The note body is written under the same id as the reference, and the
						// counter advances afterwards so the next reference takes the next note.
						WriteContentOfNote(xml, isFootnote, document, noteNr, id, sections);
						EquationsOfRange = equationsofRange;
						if (isFootnote)
							footNoteNr += 1;
						else
							endNoteNr += 1;
					}
				}
				else if (hyperlinkPart != null)
				{
					// Only hyperlinks with an r:id get content; the target comes from the matching
					// Relationship in the document package XML, which is parsed again for each
					// hyperlink.
					if (hyperlinkPart.Attribute(XName.Get("id", NAMESPACE_W_R)).IsNotNull())
					{
						String hyperlinkId = hyperlinkPart.Attribute(XName.Get("id", NAMESPACE_W_R)).Value;
						String adress = null;
						foreach (Element xElement in XElement.Parse(document.Content.WordOpenXML.Trim()).Descendants()
							.Where(x => x.Name == XName.Get("Relationship", NAMESPACE_W_RS)))
						{
							if (xElement.Attribute("Id") == null)
								continue;
							if (xElement.Attribute("Id").Value == hyperlinkId)
							{
								adress = xElement.Attribute("Target").Value;
								break;
							}
						}

						// Passing the hyperlink element as the paragraph keeps its runs, which the
						// filter would otherwise skip.
						Object[] paragraphContent = GetContentOfParagraph(xml, hyperlinkPart, document, sections);
						content =
							new Element(N("link"),
								new XAttribute("typ", "hiperlink"),
								adress.IsNotNull() ? new XAttribute("cel", adress) : null,
								paragraphContent
							);
					}
				}
				else
				{
					// Only the first w:t of the run is read, and empty text yields null content.
					string text = "";
					text = first.Value;
					if (!String.IsNullOrEmpty(text))
					{
						content = new XText(StripNonValidXMLCharacters(text));
					}
				}

				return content;
			}
			catch (Exception ex)
			{
				// Rethrows with the same message and the original exception as the inner one.
				throw new Exception(ex.Message, ex);
			}
		}
	}
}

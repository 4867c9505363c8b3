/*
 * Builds the attachment ("zalacznik") part of the XML export from the document tree of a Word
 * document. WriteAttachment creates an attachment element under a "zalaczniki" container, which
 * sits in the enclosing attachment or in the root. It then walks the node's child and that child's
 * following siblings, turning paragraphs into XML and recursing for nested attachments. Tables go
 * to CreateTable and embedded files to WriteBinaryAttachment. For island attachments, the Word
 * range is instead copied into a separate saved document, referenced by a "wyspa" element. Files
 * written to xmlDirectory are recorded in attachmentsFilesOfDocument, and CreateTable sets the
 * shared PicturesOfRange and EquationsOfRange before it builds rows.
 */
using Solmeren.Common;
using Solmeren.Extensions;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Linq;
using CommonShared;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Common;
using LegislatorWord.Configuration;
using System.Windows.Forms;

namespace LegislatorWord.Xml
{
	public static partial class XmlExportController
	{
		/// <summary>
		/// Returns the new attachment element, which is already added to its container;
		/// canceledByUser is only passed on to the recursive and node-writing calls.
		/// </summary>
		private static XElement WriteAttachment(XElement xmlRoot, ITreeElem<IDocumentElement> node, List<IWordSection> sections, ref bool canceledByUser)
		{
			try
			{
				XElement xAttachmentNumber = null;
				// The enclosing attachment is found by the parent node's paragraph number, so a
				// parent attachment must already be in the XML; when none matches, the attachment
				// goes under the root.
				if (node.Parent != null)
				{
					foreach (XElement i in FindElementsByParagraphNr(xmlRoot, node.Parent.ParagraphNumberInWord))
					{
						if (i.Name.LocalName == "zalacznik")
						{
							xAttachmentNumber = i;
							break;
						}
					}
				}

				// An island attachment keeps its body as a separate Word file, so it gets no
				// number, header, paper size or do-aktu element; when no properties are returned,
				// the attachment is treated as a normal one.
				bool isIslandFile = false;
				IAttachmentProperties propOfAt = GetPropertiesOfAttachment(node.Key.ParagraphTextInWord.ParagraphTextInWord);
				if (propOfAt != null)
				{
					isIslandFile = propOfAt.Island;
				}

				XElement attachment;
				XElement xAttachment = xAttachmentNumber ?? xmlRoot;
				// Sibling attachments share one container: it is created for the first attachment
				// and reused for the rest.
				XElement xmlAttachments = xAttachment.Element(G("zalaczniki"));
				if (xmlAttachments == null)
				{
					xmlAttachments = new XElement(N("zalaczniki"));
					xAttachment.Add(xmlAttachments);
				}

				attachment = new XElement(N("zalacznik"),
						new XAttribute("akapit_nr", node.ParagraphNumberInWord),
						new XAttribute("wyrownanie", GetAlignment(node.Key.ParagraphTextInWord.ParagraphTextInWord)));
				if (!isIslandFile)
				{
					attachment.Add(new XAttribute("nr", GetValue(node)));
					attachment.Add(new XAttribute("naglowek", "tak"));
					var pageSize = GetPageSize(node.Key.ParagraphTextInWord.ParagraphTextInWord);
					attachment.Add(new XAttribute("rozmiar-papieru",pageSize));
				}

				// doAktu stays null for islands, so WriteAttachment_CreateElem then builds
				// elements without appending them anywhere.
				XElement doAktu = null;
				if (!isIslandFile)
				{
					doAktu = new XElement(N("do-aktu"));

					XElement first = CreateParagraphElement(xmlRoot, node.Key.ParagraphTextInWord.ParagraphTextInWord, node.ParagraphNumberInWord, sections);
					doAktu.Add(first);
					// The tree node's id is used only when paragraph creation assigned none, and
					// formatting is added only in that case.
					if (first.Attribute("id").IsNull() && node.NodeId.IsNotNull())
					{
						first.Add(new XAttribute("id", node.NodeId.ToString()));
						AddFormatting(first, node);
					}

					attachment.Add(doAktu);
				}

				xmlAttachments.Add(attachment);

				if (node.Child != null)
				{
					// The first child followed by its next siblings, in tree order.
					var listOfElements = new List<ITreeElem<IDocumentElement>>(new List<ITreeElem<IDocumentElement>> {node.Child}.Concat(node.Child.GetNextElems()));
					// End position of the range last exported as an island file; a child that ends
					// at or before it is already inside that file and is skipped.
					int maxNextElemFileEnd = int.MinValue;

					foreach (ITreeElem<IDocumentElement> c in listOfElements)
					{
						// A nested attachment ends this loop, so children after it are not
						// processed here; its element is appended here only if the recursive call
						// left it without a parent.
						if (c.Key.StructureElem.Symbol == "zalacznik_zalacznika")
						{
							XElement att = WriteAttachment(xmlRoot, c, sections, ref canceledByUser);
							if (isIslandFile)
							{
								break;
							}

							if (att.Parent == null)
							{
								attachment.Add(att);
							}
							break;
						}

						if (c.StructureElementSymbol == "zalacznik_dataDokumentu")
						{
							var xml = WriteAttachment_CreateElem(xmlRoot, sections, doAktu, c);
							// The date text is replaced by a placeholder, and any child elements
							// are replaced with it.
							xml.Value = "z dnia [DATA]";

							WriteAttachment_WhenHasTable(node, sections, xAttachment, attachment, c);
						}
						else if (c.StructureElementSymbol == "zalacznik_typDokumentu")
						{
							var xml = WriteAttachment_CreateElem(xmlRoot, sections, doAktu, c);

							// With child elements, the first element whose text matches
							// (case-insensitively) gives the new value, e.g. "Załącznik nr 3"
							// yields before = "Załącznik " and "Załącznik [NR]"; when no element
							// matches, the value is left unchanged.
							if (xml.HasElements)
							{
								string ss = string.Empty;
								foreach (XElement el in xml.Elements())
								{
									string pattern = @"(?<before>[\w\s]+\s)(?<number>nr)(\s+)?";
									Match match = Regex.Match(el.Value, pattern, RegexOptions.IgnoreCase);
									if (match.Success)
									{
										ss = $"{match.Groups["before"].Value}[NR]";
										break;
									}
								}

								if (ss.IsNotNullOrEmpty())
								{
									xml.Value = ss;
								}
							}
							else
							{
								// Without child elements, the whole text is matched
								// case-sensitively and before need not end in a space: "Wzór nr 1"
								// becomes "Wzór [NR]".
								string pattern = @"(?<before>[\w\s]+)(?<number>nr)(\s+)?";
								Match match = Regex.Match(xml.Value, pattern);
								if (match.Success)
								{
									string val = $"{match.Groups["before"].Value}[NR]";
									if (val.IsNotNullOrEmpty())
									{
										xml.Value = val;
									}
								}
							}

							WriteAttachment_WhenHasTable(node, sections, xAttachment, attachment, c);
						}
						else if (c.Key.StructureElem.Symbol == "zalacznikBinarny")
						{
							WriteBinaryAttachment(xmlRoot, attachment, c, false, sections);
							break;
						}
						else if (isIslandFile == false)
						{
							// Title, content and metric elements are handed to CreateXMLOfNode,
							// which writes into doAktu; the loop then stops, so it writes no later
							// sibling.
							if (c.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik_tytul" ||
								c.Key.StructureElem.GetMainBaseElementSymbol() == "trescZalacznikowa" ||
								c.Key.StructureElem.GetMainBaseElementSymbol() == "trescMetrykowaZalacznika")
							{
								CreateXMLOfNode(xmlRoot, null, doAktu, c, sections, null, ref canceledByUser, true);
								break;
							}
							else
							{
								WriteAttachment_CreateElem(xmlRoot, sections, doAktu, c);

								WriteAttachment_WhenHasTable(node, sections, xAttachment, attachment, c);
							}
						}
						else
						{
							// Island branch: the exported range runs from the attachment node's
							// start to the end of this child's last sibling, or to the end of the
							// paragraph before the next nested or binary attachment.
							if (maxNextElemFileEnd < c.Key.ParagraphTextInWord.ParagraphTextInWord.End)
							{
								ITreeElem<IDocumentElement> n = null;
								
								foreach (var node2 in c.GetNextElems())
								{
									if (node2.Key.StructureElem.Symbol == "zalacznik_zalacznika" || node2.Key.StructureElem.Symbol == "zalacznikBinarny")
									{
										n = node2;
										break;
									}
								}

								int fileStart = node.Key.ParagraphTextInWord.ParagraphTextInWord.Start;
								maxNextElemFileEnd = c.GetLastNextElemOfNode().Key.ParagraphTextInWord.ParagraphTextInWord.End;

								if (n.IsNotNull())
								{
									maxNextElemFileEnd = n.Previous.Key.ParagraphTextInWord.ParagraphTextInWord.End;
								}

								Document docum = c.Key.ParagraphTextInWord.ParagraphTextInWord.Document;
								Range rangeToExport = docum.Range(fileStart, maxNextElemFileEnd);

								string at = node.GetAttachmentNr();
								string iter = at.Split('.').Last();
								string fileName = $"AttachmentDescData{at}.dat";
								object fullXmlFileName = Path.Combine(xmlDirectory, fileName);

								// A trailing page break, alone or followed by a paragraph mark, is
								// cut off so it is not copied into the island file.
								if (rangeToExport.Text.EndsWith("\f"))
								{
									rangeToExport = c.Key.ParagraphTextInWord.ParagraphTextInWord.Document.Range(fileStart, maxNextElemFileEnd - 1);
								}
								else if (rangeToExport.Text.EndsWith("\f\r"))
								{
									rangeToExport = c.Key.ParagraphTextInWord.ParagraphTextInWord.Document.Range(fileStart, maxNextElemFileEnd - 2);
								}

								// The range goes through the system clipboard, replacing its
								// content, into a new document; that document is saved once here
								// and then saved again and closed by SetFontAndPageSetup.
								rangeToExport.Copy();
								var newDocum = new Document();
								newDocum.Content.Paste();
                                // Hiding the window can fail; the failure is ignored and the
                                // export goes on.
                                try
                                {
                                    newDocum.ActiveWindow.Visible = false;
                                }
                                catch { }
								object missing = Type.Missing;
								// The file is written in Word's default document format even
								// though its name ends in .dat, and the wyspa element marks its
								// type as docx.
								object format = WdSaveFormat.wdFormatDocumentDefault;
								object readOnlyRecommended = false;
								newDocum.SaveAs2(ref fullXmlFileName, ref format, ref missing, ref missing,
									ref readOnlyRecommended, ref missing, ref missing, ref missing, ref missing,
									ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
									ref missing, ref missing);
								attachmentsFilesOfDocument.Add((string)fullXmlFileName);

								SetFontAndPageSetup(rangeToExport, newDocum, fullXmlFileName);

								// nr is the last dot-separated part of the attachment number, e.g.
								// "2.3" gives "3".
								XElement islandFile = new XElement(N("wyspa"),
										new XAttribute("typ", "docx"),
										new XAttribute("nr", iter),
										new XAttribute("nazwa", fileName),
								new XAttribute("id", GetIdentifier()));
								attachment.Add(islandFile);
							}
						}
					}
				}
				// When the attachment paragraph itself holds an embedded file, the element is
				// turned into a binary attachment after its children are written.
				if (EditorRange.BinaryFileInRange(node.Key.ParagraphTextInWord.ParagraphTextInWord))
				{
					WriteBinaryAttachment(xmlRoot, attachment, node, true, sections);
				}
				return attachment;
			}
			catch (Exception ex)
			{
				// Every failure is rewrapped with the paragraph number, so nested calls add one
				// prefix per level.
				throw new Exception("WriteAttachment: " + ex.Message + " nr: " + node.ParagraphNumberInWord.ToString(), ex);
			}
		}

		/// <summary>
		/// Looks for a table in the paragraph right after the child's first paragraph and, if one
		/// is found, builds it with CreateTable and appends it to the attachment; a missing next
		/// paragraph or any COM error during the check counts as no table.
		/// </summary>
		private static void WriteAttachment_WhenHasTable(ITreeElem<IDocumentElement> node, List<IWordSection> sections,
			XElement xml, XElement attachment,
			ITreeElem<IDocumentElement> c)
		{
			bool hasTable = false;
			try
			{
				var p = c.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First;
				object x = 1;
				hasTable = p.Next(ref x).Range.Tables.Count > 0;
			}
			catch
			{
			}


			if (hasTable)
			{
				var p1 = c.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First;
				object x = 1;
				var range = p1.Next(ref x).Range;
				// The table is looked up by the number of its first paragraph, the one after the child.
				// The returned array may contain nested arrays for tables that follow directly.
				object[] elements =
					CreateTable(range.Tables[1], c.ParagraphNumberInWord + 1, xml,
						node.Key.ParagraphTextInWord.ParagraphTextInWord.Document, sections);

				// Add flattens the returned array, nested arrays included, so each table becomes a
				// direct child of the attachment; CreateTable received the attachment's container
				// as its xmlRoot.
				attachment.Add(elements);
			}
		}

		/// <summary>
		/// Creates the XML for one child paragraph and appends it to mark when mark is given; the
		/// element is returned even when it is not appended, so callers can still rewrite its
		/// value.
		/// </summary>
		private static XElement WriteAttachment_CreateElem(XElement xmlRoot, List<IWordSection> sections, XElement mark,
			ITreeElem<IDocumentElement> c)
		{
			XElement xmlElement =
				CreateParagraphElement(xmlRoot, c.Key.ParagraphTextInWord.ParagraphTextInWord,
					c.ParagraphNumberInWord, sections);
			if (xmlElement.IsNotNull())
			{
				if (mark.IsNotNull()) mark.Add(xmlElement);

				if (xmlElement.Attribute("id").IsNull() && c.NodeId.IsNotNull())
				{
					xmlElement.Add(new XAttribute("id", c.NodeId.ToString()));
					AddFormatting(xmlElement, c);
				}
			}

			return xmlElement;
		}

		/// <summary>
		/// Runs the same steps as the overload below, without a file name, so the document is saved
		/// under the name it already has.
		/// </summary>
		private static void SetFontAndPageSetup(Range rangeToExport, Document doc)
		{
			SetFontAndPageSetup(rangeToExport, doc, null);
		}

		/// <summary>
		/// Copies styles and orientation from the source range's document into doc, saves it, and
		/// then closes it, also when saving fails; Close gets false for SaveChanges, so nothing
		/// after the save is kept.
		/// </summary>
		private static void SetFontAndPageSetup(Range rangeToExport, Document doc, object fullName)
		{
			object missing = Type.Missing;
			object readOnlyRecommended = false;
			try
			{
                try
                {
                    // Styles are copied only from a source document that exists on disk; failures
                    // while copying styles or orientation are ignored so that the save still
                    // happens.
                    if (File.Exists(rangeToExport.Document.FullName))
                    {
                        doc.CopyStylesFromTemplate(rangeToExport.Document.FullName);
                    }
                }
                catch { }

                try
                {
                    doc.Paragraphs.First.Range.PageSetup.Orientation = rangeToExport.PageSetup.Orientation;
                }
                catch { }

				// SaveAs2 is used only when doc has no file name yet and a name was given;
				// otherwise the document is saved where it is.
				if (doc.FullName.IsNullOrEmpty() && fullName.ToString().IsNotNullOrEmpty())
					doc.SaveAs2(ref fullName, ref missing, ref missing, ref missing, ref readOnlyRecommended, ref missing,
					ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
					ref missing, ref missing, ref missing, ref missing);
				else
					doc.Save();
			}
			catch (Exception e)
			{
				throw new Exception(e.Message, e);
			}
			finally
			{
				doc.Close(ref readOnlyRecommended, ref missing, ref missing);
			}
		}

		/// <summary>
		/// Opens an island file already on disk in the same Word instance, hidden and not added to
		/// recent files, then applies the same style, orientation, save and close steps.
		/// </summary>
		private static void SetFontAndPageSetup(Range rangeToExport, string islandFileName)
		{
			object missing = Type.Missing;
			object readOnlyRecommended = false;
			Documents docs = rangeToExport.Document.Application.Documents;
			Document document = docs.Open(islandFileName, missing, missing, readOnlyRecommended, missing, missing,
										  missing, missing, missing, missing, missing, readOnlyRecommended, missing, missing,
										  missing, missing);
			SetFontAndPageSetup(rangeToExport, document, islandFileName);
		}

		/// <summary>
		/// Turns an attachment element into "zalacznik_bin" in place, keeping its namespace;
		/// attachmentNode is true when the attachment paragraph itself holds the file and false
		/// when a binary child holds it.
		/// </summary>
		private static void WriteBinaryAttachment(XElement xmlRoot, XElement attachment, ITreeElem<IDocumentElement> c,
			bool attachmentNode, List<IWordSection> sections)
		{
			try
			{
				bool attachmentWithTitle = false,
					overrideWordAttachmentNumbering = false;
				
				// The title flag is set only for a binary child that comes right after a title
				// element; the header is "tak" for a child and "nie" for the attachment node,
				// overwriting the value set in WriteAttachment.
				attachmentWithTitle = !attachmentNode && c.Previous != null && c.Previous.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik_tytul";
				overrideWordAttachmentNumbering = !attachmentNode;
				XNamespace xnamespace = attachment.Name.Namespace;
				attachment.Name = XName.Get("zalacznik_bin", xnamespace.ToString());
				var attr = attachment.Attribute("naglowek");
				if (attr.IsNull())
				{
					attachment.Add(new XAttribute("naglowek", overrideWordAttachmentNumbering ? "tak" : "nie"));
				}
				else
				{
					attr.Value = overrideWordAttachmentNumbering ? "tak" : "nie";
				}

				attachment.Add(new XAttribute("tytul", attachmentWithTitle ? "tak" : "nie"));

				if (attachment.Attribute("id").IsNull() && c.NodeId.IsNotNull())
				{
					attachment.Add(new XAttribute("id", c.NodeId.ToString()));
				}

				SetAttributesOfBinaryFile(attachment, c.Key.ParagraphTextInWord.ParagraphTextInWord, c);

				// Following siblings that are not attachments become paragraph elements of the
				// binary attachment; any of them without an id gets the id of c, not its own.
				IEnumerable<ITreeElem<IDocumentElement>> ch = c.GetNextElems();
				foreach (var node in ch)
				{
					if (node.Key.StructureElem.Symbol != "zalacznik" && node.Key.StructureElem.Symbol != "zalacznik_zalacznika")
					{
						XElement xml =
							CreateParagraphElement(xmlRoot, node.Key.ParagraphTextInWord.ParagraphTextInWord,
								node.ParagraphNumberInWord, sections);
						attachment.Add(xml);

						if (xml.Attribute("id").IsNull() && c.NodeId.IsNotNull())
						{
							xml.Add(new XAttribute("id", c.NodeId.ToString()));

							AddFormatting(xml, c);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Rewrapped with the paragraph number; the caught exception is not passed on as
				// the inner exception.
				throw new Exception("WriteBinaryAttachment: " + ex.Message + " nr: " + c.ParagraphNumberInWord.ToString());
			}
		}

        /// <summary>
        /// Takes the file behind a binary attachment from a locked content control whose lowercased
        /// tag starts with "zal_bin"; the tag is split into at most three parts, so
        /// "zal_bin_plik_a.pdf" gives "plik_a.pdf", and with attachment number "2" the copy is
        /// named "Zalacznik2.pdf".
        /// </summary>
        private static void SetAttributesOfBinaryFile(XElement elem, Range rangeOfPar, ITreeElem<IDocumentElement> node)
		{
			string mainFileName = string.Empty, attachmentInternalFileName = string.Empty,
					attachmentFileName = $"Zalacznik{node.GetAttachmentNr()}", extension = string.Empty;

			// szukamy pliku wewnętrznego
			foreach (ContentControl item in rangeOfPar.ContentControls)
			{
				if (item.LockContents == true)
				{
					string tag = item.Tag?.ToLower();
					if (tag != null && tag.StartsWith("zal_bin"))
					{
						// The tag was lowercased, so the internal file name is lowercase too.
						attachmentInternalFileName = tag.Split(new[] { '_' }, 3)[2];
						mainFileName = GetInternalFile(rangeOfPar.Document, attachmentInternalFileName,
							xmlDirectory);
						// zmieniamy nazwę i rozszerzenie załącznika!
						extension = new FileInfo(mainFileName).Extension;
						attachmentFileName += extension;
						break;
					}
				}
			}

			// A matching control is required: without one, mainFileName stays empty and the copy
			// below throws; a file of the same name in xmlDirectory is overwritten.
			XAttribute xwyspy = new XAttribute("nazwa", attachmentFileName);

			// skopiowanie pliku z metryki do katalogu z plikiem z tablicą xml
			File.Copy(mainFileName, Path.Combine(xmlDirectory, attachmentFileName), true);
			attachmentsFilesOfDocument.Add(Path.Combine(xmlDirectory, attachmentFileName));

			elem.Add(xwyspy);
		}

		/// <summary>
		/// Converts a Word table to a "tabela-word" element and returns it in an array; when
		/// another table follows directly, the array also holds the recursive result for that
		/// table.
		/// </summary>
		private static object[] CreateTable(Table table, int wordParNr, XElement xmlRoot, Document document,
			List<IWordSection> sections)
		{
			try
			{
				string sd = null;
				// Table XML already captured for this paragraph number is used first; otherwise
				// the XML is read from the table's WordOpenXML and that range's pictures and
				// equations are saved, while the cached path reuses the document-wide collections.
				XElement properTable1 = GetTableXmlFromWord(wordParNr);

				XElement properTable = null;
				if (properTable1.IsNull())
				{
					string sb = table.Range.WordOpenXML;
					sd = sb;
					// The WordOpenXML package holds several parts; the table is the first w:tbl
					// under the first w:body.
					properTable = XElement.Parse(sb.Trim())
						.Descendants()
						.Where(x => x.Name == XName.Get("body", NAMESPACE_W))
						.FirstOrDefault()
						.Descendants(GW("tbl"))
						.FirstOrDefault();

					PicturesOfRange = SavePicturesOfRange(xmlDirectory, table.Range, sb,
														  "",
														  false, "", true);
					EquationsOfRange = SaveEquations(table.Range);
				}
				else
				{
					sd = properTable1.ToString();
					properTable = properTable1;

					PicturesOfRange = PicturesOfDocument;
					EquationsOfRange = EquationsOfDocument;
				}

				// Explicit tblBorders supply the border attributes; without them all four sides
				// default to "tak", and become "nie" only when Word also reports no line style on
				// all four sides.
				IEnumerable<XAttribute> borders = new List<XAttribute>();
				var tableBorders = properTable.Descendants(GW("tblBorders")).FirstOrDefault();
				bool isTableBordersNotNull = tableBorders.IsNotNull();

				if (tableBorders != null)
				{
					borders = GetBorders(tableBorders.Descendants(), true);
				}
				else
				{
					borders = new List<XAttribute>
					{
						new XAttribute("obramowanie-dolne", "tak"),
						new XAttribute("obramowanie-gorne", "tak"),
						new XAttribute("obramowanie-lewe", "tak"),
						new XAttribute("obramowanie-prawe", "tak")
					};
				}

				bool isTableBordersWithoutLine = table.Borders[WdBorderType.wdBorderTop].LineStyle == WdLineStyle.wdLineStyleNone &&
														table.Borders[WdBorderType.wdBorderBottom].LineStyle == WdLineStyle.wdLineStyleNone &&
														table.Borders[WdBorderType.wdBorderLeft].LineStyle == WdLineStyle.wdLineStyleNone &&
														table.Borders[WdBorderType.wdBorderRight].LineStyle == WdLineStyle.wdLineStyleNone;

				if (isTableBordersWithoutLine && tableBorders.IsNull())
				{
					borders = new List<XAttribute>
					{
						new XAttribute("obramowanie-dolne", "nie"),
						new XAttribute("obramowanie-gorne", "nie"),
						new XAttribute("obramowanie-lewe", "nie"),
						new XAttribute("obramowanie-prawe", "nie")
					};
				}

				// Each table gets a new Guid id, so ids differ between exports of the same
				// document.
				XElement xTable = new XElement(N("tabela-word"),
											new XAttribute("id", Guid.NewGuid().ToString()),
											new XAttribute("obramowanie", !isTableBordersWithoutLine ? "tak" : "nie"),
											new XAttribute("odleglosc-akapitu", 0),
											new XAttribute("szerokosc-krawedzi", 0));

				#region  kolumny

				XElement xTableGrid = properTable.Elements(GW("tblGrid")).FirstOrDefault();
				XElement xColumns = new XElement(N("kolumny-podzial"));
				xTable.Add(xColumns);

				// gridCol widths are in twentieths of a point, as OOXML defines them, and are
				// converted by GetSizeInPoints; child elements other than gridCol are ignored.
				foreach (var item in xTableGrid.Elements())
				{
					if (item.Name == GW("gridCol"))
					{
						var size = item.Attribute(GW("w")).Value;
						xColumns.Add(new XElement(N("kolumna-szerokosc"), GetSizeInPoints((float)Convert.ToDouble(size))));
					}
				}

				#endregion

				// With a table style, the style's default size is looked up in the XML held in sd,
				// with the first paragraph's size as fallback; without a style, the first
				// character's size is used; the string is passed to every row.
				string tableFontSize = "";
				var xTableStyle = properTable.Descendants(GW("tblStyle")).FirstOrDefault();
				if (xTableStyle != null)
				{
					string val = xTableStyle.Attribute(GW("val")).Value;
					tableFontSize = FindDefaultFontSize(XElement.Parse(sd), val, "table");
					if (tableFontSize == null)
					{
						tableFontSize = table.Range.Paragraphs.First.Range.Font.Size.ToString();
					}
				}
				else
				{
					tableFontSize = table.Range.Characters[1].Font.Size.ToString();
				}

				foreach (XElement tableRow in properTable.Elements(GW("tr")))
				{
					XElement xRow = GetRowElement(tableRow, borders, isTableBordersNotNull,
						xmlRoot, document, sections, tableFontSize);
					xTable.Add(xRow);
				}

				object[] se = null;
				// A table right after this table's last paragraph is converted too, with paragraph
				// number 0, so a chain of adjacent tables nests one array per table.
				if (table.Range.Paragraphs.Last.Next().Range.Tables.Count > 0)
				{
					se = CreateTable(table.Range.Paragraphs.Last.Next().Range.Tables[1], 0, xmlRoot,
						document, sections);
					return new object[] { xTable, se };
				}
				else
				{
					return new[] { xTable };
				}
			}
			catch (Exception ex)
				{
					// Rewrapped with the same message, keeping the caught exception as the inner
					// exception.
					throw new Exception(ex.Message, ex);
				}
			}
	}
}

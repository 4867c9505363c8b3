/*
 * Builds the XML export of a Word document from the document tree and from the document's own
 * WordOpenXML. SetWordXmlDocument parses the body into the shared xmlDocument, numbers its
 * top-level paragraphs and table rows, and saves the document's pictures, charts and equations
 * into static members. WriteNode uses GetParagraphElement when a node's structure element has no
 * XML config and GetNodeElement when it has one, then places the result relative to the previous
 * element, the parent or the root. WriteAttributes walks the group attributes and their XML
 * configs, writing values or paragraph content into matching elements and recursing into child
 * attributes. The remaining helpers find trailing page breaks, detect signature nodes and measure
 * note-reference ranges.
 */
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.Plugins.Core;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace LegislatorWord.Xml
{
	public static partial class XmlExportController
	{
		#region Metody tworzące xml dokumentu
		/// <summary>
		/// Metoda która tworzy xml dokumentu na podstawie pliku .docx
		/// </summary>
		/// <param name="tree">Drzewo w którym przechowywane są atrybuty dokumentu</param>
		private static void SetWordXmlDocument(ITreeElem<IDocumentElement> tree)
		{
			// Lets Windows Forms handle pending messages before the long parse and numbering that
			// follow.
			System.Windows.Forms.Application.DoEvents();
			// The flat OPC XML of the whole Word document that contains the root node's paragraph,
			// not just that paragraph.
			string wordXML = tree.Key.ParagraphTextInWord.ParagraphTextInWord.Document.WordOpenXML;
			// Keeps only the first w:body element and stores it in the shared static xmlDocument,
			// which later steps read.
			xmlDocument = XElement.Parse(wordXML.Trim()).Descendants().Where(x => x.Name == XName.Get("body", NAMESPACE_W)).FirstOrDefault();
			// Every paragraph and every table row in document order, including paragraphs nested
			// inside table cells.
			var pNodesList = xmlDocument.Descendants().Where(x => x.Name == GW("p") || x.Name == GW("tr"));
			var numberOfPInWord = xmlDocument.Descendants(GW("p")).Count();
			int i = 0;
			XElement previous = null;
			foreach (var pInXml in pNodesList)
			{
				// Any exception from the parent lookup is ignored and treated as "no enclosing
				// paragraph", so the element is still numbered.
				XElement parentP = null;
				try
				{
					parentP = pInXml.GetParent("p");
				}
				catch
				{ }
				// Only paragraphs and rows with no enclosing paragraph take part in the numbering.
				if (parentP.IsNull())
				{
					// Each paragraph and each row advances i by one. A paragraph inside the most
					// recently seen row gets i minus one. For example, p, tr, p-in-row, p-in-row,
					// p gives numbers 1, (row takes 2), 2, 3, 5.
					if (pInXml.Name == GW("p"))
					{
						i++;
						var number = i;
						if (previous != null)
						{
							if (previous.Descendants(GW("p")).Contains(pInXml))
							{
								number--;
							}
						}
						pInXml.Add(new XAttribute(PARAGRAPH_NR, number));
					}
					else
					{
						// Remembers the last row so that its cell paragraphs can be recognised on
						// later iterations.
						previous = pInXml;
						i++;
					}
				}
			}

			// Media are taken from the whole document content once numbering is done, and the
			// results are kept in static members for later export steps.
			var range = tree.Key.ParagraphTextInWord.ParagraphTextInWord.Document.Content;
			PicturesOfDocument = SavePicturesOfRange(xmlDirectory, range, wordXML, "", false, "", true);
			ChartsOfDocument = SaveCharts(range, xmlDirectory);
			EquationsOfDocument = SaveEquations(range);
		}

		/// <summary>
		/// Metoda ustawiająca progress bar konwersji
		/// </summary>
		/// <param name="text">Tekst</param>
		/// <param name="value">Wartość progressa</param>
		/// <param name="max">Progress maksymalny</param>
		private static void SetProgress(string text, int value, int max)
		{
			// Failures of the wait form are swallowed, so progress reporting can never abort the
			// export.
			try
			{
				WaitForm.Show(text);
				// A positive value reports value out of max; zero or a negative value uses the
				// one-argument overload with max alone.
				if (value > 0)
					WaitForm.SetProgress(value, max);
				else
					WaitForm.SetProgress(max);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Returns a podzial-strony element found at the end of the generated XML, or null when
		/// none is found.
		/// </summary>
		private static XElement GetPageBreak(XElement lastLeafOfXml)
		{
			if (lastLeafOfXml == null)
				return null;

			if (lastLeafOfXml.Name == G("akapit"))
			{
				// An akapit with no text and no children is skipped by recursing into its previous
				// sibling, so a run of empty paragraphs is passed over. An akapit that holds only
				// a page-break element has elements, so it falls through to the check on its last
				// child.
				if (lastLeafOfXml.Value.IsNullOrEmpty() && !lastLeafOfXml.HasElements)
				{
					return GetPageBreak(lastLeafOfXml.ElementsBeforeSelf().LastOrDefault());
				}
				else
				{
					// A non-empty akapit yields a break only when its last child element is the
					// break itself.
					var elemInAkapit = lastLeafOfXml.Elements().LastOrDefault();
					if (elemInAkapit != null && elemInAkapit.Name == G("podzial-strony"))
					{
						return elemInAkapit;
					}
				}
			}
			else if (lastLeafOfXml.Name == G("podzial-strony"))
			{
				return lastLeafOfXml;
			}
			else
			{
				// For any other element the deepest last descendant is checked; any exception
				// during this check is ignored and null is returned.
				try
				{
					var lastLeafOfPrevious = GetLastLeaf(lastLeafOfXml);
					if (lastLeafOfPrevious.IsNotNull() && lastLeafOfPrevious.Name == G("podzial-strony"))
					{
						return lastLeafOfPrevious;
					}
				}
				catch { }
			}
			return null;
		}
		/// <summary>
		/// Follows the last child at each level until it reaches an element without children; an
		/// element with no children is returned as is.
		/// </summary>
		private static XElement GetLastLeaf(XElement xEl)
		{
			if (xEl.HasElements)
				return GetLastLeaf(xEl.Elements().Last());
			else
				return xEl;
		}
		/// <summary>
		/// The table's signature flag is checked first; otherwise the node is a signature when any
		/// attribute symbol contains "podpis".
		/// </summary>
		private static bool IsSignatureNode(ITreeElem<IDocumentElement> node)
		{
			if (node.Key.Table.IsNotNull() && node.Key.Table.SignatureTable)
				return true;

			foreach (var attr in node.Key.Attributes)
			{
				if (attr.Attribute.Symbol.Contains("podpis"))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Metoda tworząca xml od elementu w dokumencie
		/// </summary>
		/// <param name="xml">Obecny xml którego elementy się pomijają</param>
		/// <param name="parent">Element nadrzędny aktualnego xml'a</param>
		/// <param name="previous">Poprzedni element elementu</param>
		/// <param name="node">Klasa przechowywująca informacje o danym elemencie</param>
		private static XElement CreateXMLOfNext(XElement xml, XElement parent, XElement previous, ITreeElem<IDocumentElement> node, List<IWordSection> sections, List<IDocGroupAttribute> attributes, ref bool canceledByUser)
		{
			// Passes every argument through to CreateXMLOfNode and supplies false as its last
			// argument.
			return CreateXMLOfNode(xml, parent, previous, node, sections, attributes, ref canceledByUser, false);
		}

		/// <summary>
		/// Configs with an element name but no parent name fill the first matching element in xml
		/// or in xml itself, either as an XML attribute or as paragraph content. Configs with a
		/// parent name create a new child element under the first matching parent. Child attributes
		/// are written recursively into that new element. Finally mark always ends up with numer
		/// and data attributes.
		/// </summary>
		private static void WriteAttributes(XElement xml, List<IDocGroupAttribute> attributes,
			List<IWordSection> sections,
			ITreeElem<IDocumentElement> Tree,
			XElement mark
			)
		{
			try
			{
				foreach (var attr in attributes)
				{
					// attrElement holds the element created last for the current attribute. first
					// starts true for each attribute and only the podpis branch sets it to false.
					XElement attrElement = null;
					bool first = true;
					foreach (var conf in attr.XmlConfigs)
					{
						if (!string.IsNullOrEmpty(conf.ElementName) && string.IsNullOrEmpty(conf.ParentName))
						{
							var el2 = xml.DescendantsAndSelf(G(conf.ElementName)).FirstOrDefault();
							if (el2 != null)
							{
								if (!string.IsNullOrWhiteSpace(conf.AttributeName))
								{
									var v = GetValueOfAttribute(attr);
									// A numer equal to the attribute's empty-text description, or
									// made up only of '…' and '.' characters (for example "……"),
									// is written as an empty string.
									if (conf.AttributeName == "numer" && v.IsNotNull())
									{
										if (v.ToString() == attr.EmptyTextDescription || v.ToString().ContainsOnly('…', '.'))
											v = string.Empty;
									}
									// The value is replaced by the genitive form when the lookup
									// returns one; the nominative form goes into a separate
									// organ-wydajacy-m attribute.
									if (conf.AttributeName == "organ-wydajacy")
									{
										string nameNominative = string.Empty;
										string nameGenetive = string.Empty;
										GetLegislativeBodyFromLegislatorConfig(v, ref nameNominative, ref nameGenetive);
										if (nameGenetive.IsNotNullOrEmpty())
											v = nameGenetive;
										if (nameNominative.IsNotNullOrEmpty())
											el2.Add(new XAttribute("organ-wydajacy-m", nameNominative));
									}
									// An existing attribute is overwritten, so when several
									// configs write the same attribute the last one wins.
									if (el2.Attribute(conf.AttributeName).IsNull())
										el2.Add(new XAttribute(conf.AttributeName, v));
									else
										el2.Attribute(conf.AttributeName).SetValue(v);
								}
								else
								{
									// With no attribute name, the attribute's paragraphs are
									// appended as content, followed by the config's default
									// attributes.
									WriteAttributeParagraphs(xml, attr, el2, conf, sections);
									el2.Add(GetXAttributes(conf.DefaultAttributes, null));
								}
							}
						}
						else if (!string.IsNullOrEmpty(conf.ParentName))
						{
							bool writeAttribute = true;
							if (conf.ElementName == "podpis")
							{
								// Looks up the tree element of the attribute's first paragraph. If
								// there is none, the element is still created but left empty. If
								// there is one with a parent, first becomes false, so this config
								// and any later config of the attribute create nothing and do not
								// recurse.
								var sign = Tree.GetTreeElemOfParagraph(attr.Paragraphs[0].NrOnTree) ;
								if (sign is null)
                                {
									first = true;
									writeAttribute = false;
								}
								else if (sign is not null && (sign.Parent is not null))
								{
									first = false;
								}
							}
							else if (conf.ElementName == "strona-porozumienia")
							{
								if (mark.Element(N("strony-porozumienia")).IsNull())
								{
									// The group is added to mark, not to xml. The check above
									// looks only at direct children of mark.
									mark.Add(new XElement(N(localName: "strony-porozumienia")));
								}
							}

							if (first)
							{
								// Only the first matching parent receives the element; when none
								// matches nothing is added and attrElement keeps its earlier
								// value.
								var el2 = xml.DescendantsAndSelf(G(conf.ParentName)).FirstOrDefault();
								if (el2 != null)
								{
									attrElement = new XElement(N(conf.ElementName));
									if (writeAttribute)
									{
										WriteAttributeParagraphs(xml, attr, attrElement, conf, sections);
									}
									attrElement.Add(GetXAttributes(conf.DefaultAttributes, null));
									if (conf.ElementName == "organ-wydajacy")
									{
										string nameNominative = string.Empty;
										string nameGenetive = string.Empty;
										// Here the looked-up value is the element's text. Setting
										// Value replaces the whole content with the genitive form,
										// and the nominative form goes into w-mianowniku.
										GetLegislativeBodyFromLegislatorConfig(attrElement.Value, ref nameNominative, ref nameGenetive);
										if (nameGenetive.IsNotNullOrEmpty())
											attrElement.Value = nameGenetive;
										if (nameNominative.IsNotNullOrEmpty())
											attrElement.Add(new XAttribute("w-mianowniku", nameNominative));
									}
									el2.Add(attrElement);
								}
							}
						}
						if (first)
						{
							// Child attributes search only inside attrElement, not the whole xml.
							if (attr.Childs.Count > 0 && attrElement != null)
							{
								WriteAttributes(attrElement, attr.Childs, sections, Tree, mark);
							}
						}
					}
				}
				// Ensures numer and data exist on mark, set to empty strings when no config wrote
				// them.
				if (mark.IsNotNull())
				{
					if (mark.Attribute("numer").IsNull())
					{
						mark.Add(new XAttribute("numer", string.Empty));
					}
					if (mark.Attribute("data").IsNull())
					{
						mark.Add(new XAttribute("data", string.Empty));
					}
				}
			}
			catch (System.Exception ex)
			{
				// Rethrows with the same message and keeps the original exception as the inner
				// exception.
				throw new System.Exception(ex.Message, ex);
			}
		}
		/// <summary>
		/// Metoda która zwraca nazwę organu wydającego w mianowniku i dopełniaczu
		/// </summary>
		private static void GetLegislativeBodyFromLegislatorConfig(object attributeValue, ref string nameNominative, ref string nameGenetive)
		{
			// When no delegate is set the ref outputs are left as the caller passed them; a null
			// value is passed on as an empty string.
			if (LegislativeBodyFromLegislatorConfig.IsNotNull())
			{
				nameNominative = string.Empty;
				nameGenetive = string.Empty;
				var v = attributeValue.IsNotNull() ? attributeValue.ToString() : string.Empty;
				LegislativeBodyFromLegislatorConfig.Invoke(v, ref nameNominative, ref nameGenetive);
			}
		}

		/// <summary>
		/// Writes each of the attribute's paragraphs into element, either as direct content for the
		/// first paragraph or as separate paragraph elements.
		/// </summary>
		private static void WriteAttributeParagraphs(XElement xml, IDocGroupAttribute attr, XElement element, IXmlConfig xmlConf, List<IWordSection> sections)
		{
			try
			{
				List<IWordParagraph> paragraphs = attr.Paragraphs;
				if (paragraphs != null)
				{
					bool first = true;
					// i is 1-based so that i == count marks the last paragraph.
					int i = 1;
					int count = paragraphs.Count;
					foreach (var par in paragraphs)
					{
						Range range = par.TextFromWord.ParagraphTextInWord;
						// Ranges are trimmed to the attribute's own span. For an attribute at
						// 120–180 over paragraphs 100–150 and 150–200, the result is 120–150 and
						// 150–180. A single paragraph 100–200 becomes 120–180 through the first
						// branch and then the end cut.
						if (xmlConf.SaveOnlyAttributeValue)
						{
							if (first)
							{
								// Duplicate gives a separate Range object, so SetRange does not
								// move the paragraph's stored range.
								range = par.TextFromWord.ParagraphTextInWord.Duplicate;
								range.SetRange(attr.Range.Start, par.TextFromWord.ParagraphTextInWord.End);
							}
							else if (i == count)
							{
								range = par.TextFromWord.ParagraphTextInWord.Duplicate;
								range.SetRange(par.TextFromWord.ParagraphTextInWord.Start, attr.Range.End);
							}
							if (attr.Range.End < par.TextFromWord.ParagraphTextInWord.End)
							{
								range.SetRange(range.Start, attr.Range.End);
							}
						}
						// The first paragraph can be stored as text directly inside element, with
						// its akapit_nr and wyrownanie attributes added to element itself.
						if (first && xmlConf.SaveFirstParagraphAsText)
						{

							element.Add(GetContent(xml, xmlConf.ValueType, range, sections, paragraphNrInWord: par.NrInWord, null),
								new XAttribute("akapit_nr", par.NrInWord),
							  new XAttribute("wyrownanie", GetAlignment(range)));
						}
						else
						{
							var p = CreateParagraphElement(xml, range, par.NrInWord, sections);
							// The node id is added only when the paragraph has a node with an id
							// and the created element has no id yet.
							if (par.Node.IsNotNull() && p.Attribute("id").IsNull() && par.Node.NodeId.IsNotNull())
							{
								p.Add(new XAttribute("id", par.Node.NodeId.ToString()));
							}
							element.Add(p);
						}
						first = false;
						i++;
					}

				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns false when the node has an attribute whose symbol is in the structure element's
		/// exclusion list. For a symbol containing "podpis" it instead returns true only when the
		/// node has a parent. The whole check is skipped when CreatingENadzorDocument is set, and
		/// the first listed symbol that matches decides the result.
		/// </summary>
		private static bool CreateXmlElement(ITreeElem<IDocumentElement> node)
		{
			try
			{
				if (!CreatingENadzorDocument && node.Key.Attributes.Count > 0 && node.Key.StructureElem.NotCreateXMLElementIfHasAttributesOfSymbols.Count > 0)
				{
					foreach (var attrSymbol in node.Key.StructureElem.NotCreateXMLElementIfHasAttributesOfSymbols)
					{
						foreach (var attr in node.Key.Attributes)
						{
							if (attr.Attribute.Symbol == attrSymbol)
							{
								if (attr.Attribute.Symbol.Contains("podpis"))
								{
									if (node.Parent.IsNotNull())
										return true;
									else
										return false;
								}
								else
									return false;
							}
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				throw new System.Exception(ex.Message, ex);
			}
		}
		/// <summary>
		/// Metoda która zwraca wynik wywołania metody 'GetNodeElement' lub 'GetParagraphElement'
		/// </summary>
		private static XElement WriteNode(XElement xml, XElement parent, XElement previous, ITreeElem<IDocumentElement> node, List<IWordSection> sections,
			out bool childOfNodeSavedAsNodeText)
		{
			try
			{
				var xmlConf = node.Key.StructureElem.GetXmlConfig();
				var rootElement = false;
				childOfNodeSavedAsNodeText = false;
				XElement el = null;
				// With no config the node is written as a plain paragraph, and any failure leaves
				// el null so nothing is placed.
				if (xmlConf.Count == 0)
				{
					try
					{
						el = GetParagraphElement(xml, node, sections);
					}
					catch
					{
					}
				}
				else
				{
					el = GetNodeElement(xml, node, xmlConf, sections, out rootElement,
						out childOfNodeSavedAsNodeText);
				}
				bool nodeIsAttr = true;
				if (el.IsNotNull())
				{
					if (el.Name == N("uzasadnienie"))
					{
						// For these document types, and always for do-wiadomosci, the element is
						// never added at the root.
						if (DocTypeName.Contains("rozstrzygni") || DocTypeName.Contains("decyzja") || DocTypeName.Contains("wyrok"))
						{
							rootElement = false;
							el.Add(new XAttribute("w-dokumencie", "tak"));
						}
					}
					if (el.Name == N("do-wiadomosci"))
					{
						rootElement = false;
					}
					if (nodeIsAttr)
					{
						if (rootElement)
						{
							xml.Add(el);
						}
						else
						{
							var addToQuote = el;
							// A non-blank special start character wraps the element in cytowanie.
							// The unwrapped element is still what is returned.
							if (!string.IsNullOrWhiteSpace(node.Key.SpecialStartChar))
							{
								var elQuote = new XElement(N("cytowanie"));
								elQuote.Add(el);
								addToQuote = elQuote;
							}
							if (previous.IsNotNull() && previous.Parent.IsNotNull())
							{
								bool defaultAddToContent = true;
								if (el.Name == N("do-wiadomosci"))
								{
									// do-wiadomosci goes after the previous element's parent when
									// that parent itself has a parent.
									if (previous.Parent.Parent.IsNotNull())
									{
										previous.Parent.AddAfterSelf(addToQuote);
										defaultAddToContent = false;
									}
								}
								if (defaultAddToContent)
								{
									previous.AddAfterSelf(addToQuote);
								}
							}
							else if (parent.IsNotNull())
							{
								// Under an akapit parent the element becomes the paragraph's next
								// sibling rather than its child. With neither a previous element
								// nor a parent, the element is returned without being attached.
								if (parent.Name.LocalName != "akapit")
									parent.Add(addToQuote);
								else
									parent.AddAfterSelf(addToQuote);
							}
						}
					}
				}
				return el;
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(ex.Message, ex);
			}
		}

		private static XElement GetNodeElement(XElement xml, ITreeElem<IDocumentElement> node, List<IXmlConfig> xmlConf, List<IWordSection> sections,
			out bool rootElement, out bool childOfNodeSavedAsNodeText)
		{
			try
			{
				XElement el = null;
				rootElement = false;
				childOfNodeSavedAsNodeText = false;
				if (CreateXmlElement(node))
				{
					// Every config with a name builds a new el, so the element from the last such
					// config is returned. rootElement is true when any config is marked as root.
					foreach (var conf in xmlConf)
					{
						if (conf.RootElement)
							rootElement = true;
						if (!string.IsNullOrEmpty(conf.ElementName))
						{
							el = new XElement(N(conf.ElementName));

							el.Add(GetXAttributes(conf.DefaultAttributes, node.Key));
							el.Add(new XAttribute("akapit_nr", node.ParagraphNumberInWord),
							  new XAttribute("wyrownanie", GetAlignment(node.Key.ParagraphTextInWord.ParagraphTextInWord)));
							// Non-blank node text is written by a recursive call with only the
							// nested config. Otherwise, when the paragraph has notes, the content
							// spanning its note references is added.
							if (conf.TextOfStructureElem_XmlConfig is not null)
							{
								bool docHasNotesRange = false;
								if (node.Key.ParagraphTextInWord.ParagraphTextInWord is not null)
								{
									docHasNotesRange = node.Key.ParagraphTextInWord.ParagraphTextInWord.Footnotes.Count > 0 ||
										node.Key.ParagraphTextInWord.ParagraphTextInWord.Endnotes.Count > 0;
								}
								if (node.Key.Text is not null && !string.IsNullOrWhiteSpace(node.Key.Text.Text))
								{
									el.Add(GetNodeElement(xml, node, new List<IXmlConfig>(new[] { conf.TextOfStructureElem_XmlConfig }),
										sections, out _, out _));
								}
								else if(docHasNotesRange)
								{
									// The locals are passed in swapped order relative to the
									// parameter names. endrangeOfNote starts at the paragraph end
									// and is lowered to the smallest reference start, while
									// startRangeOfNote starts at 0 and is raised to the largest
									// reference end. References at 120–121 and 300–301 therefore
									// give Range(120, 301).
									int startRangeOfNote = 0;
									int endrangeOfNote = node.Key.ParagraphTextInWord.ParagraphTextInWord.End;
									GetStartAndEndrangeOfNotes(node.Key.ParagraphTextInWord.ParagraphTextInWord.Footnotes, ref endrangeOfNote, ref startRangeOfNote, true);
									GetStartAndEndrangeOfNotes(node.Key.ParagraphTextInWord.ParagraphTextInWord.Endnotes, ref endrangeOfNote, ref startRangeOfNote, false);
									var content = GetContentOfRange(xml, node.Key.ParagraphTextInWord.ParagraphTextInWord.Document.Range(endrangeOfNote, startRangeOfNote), sections, node.ParagraphNumberInWord, null);
									el.Add(content);
								}
							}
							else if (conf.ValueType == XmlConfig.ValueTypes.firstChildFormattedText)
							{
								// A first child with no config of its own is written as this
								// element's text, its alignment is set to wyjustowane, and the
								// caller is told the child is already saved.
								if (node.Child is not null && node.Child.Key.StructureElem.GetXmlConfig().Count == 0)
								{
									el.Add(GetContent(xml, XmlConfig.ValueTypes.text,
										node.Child.Key.GetRangeOfText(), sections, node.ParagraphNumberInWord, null));
									childOfNodeSavedAsNodeText = true;
									el.Attribute("wyrownanie").Value = "wyjustowane";
									bool existTable = false;
									try
									{
										// Checks whether the paragraph after the child's first
										// paragraph contains a table; any exception leaves
										// existTable false.
										existTable = node.Child.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First
											.Next(1).Range.Tables.Count > 0;
									}
									catch (System.Exception)
									{
									}
									if (existTable)
									{
										var table = CreateTable(node.Child.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First
											.Next(1).Range.Tables[1], node.Child.ParagraphNumberInWord + 1, xml, node.Key.ParagraphTextInWord.ParagraphTextInWord.Document, sections);
										// A signature table goes into the first podpisy element of
										// xml, which is marked w-tabeli="tak"; any other table
										// goes into el.
										if (!node.Child.Key.Table.SignatureTable)
										{
											el.Add(table);
										}
										else
										{
											var signatures = xml.Descendants(N("podpisy")).FirstOrDefault();
											signatures.Add(table);
											signatures.SetAttributeValue("w-tabeli", "tak");
										}
									}
								}
							}
							else
								el.Add(GetContent(xml, conf.ValueType,
									node.Key.GetRangeOfText(), sections, node.ParagraphNumberInWord, null));
						}
						else
						{
							// A config without an element name returns a paragraph element at
							// once, and the remaining configs are not processed.
							return GetParagraphElement(xml, node, sections);
						}
					}
				}
				else
				{
					// When no element is to be created, only the node's formatting is added to xml
					// and null is returned.
					AddFormattingOfNode(xml, node);
				}
				return el;
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(ex.Message, ex);
			}
		}

		/// <summary>
		/// Metoda wyznaczająca zakres odwołań do przypisów
		/// </summary>
		private static void GetStartAndEndrangeOfNotes(object notes, ref int startRangeOfNote, ref int endrangeOfNote, bool footnotes)
        {
			// notes is cast to Footnotes or Endnotes according to the flag. startRangeOfNote is
			// lowered to the earliest reference start and endrangeOfNote is raised to the latest
			// reference end.
			if (footnotes)
			{
				foreach (Footnote footnote in (Footnotes)notes)
                {
					int end = footnote.Reference.End;
					int start = footnote.Reference.Start;

					if (start < startRangeOfNote)
						startRangeOfNote = start;

					if (end > endrangeOfNote)
						endrangeOfNote = end;
				}
			}
            else
            {
				foreach (Endnote Endnote in (Endnotes)notes)
				{
					int end = Endnote.Reference.End;
					int start = Endnote.Reference.Start;

					if (start < startRangeOfNote)
						startRangeOfNote = start;

					if (end > endrangeOfNote)
						endrangeOfNote = end;
				}
			}
		}
		#endregion
	}
}

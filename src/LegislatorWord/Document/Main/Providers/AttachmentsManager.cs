/*
 * Builds and reads the attachment ("zalacznik") parts of a legal document tree in Word. It numbers
 * new attachments, prepares their heading data and collects the user's choices through modal
 * dialogs. It parses attachment headings to find the document number and date, and stores
 * attachment properties in content-control tags and reads them back. Tree walks use GetNextElems
 * of a node or of a node's first child, and symbol strings pick the elements of interest.
 * GetParentsOfNewAttachment supplies the tree of parent choices both to the dialogs and to
 * GetParentsOfAttachment.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Document.UserControlsAndForms.Forms;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Range = Microsoft.Office.Interop.Word.Range;

namespace LegislatorWord.Document.Main.Providers
{
	public class AttachmentsManager: IAttachmentsManager
	{
		#region Metody publiczne
		/// <summary>
		/// Reports whether any element following the given node is a "zalaczniki" element; any
		/// exception thrown while walking the tree is swallowed and gives false.
		/// </summary>
		public Boolean HasAttachments(ITreeElem<IDocumentElement> tree)
		{
			try
			{
				List<ITreeElem<IDocumentElement>> nextElems = tree.GetNextElems();
				foreach (ITreeElem<IDocumentElement> doc in nextElems)
				{
					if (doc.Key.StructureElem.Symbol == "zalaczniki")
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// With a null documentGroup an empty TreeView is returned; otherwise
		/// GetTreeOfElemsOfSymbols fills it from the group's renumbering symbols, and a "DOKUMENT
		/// GŁÓWNY" node is then inserted at index 0 so the main document is the first top-level
		/// choice.
		/// </summary>
		public TreeView GetParentsOfNewAttachment(ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, ITreeElem<IDocumentElement> parentsOfNode)
		{
			TreeView availableTree = new TreeView();

			if (documentGroup != null)
			{
				TreeNode foundNode = null;
				tree.GetTreeOfElemsOfSymbols(documentGroup.RenumberingGroupsStructureElemsSymbols, tree, ref availableTree, ref foundNode, parentsOfNode, false);
				TreeNode mainDocumentNode = new TreeNode("DOKUMENT GŁÓWNY");
				availableTree.Nodes.Insert(0, mainDocumentNode);
			}

			return availableTree; 
		}

		/// <summary>
		/// Gathers defaults for a new attachment, shows a modal dialog and returns its attachment
		/// text, passing the other choices back through the out parameters; binary selects the file
		/// dialog, the only one that sets withHeader.
		/// </summary>
		public String AddAttachment(ITreeElem<IDocumentElement> parent, List<IDocGroupAttribute> attribs, out String title, out Boolean breakBefore, Boolean binary, out Boolean withHeader,
			out String filePath, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, DocumentType documentType, Boolean imageAttachment)
		{

			String numberOfNewAttachment = "";
			String docTypeText = "";
			String logicalBodyAttribute = "";
			String whenSignedAttribute = "";
			// Numbering starts at 1 and adds one for each following "zalacznik" element, so with
			// two existing attachments the proposed number is "3".
			int nrOfAttachment = 1;
			filePath = "";
			withHeader = false;

			title = "";
			breakBefore = false;

			foreach (ITreeElem<IDocumentElement> doc in tree.GetNextElems())
			{
				if (doc.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik")
				{
					nrOfAttachment += 1;
				}
			}

			docTypeText = GetGenDocumentTypeName(documentType);
			// Kept without the " nr ..." suffix added below; only the binary dialog receives it.
			String originalDocTypeText = docTypeText;

			foreach (var attribute in attribs)
			{
				// Attributes still showing their placeholder text are skipped; a number "12" turns
				// "uchwały" into "uchwały nr 12".
				if (attribute.ValueInDocument.Trim() != attribute.EmptyTextDescription)
				{
					if (attribute.Symbol == "nr_dokumentu")
					{
						docTypeText = docTypeText + " nr " + attribute.ValueInDocument;
					}
					if (attribute.Symbol == "organ_wydajacy")
					{
						logicalBodyAttribute = attribute.ValueInDocument;
					}
					if (attribute.Symbol == "data_dokumentu")
					{
						whenSignedAttribute = attribute.ValueInDocument;
					}
				}
			}

			numberOfNewAttachment = nrOfAttachment.ToString();

			// Recases the issuing body word by word: each word is lowercased and, if longer than
			// one letter, capitalized, so "RADY MIASTA" becomes "Rady Miasta"; one-letter words
			// stay lowercase.
			if (logicalBodyAttribute.Length > 0)
			{
				var words = logicalBodyAttribute.Split(' ');
				var newText = "";
				foreach (var word in words)
				{
					Boolean changeFirstLetter = true;

					// "PKP" and "S.A." are appended as written, always preceded by a space, even
					// when first.
					if ((word == "PKP") || (word == "S.A."))
					{
						changeFirstLetter = false;
					}
					if (changeFirstLetter == true)
					{
						var wordText = word.ToLower();
						if (wordText.Length > 1)
						{
							wordText = wordText.Substring(0, 1).ToUpper() + wordText.Remove(0, 1);
						}
						wordText = String.IsNullOrEmpty(newText) ? wordText : " " + wordText;
						newText = newText + wordText;
					}
					else
					{
						newText = newText + " " + word;
					}
				}
				logicalBodyAttribute = newText;
			}
			else
			{
				// An empty body reaches the dialog as null rather than an empty string.
				logicalBodyAttribute = null;
			}


			if (!binary)
			{
				var frmNewAtt = new frmNewAttachment(numberOfNewAttachment, docTypeText, logicalBodyAttribute,
					whenSignedAttribute, GetParentsOfNewAttachment(tree, documentGroup, parent), HasAttachments(tree), imageAttachment);
				frmNewAtt.Parent = parent;
				frmNewAtt.ShowDialog();
				// ShowDialog blocks until the form closes, so these reads get the user's final
				// input; the title is uppercased.
				title = frmNewAtt.Title.ToUpper();
				breakBefore = frmNewAtt.AttachmentBreak;
				// For a non-binary attachment the file path is the dialog's image path and
				// withHeader stays false.
				filePath = frmNewAtt.ImagePath;
				return frmNewAtt.AttachmentText;
			}
			else
			{
				var frmNewBinaryAtt = new frmNewBinaryAttachment(numberOfNewAttachment, docTypeText, logicalBodyAttribute,
				whenSignedAttribute, GetParentsOfNewAttachment(tree, documentGroup, parent), HasAttachments(tree), originalDocTypeText);
				frmNewBinaryAtt.Parent = parent;
				frmNewBinaryAtt.ShowDialog();
				title = frmNewBinaryAtt.Title.ToUpper();
				breakBefore = frmNewBinaryAtt.AttachmentBreak;
				withHeader = frmNewBinaryAtt.WithHeader;
				filePath = frmNewBinaryAtt.FilePath;
				return frmNewBinaryAtt.AttachmentText;
			}
		}

		/// <summary>
		/// Maps a document type symbol to its genitive form, e.g. ustawa to "ustawy"; null or an
		/// unknown symbol gives an empty string.
		/// </summary>
		public String GetGenDocumentTypeName(DocumentType docType)
		{
			if (docType==null)
				return "";
			if (docType.Symbol == TestUtils.ustawaSmb)
			{
				return "ustawy";
			}
			else if (docType.Symbol == TestUtils.uchwalaSmb)
			{
				return "uchwały";
			}
			else if (docType.Symbol == TestUtils.rozstrzygniecieSmb)
			{
				return "rozstrzygnięcia";
			}
			else if (docType.Symbol == TestUtils.zarzadzenieSmb)
			{
				return "zarządzenia";
			}
			else if (docType.Symbol == TestUtils.rozporzadzenieSmb)
			{
				return "rozporządzenia";
			}
			else if (docType.Symbol == TestUtils.obwieszczenieSmb)
			{
				return "obwieszczenia";
			}
			else if (docType.Symbol == TestUtils.porozumienieSmb)
			{
				return "porozumienia";
			}
			else if (docType.Symbol == TestUtils.postanowienieSmb)
			{
				return "postanowienia";
			}
			else if (docType.Symbol == TestUtils.aneksSmb)
			{
				return "aneksu";
			}
			else if (docType.Symbol == TestUtils.komunikatSmb)
			{
				return "komunikatu";
			}
			else if (docType.Symbol == TestUtils.informacjaSmb)
			{
				return "informacji";
			}
			else if (docType.Symbol == TestUtils.sprawozdanieSmb)
			{
				return "sprawozdania";
			}
			else if (docType.Symbol == TestUtils.wyrokSmb)
			{
				return "wyroku";
			}
			else if (docType.Symbol == TestUtils.ogloszenieSmb)
			{
				return "ogłoszenia";
			}
			else if (docType.Symbol == TestUtils.umowaSmb)
			{
				return "umowy";
			}
			else if (docType.Symbol == TestUtils.umowaPartnerstwaSmb)
			{
				return "umowy partnerstwa";
			}
			return "";
		}

		/// <summary>
		/// Returns the number text to put in an attachment heading, or null for a binary-file
		/// range, an empty attribute or a heading that does not match; textToFind gets the number
		/// already in the heading, empty if none.
		/// </summary>
		public String GetDocumentNrInAttachment(String textOfRange, String documentNrAttributeValue, out Boolean replaceText, out String textToFind, Boolean onlyDocType, Range rangeOfPar)
		{
			replaceText = false;
			textToFind = "";

			if (LegislatorWord.DocTree.Logic.Paragraph.EditorRange.BinaryFileInRange(rangeOfPar))
			{
				replaceText = false;
                return null;
			}
			
			if (!String.IsNullOrEmpty(documentNrAttributeValue))
			{
				Regex docNrInAttachment = null;
				// The full pattern takes "załącznik" or "załączniki" (with or without Polish
				// letters), an optional "nr ...", "do", the type in TYP, an optional "nr" with the
				// number in NR, then either text after vertical tabs (Word's manual line breaks)
				// or an issuing body; IgnorePatternWhitespace makes the line break inside the
				// pattern harmless.
				if (!onlyDocType)
				{
					docNrInAttachment = new Regex(@"^\s*za[lł][aą]czniki?\s*(nr.*?)?do(?<TYP>\s*\S.*?)\v?(((?<NR_TEXT>(nr))\s*(?<NR>(\S.*?\S|\S))?\s*)?)?
					((\v+(?<TEXT>.+))|(" + organWydajacyZalacznik + "))?$", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
				}
				else
				{
					// The type-only pattern starts directly at "do" and has no issuing-body
					// alternative.
					docNrInAttachment = new Regex(@"^\s*do(?<TYP>\s*\S.*?)(((?<NR_TEXT>(nr))\s*(?<NR>(\S.*?\S|\S))?\s*)?)?(\v+(?<TEXT>.+))?$", RegexOptions.IgnoreCase);
				}
				Match match = docNrInAttachment.Match(textOfRange);
				if (match.Success)
				{
					textToFind = match.Groups["NR"].Value;

					// No number yet, so the value is padded to follow the type. Example:
					// "Załącznik do uchwały" with value "12" has no NR_TEXT and TYP " uchwały"
					// without a trailing space, giving " nr 12".
					if (textToFind.Length == 0)
					{
						// NR_TEXT only ever captures the word "nr", so when it is present a single
						// space is prepended instead of "nr ".
						if (match.Groups["NR_TEXT"].Value.Length == 0)
						{
							documentNrAttributeValue = "nr " + documentNrAttributeValue;
						}
						else if (!match.Groups["NR_TEXT"].Value.EndsWith(" "))
						{
							documentNrAttributeValue = " " + documentNrAttributeValue;
						}

						if (!match.Groups["TYP"].Value.EndsWith(" "))
						{ documentNrAttributeValue = " " + documentNrAttributeValue; }
						replaceText = true;
					}
					else
					{
						// A number is already present; the caller gets the new value with the old
						// one in textToFind.
						replaceText = true;
					}
					return documentNrAttributeValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the VALUE_DATE group, which includes "z dnia" and runs from a one- or two-digit
		/// number to the last four-digit number on the text (greedy .*); the pattern is unanchored,
		/// so the phrase may sit anywhere. Binary-file ranges and non-matches give null.
		/// </summary>
		public String GetDocumentDateInAttachment(String textOfRange, Range rangeOfPar)
		{
			if (LegislatorWord.DocTree.Logic.Paragraph.EditorRange.BinaryFileInRange(rangeOfPar))
			{
				return null;
			}

			Regex regex = new Regex(dataDokumentu);
			Match match = regex.Match(textOfRange);

			if (match.Success)
			{
				String secondValue = match.Groups["VALUE_DATE"].Value;
				return secondValue;
			}
			return null;
		}

		/// <summary>
		/// True when the structure element carries any of the four attachment heading flags; null
		/// gives false.
		/// </summary>
		public Boolean IsAttachmentNode(ITreeElem<IDocumentElement> node)
		{
			return node != null && (node.Key.StructureElem.AttachmentDocumentNr || node.Key.StructureElem.AttachmentDocumentDate
				|| node.Key.StructureElem.AttachmentDocumentNr_OnlyDocType || node.Key.StructureElem.AttachmentLegislativeBody);
		}

		/// <summary>
		/// Unlike the count in AddAttachment, this starts at the parent's first child, includes
		/// that child, and also counts "zalacznik_zalacznika"; with no key or no child the result
		/// is 1.
		/// </summary>
		public Int32 GetNrOfAttachment(ITreeElem<IDocumentElement> parent)
		{
			int nrOfAttachment = 1;
			if (parent.Key != null && parent.Child != null)
			{
				List<ITreeElem<IDocumentElement>> nextElemsOfElem = parent.Child.GetNextElems();
				nextElemsOfElem.Insert(0,parent.Child);

				foreach (ITreeElem<IDocumentElement> doc in nextElemsOfElem)
				{
					if (doc.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik" || doc.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik_zalacznika")
					{
						nrOfAttachment += 1;
					}
				}
			}
			return nrOfAttachment;
		}

		/// <summary>
		/// Uses the first content control whose tag starts with propertyFieldPrefix, so kind and
		/// level come from the tag; text and parents are added only when node is given. With no
		/// such control both the result and cControl are null.
		/// </summary>
		public IAttachmentProperties GetPropertiesOfAttachment(ITreeElem<IDocumentElement> Tree, DocumentGroup DocumentGroup, ITreeElem<IDocumentElement> node, IParagraphTextInEditor editorText, out IEditorContentControl cControl)
		{
			//Zmienne
			IAttachmentProperties attProps = null;
			cControl = null;

			//Pobranie treści okienka z właściwościami załącznika
			foreach (IEditorContentControl contCont in editorText.GetContentControlsOfEditorText())
			{
				if (contCont.Tag != null && contCont.Tag.StartsWith(propertyFieldPrefix))
				{
					attProps = GetPropertiesOfAttachment(contCont.Tag);
					if (node != null)
					{
						attProps.AttachmentText = GetAttachmentText(node);
						attProps.Parents = GetParentsOfAttachment(Tree, DocumentGroup, node);
					}
					cControl = contCont;
					break;
				}
			}
			return attProps;
		}

		/// <summary>
		/// Reads the properties from the tree instead of a tag; with no child, AttachmentProperties
		/// defaults are returned and text, parents and level stay unset.
		/// </summary>
		public IAttachmentProperties GetPropertiesOfAttachment(ITreeElem<IDocumentElement> Tree, DocumentGroup DocumentGroup, ITreeElem<IDocumentElement> node)
		{
			IAttachmentProperties attProps = new AttachmentProperties();
			if (node.Child != null)
			{
				List<ITreeElem<IDocumentElement>> list = new List<ITreeElem<IDocumentElement>>();

				list.Add(node.Child);

				foreach (ITreeElem<IDocumentElement> item in list.Concat(node.Child.GetNextElems()).ToList())
				{
					// A paragraph title marks a paragraph attachment, but any "trescZalacznikowa"
					// element sets it back to false and ends the scan.
					if (item.Key.StructureElem.Symbol == "zalacznik_tytulParagrafowy")
					{
						attProps.ParagraphAttachment = true;
					}

					if (item.Key.StructureElem.Symbol == "trescZalacznikowa")
					{
						attProps.ParagraphAttachment = false;
						break;
					}
				}
				attProps.AttachmentText = GetAttachmentText(node);
				attProps.Parents = GetParentsOfAttachment(Tree, DocumentGroup, node);
				attProps.Level = node.GetLevelOfNode();
			}
			return attProps;
		}

		/// <summary>
		/// With an earlier attachment, the choices are built relative to it; otherwise relative to
		/// this node, and then the deepest last leaf is removed.
		/// </summary>
		public TreeView GetParentsOfAttachment(ITreeElem<IDocumentElement> Tree, DocumentGroup DocumentGroup, ITreeElem<IDocumentElement> node)
		{
			ITreeElem<IDocumentElement> firstNode = node.GetFirstNodeBeforeOfSymbol(
						new List<string>() { "zalacznik", "zalacznik_zalacznika" }, Tree);
			TreeView availableTree = null;
			if (firstNode == null)
			{
				availableTree = GetParentsOfNewAttachment(Tree, DocumentGroup, node);
				RemoveLastNodeOfTreeNodes(availableTree.Nodes);
			}
			else
			{
				availableTree = GetParentsOfNewAttachment(Tree, DocumentGroup, firstNode);
			}
			return availableTree;
		}

		private void AddNodeToLastNode(TreeNodeCollection nodes, TreeNode node)
		{
			if (nodes.Count > 1)
			{
				var lastNode = nodes[nodes.Count - 1];
				if (lastNode.Nodes.Count == 0)
				{
					nodes.Add(node);
				}
				else
				{
					AddNodeToLastNode(lastNode.Nodes, node);
				}
			}
			else
			{
				nodes.Add(node);
			}
		}

		/// <summary>
		/// Follows the last node of each level down and removes the deepest last leaf; a level
		/// holding a single node loses that node with all its children.
		/// </summary>
		private void RemoveLastNodeOfTreeNodes(TreeNodeCollection nodes)
		{
			if (nodes.Count > 1)
			{
				var lastNode = nodes[nodes.Count - 1];
				if (lastNode.Nodes.Count == 0)
				{
					nodes.Remove(lastNode);
				}
				else
				{
					RemoveLastNodeOfTreeNodes(lastNode.Nodes);
				}
			}
			else if (nodes.Count == 1)
			{
				nodes.Remove(nodes[0]);
			}
		}

		/// <summary>
		/// Joins the node's text with the texts of its first child and that child's following
		/// elements that carry attachment flags, separated by "\v", Word's manual line break, the
		/// same separator the heading patterns accept.
		/// </summary>
		private String GetAttachmentText(ITreeElem<IDocumentElement> node)
		{
			String textToEdit = node.Key.ParagraphTextInWord.Text;
			if (node.Child != null)
			{
				List<ITreeElem<IDocumentElement>> list = new List<ITreeElem<IDocumentElement>>();

				list.Add(node.Child);

				foreach (ITreeElem<IDocumentElement> item in list.Concat(node.Child.GetNextElems()).ToList())
				{
					IStructureElement str = item.Key.StructureElem;
					if (str.AttachmentDocumentDate || str.AttachmentDocumentNr || str.AttachmentDocumentNr_OnlyDocType || str.AttachmentLegislativeBody)
					{
						textToEdit += "\v" + item.Key.ParagraphTextInWord.Text;
					}
				}
			}
			return textToEdit;
		}

		/// <summary>
		/// Reads a tag written by GetTagOfAttachmentContentControl: "prop_attPar_level2" loses
		/// "prop", sets ParagraphAttachment and gives Level 2; a non-numeric level leaves the
		/// default.
		/// </summary>
		public IAttachmentProperties GetPropertiesOfAttachment(string tag)
		{
			IAttachmentProperties attProps = new AttachmentProperties();

			//Tutaj odpowiednio przekszatłcamy Tag z wstawRenumerację tak aby chodził z tym w edytorze.
			tag = tag.Replace(propertyFieldPrefix, "");
			// "attNotPar" does not contain "attPar", so non-paragraph tags read false here.
			attProps.ParagraphAttachment = tag.Contains(prop_paragraphAttachment);
			attProps.Island = tag.Contains(prop_islandAttachment);

			foreach (String item in tag.Split('_'))
			{
				if (item.StartsWith(prop_attachmentLevel))
				{
					var value = item.Replace(prop_attachmentLevel, "");
					int numValue = 0;
					if (int.TryParse(value, out numValue))
					{
						attProps.Level = numValue;
					}
				}
			}
			return attProps;
		}

		/// <summary>
		/// ParagraphAttachment takes precedence over Island, so a tag names one kind only; an
		/// island at level 1 gives "prop_attIsland_level1".
		/// </summary>
		public String GetTagOfAttachmentContentControl(IAttachmentProperties attProps)
		{
			return propertyFieldPrefix + "_" +
				(attProps.ParagraphAttachment ? prop_paragraphAttachment : (attProps.Island ? prop_islandAttachment : prop_paragraphNotAttachment))
				+ "_" + prop_attachmentLevel + attProps.Level;
		}
		#endregion

		#region Pola prywatne
		/// <summary>
		/// Issuing bodies in the genitive followed by any text, spliced into the full heading
		/// pattern as the alternative to line-break text; it uses \s rather than literal spaces,
		/// which IgnorePatternWhitespace would drop.
		/// </summary>
		private static String organWydajacyZalacznik = "(((starosty)|(miejskiej\\s+komisji)|(rady)|(komendanta)|(komisarza)|(zarz[aą]du)|(komisji)|" +
		@"(sejmiku)|(wojewody)|(w[oó]jta)|(szefa)|(burmistrza)|(prezydenta)|(marsza[łl]ka)|(dyrektora)|(ministra)|(prezesa)|(przewodnicz[ąa]cego)|" +
		@"((nad)?zwyczajnego\s*walnego\s*zgromadzenia\s*pkp)|" +
		@"(wojew[oó]dzkiego\s*s[aą]du)).*)";

		/// <summary>
		/// Pattern for the date phrase read by GetDocumentDateInAttachment.
		/// </summary>
		private static String dataDokumentu = @"\s*(?<VALUE_DATE>z\s+dnia\s+(([0-9]{1,2}.*[0-9]{4})))\s*";

		/// <summary>
		/// Tokens of the content-control tag; tags written with other values would no longer be
		/// read by GetPropertiesOfAttachment(string).
		/// </summary>
		public static String prop_attachmentLevel = "level";
		public static String prop_paragraphAttachment = "attPar";
		public static String prop_paragraphNotAttachment = "attNotPar";
		public static String prop_islandAttachment = "attIsland";

		public static String propertyFieldPrefix = "prop";


		#endregion

	}
}

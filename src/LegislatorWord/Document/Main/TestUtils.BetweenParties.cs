/*
 * Builds structure-element definitions and registers each one on the DocumentGroup it is given.
 * Every method creates one StructureElement, sets its matching regexes, its Enter transitions
 * (NextElement), its indents and its display ranges for the document and the tree, and then calls
 * AddStructureElement. Elements refer to each other only through symbol strings.
 * "obwieszczenie_pktUstepuDrugiego" names "obwieszczenie_lit" as both its numbering child and its
 * next element, so those strings must stay equal to the symbols passed to the constructors. The
 * remaining methods define unnumbered value_simple elements chained by symbols such as
 * "stronaPorozumienia" and "podstawaPrawna".
 */
using LegislatorWord.Common;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
	public static partial class TestUtils
	{
		/// <summary>
		/// Defines the numbered point "obwieszczenie_pktUstepuDrugiego". Through
		/// ExistOnlyInDocumentTypes it is limited to the obwieszczenieSmb document type, and
		/// BaseElementSymbol links it to "pkt".
		/// </summary>
		public static void Obwieszczenie_Punkt_UstepuDrugiego(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("obwieszczenie_pktUstepuDrugiego", "punkt obwieszczenia", docType);
			elem.ConvertListToText = true;
			elem.SpaceBefore = 6;
			elem.LevelUp = true;
			elem.ChangeLevelOnEnter = true;
			elem.CanBePrim = true;
			elem.SemanticError = false;
			elem.BaseElementSymbol = "pkt";
			elem.NotGetBaseElemIndents = true;
			elem.NumberingChildsSymbols = new List<String>(new String[] { "obwieszczenie_lit" });
			elem.ExistOnlyInDocumentTypes = new List<String>(new String[] { obwieszczenieSmb });

			// The first three patterns share the pkt_value prefix and differ only in the ending: a
			// trailing colon, a trailing comma, period or semicolon, or the text2 variant. In the
			// third, the literal "[^:])" closes a group, so
			// obwieszczenie_punktUstepuDrugiego_text2 must leave one group open or the pattern is
			// unbalanced.
			elem.AddRegEx(new RegularExpression(pkt_value + obwieszczenie_punktUstepuDrugiego_text + @":\s*$"));
			elem.AddRegEx(new RegularExpression(pkt_value + obwieszczenie_punktUstepuDrugiego_text + @"[,\.;]\s*$", true));
			elem.AddRegEx(new RegularExpression(pkt_value + obwieszczenie_punktUstepuDrugiego_text2 + "[^:])\\s*$", true));

			//automatyczne kreowanie ustepu z punktu obwieszczenia
			elem.AddRegEx(new RegularExpression(@"^\s*(?<VALUE>[0-9]+[a-zA-Z]*)\)\s*(?<TEXT>)$", true));
			// Values are counted in Arabic digits, and EndChar ":" matches the colon ending of the
			// first pattern.
			elem.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
			elem.EndChar = ":";
			// On Enter the next paragraph becomes a new "obwieszczenie_lit" at the low level with
			// a fresh value. This symbol must match the one registered in
			// Obwieszczenie_Litera_PunktyUstepuDrugiego.
			elem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_lit", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
			elem.BaseNextEnterElementSymbol = "art_zm";
			AddDisableOnEnterCondition(elem);

			// The first line takes the parent's left indent. The left indent is built from two
			// entries, the parent's real left indent and ElemValue, in the order they are added.
			elem.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
			elem.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent.TextType.ParentLeftIndent));

			elem.Paragraph_LeftIndent = new Paragraph_Indent();
			elem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent.TextType.ParentRealLeftIndent));
			elem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent.TextType.ElemValue));

			elem.DisplaySymbol = "Pkt. obw";

			// The first document range renders the value followed by ")", so value 3 shows as
			// "3)".
			IParagraphRange range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ")"));
			range.Format = new RangeFormat(false, false);
			elem.DocDisplayValue.Add(range);

			// textAfterValaue is appended only when the paragraph has text, so a point with no
			// text shows just "3)".
			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
			range.Format = new RangeFormat(false, false);
			elem.DocDisplayValue.Add(range);

			// The tree label joins DisplaySymbol, a space and the value, giving "Pkt. obw 3" for
			// value 3.
			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			range.Format = new RangeFormat(false, false);
			elem.TreeDisplayValue = range;

			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			elem.DocDisplayTextAfterText.Add(range);

			// Registration comes last, after every property has been set on elem.
			docType.AddStructureElement(elem);
		}

		/// <summary>
		/// Defines "obwieszczenie_lit", the child of the point above. NotRenumberChildNodes is set,
		/// so its children are not renumbered through this element.
		/// </summary>
		public static void Obwieszczenie_Litera_PunktyUstepuDrugiego(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("obwieszczenie_lit", "litera", docType);
			elem.NotRenumberChildNodes = true;

			// These follow the same three endings as the point patterns, but use lit_value and the
			// obwieszczenie_zm_text fragments. As before, the third pattern relies on
			// obwieszczenie_zm_text2 leaving one group open for "[^:])" to close.
			elem.AddRegEx(new RegularExpression(lit_value + obwieszczenie_zm_text + @":\s*$"));
			elem.AddRegEx(new RegularExpression(lit_value + obwieszczenie_zm_text + @"[,\.;]\s*$", true));
			elem.AddRegEx(new RegularExpression(lit_value + obwieszczenie_zm_text2 + "[^:])\\s*$", true));

			// IsUnit together with the XmlConfig below exports the letter as a "litera" XML
			// element.
			elem.IsUnit = true;
			
			elem.EndChar = ":";
			elem.BaseNextEnterElementSymbol = "art_zm";
			// These symbols are used only when describing errors about the parent. The list does
			// not include the obwieszczenie point symbol.
			elem.ErrorDescription_ParentSymbols = new List<String>(new String[] { "par", "ustep_kropka", "pkt" });
			elem.DisplaySymbol2 = "lit. ";
			elem.ConvertListToText = true;

			// The "nr" attribute takes the unit's value, so letter "a" exports with nr set to that
			// value, and the content is exported as formatted text.
			IXmlConfig xmlCfg = new XmlConfig("litera", XmlConfig.ValueTypes.formattedText);
			xmlCfg.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
			elem.XmlConfigs.Add(xmlCfg);

			elem.CanBePrim = true;
			elem.SpaceBefore = 6;
			elem.DisplaySymbol = "Lit.";


			// The document rendering matches the point's: value plus ")", then textAfterValaue
			// only when text exists.
			IParagraphRange range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ")"));
			range.Format = new RangeFormat(false, false);
			elem.DocDisplayValue.Add(range);

			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
			range.Format = new RangeFormat(false, false);
			elem.DocDisplayValue.Add(range);

			// The left indent combines ElemValue with the parent's first-line indent. The first
			// line alone uses the parent's first-line indent.
			elem.Paragraph_LeftIndent = new Paragraph_Indent();
			elem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent.TextType.ElemValue));
			elem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent.TextType.ParentFirstLineIndent));

			elem.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
			elem.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent.TextType.ParentFirstLineIndent));

			// No separator is added between symbol and value, so letter "a" appears in the tree as
			// "Lit.a - obw". This range has no Format, unlike the document ranges.
			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " - obw"));

			elem.TreeDisplayValue = range;
			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
			elem.DocDisplayTextAfterText.Add(range);

			docType.AddStructureElement(elem);
		}

		/// <summary>
		/// Defines "rozpatrzenie" as a value_simple element that the dowolnyTekst pattern matches.
		/// WithoutFormatting is combined with FormattingOnlyIfCreatedAsNextEnter.
		/// </summary>
		public static void Rozpatrzenie(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("rozpatrzenie", "rozpatrzenie", docType);
			elem.ElemType = StructureElement.StructureElementType.value_simple;
			elem.SemanticError = false;
			elem.WithoutFormatting = true;
			elem.FormattingOnlyIfCreatedAsNextEnter = true;
			elem.AddRegEx(new RegularExpression(dowolnyTekst));

			elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			// Enter creates "uzasadnienie" only at the end of the document, because of
			// OnEnterOnlyIfEndOfDocument. The sameElement entry added after it uses plus counting
			// for the remaining cases.
			var nextElem = new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
			nextElem.OnEnterOnlyIfEndOfDocument = true;

			elem.AddNextElement(nextElem);
			elem.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));

			elem.SpaceBefore = 9;

			// The left indent has no entries. The first line takes the global left indent.
			elem.Paragraph_LeftIndent = new Paragraph_Indent();
			elem.Paragraph_FirstLineIndent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);

			elem.DisplaySymbol = "rozpatrzenie";
			IParagraphRange range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			range.Format = new RangeFormat(false, false);
			// Only the first letter is upper-cased, so a value of "rozpatrzenie" renders as
			// "Rozpatrzenie".
			range.Format.UpperCase = RangeFormat.UpperCaseType.firstLetter;
			elem.DocDisplayValue.Add(range);

			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			elem.TreeDisplayValue = range;

			docType.AddStructureElement(elem);
		}
		
		/// <summary>
		/// Defines "stronyPostanawiaja", matched by the stronyPostanawiaja pattern. It has a single
		/// transition of kind nextEnterElementOfElem to "podstawaPrawna".
		/// </summary>
		public static void StronyPostanawiaja(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("stronyPostanawiaja", "strony postanawiaja", docType);
			elem.ElemType = StructureElement.StructureElementType.value_simple;
			elem.SemanticError = false;
			elem.WithoutFormatting = true;
			elem.AddRegEx(new RegularExpression(stronyPostanawiaja));

			var nextElem = new NextElement(NextElement.NextElementType.nextEnterElementOfElem, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			// The tree label is the paragraph's own text (elemText), since this element sets no
			// DisplaySymbol.
			IParagraphRange range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
			elem.TreeDisplayValue = range;

			docType.AddStructureElement(elem);
		}

		/// <summary>
		/// Defines "pomiedzy". On Enter it offers two children at the low level:
		/// "stronaPorozumienia" and "stronaPorozumieniaPustaLinia".
		/// </summary>
		public static void Pomiedzy(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("pomiedzy", "pomiędzy", docType);
			elem.SemanticError = false;
			elem.ElemType = StructureElement.StructureElementType.value_simple;
			elem.SemanticError = false;
			elem.WithoutFormatting = true;
			elem.FormattingOnlyIfCreatedAsNextEnter = true;
			elem.AddRegEx(new RegularExpression(pomiedzy));
			
			elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			var nextElem = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumienia", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);

			elem.AddNextElement(nextElem);
			nextElem = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumieniaPustaLinia", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);

			elem.AddNextElement(nextElem);
			elem.DisplaySymbol = "pomiędzy";
			// "zawarty pomiędzy:" is shown only when the paragraph has no text of its own. This
			// range uses RangeFormat(true, false), unlike the other ranges here.
			IParagraphRange range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, "zawarty pomiędzy:"));
			range.Format = new RangeFormat(true, false);
			elem.DocDisplayValue.Add(range);

			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			elem.TreeDisplayValue = range;
			// A chained assignment gives both spacing properties the value 6.
			elem.SpaceBefore = elem.SpaceAfter = 6;
			docType.AddStructureElement(elem);
		}

		/// <summary>
		/// Defines "pomiedzy_a". It does not set WithoutFormatting, and its two party transitions
		/// use the zero level where "pomiedzy" uses low.
		/// </summary>
		public static void Pomiedzy_A(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("pomiedzy_a", "pomiędzy a", docType);
			elem.SemanticError = false;
			elem.ElemType = StructureElement.StructureElementType.value_simple;
			elem.FormattingOnlyIfCreatedAsNextEnter = true;
			elem.AddRegEx(new RegularExpression(pomiedzy_a));
			elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			var nextElem = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumienia", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);

			elem.AddNextElement(nextElem);
			nextElem = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumieniaPustaLinia", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);

			elem.AddNextElement(nextElem);
			elem.DisplaySymbol = "a";
			// The value is rendered first, and "a" is added only when there is no text. So an
			// empty paragraph shows "a".
			IParagraphRange range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextNotExists, "a"));
			elem.DocDisplayValue.Add(range);

			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			elem.TreeDisplayValue = range;
			// A chained assignment sets spacing of 9 above and below.
			elem.SpaceBefore = elem.SpaceAfter = 9;
			docType.AddStructureElement(elem);
		}

		/// <summary>
		/// Defines "pomiedzy_strona", which on Enter offers transitions to the structural units,
		/// "podstawaPrawna" and "dataZawarcia". These are added in order, each at the zero level
		/// with a fresh value.
		/// </summary>
		public static void Pomiedzy_Strona(DocumentGroup docType)
		{
			StructureElement elem = new StructureElement("pomiedzy_strona", "strona", docType);
			elem.SemanticError = false;
			elem.ElemType = StructureElement.StructureElementType.value_simple;
			elem.WithoutFormatting = true;
			elem.FormattingOnlyIfCreatedAsNextEnter = true;
			elem.AddRegEx(new RegularExpression(pomiedzy_strona));

			elem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
			var nextElem = new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);

			elem.AddNextElement(nextElem);
			nextElem = new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);
			
			nextElem = new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			nextElem = new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			nextElem = new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem); 

			nextElem = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			nextElem = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			nextElem = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			nextElem = new NextElement(NextElement.NextElementType.newElement, "podstawaPrawna", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			nextElem = new NextElement(NextElement.NextElementType.newElement, "dataZawarcia", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);

			// The two party transitions are the only ones here at the low level.
			nextElem = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumienia", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);
			nextElem = new NextElement(NextElement.NextElementType.newElement, "stronaPorozumieniaPustaLinia", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);
			elem.AddNextElement(nextElem);
			
			// No document display range is added. Only the tree label is set, and it shows
			// "pomiędzy...".
			elem.DisplaySymbol = "pomiędzy...";
			IParagraphRange range = new ParagraphRange();

			range = new ParagraphRange();
			range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
			elem.TreeDisplayValue = range;
			elem.SpaceBefore = 9;

			docType.AddStructureElement(elem);
		}

	}
}

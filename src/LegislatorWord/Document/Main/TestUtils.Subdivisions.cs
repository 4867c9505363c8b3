/*
 * Builds three structure-element definitions, tytul_tytul, oddzial and oddzial_tytul, and
 * registers each one with the given DocumentGroup. Each method creates a StructureElement and sets
 * its matching patterns, numbering, alignment, spacing, XML mapping, successor rules and display
 * layouts, and only then calls AddStructureElement as its last step. The successor rules tie the
 * elements together: tytul_tytul and oddzial_tytul may be followed by art or par under document
 * conditions, and oddzial lists oddzial_tytul as a successor, which in turn lists oddzial with
 * Levels.up. The methods share static members of the partial TestUtils class, such as the
 * tytulElementuWyzszegoStopnia and oddzial_value patterns and the
 * AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania helper.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Defines tytul_tytul as a centered, unnumbered element with no semantic-error flag, and
        /// adds it to docType once it is fully configured.
        /// </summary>
        public static void TytulTytul(DocumentGroup docType)
        {
            StructureElement structureElem = new StructureElement("tytul_tytul", "tytuł tytułu", docType);
            
            
            #region WHERE
            // Set to false here and in OddzialTytul, while Oddzial sets it to true, so the two
            // title elements are configured differently from oddzial on this flag.
            structureElem.SemanticError = false;
            #endregion WHERE

            #region SPACE
            structureElem.SpaceBefore = 12;
            structureElem.SpaceAfter = 12;
            #endregion SPACE

            #region XMLCONFIG
            // Maps the element to an XML element named tytul holding text, the same tag that
            // OddzialTytul uses and that Oddzial attaches as its nested title config.
            IXmlConfig xmlConfig = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            structureElem.XmlConfigs.Add(xmlConfig);
            #endregion XMLCONFIG

            #region REGEX
            // Reuses the pattern that OddzialTytul also matches with, so the two title elements
            // accept the same text, and only their successor rules and indentation tell them
            // apart.
            structureElem.AddRegEx(new RegularExpression(tytulElementuWyzszegoStopnia));
            #endregion REGEX

            #region NUMBERING
            structureElem.NumberingType = (StructureElement.NumberingTypes.BrakNumerowania);
            #endregion NUMBERING

            #region ALIGNMENT
            structureElem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            #endregion ALIGNMENT

            #region NEXTELEMENT
            // The first three successors (dzial, rozdzial, oddzial) take no conditions and pass
            // false as the last argument, unlike the art and par rules added after them.
            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            // This art rule and the par rule after it both need document type USTAWA, but they
            // take opposite conditions on the kodeks attribute (isNoDocumentAttribute here,
            // isDocumentAttribute for par), so for a USTAWA document the conditions of only one of
            // them are met.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            next.AddCondition(new Condition(Condition.ConditionType.isNoDocumentAttribute, "kodeks"));
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "kodeks"));
            structureElem.AddNextElement(next);

            // An unconditional par rule with the flag set to true, added after the two conditional
            // USTAWA rules.
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            structureElem.AddNextElement(next);

            // The art and par rules repeat the targets above with the last argument set to false
            // and no conditions, so each target appears with both flag values.
            next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            structureElem.AddNextElement(next);
            #endregion NEXTELEMENT

            #region DISPLAY
            structureElem.DisplaySymbol = "Tytuł tytułu";
            IParagraphRange paragraphRange;

            //paragraph
            paragraphRange = new ParagraphRange();
            // The RangeFormat assigned as FormatOfParagraph keeps UpperCaseType.none, so the title
            // text keeps its own letter case.
            IRangeFormat paragraphFormat = new RangeFormat(true, false);
            paragraphFormat.UpperCase = (RangeFormat.UpperCaseType.none);
            structureElem.FormatOfParagraph = (paragraphFormat);

            //tree
            paragraphRange = new ParagraphRange();
            // Tree label is a literal prefix followed by the element value; a title with value
            // Przepisy ogólne is shown as "Tytuł: Przepisy ogólne".
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "Tytuł: "));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            structureElem.TreeDisplayValue = paragraphRange;
            #endregion DISPLAY

            docType.AddStructureElement(structureElem);
        }

        /// <summary>
        /// Defines oddzial, a numbered element whose XML output carries a nr attribute and a nested
        /// tytul element, and registers it with docType after all settings are made.
        /// </summary>
        public static void Oddzial(DocumentGroup docType)
        {
            StructureElement structureElem = new StructureElement("oddzial", "oddział",docType);

            #region PARENT
            // Numbering is tied to the zalacznik parent symbol.
            structureElem.NumberingParentSymbol = "zalacznik"; 
            #endregion PARENT 

            #region REGEX
            // All three patterns end with \s*$, so only trailing whitespace may follow the match.
            // The first uses the default numbering, the second is tagged CyfraRzymska for Roman
            // numerals, and the third passes true instead of a numbering type.
            structureElem.AddRegEx(new RegularExpression(oddzial_value + "\\s*$"));
            structureElem.AddRegEx(new RegularExpression(oddzial_value_rzymskie + "\\s*$", StructureElement.NumberingTypes.CyfraRzymska));
            structureElem.AddRegEx(new RegularExpression(oddzial_value_blad2 + "\\s*$", true));
            #endregion REGEX

            #region SEMANTIC
            // Unlike the two title elements, oddzial sets SemanticError to true.
            structureElem.SemanticError = true; 
            #endregion SEMANTIC

            #region XMLCONFIG
            IXmlConfig xmlConfigOddzial = new XmlConfig("oddzial", XmlConfig.ValueTypes.text);
            // The nr attribute takes its value from the unit value, so an oddzial numbered 3 is
            // written with nr set to 3.
            xmlConfigOddzial.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));

            // The nested tytul config always carries a fixed z_numerem attribute with value tak;
            // it is attached through TextOfStructureElem_XmlConfig rather than added to
            // XmlConfigs, so only the oddzial config is registered directly on the element.
            IXmlConfig xmlConfigTytul = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            xmlConfigTytul.DefaultAttributes.Add(new XmlAttribute("z_numerem", "tak"));


            xmlConfigOddzial.TextOfStructureElem_XmlConfig = xmlConfigTytul;

            structureElem.XmlConfigs.Add(xmlConfigOddzial);
            #endregion XMLCONFIG

            #region ADDITIONAL
            // Lists the parent symbols used for error descriptions; oddzial itself is in the list
            // alongside the higher-level symbols.
            structureElem.ErrorDescription_ParentSymbols = new List<string> { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            structureElem.DisplaySymbol2 = "oddział ";
            // Paired with LevelLowStructureElemSymbol set to art further down, so the element
            // records rozdzial as the level above and art as the level below.
            structureElem.LevelUpStructureElemSymbol = "rozdzial";
            // The shared helper receives this element to apply the special indentation; it runs
            // before the numbering and successor rules are set.
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(structureElem);
            #endregion ADDITIONAL

            #region NUMBERING
            // Arabic numbering is the default, while the Roman-numeral pattern above carries its
            // own CyfraRzymska type.
            structureElem.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            #endregion NUMBERING    

            #region ALIGNMENT
            structureElem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            #endregion ALIGNMENT

            #region NEXTELEMENT

            // The art and par successors use Levels.low and the six-argument constructor with an
            // extra trailing true.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            structureElem.AddNextElement(next);


            // The five annex and uzasadnienie successors use another overload, with Levels.zero, a
            // true flag and CountingTypes.plus, and the same setup is repeated in OddzialTytul.
            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // This par rule applies only when the isNextParagraphNrOnTree condition holds.
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
            structureElem.AddNextElement(next);

            // Lets an oddzial_tytul follow at the low level; OddzialTytul lists oddzial with
            // Levels.up, so the two elements can alternate.
            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "oddzial_tytul", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true));

            // sameElement with CountingTypes.plus lets another oddzial follow, counted on from
            // this one instead of starting a new value.
            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));


            #endregion NEXTELEMENT

            #region SPACE
            structureElem.SpaceBefore = 12;
            structureElem.SpaceAfter = 12;
            #endregion SPACE

            #region DISPLAY
            structureElem.DisplaySymbol = "Oddział";
            IParagraphRange paragraphRange;

            //document
            paragraphRange = new ParagraphRange();
            // Document layout: the display symbol, a space only if a value exists, the value, and
            // a space only if text exists. With value 2 and some text, the output starts "Oddział
            // 2 "; with no value and no text, only "Oddział" is shown.
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, " "));
            paragraphRange.Format = new RangeFormat(false, false);
            structureElem.DocDisplayValue.Add(paragraphRange);

            paragraphRange = new ParagraphRange();
            // The tree layout uses unconditional spaces, so the symbol, value and
            // first30characters element are always separated even when the value is empty.
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            structureElem.TreeDisplayValue = paragraphRange;

            // An empty range is added as the text shown after the element's text.
            paragraphRange = new ParagraphRange();

            structureElem.DocDisplayTextAfterText.Add(paragraphRange);

            //tree
            structureElem.LevelLowStructureElemSymbol = "art";

            //Format
            IRangeFormat format = new RangeFormat();
            // The text keeps its own case because UpperCaseType is none; LevelUp is then set to
            // true.
            format.UpperCase = RangeFormat.UpperCaseType.none;
            structureElem.FormatOfText = format;
            structureElem.LevelUp = true;
            #endregion DISPLAY

            docType.AddStructureElement(structureElem);
        }

        /// <summary>
        /// Defines oddzial_tytul, an unnumbered, centered title indented like its parent, and adds
        /// it to docType last.
        /// </summary>
        public static void OddzialTytul(DocumentGroup docType)
        {
            StructureElement structureElem = new StructureElement("oddzial_tytul", "tytuł oddziału", docType);

            #region WHERE
            structureElem.SemanticError = false;
            #endregion WHERE

            #region REGEX
            // Same pattern as tytul_tytul.
            structureElem.AddRegEx(new RegularExpression(tytulElementuWyzszegoStopnia));
            #endregion REGEX

            #region NUMBERING
            structureElem.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            #endregion NUMBERING

            #region ALIGNMENT
            structureElem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            // The left indent is built from ParentLeftIndent, which TytulTytul does not set.
            structureElem.Paragraph_LeftIndent = new Paragraph_Indent();
            structureElem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            #endregion ALIGNMENT

            #region SPACE
            structureElem.SpaceBefore = 12;
            structureElem.SpaceAfter = 12;
            #endregion SPACE

            #region XMLCONFIG
            IXmlConfig xmlConfig = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            structureElem.XmlConfigs.Add(xmlConfig);
            #endregion XMLCONFIG

            #region NEXTELEMENT
            // The five art and par rules repeat those of TytulTytul: the conditional USTAWA pair
            // with opposite kodeks conditions, an unconditional par with true, and then art and
            // par with false.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            next.AddCondition(new Condition(Condition.ConditionType.isNoDocumentAttribute, "kodeks"));
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "kodeks"));
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            structureElem.AddNextElement(next);

            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            structureElem.AddNextElement(next);


            // The annex and uzasadnienie successors match those of Oddzial, using Levels.zero,
            // true and CountingTypes.plus.
            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie",StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // A following oddzial is taken at Levels.up with a new value, so the next oddzial
            // starts a new value.
            structureElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));


            #endregion NEXTELEMENT

            #region DISPLAY
            structureElem.DisplaySymbol = "Tytuł oddziału";
            IParagraphRange paragraphRange;

            //paragraph
            paragraphRange = new ParagraphRange();
            IRangeFormat paragraphFormat = new RangeFormat(true, false);
            paragraphFormat.UpperCase = (RangeFormat.UpperCaseType.none);
            structureElem.FormatOfParagraph = (paragraphFormat);

            //tree
            paragraphRange = new ParagraphRange();
            // Same tree label as tytul_tytul: the literal "Tytuł: " prefix followed by the value.
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "Tytuł: "));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            structureElem.TreeDisplayValue = paragraphRange;
            #endregion DISPLAY

            // Registration happens only after every setting above, so docType receives the element
            // fully configured.
            docType.AddStructureElement(structureElem);
        }
    }
}

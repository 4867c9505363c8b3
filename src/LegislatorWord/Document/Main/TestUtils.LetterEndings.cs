/*
 * Builds the structure-element definitions for the "litera" unit and its common-part variants, and
 * registers each with the DocumentGroup passed in. Each public method creates one
 * StructureElement, sets its symbol and display name, adds a regular expression that recognises
 * the paragraph mainly by its closing character, and sets flags. It then appends NextElement rules
 * naming which symbols may follow and at what level, and ends with docType.AddStructureElement.
 * The private helpers AddEmptyLine and AddTrescJednostki append follow-on rules shared by several
 * definitions. Elements refer to each other only by symbol strings, so a renamed symbol must be
 * changed in every rule that names it.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.StructureElement;
using static LegislatorWord.DocTree.Logic.XmlConfig;

namespace LegislatorWord.Document.Main
{
  public static partial class TestUtils
  {
    #region Litera

    /// <summary>
    /// Defines "lit_kropka", a letter whose text ends with a period and optional trailing
    /// whitespace, with "." as its end character.
    /// </summary>
    public static void Litera_Kropka(DocumentGroup docType)
    {
      StructureElement strElem = new StructureElement("lit_kropka", "litera", docType);
      strElem.BaseElementSymbol = "lit";
      strElem.SameErrorElementSymbolsNotExists = false;
      strElem.AddRegEx(new RegularExpression(lit_value + litera_text + "\\.\\s*$"));
      AddSpecialEndChars(strElem);
      strElem.EndChar = ".";

      // These first three rules, for "ustep_kropka", "art" and "par", pass true as their last
      // argument, while the later rules in the same form pass false. All three use Levels.zero.
      strElem.AddNextElement(new NextElement("ustep_kropka", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, StructureElement.CountingTypes.newValue, true));
      strElem.AddNextElement(new NextElement("art", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, true));
      strElem.AddNextElement(new NextElement("par", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, true));

      // This rule names no symbol and passes 2 with Levels.up, unlike the symbol-based rules
      // around it.
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 2, Levels.up, StructureElement.CountingTypes.newValue, false, true));
      strElem.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.zero, CountingTypes.newValue, false));
      // Unlike the structural units above, which use Levels.zero, the four Roman-numeral and
      // capital-letter symbols are searched for with Levels.up.
      strElem.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.up, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.up, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("cyfraRzymska", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.up, CountingTypes.newValue, false));
      strElem.AddNextElement(new NextElement("wielkaLitera", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, Levels.up, CountingTypes.newValue, false));

      // The annex and justification symbols can start a new element at the same level, with
      // counting set to plus.
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", Levels.zero, true, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", Levels.zero, true, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", Levels.zero, true, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", Levels.zero, true, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", Levels.zero, true, CountingTypes.plus, false));

      // These rules use newElement_childOfParentsSymbols, and each passes its own parent-symbol
      // list, jednWyzszegorzedu0 to jednWyzszegorzedu5. The list grows with the depth of the unit:
      // czesc uses 0, ksiega 1, and so on up to oddzial with 5.
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu0));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu0));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu0));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu1));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu2));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu3));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu4));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", Levels.zero, true, CountingTypes.plus, false, jednWyzszegorzedu5));
      // This is the only rule here of type
      // nextEnterElementOfElemFromUpLevel_startFromParentOfType, and it again targets "par", this
      // time with Levels.up.
      strElem.AddNextElement(new NextElement("par", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0, Levels.up, CountingTypes.newValue, false));

      AddKoniecCytowania(strElem);
      AddTrescJednostki(strElem);

      docType.AddStructureElement(strElem);
    }

    /// <summary>
    /// Defines "lit_brakZnaku", a letter that the pattern below recognises by the
    /// literyTirety_znakiKoncowe ending rather than by a fixed character.
    /// </summary>
    public static void Litera_BrakZnaku(DocumentGroup docType)
    {
      StructureElement strElem = new StructureElement("lit_brakZnaku", "litera", docType);
      strElem.BaseElementSymbol = "lit";
      AddSpecialEndChars(strElem);
      strElem.SameErrorElementSymbolsNotExists = false;
      AddDisableOnEnterCondition(strElem);
      // The whole text after the letter value is captured in the TEXT group, so the closing
      // characters count as part of the captured text.
      strElem.AddRegEx(new RegularExpression(lit_value + "(?<TEXT>.*" + literyTirety_znakiKoncowe + ")\\s*$"));

      // Passing false places the empty-line rule at Levels.zero.
      AddEmptyLine(strElem, false);

      // One condition instance is attached to both follow-on rules below, so either common-part
      // variant is offered only when the node has a "tiret" parent.
      ICondition cond1 = new Condition(Condition.ConditionType.hasParentOfType, new List<string> { "tiret" });

      INextElement nextElem;

      // The semicolon variant is added with true and the period variant with false. Both use
      // Levels.zero with counting set to plus.
      nextElem = new NextElement(NextElement.NextElementType.newElement, "lit_czesc_wpolna_srednik", Levels.zero, CountingTypes.plus, true);
      nextElem.AddCondition(cond1);
      strElem.AddNextElement(nextElem);

      nextElem = new NextElement(NextElement.NextElementType.newElement, "lit_czesc_wpolna_kropka", Levels.zero, CountingTypes.plus, false);
      nextElem.AddCondition(cond1);
      strElem.AddNextElement(nextElem);

      AddKoniecCytowania(strElem);
      AddTrescJednostki(strElem);

      docType.AddStructureElement(strElem);

    }

    /// <summary>
    /// Adds a rule allowing "pustaLiniaPoCytowaniu" to follow. The flag chooses the level: true
    /// gives Levels.low, as used by Litera_Dwukropek, and false gives Levels.zero, as used by
    /// Litera_BrakZnaku.
    /// </summary>
    private static void AddEmptyLine(StructureElement strElem, bool lowLevel)
    {
      INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "pustaLiniaPoCytowaniu", lowLevel == true ? Levels.low : Levels.zero, CountingTypes.plus, false);

      // Marks the empty-line rule with IsNotPossibleErrorElement.
      nextElem.IsNotPossibleErrorElement = true;
      strElem.AddNextElement(nextElem);
    }

    /// <summary>
    /// Adds two error-carrying rules at Levels.low, one for "trescJednostkiDwukropek" and one for
    /// "trescJednostki". Both share the message in info and ErrorType.structure.
    /// </summary>
    private static void AddTrescJednostki(StructureElement strElem)
    {
      string info = "Treść jednostki redakcyjnej powinna być zapisana w jednym akapicie (nawet wówczas, gdy składa się z kilku zdań). Proponowane rozwiązanie:" + Environment.NewLine + Environment.NewLine +
          "- scal treść od nowego akapitu z treścią jednostki, lub" + Environment.NewLine + Environment.NewLine + "- oznacz treść rozpoczynającą się od nowego akapitu jako osobną jednostkę (np. jako osobny ustęp / punkt / literę).";

      INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "trescJednostkiDwukropek", Levels.low, CountingTypes.plus, false);
      nextElem.ErrorDescription = info;
      // ClearParentSyntacticError is set on both rules.
      nextElem.ClearParentSyntacticError = true;
      nextElem.ErrorType = ErrorType.structure;
      // Both conditions must be attached: the node after must not have either text-block symbol as
      // its main base symbol, and it must not have a new value.
      nextElem.AddCondition(new Condition(Condition.ConditionType.nodeAfterNodeIsNOTOfMainBaseElemSymbol, new List<string>() { "trescJednostkiDwukropek", "trescJednostki" }));
      nextElem.AddCondition(new Condition(Condition.ConditionType.nodeAfterHasNOTNewValue));

      // This rule is registered through AddNextElementWithSyntacticError rather than
      // AddNextElement, which is the path that carries the error description and type set above.
      strElem.AddNextElementWithSyntacticError(nextElem);

      nextElem = new NextElement(NextElement.NextElementType.newElement, "trescJednostki", Levels.low, CountingTypes.plus, false);
      nextElem.ErrorDescription = info;
      nextElem.ClearParentSyntacticError = true;
      nextElem.ErrorType = ErrorType.structure;
      // The second rule carries the same two conditions as the first, added in the opposite order.
      nextElem.AddCondition(new Condition(Condition.ConditionType.nodeAfterHasNOTNewValue));
      nextElem.AddCondition(new Condition(Condition.ConditionType.nodeAfterNodeIsNOTOfMainBaseElemSymbol, new List<string>() { "trescJednostkiDwukropek", "trescJednostki" }));

      strElem.AddNextElementWithSyntacticError(nextElem);
    }

    /// <summary>
    /// Defines "lit_dwukropek", a letter ending with a colon, which introduces an enumeration one
    /// level lower.
    /// </summary>
    public static void Litera_Dwukropek(DocumentGroup docType)
    {
      StructureElement strElem = new StructureElement("lit_dwukropek", "litera", docType);
      strElem.BaseElementSymbol = "lit";
      strElem.AddRegEx(new RegularExpression(lit_value + litera_text + ":\\s*$"));
      strElem.SameErrorElementSymbolsNotExists = false;
      strElem.EndChar = ":";
      // Passing true places the empty-line rule at Levels.low, so the empty line is treated as
      // belonging inside the letter.
      AddEmptyLine(strElem, true);
      // All tiret variants are offered at Levels.low. Only plain "tiret" and "tiret_dwukropek"
      // pass true as the last argument.
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm_dod", Levels.low, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm", Levels.low, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm_uchyl", Levels.low, CountingTypes.plus, false));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret", Levels.low, CountingTypes.plus, true));
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_dwukropek", Levels.low, CountingTypes.plus, true));
      AddPunktBlad(strElem);
      AddKoniecCytowania(strElem);

      docType.AddStructureElement(strElem);
      // EndTextOnTree is assigned after the element has been passed to AddStructureElement.
      strElem.EndTextOnTree = endTextOnTree;

    }
    /// <summary>
    /// Defines "lit_czesc_wpolna_kropka", the common part that closes a tiret enumeration inside a
    /// letter and ends with a period. It links TIRET_CZESC_WSPOLNA_BASE as its lower-level symbol
    /// and "lit" as its upper-level symbol.
    /// </summary>
    public static void Litera_CzescWspolna_Kropka(DocumentGroup docType)
    {
      StructureElement strElem = new StructureElement("lit_czesc_wpolna_kropka", "litera - czesc wspolna wyliczenia", docType);
      strElem.LevelLowStructureElemSymbol = TIRET_CZESC_WSPOLNA_BASE;
      strElem.LevelUpStructureElemSymbol = "lit";
      strElem.SemanticError = false;
      strElem.LevelUp = true;
      strElem.ChangeLevelOnEnter = true;
      strElem.ParseIfNodeAfterIsParsed = true;
      strElem.NumberingType = NumberingTypes.Litera;
      // NewValueOfFirstElement is set to czescWspolnaString, the same string the first document
      // display range shows below.
      strElem.NewValueOfFirstElement = czescWspolnaString;
      strElem.SameErrorElementSymbolsNotExists = false;
      // Both common-part symbols are listed in ErrorSameElementsSymbols, so the period and
      // semicolon variants are grouped together for this check.
      strElem.ErrorSameElementsSymbols = new List<string>() { "lit_czesc_wpolna_kropka", "lit_czesc_wpolna_srednik" };
      strElem.IsUnit = true;
      // The element is written to XML as "pauza", with an "nr" attribute whose value type is
      // unitValue.
      IXmlConfig xmlConf = new XmlConfig("pauza", ValueTypes.formattedText);
      xmlConf.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
      strElem.XmlConfigs.Add(xmlConf);
      strElem.AddRegEx(new RegularExpression(lit_czWsp_value + litera_czWsp_text + "\\.\\s*$"));
      strElem.EndChar = ".";
      // BaseNextEnterElementSymbol is set to "lit_kropka", the plain letter defined in
      // Litera_Kropka.
      strElem.BaseNextEnterElementSymbol = "lit_kropka";
      strElem.SpaceBefore = 6;
      AddKoniecCytowania(strElem);
      AddSpecialEndChars(strElem);
      AddDisableOnEnterCondition(strElem);

      strElem.DisplaySymbol = "cz. wsp. wylicz lit";

      // The document display is built from two unformatted ranges in order: czescWspolnaString
      // first, then textAfterValaue.
      IParagraphRange parRangeElem = new ParagraphRange();
      parRangeElem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, czescWspolnaString));
      parRangeElem.Format = new RangeFormat(false, false);
      strElem.DocDisplayValue.Add(parRangeElem);

      parRangeElem = new ParagraphRange();

      parRangeElem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, textAfterValaue));
      parRangeElem.Format = new RangeFormat(false, false);
      strElem.DocDisplayValue.Add(parRangeElem);

      // The left indent uses the ParentLeftIndent text type.
      strElem.Paragraph_LeftIndent = new Paragraph_Indent();
      strElem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

      // The tree view shows the element value, while the text after the document display shows the
      // first 30 characters.
      parRangeElem = new ParagraphRange();
      parRangeElem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
      strElem.TreeDisplayValue = parRangeElem;

      parRangeElem = new ParagraphRange();
      parRangeElem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
      strElem.DocDisplayTextAfterText.Add(parRangeElem);
      docType.AddStructureElement(strElem);
    }

    /// <summary>
    /// Defines "lit_czesc_wpolna_srednik", the semicolon-ending common part. It names the period
    /// variant as its BaseElementSymbol.
    /// </summary>
    public static void Litera_CzescWspolna_Srednik(DocumentGroup docType)
    {
      StructureElement strElem = new StructureElement("lit_czesc_wpolna_srednik", "litera - czesc wspolna wyliczenia", docType);
      strElem.BaseElementSymbol = "lit_czesc_wpolna_kropka";
      strElem.SemanticError = false;
      strElem.NewValueOfFirstElement = czescWspolnaString;
      strElem.SameErrorElementSymbolsNotExists = false;
      strElem.ParseIfNodeAfterIsParsed = true;
      // The first pattern matches a ";" ending.
      strElem.AddRegEx(new RegularExpression(lit_czWsp_value + litera_czWsp_text + ";\\s*$"));
      // The colon pattern and the catch-all pattern are passed true as their second argument,
      // unlike the first. The catch-all matches text whose last character before trailing
      // whitespace is none of ";", "." or ",", so text ending in a letter, such as "ab", matches
      // it.
      strElem.AddRegEx(new RegularExpression(lit_czWsp_value + litera_czWsp_text + ":\\s*$", true));
      strElem.AddRegEx(new RegularExpression(lit_czWsp_value + "(?<TEXT>.*[^;\\.,])\\s*$", true));
      AddSpecialEndChars(strElem);
      strElem.EndChar = ";";
      // The only follow-on rule goes one level up with Levels.up and counting set to newValue.
      strElem.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, Levels.up, CountingTypes.newValue, true));
      AddKoniecCytowania(strElem);
      strElem.DisplaySymbol = "cz. wsp. wylicz lit";
      docType.AddStructureElement(strElem);

    }


    #endregion
  }
}

/*
 * Registers document-structure definitions on a DocumentGroup: two attachment elements (the
 * attachment date line and binary attachment content), a set of SpecialEndChar rules that
 * recognise how a quoted passage ends and which element comes after it, and footnote marker
 * settings. Each public builder creates a StructureElement, sets its matching regex, formatting,
 * follow-up elements and display ranges, and then hands it to docType.AddStructureElement.
 * AddSpecialEndChars instead appends rules to an element that already exists. It first adds its
 * own single-ending rules, then calls AddDoubleSpecialEndChars and
 * AddSpecialEndCharsWithSyntacticError, and last gives every rule two shared follow-up elements.
 * The shared static lists otherEndChars and cytowanie_znak feed every character set built here, so
 * changing them changes all generated end strings.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Xml;
using System.Collections.Generic;
using System.Linq;
using NextElement = LegislatorWord.DocTree.Logic.NextElement;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {

        #region Załączniki

        /// <summary>
        /// Builds the "zalaczniki_dataDokumentu" attribute element, flagged by
        /// AttachmentDocumentDate, and registers it on docType only after it is fully configured.
        /// The line is recognised through the dataDokumentuZalacznik pattern.
        /// </summary>
        public static void ZalacznikiDataDokumentu(DocumentGroup docType)
        {

            var rstrElem = new StructureElement("zalaczniki_dataDokumentu", "zalaczniki - data dokumentu", docType)
            {
                ElemType = StructureElement.StructureElementType.attr,
                SemanticError = false,
                AttachmentDocumentDate = true
            };

            rstrElem.AddRegEx(new RegularExpression(dataDokumentuZalacznik));
            rstrElem.FormattingOnlyIfCreatedAsNextEnter = true;
            rstrElem.WithoutFormatting = true;
            // These three flags are set together and decide when formatting is applied to this
            // element. NotFormatIfSyntacticError makes a line with a syntax error skip formatting.
            rstrElem.NotFormatIfSyntacticError = true;

            // The alignment is left, and the left indent is not fixed: it comes from the parent's
            // left indent, so the date line follows whatever container it sits in.
            rstrElem.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);
            rstrElem.Paragraph_LeftIndent = new Paragraph_Indent();
            rstrElem.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // Six possible follow-up elements are registered: the attachment, an empty line after
            // it, a binary attachment, two title variants and attachment content. Each is a
            // newElement at level zero whose count starts fresh (CountingTypes.newValue).
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznikPustaLiniaPoZalaczniku",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznikBinarny",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytulParagrafowy",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_tytul",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "trescZalacznikowa",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            rstrElem.SpaceBefore = 9;
            rstrElem.SpaceAfter = 9;

            // The document display value joins three parts: the element text, then the
            // data_dokumentu attribute value with a space placed before it, then the literal "
            // r.".
            rstrElem.DisplaySymbol = "z dnia";
            IParagraphRange range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));

            range.AddParElem(new ParagraphElement("data_dokumentu", " ", null, ParagraphElementType.ParElemType.textBeforeAttributeValuePlusAttributeValue));

            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " r."));
            range.Format = new RangeFormat();
            rstrElem.DocDisplayValue.Add(range);

            // The tree label is the element text, then a space only when text exists, then the
            // first 30 characters.
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));

            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, " "));

            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            rstrElem.TreeDisplayValue = range;

            docType.AddStructureElement(rstrElem);

        }


        /// <summary>
        /// Builds the "zalacznikBinarny" simple-value element. Its pattern ^(?&lt;TEXT&gt;.*)$
        /// captures the whole line into the TEXT group, so any single line matches, including an
        /// empty one.
        /// </summary>
        public static void ZalacznikBinarny(DocumentGroup docType)
        {
            var rstrElem = new StructureElement("zalacznikBinarny", "załącznik binarny", docType)
            {
                ElemType = StructureElement.StructureElementType.value_simple,
                SemanticError = false
            };

            rstrElem.AddRegEx(new RegularExpression("^(?<TEXT>.*)$"));
            rstrElem.WithoutFormatting = true;

            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            nextElement = new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika",
                StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            rstrElem.AddNextElement(nextElement);

            // This entry uses the NextElement overload that takes an extra true argument after the
            // level; the other two follow-ups do not pass it.
            rstrElem.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));


            rstrElem.SpaceBefore = 9;
            rstrElem.SpaceAfter = 9;

            rstrElem.DisplaySymbol = "treść załącznika";

            // The tree label shows only the element text, with no prefix or truncation.
            IParagraphRange range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemText));
            rstrElem.TreeDisplayValue = range;

            docType.AddStructureElement(rstrElem);

        }
        #endregion Załączniki

        #region Pozostałe Elementy Struktury


        #region Kotwice Specjalne
        /// <summary>
        /// Appends rules to strElem that recognise a closing quote followed by an expected
        /// punctuation mark. For each ending, a rule holds the main string "”" plus that mark,
        /// alternate strings built by AddCharToStrings from allChars, error strings for wrong or
        /// doubled marks, and the elements that may follow.
        /// </summary>
        private static void AddSpecialEndChars(IStructureElement strElem)
        {
            string endchar = "";

            // allChars holds every otherEndChars entry, then cytowanie_znak, then the closing
            // quote "”". This order fixes the order of the alternate and error strings generated
            // from it.
            List<string> allChars = new List<string>();

            foreach (var ch in otherEndChars)
            {
                allChars.Add(ch);
            }

            allChars.Add(cytowanie_znak);
            allChars.Add("”");

            // With an empty endchar the main end string is the bare "”". This first rule applies
            // only when the element has an obwieszczenie_pktUstepuDrugiego parent, and the next
            // entry goes to the art_zm node before it.
            endchar = "";
            var csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType,
                "obwieszczenie_pktUstepuDrugiego", "”" + endchar, AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;


            var nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore,
                "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);

            csec.AddNextElement(nextElement);
            // Error strings are the "." group, then the ";" group, then the "," group, so a quote
            // followed by any of these marks is flagged for this rule.
            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { ".", ";", "," }, allChars);
            strElem.AddSpecialEndChar(csec);

            // The rule is the same bare "”" ending, but it matches podstawaPrawna either as a
            // parent or as the node before.
            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType, "podstawaPrawna", "”" + endchar, AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;
            nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore,
                "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);

            csec.AddNextElement(nextElement);

            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { ".", ";", "," }, allChars);
            strElem.AddSpecialEndChar(csec);

            // For podstawaPrawna ending in "”.", the error list holds the bare quote, the other
            // two marks, and doubled forms such as ".." or ";." ending in a period.
            endchar = ".";

            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType, "podstawaPrawna", "”" + endchar, AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;
            nextElement = new NextElement(NextElement.NextElementType.nextEnterOfNodeBefore,
                "art_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);

            csec.AddNextElement(nextElement);
            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { "", ";", ",", "..", ";.", ",." }, allChars);
            strElem.AddSpecialEndChar(csec);



            List<string> elementyZmieniajaceWszystkie = punktyZmieniajace.Concat(literyZmieniajace).ToList().Concat(tiretyZmieniajace).ToList();


            // For elementyZmieniajace_ArtPar ending in "”.", the follow-ups climb the tree. First
            // comes the nearest elementyNajwyzsze1 ancestor, then each higher unit from czesc down
            // to oddzial, all counted with plus. The last two entries pass false where the others
            // pass true.
            endchar = ".";
            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType, elementyZmieniajace_ArtPar,
                "”" + endchar,
                AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;
            csec.AddNextElement(new NextElement(elementyNajwyzsze1, NextElement.NextElementType.firstParentOfSymbol_startFromFirstWithoutStartChar, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            csec.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { "", ";", ",", ";.", ",.", ".." }, allChars);

            strElem.AddSpecialEndChar(csec);
            endchar = ".";
            // The same "”." rule is built for the elementyZmieniajace1 and
            // elementyZmieniajace_Glowne types combined. Unlike the ArtPar rule above, it has no
            // oddzial follow-up.
            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType,
                elementyZmieniajace1.Concat(elementyZmieniajace_Glowne).ToList(), "”" + endchar,
                AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;
            csec.AddNextElement(new NextElement(elementyNajwyzsze1, NextElement.NextElementType.firstParentOfSymbol_startFromFirstWithoutStartChar, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));
            csec.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            csec.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { "", ";", ",", ";.", ",.", ".." }, allChars);

            strElem.AddSpecialEndChar(csec);

            // The ";" ending continues with a punkty1 element, but only when there is no
            // elementyZmieniajace_ArtPar parent. Its error list mirrors the "." rule with ";" as
            // the expected mark.
            endchar = ";";
            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType,
                elementyZmieniajace1.Concat(elementyZmieniajace_Glowne).ToList(), "”" + endchar,
                AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;
            nextElement = new NextElement(punkty1, NextElement.NextElementType.firstParentOfSymbol_startFromFirstWithoutStartChar, 0,
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, elementyZmieniajace_ArtPar));
            csec.AddNextElement(nextElement);
            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { "", ".", ",", ".;", ";;", ",;" }, allChars);

            strElem.AddSpecialEndChar(csec);

            // The "," ending continues with either a litery1 or a tirety1 element, under the same
            // no-ArtPar-parent condition.
            endchar = ",";
            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType,
                elementyZmieniajace1.Concat(elementyZmieniajace_Glowne).ToList(), "”" + endchar,
                AddCharToStrings(endchar, allChars));

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_pojedynczyEndChar;
            nextElement = new NextElement(litery1, NextElement.NextElementType.firstParentOfSymbol_startFromFirstWithoutStartChar, 0,
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, elementyZmieniajace_ArtPar));
            csec.AddNextElement(nextElement);
            nextElement = new NextElement(tirety1, NextElement.NextElementType.firstParentOfSymbol_startFromFirstWithoutStartChar, 0,
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, elementyZmieniajace_ArtPar));
            csec.AddNextElement(nextElement);
            csec.ErrorEndChars = GetErrorEndChars(new List<string>() { "", ";", ".", ",,", ".,", ";," }, allChars);

            strElem.AddSpecialEndChar(csec);
            // The double-ending rules and the syntactic-error rules are added before the loop
            // below, so they also receive the two shared follow-ups.
            AddDoubleSpecialEndChars(strElem);
            AddSpecialEndCharsWithSyntacticError(strElem);

            // Every rule in SpecialEndChars at this point gets pustaLiniaPoCytowaniu and
            // powinnoByc as follow-ups, each with IsNotPossibleErrorElement set. This includes
            // rules that were on strElem before this call.
            foreach (var item in strElem.SpecialEndChars)
            {
                nextElement = new NextElement(NextElement.NextElementType.newElement,
                        "pustaLiniaPoCytowaniu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false) { IsNotPossibleErrorElement = true };
                item.AddNextElement(nextElement);
                nextElement = new NextElement(NextElement.NextElementType.newElement,
                        "powinnoByc", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false) { IsNotPossibleErrorElement = true };
                item.AddNextElement(nextElement);
            }
        }

        /// <summary>
        /// Builds the flat error list by calling AddCharToStrings(item, cytowanieZnaki) for each
        /// mark and appending the results in the order of endChars. For example, {"", ";", ","}
        /// gives the "" group, then the ";" group, then the "," group. An empty endChars list
        /// returns an empty list.
        /// </summary>
        private static List<string> GetErrorEndChars(List<string> endChars, List<string> cytowanieZnaki)
        {
            List<string> result = new List<string>();
            foreach (var item in endChars)
            {
                result = result.Concat(AddCharToStrings(item, cytowanieZnaki)).ToList();
            }
            return result;
        }

        /// <summary>
        /// Builds the two-part end strings used by the double rules. The first combination goes to
        /// firstEndchar and all the others go to otherEndChars1.
        /// </summary>
        private static void AddListToList(string endChar, out string firstEndchar, out List<string> otherEndChars1)
        {
            firstEndchar = "";
            otherEndChars1 = new List<string>();

            List<string> allEndChars = new List<string>();
            // The order here is "”", then otherEndChars, then cytowanie_znak, which differs from
            // allChars in AddSpecialEndChars. This list decides which combination comes first.
            allEndChars.Add("”");

            foreach (var endch in otherEndChars)
            {
                allEndChars.Add(endch);
            }

            allEndChars.Add(cytowanie_znak);

            List<string> allCytowanieZnaki = new List<string>();


            // The inner endings are the groups for ".", ",", ";" and the empty mark, concatenated
            // in that order.
            List<string> allEndChar = AddCharToStrings(".", allEndChars).Concat(AddCharToStrings(",", allEndChars)).ToList()
                .Concat(AddCharToStrings(";", allEndChars)).ToList().Concat(AddCharToStrings("", allEndChars)).ToList();


            List<string> endall = new List<string>();
            List<string> all = AddCharToStrings(endChar, allEndChars);

            endall = new List<string>();
            // Forms every pairing of an inner ending zn with an outer ending r, as zn + r, with
            // the outer loop over allEndChar. The result count is the product of the two list
            // sizes.
            foreach (var zn in allEndChar)
            {
                foreach (var r in all)
                {
                    endall.Add(zn + r);
                }
            }

            // The first pairing becomes the rule's main end string and is removed so it is not
            // repeated among the alternates. If either list is empty, endall[0] throws
            // ArgumentOutOfRangeException.
            firstEndchar = endall[0];
            endall.RemoveAt(0);
            otherEndChars1 = endall;

        }

        /// <summary>
        /// Adds three rules for cytowania_obwieszczenie whose end strings are two-part combinations
        /// from AddListToList. They are checked against the podwojnyEndChar exception pattern
        /// instead of the single one.
        /// </summary>
        private static void AddDoubleSpecialEndChars(IStructureElement strElem)
        {
            List<string> allEndChars = new List<string>();
            allEndChars.Add("”");

            foreach (var endch in otherEndChars)
            {
                allEndChars.Add(endch);
            }

            allEndChars.Add(cytowanie_znak);

            List<string> allCytowanieZnaki = new List<string>();


            List<string> allEndChar = AddCharToStrings(".", allEndChars).Concat(AddCharToStrings(",", allEndChars)).ToList()
                .Concat(AddCharToStrings(";", allEndChars)).ToList().Concat(AddCharToStrings("", allEndChars)).ToList();



            List<string> endall = new List<string>();


            string endchar = "";

            // Ending "." continues at the nearest elementyNajwyzsze1 ancestor, and the search
            // starts from the cytowania_obwieszczenie parent.
            AddListToList(".", out endchar, out endall);

            SpecialEndChar csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType,
                cytowania_obwieszczenie, endchar, endall);

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_podwojnyEndChar;

            csec.AddNextElement(new NextElement(elementyNajwyzsze1, cytowania_obwieszczenie, NextElement.NextElementType.firstParentOfSymbol_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));

            strElem.AddSpecialEndChar(csec);



            List<string> elementyZmieniajaceWszystkie = punktyZmieniajace.Concat(literyZmieniajace).ToList().Concat(tiretyZmieniajace).ToList();

            // Ending ";" continues at the nearest obwieszczenie_punktyUstepuDrugiego ancestor,
            // with the search starting from the same parent type.
            AddListToList(";", out endchar, out endall);

            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType,
                cytowania_obwieszczenie, endchar, endall);

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_podwojnyEndChar;

            csec.AddNextElement(new NextElement(obwieszczenie_punktyUstepuDrugiego, cytowania_obwieszczenie, NextElement.NextElementType.firstParentOfSymbol_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));

            strElem.AddSpecialEndChar(csec);


            // Ending "," continues at the nearest obwieszczenie_litera ancestor.
            AddListToList(",", out endchar, out endall);

            csec = new SpecialEndChar(Condition.ConditionType.hasParentOfType_Or_NodeBeforeIsOfType,
                cytowania_obwieszczenie, endchar, endall);

            csec.ExceptRegExText = punktLiteraTiretTextCudzyslowy_podwojnyEndChar;

            csec.AddNextElement(new NextElement(obwieszczenie_litera, cytowania_obwieszczenie, NextElement.NextElementType.firstParentOfSymbol_startFromParentOfType, 0, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true));

            strElem.AddSpecialEndChar(csec);

        }


        #endregion Kotwice Specjalne



        #region Przypisy
        /// <summary>
        /// Replaces the group's footnote settings with a new NotesSettings built from four markers:
        /// an empty string, ")", "[" and "]". Any earlier NotesSetting on docType is overwritten.
        /// </summary>
        public static void Przypisy(DocumentGroup docType)
        {
            docType.NotesSetting = new NotesSettings("", ")", "[", "]");
        }

        #endregion Przypisy

        #region Disabled On Enter
        private static void AddDisableOnEnterCondition(StructureElement strElem)
        {
        }





        #endregion Disabled On Enter
        #endregion Pozostałe Elementy Struktury
    }
}

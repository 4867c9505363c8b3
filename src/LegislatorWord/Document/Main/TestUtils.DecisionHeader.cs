/*
 * Registers four attribute-type structure elements on a DocumentGroup: the main document date, the
 * issuing authority, the case number and the party line of a decision header. Each method builds
 * one StructureElement and sets its recognition pattern, its spacing and alignment, and how it
 * shows in the document and in the tree, then adds it with AddStructureElement. The elements point
 * to each other only through NextElement entries that name a target by its string id. Those
 * strings must match the ids passed to the StructureElement constructors, such as
 * "organWydajacyDecyzja" and "nrSprawy", or the chain breaks.
 */
using System;
using System.Collections.Generic;

using VELVENEX.Editor.Plugins.Core;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Builds the "data_dokumentu_glowna" element, which is the entry point of the header
        /// chain, and adds it to docType.
        /// </summary>
        public static void GlownaDataDokumentu(DocumentGroup docType)
        {
            StructureElement glownaDataDokumentu = new StructureElement("data_dokumentu_glowna", "główna data dokumentu", docType);
            glownaDataDokumentu.ElemType = StructureElement.StructureElementType.attr;
            glownaDataDokumentu.NotCreateAttributeIfHasParent = true;
            glownaDataDokumentu.WithoutFormatting = true;
            glownaDataDokumentu.MainRootElement = true;

            IRegExAttribute data_dokumentu = new RegExAttribute("data_dokumentu",
                new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr) as IPartOfAttributeValue);
            List<IRegExAttribute> listRegExAttributes = new List<IRegExAttribute>();
            listRegExAttributes.Add(data_dokumentu);
            // The local variable shadows the TestUtils pattern field of the same name, so the
            // field has to be qualified with the class name here.
            glownaDataDokumentu.AddRegEx(new RegularExpression(TestUtils.glownaDataDokumentu, listRegExAttributes));

            // From the date, the chain continues to the issuing authority (flag true) or straight
            // to the document type (flag false).
            glownaDataDokumentu.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "organWydajacyDecyzja", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            glownaDataDokumentu.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // The date is the only element in this chain with non-zero spacing: 12 before and 18
            // after, while the other three set both values to 0.
            glownaDataDokumentu.SpaceBefore = 12;
            glownaDataDokumentu.SpaceAfter = 18;
            ParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            // The first letter is upper-cased here. The authority and case number use
            // UpperCaseType.all for the whole value instead.
            pr.Format = new RangeFormat(false, false);
            pr.Format.UpperCase = RangeFormat.UpperCaseType.firstLetter;
            glownaDataDokumentu.DocDisplayValue.Add(pr);
            // The tree shows the raw attribute, while the document display above adds formatting
            // and first-letter capitals.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            glownaDataDokumentu.TreeDisplayValue = pr;
            docType.AddStructureElement(glownaDataDokumentu);
        }

        /// <summary>
        /// Builds the issuing-authority element, which is centred and shown in full capitals, and
        /// links it to the case number.
        /// </summary>
        public static void OrganWydajacyDecyzja(DocumentGroup docType)
        {
            StructureElement organWydajacyDecyzji = new StructureElement("organWydajacyDecyzja", "organ wydający", docType);
            organWydajacyDecyzji.ElemType = StructureElement.StructureElementType.attr;
            // Unlike the other three elements, this one is also flagged to be saved in the user
            // settings file as a document-type attribute.
            organWydajacyDecyzji.SaveInUserSettingsFileAsDocumentTypeAttribute = true;
            organWydajacyDecyzji.SemanticError = false;
            organWydajacyDecyzji.FormattingOnlyIfCreatedAsNextEnter = true;
            organWydajacyDecyzji.NotCreateAttributeIfHasParent = true;
            organWydajacyDecyzji.MainRootElement = true;

            List<IPartOfAttributeValue> parOfAttrVal = new List<IPartOfAttributeValue>();
            parOfAttrVal.Add(new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            IRegExAttribute organ_wydajacy = new RegExAttribute("organ_wydajacy", parOfAttrVal);
            // The captured text is stored under the attribute name "organ_wydajacy" and matched
            // against the organWydajacyMianownik pattern.
            organWydajacyDecyzji.AddRegEx(new RegularExpression(organWydajacyMianownik, organ_wydajacy));
            
            organWydajacyDecyzji.Paragraph_Alignment
                = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            // The authority has only one follower, so the case number is expected directly after
            // it.
            organWydajacyDecyzji.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "nrSprawy", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));

            organWydajacyDecyzji.SpaceBefore = 0;
            organWydajacyDecyzji.SpaceAfter = 0;
            organWydajacyDecyzji.DisplaySymbol = "organ wydający decyzja";

            ParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            pr.Format = new RangeFormat(true, false);
            pr.Format.UpperCase = RangeFormat.UpperCaseType.all;
            organWydajacyDecyzji.DocDisplayValue.Add(pr);

            pr = new ParagraphRange();
            // The tree label is cut to the first 30 characters, so long authority names stay short
            // in the tree.
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            organWydajacyDecyzji.TreeDisplayValue = pr;
            docType.AddStructureElement(organWydajacyDecyzji);
        }

        /// <summary>
        /// Builds the case-number element, which is centred and in capitals, like the authority.
        /// </summary>
        public static void NrSprawy(DocumentGroup docType)
        {
            StructureElement nrSprawy = new StructureElement("nrSprawy", "numer sprawy", docType);
            nrSprawy.ElemType = StructureElement.StructureElementType.attr;
            nrSprawy.SemanticError = false;
            nrSprawy.MainRootElement = true;
            nrSprawy.FormattingOnlyIfCreatedAsNextEnter = true;
            nrSprawy.NotCreateAttributeIfHasParent = true;

            List<IPartOfAttributeValue> parOfAttrVal = new List<IPartOfAttributeValue>();
            parOfAttrVal.Add(new PartOfAttributeValue(PartOfAttributeValue.PartOfAttributeValueType.attr));
            // The attribute is named "znak_sprawy", not "nr_sprawy" as the variable is, so
            // anything that reads this value must use "znak_sprawy".
            IRegExAttribute nr_sprawy = new RegExAttribute("znak_sprawy", parOfAttrVal);
            // Here too the local variable shadows the TestUtils pattern field, so the field is
            // qualified with the class name.
            nrSprawy.AddRegEx(new RegularExpression(TestUtils.nrSprawy, nr_sprawy));

            nrSprawy.Paragraph_Alignment
                = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            // After the case number comes either the document type (flag true) or the party line
            // "strona" (flag false).
            nrSprawy.AddNextElement(new NextElement(NextElement.NextElementType.newElement,
                 "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            nrSprawy.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "strona", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            nrSprawy.SpaceBefore = 0;
            nrSprawy.SpaceAfter = 0;
            nrSprawy.DisplaySymbol = "nr sprawy";

            ParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            pr.Format = new RangeFormat(true, false);
            pr.Format.UpperCase = RangeFormat.UpperCaseType.all;
            nrSprawy.DocDisplayValue.Add(pr);

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            nrSprawy.TreeDisplayValue = pr;
            docType.AddStructureElement(nrSprawy);
        }

        /// <summary>
        /// Builds the "strona" element, which is right-aligned. Unlike the other three elements, it
        /// is not marked as a main root element and sets no NotCreateAttributeIfHasParent flag.
        /// </summary>
        public static void Strona(DocumentGroup docType)
        {
            StructureElement strona = new StructureElement("strona", "strona", docType);
            strona.ElemType = StructureElement.StructureElementType.attr;
            strona.SemanticError = false;
            strona.FormattingOnlyIfCreatedAsNextEnter = true;

            // The pattern is added without a RegExAttribute list, so no named attribute is filled
            // from the matched text, and the display below relies on attr1 alone.
            strona.AddRegEx(new RegularExpression(dowolnyTekst_przynajmniejJedenZnak_bezArtPar));
            strona.Paragraph_Alignment
                = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.right);
            // A party paragraph can be followed by the document type, or by another paragraph of
            // the same element, as set up below.
            strona.AddNextElement(new NextElement(NextElement.NextElementType.newElement,
                 "typDokumentu", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // This follower is an attribute rather than a named element and uses
            // CountingTypes.plus, so the next paragraph can continue as a counted attribute.
            strona.AddNextElement(new NextElement(NextElement.NextElementType.sameElement,
                StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            strona.SpaceBefore = 0;
            strona.SpaceAfter = 0;
            strona.DisplaySymbol = "strona";
            ParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.attr1));
            // Its document display sets no UpperCase value, unlike the authority and case number,
            // so the party text keeps its own capitalisation.
            pr.Format = new RangeFormat(true, false);
            strona.DocDisplayValue.Add(pr);

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            strona.TreeDisplayValue = pr;

            // Once registered, the "typDokumentu" and "strona" names used by the earlier
            // NextElement entries can resolve to it; "typDokumentu" is not built in this file.
            docType.AddStructureElement(strona);
        }
    }
}

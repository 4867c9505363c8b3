/*
 * Turns parsed position records into BudgedPosition objects for one budget document and gathers
 * them in the shared Positions list. A subclass implements LoadItems, which should set BudgetDate
 * and BudgetYear and then call InitializeBudgedPosition for each record. The helpers attach
 * classification dictionary entries fetched through the plugin-wide classification service, using
 * BudgetDate as the date for the division, chapter and fallback paragraph lookups. Every
 * successful InitializeBudgedPosition call appends to Positions, and nothing here clears it, so
 * repeated loads accumulate.
 */
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model
{

    public  abstract class AttachmentBase
    {



        /// <summary>
        /// AttachmentImp implements this by reading the header date and year, then passing each
        /// parsed record to InitializeBudgedPosition and returning the whole shared Positions list.
        /// </summary>
        public  abstract List<BudgedPosition> LoadItems(XElement budgedXml, 
            AttachmentType attachmentType);

        /// <summary>
        /// Kolekcja pozycji które zostaną wyliczone
        /// </summary>
        public List<BudgedPosition> Positions { get; set; } = new List<BudgedPosition>();
        /// <summary>
        /// Date passed to the dated dictionary lookups (division, chapter and the paragraph
        /// fallback), so it has to be set before InitializeBudgedPosition runs.
        /// </summary>
        public DateTime BudgetDate { get; set; }
        /// <summary>
        /// Copied onto every incoming PositionData and the resulting position, overriding any year
        /// the record carried.
        /// </summary>
        public int BudgetYear { get; set; }



        /// <summary>
        /// Builds one position, attaches its dictionary units and appends it to Positions. On any
        /// failure the exception is rethrown with the attachment type and the chapter, division and
        /// paragraph symbols in the message and the original as inner exception; the Add comes
        /// last, so a failed record is never appended.
        /// </summary>
        public BudgedPosition InitializeBudgedPosition(PositionData positionData)
        {
            try
            {
                // Written back onto the input record so that anything reading positionData
                // afterwards, including the paragraph group service call below, sees the
                // document's year.
                positionData.BudgetYear = BudgetYear;

                var bPosistion = new BudgedPosition()
                {
                    BudgetYear = positionData.BudgetYear,
                    AttachmentType = positionData.AttachmentType,
                    Value = CurrencyParser.GetValueData(positionData.ValuePos),
                    ParagraphValue = positionData.ValuePos,
                    P4 = positionData.P4,
                    Group = positionData.Grupa,
                    SymbolDzial = positionData.SymbolOfDivision,
                    SymbolRodzal = positionData.SymbolOfChapter,
                    SymbolParagraph = positionData.SymbolOfParagraph,
                    TaskName = positionData.TaskName,
                    ParagraphGroupType = new ParagraphGroupService().GetParagraphGroupType(positionData)
                };
                if (!string.IsNullOrEmpty(positionData.BudgedKind))
                {
                    // Enum.Parse is case-sensitive and throws on text that is not a TaskKind
                    // member, which ends up in the catch below; with an empty kind the property
                    // keeps its default.
                    bPosistion.BudgedKind = (TaskKind) Enum.Parse(typeof(TaskKind), positionData.BudgedKind);
                }
                // Each of the four helpers sets only its own property, so their order does not
                // matter; an empty symbol leaves that property unset.
                this.AddDivisionlUnitToPosition(positionData.SymbolOfDivision, bPosistion);
                this.AddChapterUnitToPosition(positionData.SymbolOfChapter, bPosistion);
                this.AddParagrafUnitToPosition(positionData.SymbolOfParagraph, bPosistion);
                this.AddParagrafGroupUnitToPosition(positionData.Grupa, bPosistion);

                this.Positions.Add(bPosistion);
                return bPosistion;
            }
            catch (Exception ex)
            {
                // When positionData is null the failure came from its first dereference, so only
                // the original message is kept.
                if (positionData.IsNotNull())
                {
                    throw new Exception(String.Format("Wystąpił wyjątek przy importowaniu pozycji Rozdział: {1}, Dział: {2} Paragraf: {3} z załącznika {0}. Komunikat błędu {4}"
                    , positionData.AttachmentType, positionData.SymbolOfChapter, positionData.SymbolOfDivision , positionData.SymbolOfParagraph,ex.Message),ex);
                }
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Stores whatever the service returns for the division symbol at BudgetDate, null
        /// included.
        /// </summary>
        protected BudgedPosition AddDivisionlUnitToPosition(string divisionSymbol, BudgedPosition budgedPosition)
        {
            if (!string.IsNullOrEmpty(divisionSymbol))
            {
                ClassificationUnitItem recordDivisionUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                    .GetClassificationUnitItem(divisionSymbol
                    , this.BudgetDate
                    , BudgedUnitName.Div);
                budgedPosition.DivisionUnit = recordDivisionUnit;
            }
            return budgedPosition;
        }
        /// <summary>
        /// Unlike the paragraph lookup, the element type here comes from the attachment type
        /// through a Utils extension rather than the switch below.
        /// </summary>
        protected BudgedPosition AddParagrafGroupUnitToPosition(string group, BudgedPosition budgedPosition)
        {
            if (group.IsNotNullOrEmpty())
            {
                ElementType elementType = budgedPosition.AttachmentType.GetElementType();
                budgedPosition.ParagraphGroupUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                    .GetParagraphGroup(group, elementType);
            }
            return budgedPosition;
        }
        /// <summary>
        /// Looks the paragraph up first by symbol within the category derived from the attachment
        /// type. If that returns null, it tries the symbol valid at BudgetDate regardless of
        /// category, and stores the second result even when it is also null.
        /// </summary>
        protected BudgedPosition AddParagrafUnitToPosition(string paragraphSymbol, BudgedPosition budgedPosition)
        {
            if (paragraphSymbol.IsNotNullOrEmpty())
            {
                ElementType elementType = ElementType.None;
                switch (budgedPosition.AttachmentType)
                {
                    case AttachmentType.Dochody:
                    case AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone:
                        elementType = ElementType.Income;
                        break;
                    case AttachmentType.Wydatki:
                    case AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone:
                    case AttachmentType.WydatkiInwestycyjne:
                        elementType = ElementType.Expenses;
                        break;
                    case AttachmentType.Przychody:
                        elementType = ElementType.Revenues;
                        break;
                    case AttachmentType.Rozchody:
                        elementType = ElementType.Expenditures;
                        break;
                    // Attachment types not listed keep ElementType.None for the first lookup, so
                    // they usually depend on the dated fallback.
                    default:
                        break;
                }

                Model.BudgetClassificationDictionariesPackage.ClassificationUnitItem recordUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                    .GetClassificationUnitItem(paragraphSymbol
                      , BudgedUnitName.Paragraph,
                        elementType);

                if (recordUnit.IsNull()) {

                    recordUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                                        .GetClassificationUnitItem(paragraphSymbol
                                          , this.BudgetDate
                                          , BudgedUnitName.Paragraph);
                }
                budgedPosition.ParagraphUnit = recordUnit;
            }
            return budgedPosition;
        }
        /// <summary>
        /// Same pattern as the division lookup: the chapter entry valid at BudgetDate is stored as
        /// returned.
        /// </summary>
        protected BudgedPosition AddChapterUnitToPosition(string chapterSymbol, BudgedPosition budgedPosition)
        {
            if (!string.IsNullOrEmpty(chapterSymbol))
            {
                ClassificationUnitItem recordChapterUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                    .GetClassificationUnitItem(chapterSymbol
                    , this.BudgetDate
                    , BudgedUnitName.Chapter);
                budgedPosition.ChapterUnit = recordChapterUnit;
            }
            return budgedPosition;
        }

    }
}

// Stand-in for the Microsoft.Office.Interop.Word enumerations: the members the suite names.
namespace Microsoft.Office.Interop.Word
{
    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0, wdColorWhite = 16777215, wdColorRed = 255, wdColorGreen = 32768, wdColorBlue = 16711680, wdColorYellow = 65535, wdColorDarkRed = 128, wdColorViolet = 8388736, wdColorBlueGray = 10053222, wdColorGray25 = 12632256 }
    public enum WdColorIndex { wdAuto = 0, wdBlack = 1, wdBlue = 2, wdYellow = 7, wdGray25 = 16, wdNoHighlight = 0 }
    public enum WdProtectionType { wdNoProtection = -1, wdAllowOnlyRevisions = 0, wdAllowOnlyComments = 1, wdAllowOnlyFormFields = 2, wdAllowOnlyReading = 3 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }
    public enum WdLineSpacing { wdLineSpaceSingle = 0, wdLineSpace1pt5 = 1, wdLineSpaceDouble = 2, wdLineSpaceAtLeast = 3, wdLineSpaceExactly = 4, wdLineSpaceMultiple = 5 }
    public enum WdOutlineLevel { wdOutlineLevelBodyText = 10 }
    public enum WdExportFormat { wdExportFormatPDF = 17 }
    public enum WdExportRange { wdExportAllDocument = 0, wdExportSelection = 1 }
    public enum WdExportItem { wdExportDocumentContent = 0 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0 }
    public enum WdFieldType { wdFieldEmpty = -1, wdFieldRef = 3, wdFieldPage = 33, wdFieldNumPages = 26, wdFieldHyperlink = 88, wdFieldNoteRef = 72, wdFieldFootnoteRef = 5 }
    public enum WdStyleType { wdStyleTypeParagraph = 1, wdStyleTypeCharacter = 2, wdStyleTypeTable = 3, wdStyleTypeList = 4 }
    public enum WdBuiltinStyle { wdStyleNormal = -1, wdStyleHeading1 = -2, wdStyleHeading2 = -3, wdStyleHeading3 = -4, wdStyleFootnoteText = -30, wdStyleFootnoteReference = -38, wdStyleEndnoteReference = -43, wdStyleEndnoteText = -44, wdStyleTitle = -63, wdStyleDefaultParagraphFont = -66 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    /// <summary>
    /// Only wdFindStop is declared in this stub, while Word's WdFindWrap also has wdFindContinue
    /// (1) and wdFindAsk (2), so code that names either of those will not compile against it.
    /// </summary>
    public enum WdFindWrap { wdFindStop = 0 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdPaperSize { wdPaperA3 = 6, wdPaperA4 = 7 }
    public enum WdNoteNumberStyle { wdNoteNumberStyleArabic = 0 }
    public enum WdNewDocumentType { wdNewBlankDocument = 0 }
    public enum WdBreakType { wdSectionBreakNextPage = 2, wdLineBreak = 6, wdPageBreak = 7 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1 }
    public enum WdOriginalFormat { wdOriginalDocumentFormat = 1 }
    public enum WdSaveFormat { wdFormatText = 2, wdFormatUnicodeText = 7, wdFormatXMLDocument = 12, wdFormatDocumentDefault = 16, wdFormatPDF = 17 }
    public enum WdContentControlType { wdContentControlRichText = 0, wdContentControlText = 1, wdContentControlPicture = 2, wdContentControlComboBox = 3, wdContentControlDropdownList = 4, wdContentControlDate = 6, wdContentControlGroup = 7 }
    public enum WdContentControlAppearance { wdContentControlBoundingBox = 0 }
    public enum WdAutoFitBehavior { wdAutoFitFixed = 0 }
    public enum WdPreferredWidthType { wdPreferredWidthAuto = 1, wdPreferredWidthPoints = 3 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1, wdLineStyleDouble = 7 }
    public enum WdLineWidth { wdLineWidth050pt = 4 }
    public enum WdCellVerticalAlignment { wdCellAlignVerticalTop = 0 }
    public enum WdInformation { wdActiveEndAdjustedPageNumber = 1, wdActiveEndSectionNumber = 2, wdActiveEndPageNumber = 3, wdNumberOfPagesInDocument = 4, wdFirstCharacterLineNumber = 10, wdWithInTable = 12 }
    public enum WdInlineShapeType { wdInlineShapePicture = 3, wdInlineShapeLinkedPicture = 4, wdInlineShapeChart = 12 }
    public enum WdOMathType { wdOMathDisplay = 0 }
    public enum WdStoryType { wdMainTextStory = 1, wdFootnotesStory = 2, wdEndnotesStory = 3, wdPrimaryHeaderStory = 7 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1 }
    public enum WdUnits { wdCharacter = 1, wdWord = 2, wdParagraph = 4, wdStory = 6 }
    /// <summary>
    /// Only wdCollapseEnd is declared in this stub, while Word's WdCollapseDirection also has
    /// wdCollapseStart (1), so code that names it will not compile against it.
    /// </summary>
    public enum WdCollapseDirection { wdCollapseEnd = 0 }
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1 }
    public enum WdListType { wdListNoNumbering = 0, wdListSimpleNumbering = 3 }
    public enum WdPasteDataType { wdPasteText = 2, wdFormatPlainText = 22 }
    public enum WdSelectionType { wdSelectionIP = 1, wdSelectionNormal = 2 }
    public enum WdViewType { wdPrintView = 3 }
    public enum WdWindowState { wdWindowStateNormal = 0, wdWindowStateMinimize = 2 }
    public enum WdAlertLevel { wdAlertsAll = -1 }
    public enum WdKeyCategory { wdKeyCategoryMacro = 2 }
    public enum WdKey { wdKeyReturn = 13, wdKeyBackspace = 8, wdKeyDelete = 46, wdKeyShift = 256, wdKeyAlt = 1024 }
    public enum WdWordDialog { wdDialogFileOpen = 80 }
}

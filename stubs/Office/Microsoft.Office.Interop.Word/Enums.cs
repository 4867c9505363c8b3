// Stand-in for the Microsoft.Office.Interop.Word enumerations: the members the suite names.
namespace Microsoft.Office.Interop.Word
{
    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0, wdColorWhite = 16777215, wdColorRed = 255, wdColorYellow = 65535, wdColorBlue = 16711680, wdColorDarkRed = 128, wdColorViolet = 8388736, wdColorBlueGray = 10053222, wdColorGray25 = 12632256, wdColorGreen = 32768 }
    public enum WdColorIndex { wdAuto = 0, wdBlack = 1, wdBlue = 2, wdTurquoise = 3, wdBrightGreen = 4, wdPink = 5, wdRed = 6, wdYellow = 7, wdWhite = 8, wdGray25 = 16, wdNoHighlight = 0 }
    public enum WdProtectionType { wdNoProtection = -1, wdAllowOnlyRevisions = 0, wdAllowOnlyComments = 1, wdAllowOnlyFormFields = 2, wdAllowOnlyReading = 3 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }
    public enum WdLineSpacing { wdLineSpaceSingle = 0, wdLineSpace1pt5 = 1, wdLineSpaceDouble = 2, wdLineSpaceAtLeast = 3, wdLineSpaceExactly = 4, wdLineSpaceMultiple = 5 }
    public enum WdOutlineLevel { wdOutlineLevel1 = 1, wdOutlineLevel2 = 2, wdOutlineLevel3 = 3, wdOutlineLevelBodyText = 10 }
    public enum WdExportFormat { wdExportFormatPDF = 17, wdExportFormatXPS = 18 }
    public enum WdExportRange { wdExportAllDocument = 0, wdExportSelection = 1, wdExportCurrentPage = 2, wdExportFromTo = 3 }
    public enum WdExportItem { wdExportDocumentContent = 0, wdExportDocumentWithMarkup = 7 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0, wdExportOptimizeForOnScreen = 1 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0, wdExportCreateHeadingBookmarks = 1, wdExportCreateWordBookmarks = 2 }
    public enum WdFieldType { wdFieldEmpty = -1, wdFieldRef = 3, wdFieldPage = 33, wdFieldNumPages = 26, wdFieldHyperlink = 88, wdFieldNoteRef = 72, wdFieldFootnoteRef = 5 }
    public enum WdStyleType { wdStyleTypeParagraph = 1, wdStyleTypeCharacter = 2, wdStyleTypeTable = 3, wdStyleTypeList = 4 }
    public enum WdBuiltinStyle { wdStyleNormal = -1, wdStyleHeading1 = -2, wdStyleHeading2 = -3, wdStyleHeading3 = -4, wdStyleFootnoteText = -30, wdStyleFootnoteReference = -38, wdStyleEndnoteReference = -43, wdStyleEndnoteText = -44, wdStyleTitle = -63, wdStyleDefaultParagraphFont = -66 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdPaperSize { wdPaperA3 = 6, wdPaperA4 = 7 }
    public enum WdNoteNumberStyle { wdNoteNumberStyleArabic = 0, wdNoteNumberStyleLowercaseRoman = 2, wdNoteNumberStyleSymbol = 9 }
    public enum WdNewDocumentType { wdNewBlankDocument = 0 }
    public enum WdBreakType { wdSectionBreakNextPage = 2, wdSectionBreakContinuous = 3, wdLineBreak = 6, wdPageBreak = 7 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdPromptToSaveChanges = -2, wdSaveChanges = -1 }
    public enum WdOriginalFormat { wdWordDocument = 0, wdOriginalDocumentFormat = 1, wdPromptUser = 2 }
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatTemplate = 1, wdFormatText = 2, wdFormatUnicodeText = 7, wdFormatXMLDocument = 12, wdFormatXMLTemplateMacroEnabled = 15, wdFormatDocumentDefault = 16, wdFormatPDF = 17 }
    public enum WdContentControlType { wdContentControlRichText = 0, wdContentControlText = 1, wdContentControlPicture = 2, wdContentControlComboBox = 3, wdContentControlDropdownList = 4, wdContentControlBuildingBlockGallery = 5, wdContentControlDate = 6, wdContentControlGroup = 7, wdContentControlCheckBox = 8 }
    public enum WdContentControlAppearance { wdContentControlBoundingBox = 0, wdContentControlTags = 1, wdContentControlHidden = 2 }
    public enum WdAutoFitBehavior { wdAutoFitFixed = 0, wdAutoFitContent = 1, wdAutoFitWindow = 2 }
    public enum WdPreferredWidthType { wdPreferredWidthAuto = 1, wdPreferredWidthPercent = 2, wdPreferredWidthPoints = 3 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1, wdLineStyleDot = 2, wdLineStyleDouble = 7 }
    public enum WdLineWidth { wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth100pt = 8 }
    public enum WdCellVerticalAlignment { wdCellAlignVerticalTop = 0, wdCellAlignVerticalCenter = 1, wdCellAlignVerticalBottom = 3 }
    public enum WdRowHeightRule { wdRowHeightAuto = 0, wdRowHeightAtLeast = 1, wdRowHeightExactly = 2 }
    public enum WdInformation { wdActiveEndAdjustedPageNumber = 1, wdActiveEndSectionNumber = 2, wdActiveEndPageNumber = 3, wdNumberOfPagesInDocument = 4, wdFirstCharacterLineNumber = 10, wdWithInTable = 12 }
    public enum WdInlineShapeType { wdInlineShapeEmbeddedOLEObject = 1, wdInlineShapeLinkedOLEObject = 2, wdInlineShapePicture = 3, wdInlineShapeLinkedPicture = 4, wdInlineShapeChart = 12 }
    public enum WdOMathType { wdOMathDisplay = 0, wdOMathInline = 1 }
    public enum WdStoryType { wdMainTextStory = 1, wdFootnotesStory = 2, wdEndnotesStory = 3, wdPrimaryHeaderStory = 7 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }
    public enum WdSectionStart { wdSectionContinuous = 0, wdSectionNewPage = 2 }
    public enum WdUnits { wdCharacter = 1, wdWord = 2, wdSentence = 3, wdParagraph = 4, wdLine = 5, wdStory = 6 }
    public enum WdMovementType { wdMove = 0, wdExtend = 1 }
    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }
    public enum WdGoToItem { wdGoToBookmark = -1, wdGoToPage = 1 }
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineDouble = 3 }
    public enum WdListType { wdListNoNumbering = 0, wdListBullet = 2, wdListSimpleNumbering = 3 }
    public enum WdPasteDataType { wdPasteOLEObject = 0, wdPasteRTF = 1, wdPasteText = 2, wdFormatPlainText = 22, wdPasteHTML = 10 }
    public enum WdRecoveryType { wdPasteDefault = 0, wdFormatOriginalFormatting = 16, wdFormatPlainText = 22 }
    public enum WdSelectionType { wdNoSelection = 0, wdSelectionIP = 1, wdSelectionNormal = 2 }
    public enum WdViewType { wdNormalView = 1, wdPrintView = 3, wdReadingView = 7 }
    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekPrimaryHeader = 1, wdSeekPrimaryFooter = 4 }
    public enum WdWindowState { wdWindowStateNormal = 0, wdWindowStateMaximize = 1, wdWindowStateMinimize = 2 }
    public enum WdAlertLevel { wdAlertsNone = 0, wdAlertsMessageBox = -2, wdAlertsAll = -1 }
    public enum WdKeyCategory { wdKeyCategoryNil = -1, wdKeyCategoryDisable = 0, wdKeyCategoryCommand = 1, wdKeyCategoryMacro = 2 }
    public enum WdKey { wdNoKey = 255, wdKeyReturn = 13, wdKeyBackspace = 8, wdKeyDelete = 46, wdKeyTab = 9, wdKeyShift = 256, wdKeyControl = 512, wdKeyAlt = 1024 }
    public enum WdWordDialog { wdDialogFileOpen = 80, wdDialogFileSaveAs = 84 }
}

/*
 * Collects upper-case string keys for pattern groups, and the global using alias lets every file
 * in the project write RegexGroups instead of PatternGroups. Each value equals its identifier with
 * a single exception, and many values are the same text as LegalActElementType Display Names.
 */
global using RegexGroups = Solmeren.Recognition.Shared.Patterns.PatternGroups;

namespace Solmeren.Recognition.Shared.Patterns
{
    /// <summary>
    /// The members are const, so their strings are copied into every compiled use; a changed value
    /// reaches code in other assemblies only after that code is rebuilt.
    /// </summary>
    public static class PatternGroups
    {
        /// <summary>
        /// Most keys from DATE through CONSOLIDATION_INFO have the same text as a
        /// LegalActElementType Display Name; LEGAL_ACT_INFO, LEGAL_ACT, FIRST_UNIT, CHILD_UNIT and
        /// TABLE_LENGTH, among others, match none.
        /// </summary>
        public const string DATE = "DATE";
        public const string DOCUMENT_NUMBER = "DOCUMENT_NUMBER";
        public const string LEGISLATIVE_BODY = "LEGISLATIVE_BODY";
        public const string LEGAL_ACT_TYPE = "LEGAL_ACT_TYPE";
        public const string TITLE = "TITLE";
        public const string LEGAL_ACT_INFO = "LEGAL_ACT_INFO";
        public const string ATTACHMENTS = "ATTACHMENTS";
        public const string LEGAL_BASIS = "LEGAL_BASIS";
        public const string ACT_CONTENT = "ACT_CONTENT";
        public const string METRIC = "METRIC";
        public const string LEGAL_ACT = "LEGAL_ACT";
        /// <summary>
        /// FIRST_UNIT and SECOND_UNIT each pair with their own _VALUE key, separate from the
        /// general UNIT_VALUE below.
        /// </summary>
        public const string FIRST_UNIT = "FIRST_UNIT";
        public const string FIRST_UNIT_VALUE = "FIRST_UNIT_VALUE";
        public const string SECOND_UNIT = "SECOND_UNIT";
        public const string SECOND_UNIT_VALUE = "SECOND_UNIT_VALUE";
        public const string UNIT_VALUE = "UNIT_VALUE";
        public const string UNIT_NAME = "UNIT_NAME";
        public const string UNIT_INTRODUCTION = "UNIT_INTRODUCTION";
        public const string CHILD_UNIT = "CHILD_UNIT";
        public const string REASON = "REASON";
        public const string ATTACHMENT_METRIC = "ATTACHMENT_METRIC";
        public const string ATTACHMENT_REF = "ATTACHMENT_REF";
        public const string PUBLISHER = "PUBLISHER";
        public const string PARAGRAPH = "PARAGRAPH";
        public const string SUBPARAGRAPH = "SUBPARAGRAPH";
        public const string POINT = "POINT";
        public const string LETTER = "LETTER";
        public const string ARTICLE = "ARTICLE";
        public const string ATTACHMENT = "ATTACHMENT";
        public const string ATTACHMENT_CONTENT = "ATTACHMENT_CONTENT";
        public const string NEXT_ATTACHMENT = "NEXT_ATTACHMENT";
        public const string TABLE = "TABLE";
        public const string TABLE_LENGTH = "TABLE_LENGTH";
        public const string IMG = "IMG";
        /// <summary>
        /// SUPERVISORY_DECISIONS and SUPERVISORY_DECISION differ only by the final S and are
        /// separate keys; neither matches an element type.
        /// </summary>
        public const string SUPERVISORY_DECISIONS = "SUPERVISORY_DECISIONS";
        public const string SUPERVISORY_DECISION = "SUPERVISORY_DECISION";
        public const string JOURNAL = "JOURNAL";
        public const string CONSOLIDATION_INFO = "CONSOLIDATION_INFO";
        public const string CITATION = "CITATION";
        public const string PREAMBLE = "PREAMBLE";
        /// <summary>
        /// COMMON_PART and AMENDMENT_FORMULA do not equal CZESC_WSPOLNA and FORMULA_NOWELIZACYJNA,
        /// the Display Names of CommonPart and AmendmentFormula, so comparing equal text does not
        /// link them.
        /// </summary>
        public const string COMMON_PART = "COMMON_PART";
        public const string AMENDMENT_FORMULA = "AMENDMENT_FORMULA";
        /// <summary>
        /// Of the seven CONCLUSION keys only the plain CONCLUSION equals an element-type Name; the
        /// six suffixed ones match none.
        /// </summary>
        public const string CONCLUSION = "CONCLUSION";
        public const string CONCLUSION_ANNUL = "CONCLUSION_ANNUL";
        public const string CONCLUSION_REPEAL = "CONCLUSION_REPEAL";
        public const string CONCLUSION_DISMISS = "CONCLUSION_DISMISS";
        public const string CONCLUSION_WITH_VIOLATION = "CONCLUSION_WITH_VIOLATION";
        public const string CONCLUSION_ILLEGAL = "CONCLUSION_ILLEGAL";
        public const string CONCLUSION_CORRECTION = "CONCLUSION_CORRECTION";
        public const string BINDING_FORCE = "BINDING_FORCE";
        public const string ADDITIONAL_INFO_AFTER_TYPE = "ADDITIONAL_INFO_AFTER_TYPE";
        public const string ADDITIONAL_INFO_AFTER_DATE = "ADDITIONAL_INFO_AFTER_DATE";
        public const string ADDITIONAL_INFO_AFTER_ENTRY_INTO_FORCE = "ADDITIONAL_INFO_AFTER_ENTRY_INTO_FORCE";
        public const string ENTRY_INTO_FORCE_TYPE = "ENTRY_INTO_FORCE_TYPE";
        public const string AFTER_DATE = "AFTER_DATE";
        public const string EXACT_DATE = "EXACT_DATE";
        public const string DAY_OF_ADOPTING = "DAY_OF_ADOPTING";
        public const string DAY_OF_ANNOUNCEMENT = "DAY_OF_ANNOUNCEMENT";
        public const string DAY_AFTER_ANNOUNCEMENT = "DAY_AFTER_ANNOUNCEMENT";
        public const string IS_ENTRY_INTO_FORCE = "IS_ENTRY_INTO_FORCE";
        public const string ENTRY_INTO_FORCE = "ENTRY_INTO_FORCE";
        public const string REGULATION = "REGULATION";
        public const string REGULATION_VALUE = "REGULATION_VALUE";
        public const string DAY_NEXT_MONTH_AFTER_ANNOUNCEMENT = "DAY_NEXT_MONTH_AFTER_ANNOUNCEMENT";
        public const string DAY_NEXT_MONTH_AFTER_MONTH_ANNOUNCEMENT = "DAY_NEXT_MONTH_AFTER_MONTH_ANNOUNCEMENT";
        /// <summary>
        /// The identifier has MONTHS but the value is DAY_NEXT_MONTH_AFTER_MONTH_ACT_DATE, the only
        /// constant here whose value differs from its name; text spelled like the identifier will
        /// not equal this key.
        /// </summary>
        public const string DAY_NEXT_MONTH_AFTER_MONTHS_ACT_DATE = "DAY_NEXT_MONTH_AFTER_MONTH_ACT_DATE";
        public const string DEPENDS_OF_OTHER_DOCUMENT_ANNOUNCEMENT = "DEPENDS_OF_OTHER_DOCUMENT_ANNOUNCEMENT";
        public const string IS_REPEAL = "IS_REPEAL";
        public const string IS_REPEAL_MANY = "IS_REPEAL_MANY";
        public const string REPEAL_TYPE = "REPEAL_TYPE";
        public const string IS_AMENDMENT = "IS_AMENDMENT";
        public const string IS_AMENDMENT_IN_ACT = "IS_AMENDMENT_IN_ACT";
        public const string IS_AMENDMENT_CHANGE_ACT = "IS_AMENDMENT_CHANGE_ACT";
        /// <summary>
        /// REPLACED_ATTACHMENT_NR and REPLACING_ATTACHMENT_NR are distinct keys that differ only in
        /// one word.
        /// </summary>
        public const string REPLACED_ATTACHMENT_NR = "REPLACED_ATTACHMENT_NR";
        public const string REPLACING_ATTACHMENT_NR = "REPLACING_ATTACHMENT_NR";
        public const string IS_ANNOUNCEMENT = "IS_ANNOUNCEMENT";
        /// <summary>
        /// Text around a changed unit: BEFORE/BEFORE_2 the unit named before or after the verb,
        /// AFTER the rest, MAIN_REGULATION the unit that gets the new one, PREV_REGULATION the unit
        /// changed together with an addition.
        /// </summary>
        public const string BEFORE = "BEFORE";
        public const string BEFORE_2 = "BEFORE_2";
        public const string AFTER = "AFTER";
        public const string MAIN_REGULATION = "MAIN_REGULATION";
        public const string PREV_REGULATION = "PREV_REGULATION";
        /// <summary>
        /// PLACE falls outside the summary above and matches no element-type Name.
        /// </summary>
        public const string PLACE = "PLACE";
        
        /// <summary>
        /// The block after the blank line holds judgment keys; COURT_COMPOSITION and
        /// JUDGMENT_SUBJECT_MATTER equal the Names of CourtComposition and JudgmentSubjectMatter,
        /// while JUDGMENT_SIGNATURE, COMPLAINANT and the COMPLAINED_ keys match no element type.
        /// </summary>
        public const string IS_CASSATION_APPEAL = "IS_CASSATION_APPEAL";
        public const string COMPLAINANT = "COMPLAINANT";
        public const string COMPLAINED_LEGAL_ACTS = "COMPLAINED_LEGAL_ACTS";
        public const string COMPLAINED_REGULATION = "COMPLAINED_REGULATION";
        public const string COURT_COMPOSITION = "COURT_COMPOSITION";
        public const string JUDGMENT_SUBJECT_MATTER = "JUDGMENT_SUBJECT_MATTER";
        public const string JUDGMENT_SIGNATURE = "JUDGMENT_SIGNATURE";
    }
}

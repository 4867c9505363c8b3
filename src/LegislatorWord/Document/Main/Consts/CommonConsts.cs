namespace LegislatorWord.Document.Main.Consts
{
    /// <summary>
    /// Stałe wspólne dla komponentów.
    /// </summary>
    public static class CommonConsts
    {
        /// <summary>
        /// Znacznik zmiennej  <see cref="VARIABLE_PREFIX"/>TYP_DOKUMENTU_znajczik
        /// </summary>
        public const string VARIABLE_PREFIX = "attr_field_";
        /// <summary>
        /// Suffix. Together with VARIABLE_REQUIRED it is appended to variable names built from
        /// VARIABLE_PREFIX.
        /// </summary>
        public const string USER_VARIABLE_PREFIX = "_user";
        /// <summary>
        /// Prefiks do zmiennej w dokumentu wykorzystywany do zapisu zawartości pola zmiennej.
        /// </summary>
        public const string VARIABLE_COPY_PREFIX = "copy_";
        /// <summary>
        /// Prefiks do zmiennej w dokumentu wykorzystywany do zapisu informacji zgodnej z 
        /// <see cref="X.IXDocumentXml.Required"/>
        /// </summary>
        public const string VARIABLE_REQUIRED = "_required";
        /// <summary>
        /// Czy w strukturze dozwolone są elemnty z tekstem nie-słowami (Selected in used expression: Regex.Matches(unitText, @"[\p{IsLatin-1Supplement}\p{IsGeneralPunctuation}]*[\p{L}]+[\p{IsLatin-1Supplement}\p{IsGeneralPunctuation}]*"))
        /// </summary>
        public const string ALLOW_UNIT_TEXT = "MagicAllowUnitText";
        /// <summary>
        /// Czy analizować białe znaki?
        /// </summary>
        public const string ANALYZE_WHITESPACES = "MagicAnalyzeWhiteSpaces";
        /// <summary>
        /// Generowanie geoplanu.
        /// </summary>
        public const string GEO_VARIABLE_NAME = "GeoDocument";

        /// <summary>
        /// Document variable name. It sits next to GEO_VARIABLE_NAME and shares the "Geo" prefix.
        /// </summary>
        public const string GEO_PUBLISHED_VARIABLE_NAME = "GeoPublished";

        /// <summary>
        /// Variable name "LegalActId". Renaming it breaks lookup of variables already stored in
        /// existing documents.
        /// </summary>
        public const string GEO_LEGALACT_ID = "LegalActId";
        /// <summary>
        /// Czy dokument wygenerować w ENadzor?
        /// </summary>
        public const string ENADZOR_VARIABLE_NAME = "ENadzorDocument";
    }
}

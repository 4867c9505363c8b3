/*
 * Holds shared string constants: element and view names, identifier keys, option names and two
 * Polish mail texts. The file only declares them. Each value matters where other code compares or
 * looks it up, so editing a value's text changes every such lookup. Renaming a constant changes
 * only the code that refers to it.
 */
namespace DALDADOR.Common.Consts
{
    public class CommonConsts
    {
        public const string NO_CLASS = "no_class";

        public const string CONSULTATIONS = "Consultations";
        public const string DATE = "Date";

        public const string YEARBOOKS = "Yearbooks";
        public const string YEARBOOK = "Yearbook";

        public const string CELLS = "Cells";

        public const string KEYWORDS = "Keywords";
        public const string KEYWORD = "Keyword";

        public const string TABLE = "Table";
        public const string LIST = "List";
        public const string INDEX = "Index";
        public const string TERMS = "Terms";

        public const string HTML_PREVIEW = "htmlpreview";

        public const string INSTITUTION = "Institution";

        public const string REGISTER_COMFIRMATION = "RegisterConfirmation";

        public const string JOURNAL = "Journal";

        public const string COUNCILLOR_TYPE_ID = "CouncillorTypeId";

        public const string PERSON_TYPE_ID = "PersonTypeId";
        public const string EMPLOYEE_TYPE_ID = "EmployeetypeId";

        public const string USER_ID = "UserId";
        public const string INSTITUTION_USER_ID = "InstitutionUserId";

        public const string PERSON_ID = "PersonId";

        public const string HOME = "Home";

        public const string INSTITUTION_ADMIN_ROLE_ID = "InstitutionAdminRoleId";
        public const string EXTERNAL_USER_ID = "ExternalUserId";

        /// <summary>
        /// The use... values, like administratorMail and passwordKey, are in lower camel case,
        /// unlike most values here, so any lookup must match that exact casing.
        /// </summary>
        public const string USE_CONSULTATIONS = "useConsultations";

        public const string USE_COOKIES_MESSAGE = "useCookiesMessage";

        public const string USE_ACTIVE_DIRECTORY = "useActiveDirectory";

        /// <summary>
        /// These two values are Polish sentences rather than identifiers, so editing them changes
        /// the text wherever they are used, not any lookup.
        /// </summary>
        public const string INFORM_MAIL_SUBJECT = "Zapoznaj się z dokumentem w SOLLALOR";
        public const string INFORM_MAIL_BODY = "Zapoznaj się z dokumentem";

        public const string HOST = "Host";

        public const string CONNECTION_STRING_NAME = "ConnectionStringName";

        public const string USE_VALIDITY_FILTER = "UseValidityFilter";

        public const string ADMINISTATOR_MAIL = "administratorMail";

        public const string USE_BASIC_HTML_PREVIEW = "useBasicHtmlPreview";

        public const string USE_BASIC_SOLLALOR = "useBasicSOLLALOR";

        public const string PASSWORD_KEY = "passwordKey";

        public const string DUPLICATE_EMAIL = "DuplicateEmail";

        public const string IS_BASIC_ACTIVE_DIRECTORY_VALIDITY = "IsBasicActiveDirectoryValidity";

        public const string ACTIVE_DIRECTORY_DOMAIN_NAME = "ActiveDirectoryDomainName";

        public const string MOBILE_TOKEN = "MobileToken";
        public const string ANONYMOUS = "Anonymous";
    }
}

/*
 * Holds XML names as string constants, giving one spelling to all code that writes or reads the
 * XML. Each is a C# const, which the compiler copies into every calling assembly. A changed value
 * therefore takes effect only after those assemblies are rebuilt, and it then no longer matches
 * XML written with the old value. XML names are case-sensitive, and this list mixes lowercase
 * hyphenated values with camel and Pascal case, so each value is matched exactly as written.
 */
namespace DALDADOR.Common
{
	/// <summary>
	/// Klasa zawierająca stałe nazwy elementów XML
	/// </summary>
	public static class XNames
	{
		/// <summary>
		/// Identity names: ID and GUID, with PARENT_ID and PARENT_GUID holding the parent-prefixed
		/// forms.
		/// </summary>
		public const string ID = "id";
		public const string GUID = "guid";
		public const string XML_ID = "xml-id";
		public const string PARENT_ID = "parent-id";
		public const string PARENT_GUID = "parent-guid";
		public const string IS_PROJECT = "is-project";

		/// <summary>
		/// Singular and plural forms sit side by side, e.g. COLLECTION "collection" and COLLECTIONS
		/// "collections"; these are distinct names and cannot be swapped for each other.
		/// </summary>
		public const string LEGAL_ACT = "legal-act";
		public const string LEGAL_ACT_PREVIEW = "legal-act-preview";
		public const string LEGAL_ACTS = "legal-acts";
		public const string COLLECTION = "collection";
		public const string COLLECTIONS = "collections";
		public const string SLAVE = "slave";
		public const string MASTER = "master";
		public const string RELATIONS = "relations";
		public const string ATTACHMENT = "attachment";
		public const string ATTACHMENTS = "attachments";
		public const string MARK = "mark";
		public const string PROJECT = "project";
		public const string VERSION = "version";
		/// <summary>
		/// VALID_FROM here and VALID_TO further down name the same pair of dates that
		/// ILegalActAccessSection.Add takes as validFrom and validTo.
		/// </summary>
		public const string VALID_FROM = "valid-from";
		public const string INSTITUTION = "institution";
		public const string INSTITUTION_ID = "institution-id";
		public const string LEGAL_ACT_INSTITUTION_ID = "legal-act-instittution-id";
		public const string FULL_TITLE = "full-title";
		public const string TITLE = "title";
		public const string NAME = "name";
		/// <summary>
		/// FILE_NAME and CUSTOM_NAME, together with IS_MAIN below, match the parameters of the
		/// attachment Add methods (fileName, customName, isMain).
		/// </summary>
		public const string FILE_NAME = "file-name";
		public const string CUSTOM_NAME = "custom-name";
		public const string NAME_IN_GENETIVE = "name-in-genetive";
		public const string NUMBER = "number";
		public const string TYPE = "type";
		public const string ACCESSIBILITY = "accessibility";
		public const string DOCUMENT_TYPE = "document-type";
		public const string TERM = "term";
		public const string TERMS = "terms";
		public const string LEGISLATIVE_BODY = "legislative-body";
		public const string DATE = "date";
		public const string DAY = "day";
		public const string JOURNAL = "journal";
		public const string KEYWORDS = "keywords";
		public const string KEYWORD = "keyword";
		public const string STATUS = "status";
		public const string SESSION = "session";
		public const string SESSIONS = "sessions";
		public const string DESCRIPTION = "description";
		public const string BINDING = "binding";
		public const string YEAR = "year";
		public const string MONTH = "month";
		public const string YEARBOOK = "yearbook";
		public const string POSITION = "position";
		public const string LINK = "link";
		public const string FROM = "from";
		public const string TO = "to";
		public const string IS_MAIN = "is-main";
		public const string IS_ARCHIVE = "is-archive";
		/// <summary>
		/// Lowercase true and false are the XML Schema boolean forms. bool.ToString() gives True
		/// and False instead, so compare against these constants or use XmlConvert rather than
		/// bool.ToString().
		/// </summary>
		public const string TRUE = "true";
		public const string FALSE = "false";
		/// <summary>
		/// RETROSPECTIVE, EXECUTION and TERMINATION match the extra binding dates read through
		/// ILegalActBindingReadOnlySection.
		/// </summary>
		public const string RETROSPECTIVE = "retrospective";
		public const string EXECUTION = "execution";
		public const string TERMINATION = "termination";
		public const string ORDER = "order";
		public const string CONTENT = "content";
		public const string GROUP = "group";
		public const string AMENDMENTS = "amendments";
		public const string AMENDMENT = "amendment";
		public const string UNIFORM = "uniform";
		public const string UNIFIED = "unified";
		public const string HISTORIC = "historic";
		public const string HISTORY = "history";
		public const string SETTINGS = "settings";
		public const string THEME = "theme";
		public const string PORTAL_TITLE = "portal-title";
		public const string CONSULTATION_NAME = "consultation-name";
		public const string PORTAL_NAME = "portal-name";
		public const string INSTITUTION_NAME = "institution-name";
		public const string ADDRESS = "address";
		public const string CONTACTS = "contacts";
		public const string COLOR = "color";
		public const string FONT = "font";
		public const string SIZE = "size";
		public const string ENTRY = "entry";
		public const string ENTRIES = "entries";
		public const string NEW_VALUE = "new-value";
		public const string OLD_VALUE = "old-value";
		public const string PROPERTY = "property";
		public const string PROPERTY_NAME = "property-name";
		public const string SECTION = "section";
		public const string USER = "user";
		public const string CHANGE = "change";
		public const string CHANGES = "changes";
		public const string BIP = "bip";
		public const string POST = "post";
		/// <summary>
		/// POST_CODE is postcode with no hyphen, unlike most multi-word values here.
		/// </summary>
		public const string POST_CODE = "postcode";
		public const string CITY = "city";
		public const string STREET_SYMBOL = "street-symbol";
		public const string STREET = "street";
		public const string BUILDING_NUMBER = "building-number";
		public const string FLAT_NUMBER = "flat-number";
		public const string PHONE = "phone";
		public const string EMAIL = "email";
		public const string FAX = "fax";
		public const string VOIVODESHIP = "voivodeship";
		public const string LOGO = "logo";
		public const string URL = "url";
		/// <summary>
		/// The value display-name drops the portal prefix that the constant name carries.
		/// </summary>
		public const string PORTAL_DISPLAY_NAME = "display-name";
		public const string HAS_TERM = "has-term";
		public const string MODIFIER = "modifier";
		/// <summary>
		/// Camel-case value institutionUserId; XML matching is case-sensitive, so a hyphenated form
		/// would not match it.
		/// </summary>
		public const string INSTITUTION_USER_ID = "institutionUserId";
		public const string ACCESSES = "accesses";
		public const string ACCESS = "access";
		/// <summary>
		/// ACCESS_ROLE_ID, TREE_ELEMENT_ID and MODIFIER_ID correspond to the roleId, treeElementId
		/// and modifierId parameters of ILegalActAccessSection.Add.
		/// </summary>
		public const string ACCESS_ROLE_ID = "access-role-id";
		public const string TREE_ELEMENT_ID = "tree-element-id";
		public const string MODIFIER_ID = "modifier-id";
		public const string VALID_TO = "valid-to";

		/// <summary>
		/// Names for collection-level access and public collections, kept separate from the per-act
		/// ACCESS and ACCESSES above.
		/// </summary>
		public const string COLLECTION_ACCESS = "collection-access";
		public const string COLLECTION_ACCESSES = "collection-accesses";
		public const string COLLECTIONS_PUBLIC = "collections-public";
		public const string COLLECTION_PUBLIC = "collection-public";
		public const string COLLECTION_ID = "collection-id";

		public const string ORGANIZATIONAL_STRUCTURE = "organizational-structure";
		public const string ORGANIZATIONAL_STRUCTURE_ELEMENT = "organizational-structure-element";
		public const string ELEMENT_ID = "element-id";
		public const string TYPE_ID = "type-id";

		/// <summary>
		/// RECIPIENTS is capitalised and equals the ElementName of LegalActSection.Recipients,
		/// while ADDITIONAL_DOCUMENTS equals the ElementName of AdditionalDocuments.
		/// </summary>
		public const string RECIPIENTS = "Recipients";
		public const string ADDITIONAL_DOCUMENTS = "additional-documents";
		public const string ADDITIONAL_DOCUMENT = "additional-document";

		/// <summary>
		/// From here to SIGNATURE the values are Pascal case, while CELLS and CELL stay lowercase;
		/// each must be written exactly as given.
		/// </summary>
		public const string RECIPIENT = "Recipient";
		public const string FIRST_NAME = "FirstName";
		public const string LAST_NAME = "LastName";
		public const string IS_EXTERNAL = "IsExternal";
		public const string CELL_ID = "CellId";
		public const string CELLS = "cells";
		public const string CELL = "cell";
		public const string CELL_NAME = "CellName";
		public const string IS_PUBLIC_DISPLAY = "IsPublicDisplay";
		public const string SIGNATURE = "Signature";
		public const string BODY = "body";
		public const string JST_TYPE = "jst-type";
		/// <summary>
		/// ORGANIZATIONAL_STRUCTURE_TYPE has the short value ost-type, so searching the XML for the
		/// long form finds nothing.
		/// </summary>
		public const string ORGANIZATIONAL_STRUCTURE_TYPE = "ost-type";
		public const string DEPARTMENT_MANAGER = "department-manager";
		public const string DEPARTMENT_VICE_MANAGERS = "department-vice-managers";
		public const string TREASURER = "treasurer";
		public const string SECRETARY = "secretary";
		public const string LOGIN = "login";
		public const string POSITION_SYMBOL = "position-symbol";
		public const string POSITION_TYPE = "position-type";
		public const string EMPLOYEE_SYMBOL = "employee-symbol";
		public const string PASSWORD = "password";
		public const string SYMBOL = "symbol";
		public const string EMPLOYEES = "employees";
		public const string EMPLOYEE = "employee";
		public const string POSITION_NAME = "position-name";
		public const string BOARD = "board";
		public const string COUNCIL = "council";
		public const string COUNCILLORS = "councillors";
		public const string COUNCILLOR = "councillor";
		/// <summary>
		/// COUNCIL_CHAIRMANS and COUNCIL_VICE_CHAIRMANS have values built on councillor and
		/// manager, not on chairman.
		/// </summary>
		public const string COUNCIL_CHAIRMANS = "councillor-managers";
		public const string COUNCIL_VICE_CHAIRMANS = "councillor-vice-managers";
		public const string CLUBS = "clubs";
		public const string UNION = "union";
		public const string COMMENTS = "comments";
		public const string COMMISIONS = "comminsions";
		public const string UNITS = "units";
		public const string EXTERNAL_INSTITUTION = "external-institution";
		public const string TERRITORIAL_TYPE = "territorial-type";
		public const string ENTITY_TYPE = "entity-type";
		public const string NON_GOVERNMENTAL_UNITS = "non-governmental-units";
		public const string PARISHES = "parishes";
		public const string PRECINCTS = "precintcs";
		public const string MANAGER = "manager";
		public const string VICE_MANAGER = "vice-manager";
		public const string HAS_OWN_SOLLALOR = "has-own-sollalor";
		public const string ADMIN = "admin";
		public const string ROOT_ELEMENTS = "root-elements";
		public const string JST = "jst";
		public const string TAXPAYER_ID = "taxpayer-id";
		public const string INSTITUTIONS = "institutions";
		public const string EXTERNAL_USERS = "external-users";
		public const string SINGLE = "single";
		/// <summary>
		/// TREE_ELEMENTS is camel case, treeElements, unlike the hyphenated names around it.
		/// </summary>
		public const string TREE_ELEMENTS = "treeElements";
		public const string ROLE = "role";
		public const string IS_ACTIVE = "is-active";
		public const string DEPARTMENT = "department";
		public const string BUSINESS_OWNER = "business-owner";
		public const string REDACTOR = "redactor";
		public const string ATTACHMENT_NUMBER = "attachment-number";
	}
}

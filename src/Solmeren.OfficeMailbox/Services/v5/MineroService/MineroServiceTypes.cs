/*
 * Declares the shapes that the v5 SOAP client reads and writes. XmlSerializer turns each public
 * read/write property into an element of the same name, and each enum value into its member name
 * as text. Every type carries the service namespace, so its serialized elements match the ones the
 * service uses; without it they would be in no namespace.
 */
namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    // The v5 service's types that its Institution, Issue, Address, Contact and User classes name.

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class SPSession {
        /// <summary>
        /// Returned by NewSession and sent back unchanged as the first argument of every other
        /// service call.
        /// </summary>
        public string SessionId { get; set; }
        public int InstitutionId { get; set; }
        public int UserId { get; set; }
        public bool IsActive { get; set; }
    }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum EntityType { Institution, User, Person }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum AddressType { Correspondence, General, Home, Invalid }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum ContactType { Invalid, Email, Fax, PhoneNumber, MobilePhoneNumber, Uri, Other }

    /// <summary>
    /// With Flags, a combined value is written as space-separated names: Completed | Working (1 + 4
    /// = 5) becomes "Completed Working". None is 128, not zero, so it is a bit of its own and can
    /// be combined like the rest.
    /// </summary>
    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Flags]
    public enum IssueStatus { Completed = 1, ReadyToSign = 2, Working = 4, InProgress = 8, Received = 16, Sent = 32, Broken = 64, None = 128 }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum PostboxClient { None, RDU, Nadzor, RIO }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum ReceiveStatus { NotReceived, Received, Broken, BrokenIgnore }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum SendUppStatus { Waiting, Success, Errors, TryAgain, Skip }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public enum StreetSymbol { none, ul, pl, rondo, al, skw, inna }

    /// <summary>
    /// PackageStatisticData, Request and Package have no members, so they serialize as empty
    /// elements and nothing the service sends inside them is read into the object.
    /// </summary>
    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class PackageStatisticData {
    }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class Request {
    }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class Package {
    }

    /// <summary>
    /// A legal act sent in an issue: its kind (LegalActType), number, date, title and the body that passed it.
    /// </summary>
    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class Attachment {
        public string FileHash { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A plain int, not an enum, so any number the service sends is kept as it is.
        /// </summary>
        public int AttachmentKind { get; set; }
        public string AttachmentNumber { get; set; }
        /// <summary>
        /// Kept as text, so the date passes through without parsing.
        /// </summary>
        public string AttachmentDate { get; set; }
        public string Title { get; set; }
        public string BodyForm1 { get; set; }
        public string AdditionalReceiver { get; set; }
    }

    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class RegexInfo {
        public string Info { get; set; }
        public string Pattern { get; set; }
    }

    /// <summary>
    /// Whether the user must change the password, and the rules a new password must meet.
    /// </summary>
    [XmlType(Namespace="http://minero.com.pl/ePocztaV5Service")]
    public class PasswordResponseModel {
        public bool IsPasswordChangeRequired { get; set; }
        public RegexInfo[] RegexInfo { get; set; }
    }
}

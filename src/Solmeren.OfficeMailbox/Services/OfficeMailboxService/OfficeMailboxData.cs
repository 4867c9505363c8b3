/*
 * Declares the data contracts that the mailbox service messages carry: the session handle,
 * institutions with their addresses, contacts, bodies and departments, users and roles, issues,
 * the attachments listed for an issue, supervision access, and the descriptors of a package
 * transfer. Every type sits in one XML namespace. A member's element name is its property name, so
 * renaming a property or changing the namespace stops that member from matching the service's XML.
 * Elements are written in ascending Order. The message bodies in OfficeMailboxMessages.cs take
 * SPSession as a parameter and return the other types as results.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using CommonShared.Enumerations;

    // The data contracts of the UPE v4 service (ePocztaV4Service), shaped as the v5 classes of
    // Solmeren.OfficeMailbox.Services.v5.MineroService, which are the same classes in the v5 namespace.

    /// <summary>
    /// The session handle that NewSession and StartNewSession return and every later call sends back.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SPSession {
        /// <summary>
        /// The message bodies send back the whole SPSession object, not just this id, as
        /// sessionHandle or session.
        /// </summary>
        [DataMember(Order=0)] public string SessionId { get; set; }
        /// <summary>
        /// InstitutionId and UserId are ints and IsActive is a bool, so each is always written,
        /// with 0 and false included. An element missing on read leaves the default value, which
        /// looks the same as a sent 0 or false.
        /// </summary>
        [DataMember(Order=1)] public int InstitutionId { get; set; }
        [DataMember(Order=2)] public int UserId { get; set; }
        [DataMember(Order=3)] public bool IsActive { get; set; }
    }

    /// <summary>
    /// An enum contract is serialized by member name, so the XML carries Institution, User or
    /// Person, never 0, 1 or 2. Renaming a member changes what is sent, and a value with no
    /// EnumMember cannot be serialized.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum EntityType : int {
        [EnumMember] Institution,
        [EnumMember] User,
        [EnumMember] Person,
    }

    /// <summary>
    /// The same name-based rule as EntityType applies here. Invalid is an ordinary member and is
    /// sent as its name, like the other three.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum AddressType : int {
        [EnumMember] Correspondence,
        [EnumMember] General,
        [EnumMember] Home,
        [EnumMember] Invalid,
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Institution {
        /// <summary>
        /// The nested Addresses, Contacts, Bodies and Departments arrays stay null when their
        /// elements are absent. Code that iterates them must check for null first.
        /// </summary>
        [DataMember(Order=0)] public int Id { get; set; }
        [DataMember(Order=1)] public int VoivodeshipId { get; set; }
        [DataMember(Order=2)] public string Name { get; set; }
        [DataMember(Order=3)] public string InternalWebUrl { get; set; }
        [DataMember(Order=4)] public string BIPUrl { get; set; }
        [DataMember(Order=5)] public string NIP { get; set; }
        [DataMember(Order=6)] public string REGON { get; set; }
        /// <summary>
        /// ParentInstitutionId is a plain int, not a nested Institution. The related institution is
        /// not part of this object.
        /// </summary>
        [DataMember(Order=7)] public int ParentInstitutionId { get; set; }
        [DataMember(Order=8)] public int DefaultReceiverId { get; set; }
        [DataMember(Order=9)] public Address[] Addresses { get; set; }
        [DataMember(Order=10)] public Contact[] Contacts { get; set; }
        [DataMember(Order=11)] public Body[] Bodies { get; set; }
        [DataMember(Order=12)] public string LogoHash { get; set; }
        [DataMember(Order=13)] public bool Banned { get; set; }
        /// <summary>
        /// LogoBytes is written as base64 text. For example, a 30,000-byte logo becomes 4 ×
        /// ceil(30,000 / 3) = 40,000 characters in the XML. LogoHash travels separately as a
        /// string.
        /// </summary>
        [DataMember(Order=14)] public byte[] LogoBytes { get; set; }
        /// <summary>
        /// DistrictType is a nested object with its own Id, Name and Description, not an enum, so
        /// it stays null when absent.
        /// </summary>
        [DataMember(Order=15)] public DistrictType DistrictType { get; set; }
        [DataMember(Order=16)] public Department[] Departments { get; set; }
        [DataMember(Order=17)] public int InstitutionTypeId { get; set; }
        [DataMember(Order=18)] public string TercId { get; set; }
        [DataMember(Order=19)] public bool SentUPPToAllUsers { get; set; }
        [DataMember(Order=20)] public string EpuapPostBoxUri { get; set; }
        [DataMember(Order=21)] public string EpuapMailBoxAddress { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Address {
        /// <summary>
        /// EntityId and EntityType appear together here and in Contact, and EntityType uses the
        /// name-based enum above.
        /// </summary>
        [DataMember(Order=0)] public int Id { get; set; }
        [DataMember(Order=1)] public int EntityId { get; set; }
        [DataMember(Order=2)] public EntityType EntityType { get; set; }
        [DataMember(Order=3)] public AddressType AddressType { get; set; }
        [DataMember(Order=4)] public string City { get; set; }
        [DataMember(Order=5)] public string Voivodeship { get; set; }
        [DataMember(Order=6)] public string County { get; set; }
        [DataMember(Order=7)] public string District { get; set; }
        [DataMember(Order=8)] public string PostCode { get; set; }
        [DataMember(Order=9)] public string BuildingNo { get; set; }
        [DataMember(Order=10)] public string FlatNo { get; set; }
        /// <summary>
        /// StreetSymbol is a type of its own. The street name is the separate string StreetName at
        /// Order 12.
        /// </summary>
        [DataMember(Order=11)] public StreetSymbol StreetSymbol { get; set; }
        [DataMember(Order=12)] public string StreetName { get; set; }
        [DataMember(Order=13)] public string Post { get; set; }
        [DataMember(Order=14)] public string CountryCode { get; set; }
        [DataMember(Order=15)] public string PostBoxNo { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Contact {
        [DataMember(Order=0)] public int Id { get; set; }
        /// <summary>
        /// ContactData is a plain string whatever the ContactType, so deserialization does no
        /// format check on it.
        /// </summary>
        [DataMember(Order=1)] public ContactType ContactType { get; set; }
        [DataMember(Order=2)] public string ContactData { get; set; }
        [DataMember(Order=3)] public int EntityId { get; set; }
        [DataMember(Order=4)] public EntityType EntityType { get; set; }
    }

    /// <summary>
    /// A legislative body of an institution; NameForm1 is the nominative, NameForm2 the genitive.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Body {
        [DataMember(Order=0)] public int Id { get; set; }
        [DataMember(Order=1)] public int EntityId { get; set; }
        [DataMember(Order=2)] public string NameForm1 { get; set; }
        [DataMember(Order=3)] public string NameForm2 { get; set; }
        /// <summary>
        /// NameForm3 has no counterpart in RequestAttachment, which carries only two body names, as
        /// strings.
        /// </summary>
        [DataMember(Order=4)] public string NameForm3 { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Department {
        /// <summary>
        /// Symbol and Name are the only members. A department has no numeric id in this contract.
        /// </summary>
        [DataMember(Order=0)] public string Symbol { get; set; }
        [DataMember(Order=1)] public string Name { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class DistrictType {
        [DataMember(Order=0)] public int Id { get; set; }
        [DataMember(Order=1)] public string Name { get; set; }
        [DataMember(Order=2)] public string Description { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Role {
        [DataMember(Order=0)] public int RoleId { get; set; }
        [DataMember(Order=1)] public string RoleName { get; set; }
        [DataMember(Order=2)] public string Description { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class User {
        /// <summary>
        /// User nests two Address objects and arrays of Role and Contact. Each of these is null
        /// when its element is absent.
        /// </summary>
        [DataMember(Order=0)] public int Id { get; set; }
        [DataMember(Order=1)] public string FirstName { get; set; }
        [DataMember(Order=2)] public string MiddleName { get; set; }
        [DataMember(Order=3)] public string LastName { get; set; }
        [DataMember(Order=4)] public string LoginName { get; set; }
        [DataMember(Order=5)] public bool IsActive { get; set; }
        [DataMember(Order=6)] public bool IsSuspended { get; set; }
        [DataMember(Order=7)] public string PESEL { get; set; }
        [DataMember(Order=8)] public string NIP { get; set; }
        [DataMember(Order=9)] public string Password { get; set; }
        [DataMember(Order=10)] public int InstitutionId { get; set; }
        [DataMember(Order=11)] public string InstitutionName { get; set; }
        [DataMember(Order=12)] public Address InstitutionAddress { get; set; }
        [DataMember(Order=13)] public Role[] Roles { get; set; }
        [DataMember(Order=14)] public Contact[] Contacts { get; set; }
        [DataMember(Order=15)] public Address AddressOnForm { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class Issue {
        [DataMember(Order=0)] public int Id { get; set; }
        /// <summary>
        /// The serializer writes a DateTime together with its Kind. A UTC value gets a Z suffix, a
        /// local value gets the machine's offset, and an unspecified value gets neither.
        /// </summary>
        [DataMember(Order=1)] public DateTime IssueDate { get; set; }
        [DataMember(Order=2)] public string ProcedureName { get; set; }
        [DataMember(Order=3)] public string ProcedureSymbol { get; set; }
        [DataMember(Order=4)] public string IssueNumber { get; set; }
        [DataMember(Order=5)] public int SenderUserId { get; set; }
        [DataMember(Order=6)] public string PackageHash { get; set; }
        /// <summary>
        /// SourceInstitution and TargetInstitution embed full Institution objects, logo bytes and
        /// arrays included, so every Issue in a returned list repeats that data.
        /// </summary>
        [DataMember(Order=7)] public Institution SourceInstitution { get; set; }
        [DataMember(Order=8)] public Institution TargetInstitution { get; set; }
        [DataMember(Order=9)] public IssueStatus Status { get; set; }
        [DataMember(Order=10)] public string IssueTitle { get; set; }
        [DataMember(Order=11)] public string Description { get; set; }
    }

    /// <summary>
    /// A legal act sent in an issue's package, as GetIssueAttachments lists it.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class RequestAttachment {
        /// <summary>
        /// ID is a string while IssueID is an int, so the attachment's id and its issue's id are of
        /// different types.
        /// </summary>
        [DataMember(Order=0)] public string ID { get; set; }
        [DataMember(Order=1)] public int IssueID { get; set; }
        [DataMember(Order=2)] public LegalActType Kind { get; set; }
        /// <summary>
        /// ActDate is a string, not a DateTime, so the serializer passes it through unparsed. Any
        /// date format is left to the code that reads it.
        /// </summary>
        [DataMember(Order=3)] public string ActDate { get; set; }
        [DataMember(Order=4)] public string ActNumber { get; set; }
        [DataMember(Order=5)] public string Title { get; set; }
        [DataMember(Order=6)] public string FileName { get; set; }
        [DataMember(Order=7)] public string LegislativeBodyNominative { get; set; }
        /// <summary>
        /// Element names follow the property names exactly as spelled, LegislativeBodyGenetive
        /// included. Changing the spelling would stop the element from matching.
        /// </summary>
        [DataMember(Order=8)] public string LegislativeBodyGenetive { get; set; }
        [DataMember(Order=9)] public string AdditionalReceiver { get; set; }
        [DataMember(Order=10)] public Institution[] ReceiversInstitutions { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class SupervisionAccessModel {
        /// <summary>
        /// RIOInstitution is a full Institution. The two flags are bools, so they are always
        /// written.
        /// </summary>
        [DataMember(Order=0)] public Institution RIOInstitution { get; set; }
        [DataMember(Order=1)] public bool IsRioEnabled { get; set; }
        [DataMember(Order=2)] public bool IsSupervisionEnabled { get; set; }
    }

    /// <summary>
    /// Unlike the other enums, this one pins its values to 0 and 1. On the wire, the names Upload
    /// and Download are still sent.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum PackageTransferMode : int {
        [EnumMember] Upload = 0,
        [EnumMember] Download = 1,
    }

    /// <summary>
    /// One part of a package transfer: PartId counts from 1, Size is the part's length in bytes.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class PackagePart {
        [DataMember(Order=0)] public int PartId { get; set; }
        [DataMember(Order=1)] public int Size { get; set; }
    }

    /// <summary>
    /// A package transfer opened by SetupPackageTransfer: the parts the server expects or offers.
    /// </summary>
    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class PackageInfo {
        /// <summary>
        /// PackageSize, PartSize and each part's Size are Int32, so no value above 2,147,483,647
        /// can be expressed.
        /// </summary>
        [DataMember(Order=0)] public int IssueId { get; set; }
        [DataMember(Order=1)] public int PackageSize { get; set; }
        [DataMember(Order=2)] public int PartSize { get; set; }
        [DataMember(Order=3)] public PackageTransferMode TransferMode { get; set; }
        /// <summary>
        /// SendPackagePart, GetPackagePart and ConfirmTransfer take back this whole PackageInfo,
        /// Parts included, not just an issue id.
        /// </summary>
        [DataMember(Order=4)] public PackagePart[] Parts { get; set; }
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class PublishedJournalInfo {
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class EmailMessage {
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UppReceiveStatusDto {
    }

    [DataContract(Namespace="http://minero.com.pl/ePocztaV4Service")]
    public partial class UppDto {
    }

    /// <summary>
    /// This is a collection contract whose schema type name is ArrayOfInt and whose items are
    /// elements named int. Both names must match the service's schema. As a List&lt;int&gt;, it is
    /// filled and read like any list.
    /// </summary>
    [CollectionDataContract(Name="ArrayOfInt", Namespace="http://minero.com.pl/ePocztaV4Service", ItemName="int")]
    public class ArrayOfInt : List<int> {
    }

    /// <summary>
    /// This is the same collection pattern for strings, with items named string.
    /// GetEmailsForRefusePublish returns one.
    /// </summary>
    [CollectionDataContract(Name="ArrayOfString", Namespace="http://minero.com.pl/ePocztaV4Service", ItemName="string")]
    public class ArrayOfString : List<string> {
    }
}

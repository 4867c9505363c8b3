using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using System.Text;
using Object = System.Object;
using EventArgs = System.EventArgs;
using IndexOutOfRangeException = System.IndexOutOfRangeException;
using Attribute = System.Attribute;
using Solmeren.OfficeMailbox.Services.Properties;
using Solmeren.Common.Logger;
using Solmeren.Common.Responses;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Cryptography;
using System.ServiceModel.Channels;
using Encoding = System.Text.Encoding;
using System.Windows.Forms;
using HttpBindingBase = System.ServiceModel.HttpBindingBase;

namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachmentType", Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum AttachmentType: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LAPX = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZIP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonXmlMain = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonXmlAttachment = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZIPX = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactType", Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum ContactType: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fax = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhoneNumber = 3,
        
        /// <summary>
        /// The phone number under the name the configuration (017) gives it; it travels as PhoneNumber.
        /// </summary>
        Phone = PhoneNumber,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobilePhoneNumber = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uri = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IssueStatus", Namespace="http://minero.com.pl/ePocztaV4Service")]
    [System.FlagsAttribute()]
    public enum IssueStatus: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToSign = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Working = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Broken = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 128,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostboxClient", Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum PostboxClient: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RDU = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nadzor = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RIO = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiveStatus", Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum ReceiveStatus: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotReceived = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Broken = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BrokenIgnore = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendUppStatus", Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum SendUppStatus: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Waiting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Errors = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TryAgain = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Skip = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StreetSymbol", Namespace="http://minero.com.pl/ePocztaV4Service")]
    public enum StreetSymbol: int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        none = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ul = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pl = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rondo = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        al = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        skw = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        inna = 6,
        
        /// <summary>
        /// No street kind ("brak"), and ul under the name the request's street element falls back to.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        brak = 7,
        
        UL = ul,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://minero.com.pl/ePocztaV4Service", ConfigurationName="OfficeMailboxService.UPEv4WebServiceSoap")]
    public interface UPEv4WebServiceSoap {
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/StartNewSession", ReplyAction="*")]
        StartNewSessionResponse StartNewSession(StartNewSessionRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/NewSession", ReplyAction="*")]
        NewSessionResponse NewSession(NewSessionRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/EndSession", ReplyAction="*")]
        EndSessionResponse EndSession(EndSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetServiceVersion", ReplyAction="*")]
        int GetServiceVersion();
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitutionLogo", ReplyAction="*")]
        UpdateInstitutionLogoResponse UpdateInstitutionLogo(UpdateInstitutionLogoRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitutionBipUrl", ReplyAction="*")]
        UpdateInstitutionBipUrlResponse UpdateInstitutionBipUrl(UpdateInstitutionBipUrlRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitutionWwwUrl", ReplyAction="*")]
        UpdateInstitutionWwwUrlResponse UpdateInstitutionWwwUrl(UpdateInstitutionWwwUrlRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitution", ReplyAction="*")]
        UpdateInstitutionResponse UpdateInstitution(UpdateInstitutionRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitutionData", ReplyAction="*")]
        UpdateInstitutionDataResponse UpdateInstitutionData(UpdateInstitutionDataRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitutionGeneralAddress", ReplyAction="*")]
        UpdateInstitutionGeneralAddressResponse UpdateInstitutionGeneralAddress(UpdateInstitutionGeneralAddressRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateInstitutionForLegislator", ReplyAction="*")]
        UpdateInstitutionForLegislatorResponse UpdateInstitutionForLegislator(UpdateInstitutionForLegislatorRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/UpdateUser", ReplyAction="*")]
        UpdateUserResponse UpdateUser(UpdateUserRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutionJournalUrl", ReplyAction="*")]
        GetInstitutionJournalUrlResponse GetInstitutionJournalUrl(GetInstitutionJournalUrlRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutionById", ReplyAction="*")]
        GetInstitutionByIdResponse GetInstitutionById(GetInstitutionByIdRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutions", ReplyAction="*")]
        GetInstitutionsResponse GetInstitutions(GetInstitutionsRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetDefaultReceiver", ReplyAction="*")]
        GetDefaultReceiverResponse GetDefaultReceiver(GetDefaultReceiverRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetDefaultRioReceiver", ReplyAction="*")]
        GetDefaultRioReceiverResponse GetDefaultRioReceiver(GetDefaultRioReceiverRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetDefaultInstitutionReceiverByPostBox", ReplyAction="*")]
        GetDefaultInstitutionReceiverByPostBoxResponse GetDefaultInstitutionReceiverByPostBox(GetDefaultInstitutionReceiverByPostBoxRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetTruncatedInstitutions", ReplyAction="*")]
        GetTruncatedInstitutionsResponse GetTruncatedInstitutions(GetTruncatedInstitutionsRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/FindInstitutionsByName", ReplyAction="*")]
        FindInstitutionsByNameResponse FindInstitutionsByName(FindInstitutionsByNameRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetTruncatedUsers", ReplyAction="*")]
        GetTruncatedUsersResponse GetTruncatedUsers(GetTruncatedUsersRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutionBodies", ReplyAction="*")]
        GetInstitutionBodiesResponse GetInstitutionBodies(GetInstitutionBodiesRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutionByLegislativeBody", ReplyAction="*")]
        GetInstitutionByLegislativeBodyResponse GetInstitutionByLegislativeBody(GetInstitutionByLegislativeBodyRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/AddBody", ReplyAction="*")]
        AddBodyResponse AddBody(AddBodyRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/IsUserRegistered", ReplyAction="*")]
        IsUserRegisteredResponse IsUserRegistered(IsUserRegisteredRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/IsUserRegisteredMd5", ReplyAction="*")]
        IsUserRegisteredMd5Response IsUserRegisteredMd5(IsUserRegisteredMd5Request request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/SetIssueStatus", ReplyAction="*")]
        SetIssueStatusResponse SetIssueStatus(SetIssueStatusRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetEntityOutgoingIssuesPages", ReplyAction="*")]
        GetEntityOutgoingIssuesPagesResponse GetEntityOutgoingIssuesPages(GetEntityOutgoingIssuesPagesRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetEntityOutgoingIssues", ReplyAction="*")]
        GetEntityOutgoingIssuesResponse GetEntityOutgoingIssues(GetEntityOutgoingIssuesRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetIssueAttachments", ReplyAction="*")]
        GetIssueAttachmentsResponse GetIssueAttachments(GetIssueAttachmentsRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/ValidateToken", ReplyAction="*")]
        ValidateTokenResponse ValidateToken(ValidateTokenRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/SendPublishedJournalInfo", ReplyAction="*")]
        SendPublishedJournalInfoResponse SendPublishedJournalInfo(SendPublishedJournalInfoRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/DeleteEmptyIssue", ReplyAction="*")]
        DeleteEmptyIssueResponse DeleteEmptyIssue(DeleteEmptyIssueRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/SetupPackageTransfer", ReplyAction="*")]
        SetupPackageTransferResponse SetupPackageTransfer(SetupPackageTransferRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/ConfirmTransfer", ReplyAction="*")]
        ConfirmTransferResponse ConfirmTransfer(ConfirmTransferRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/SendPackagePart", ReplyAction="*")]
        SendPackagePartResponse SendPackagePart(SendPackagePartRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetPackagePart", ReplyAction="*")]
        GetPackagePartResponse GetPackagePart(GetPackagePartRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetUserById", ReplyAction="*")]
        GetUserByIdResponse GetUserById(GetUserByIdRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetAllUsers", ReplyAction="*")]
        GetAllUsersResponse GetAllUsers(GetAllUsersRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutionIncomingIssues", ReplyAction="*")]
        GetInstitutionIncomingIssuesResponse GetInstitutionIncomingIssues(GetInstitutionIncomingIssuesRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetIssueById", ReplyAction="*")]
        GetIssueByIdResponse GetIssueById(GetIssueByIdRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/CreateEmptyIssue", ReplyAction="*")]
        CreateEmptyIssueResponse CreateEmptyIssue(CreateEmptyIssueRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetReceiverInstitutions", ReplyAction="*")]
        GetReceiverInstitutionsResponse GetReceiverInstitutions(GetReceiverInstitutionsRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/IsInstitutionInPilotProgram", ReplyAction="*")]
        IsInstitutionInPilotProgramResponse IsInstitutionInPilotProgram(IsInstitutionInPilotProgramRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetSupervisionAccessList", ReplyAction="*")]
        GetSupervisionAccessListResponse GetSupervisionAccessList(GetSupervisionAccessListRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetEmailsForRefusePublish", ReplyAction="*")]
        GetEmailsForRefusePublishResponse GetEmailsForRefusePublish(GetEmailsForRefusePublishRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/SendEmailToInstitutions", ReplyAction="*")]
        SendEmailToInstitutionsResponse SendEmailToInstitutions(SendEmailToInstitutionsRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetInstitutionByNIP", ReplyAction="*")]
        GetInstitutionByNIPResponse GetInstitutionByNIP(GetInstitutionByNIPRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetUPOReceiveStatuses", ReplyAction="*")]
        GetUPOReceiveStatusesResponse GetUPOReceiveStatuses(GetUPOReceiveStatusesRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetEpuapUPOReceiveStatuses", ReplyAction="*")]
        GetEpuapUPOReceiveStatusesResponse GetEpuapUPOReceiveStatuses(GetEpuapUPOReceiveStatusesRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetUPP", ReplyAction="*")]
        GetUPPResponse GetUPP(GetUPPRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetUPOReceiveStatusDocument", ReplyAction="*")]
        GetUPOReceiveStatusDocumentResponse GetUPOReceiveStatusDocument(GetUPOReceiveStatusDocumentRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/GetUPOReceiveStatusDocumentFromEpuap", ReplyAction="*")]
        GetUPOReceiveStatusDocumentFromEpuapResponse GetUPOReceiveStatusDocumentFromEpuap(GetUPOReceiveStatusDocumentFromEpuapRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/ConfirmUppReceiveStatusDownload", ReplyAction="*")]
        ConfirmUppReceiveStatusDownloadResponse ConfirmUppReceiveStatusDownload(ConfirmUppReceiveStatusDownloadRequest request);
        
        // CODEGEN: Generating message contract since element name request from namespace http://minero.com.pl/ePocztaV4Service is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://minero.com.pl/ePocztaV4Service/ConfirmEpuapUppReceiveStatusDownload", ReplyAction="*")]
        ConfirmEpuapUppReceiveStatusDownloadResponse ConfirmEpuapUppReceiveStatusDownload(ConfirmEpuapUppReceiveStatusDownloadRequest request);
    }
}

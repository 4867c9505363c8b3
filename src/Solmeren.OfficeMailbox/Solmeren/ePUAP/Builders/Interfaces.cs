/*
 * Declares the fluent builder contracts for an ePUAP document: a top-level document builder that
 * exposes separate builders for metadata, data and content, and leaf builders for subjects and
 * attachments. Every setter returns its own interface so calls chain, and each contract inherits
 * Build from IBuilder<T> to produce its generated model type. Nested parts such as senders,
 * receivers and attachments are configured through Action callbacks that receive a sub-builder.
 */
using Solmeren.ePUAP.Interfaces;
using Solmeren.ePUAP.Models.Generated;
using System;
using Solmeren.OfficeMailbox.Common;

namespace Solmeren.ePUAP.Builders
{
    /// <summary>
    /// Only this contract is internal. It also extends ISerializer, and besides the three section
    /// builders it declares loading a DokumentTyp from a path and saving to one.
    /// </summary>
    internal interface IDocumentBuilder : IBuilder<DokumentTyp>, ISerializer
    {
        IDocumentMetaBuilder Meta();

        IDocumentDataBuilder Data();

        IDocumentContentBuilder Content();

        DokumentTyp OpenDocument(string path);

        void SaveDocument(string path);
    }

    public interface IDocumentContentBuilder : IBuilder<TrescDokumentuTyp1>
    {
        IDocumentContentBuilder SetDocumentLocality(string documnetLocality);

        IDocumentContentBuilder SetDocumentType(RequestTypes requestType);

        IDocumentContentBuilder SetDocumentInformation(string text);

        IDocumentContentBuilder SetDocumentAdditionalInformation(string text);

        IDocumentContentBuilder SetDocumentTitle(string title);

        /// <summary>
        /// Takes a callback that receives an IAttachmentBuilder to fill in, rather than a finished
        /// ZalacznikTyp.
        /// </summary>
        IDocumentContentBuilder SetAttachment(Action<IAttachmentBuilder> attachment);
    }

    public interface IDocumentDataBuilder : IBuilder<DaneDokumentuTyp>
    {
        IDocumentDataBuilder SetDocumentDate(string date);

        /// <summary>
        /// Receiver and sender are each described through an ISubjectBuilder callback, the same
        /// contract used for both roles.
        /// </summary>
        IDocumentDataBuilder AddReceiver(Action<ISubjectBuilder> receiver);

        IDocumentDataBuilder AddSender(Action<ISubjectBuilder> sender);
    }

    public interface IDocumentMetaBuilder : IBuilder<OpisDokumentuTyp>
    {
        IDocumentMetaBuilder SetCID(string cid);

        IDocumentMetaBuilder SetIssueNumber(string documentId);

        IDocumentMetaBuilder SetIssueSymbol(string issueSymbol);

        IDocumentMetaBuilder SetIssueEndzorType(string issueEndzorType);
    }

    public interface ISubjectBuilder : IBuilder<PodmiotTyp>
    {
        ISubjectBuilder SetNIP(string nip);

        ISubjectBuilder SetKRS(string krs);

        ISubjectBuilder SetREGON(string regon);

        ISubjectBuilder SetInstitutionName(string institutionName);

        ISubjectBuilder SetEmail(string email);

        ISubjectBuilder SetPostCode(string postCode);

        ISubjectBuilder SetLocality(string locality);

        ISubjectBuilder SetStreet(string street);

        ISubjectBuilder SetBuilding(string building);

        ISubjectBuilder SetVoivodeship(string voivodeship);

        ISubjectBuilder SetCounty(string county);

        ISubjectBuilder SetCommune(string commune);
    }

    public interface IAttachmentBuilder : IBuilder<ZalacznikTyp>
    {
        IAttachmentBuilder SetAttachmentName(string attachmentName);

        IAttachmentBuilder SetAttachmentContent(string content);

        IAttachmentBuilder SetAttachmentEncoding(ZalacznikKodowanieTyp encoding);

        IAttachmentBuilder SetAttachmentFormat(string format);

        IAttachmentBuilder SetAttachmentDescription(string description);

        IAttachmentBuilder SetAttachmentKind(string kind);
    }
}

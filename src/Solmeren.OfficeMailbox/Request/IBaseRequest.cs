/*
 * Contract of a mailbox request document: content, data and description parts, attachments,
 * preview, signature state and signature verification. Create builds a request from request info
 * and legal acts, optionally requiring a signature. Save writes it to a path, and Load reads one
 * back as a request.
 */
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Data;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.Security.SBXML.Verification;

namespace Solmeren.OfficeMailbox.Request
{
    public interface IBaseRequest
    {
        int Id { get; }

        string CustomNumber { get; }

        /// <summary>
        /// Nullable, so a request may carry no RequestTypes value at all.
        /// </summary>
        RequestTypes? Type { get; }

        XDocumentContent Content { get; set; }

        XDocumentData DocumentData { get; set; }

        XDocumentDescription DocumentDescription { get; set; }

        string FilePath { get; }

        string Generator { get; set; }

        bool IsSigned { get; }

        void Save(string path);

        XAttachments GetAttachments();

        string Symbol { get; }

        LegalActInfoPreview[] GetPreview();

        void Create(RequestInfo requestInfo, bool isSignRequired, ILegalActInfo[] legalActs);

        void GenerateSH1CodeForAllAttachments(string pathToFiles);

        IBaseRequest Load(string path);

        SignaturesVerifyInfo VerifySignature();
    }
}

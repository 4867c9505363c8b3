/*
 * Declares the ePUAP controller contract. It exposes the file paths of the issue, UPP and preview
 * documents, and the issue model itself. Its operations build that model from a package, send its
 * attachments, look up a certificate by thumbprint, render and save issue and UPP documents, and
 * check the configuration.
 */
using Solmeren.ePUAP.Models.Service;
using Solmeren.OfficeMailbox.Common;
using Legislator.Configuration.Models;
using System.Security.Cryptography.X509Certificates;

namespace Legislator.ePUAP.UI.Controllers
{
    public interface IEpuapControllerSingleton
    {
        string MineroIssuePath { get; set; }
        string TempPath { get; set; }
        IssueModel IssueModel { get; set; }
        string IssuePDFPath { get; set; }
        string IssueXMLPath { get; set; }
        string UppPDFPath { get; set; }
        string UppXMLPath { get; set; }
        string PreviewIssuePDFPath { get; set; }
        /// <summary>
        /// When concerns and additionalInfo are omitted, they default to null.
        /// </summary>
        IssueModel CreateEpuapDocumentModel(string packagePath, RequestTypes requestType, string concerns = default, string additionalInfo = default);
        void SendAttachmentsToEpuap(IssueModel model);
        X509Certificate2 GetX509Certificate2(string thumbprint);
        void GenerateIssuePDF(string sourceXML, string destPDF);
        string NormalizeUPPMessage(string message);
        void SaveIssue(string issueXMLPath, string issueXMLString);
        void SaveUppXML(string uppXMLPath, byte[] uppBytes);
        void GenerateUppPDF(string uppXMLPath, string uppPDFPath);
        void SaveIssueData(string path, string zipPath);
        void ValidateConfiguration(ConfigFile configFile);
    }
}

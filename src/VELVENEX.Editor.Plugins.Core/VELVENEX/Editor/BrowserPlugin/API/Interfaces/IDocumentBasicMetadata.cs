/*
 * Basic metadata: a document number and an optional date, plus user fields.
 */
using System;
namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface IDocumentBasicMetadata : IUserMetdata
    {
        string DocumentNumber { get; set; }
        DateTime? DocumentDate { get; set; }
    }
}

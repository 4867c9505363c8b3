/*
 * Full document metadata: the basic and IUserMetdata fields plus type, issuing body, title and
 * template ID.
 */
using VELVENEX.Editor.BrowserPlugin.API.Model;

namespace VELVENEX.Editor.BrowserPlugin.API.Interfaces
{
    public interface IDocumentMetadata : IDocumentBasicMetadata, IUserMetdata
    {
        string DocumentType { get; set; }
        LegislativeBodyInfo LegislativeBody { get; set; }
        string DocumentTitle { get; set; }
        string TemplateID { get; set; }
    }
}

/*
 * Comment kinds with Polish labels: a plain comment, value 0, and proposals to add, repeal or
 * replace content.
 */
using System.ComponentModel;
using CommonShared.Attributes;
using Solmeren.Xml.Linq;
using Solmeren.Xml.Descriptors;
using Newtonsoft.Json;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    public enum CommentType
    {
        [Description("Komentarz")]
        Default,

        [Description("Propozycja dodania")]
        AppendProposion,

        [Description("Propozycja uchylenia")]
        RepealProposion,

        [Description("Propozycja zmiany")]
        NewContentProposion,
    }
}

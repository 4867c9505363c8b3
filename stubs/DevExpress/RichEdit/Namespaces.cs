// Namespaces of DevExpress (not served) on the rich-text side that the code names in using directives and takes no
// type from: each holds one internal marker, so that the directive compiles.
namespace DevExpress.XtraBars.Commands.Ribbon { internal static class RichEditNamespaceMarker { } }

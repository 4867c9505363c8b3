// Namespaces of DevExpress (not served) that the code names in using directives and takes no type from: each holds one
// internal marker, so that the directive compiles.
namespace DevExpress.XtraLayout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Customization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Alerter { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010.Views { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.MVVM { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraTab.ViewInfo { internal static class NamespaceMarker { } }

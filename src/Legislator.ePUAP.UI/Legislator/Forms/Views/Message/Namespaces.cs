// Namespaces that the wizard's files import and that hold none of the types they use.
namespace Legislator.Forms.Views.Message { }
namespace Solmeren.OfficeMailbox.Model.RequestPdf.Model { }
namespace Solmeren.OfficeMailbox.Pdf { }
namespace Solmeren.Security.Forms.X509 { }
namespace Legislator.ePUAP.UI.Forms { }

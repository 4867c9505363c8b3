// Namespaces that the mailbox request files import and that hold none of the types they use.
namespace Solmeren.OfficeMailbox.Request.Preview { }
namespace Solmeren.OfficeMailbox.Providers.Institutions { }
namespace Solmeren.Common.CommonShared.Enumerations.UserControl { }
namespace Solmeren.Common.Interfaces.Forms.Extensions { }

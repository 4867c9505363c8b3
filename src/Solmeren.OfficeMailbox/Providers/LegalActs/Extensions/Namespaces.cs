// Namespaces that the wizard's files import and that hold none of the types they use.
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Extensions { }
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Systems { }
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Serializers { }
namespace Solmeren.OfficeMailbox.Providers.Staffs { }
namespace Solmeren.OfficeMailbox.Services.Models { }
namespace Solmeren.OfficeMailbox.Services.Providers { }
namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders.Dialogs { }
namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders.Extensions { }
namespace Solmeren.OfficeMailbox.Utils { }
namespace Solmeren.Security.Authorization { }
namespace Solmeren.Zipx.Extensions { }
namespace Solmeren.Common.Interfeces.Logging { }
namespace Solmeren.Services { }
namespace CommonShared.Model.Request { }

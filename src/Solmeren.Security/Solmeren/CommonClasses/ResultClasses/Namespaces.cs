// Namespaces that the security files import and that hold none of the types they use.
namespace Solmeren.CommonClasses.ResultClasses { }
namespace Solmeren.Security.Interfaces { }
namespace Solmeren.Security.SBXML.Verification.ResultsInfo { }
namespace Solmeren.Common.Settings { }
namespace Solmeren.Common.Networking { }
namespace CommonShared.Events.Status { }
namespace CommonShared.EventArguments { }

// Namespaces that the options pages' files import and that hold none of the types they use.
namespace Legislator.Forms.Actions { }
namespace Legislator.Forms.Events { }
namespace Legislator.Forms.UserControls { }
namespace Solmeren.Core.UI.Extensions { }
namespace Solmeren.Security.Controllers { }
namespace Legislator.Configuration.Models.Administrative { }
namespace Legislator.BackstageViewControls.ContainersControls.Interfaces { }

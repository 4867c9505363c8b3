// Namespaces that the backstage's files import and that hold none of the types they use.
namespace Legislator.BackstageViewControls.AccountControls { }
namespace Legislator.BackstageViewControls.ApplicationOptionsControls { }

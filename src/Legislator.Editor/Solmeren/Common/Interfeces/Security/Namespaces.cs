// Namespaces that the editor's files import and that hold none of the types they use.
namespace Solmeren.Common.Interfeces.Security { }
namespace Solmeren.Common.NGLog.SysLog { }
namespace Solmeren.Common.NGLog.SysLog.SubLog { }

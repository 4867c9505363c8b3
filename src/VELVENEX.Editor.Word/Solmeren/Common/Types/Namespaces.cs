// Namespaces that the start panel's files import and that hold none of the types they use.
namespace Solmeren.Common.Types { }
namespace Solmeren.Debugging.Logging { }
namespace Solmeren.Microsoft.Office.Common.Rtf { }
namespace Solmeren.Office.Word.Common { }
namespace VELVENEX.Editor.Import.Legacy { }
namespace VELVENEX.Editor.Import.Xml { }
namespace VELVENEX.Editor.Plugins.Core.Forms { }
namespace VELVENEX.Export.Docx.Controllers { }
namespace VELVENEX.Export.Docx.Structures { }

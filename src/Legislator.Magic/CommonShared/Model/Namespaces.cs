// Namespaces that the model's files import and that hold none of the types they use.
namespace CommonShared.Model { }
namespace Legislator.Common.Extensions { }
namespace Legislator.Magic.Document.Model.Structure { }
namespace Legislator.Magic.Document.Model.Tree.Visitor { }

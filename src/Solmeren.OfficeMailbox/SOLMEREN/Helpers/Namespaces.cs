// A namespace that the ePUAP service files import and that holds none of the types they use.
namespace SOLMEREN.Helpers { }

// Stand-in for the SecureBlackbox units SBStrUtils, SBXML and SBXAdES: the code imports them (with using
// directives) but calls nothing of theirs, so they hold nothing.
namespace SBStrUtils
{
    public static class __Global
    {
    }
}

namespace SBXML
{
    internal static class Unit
    {
    }
}

namespace SBXAdES
{
    internal static class Unit
    {
    }
}

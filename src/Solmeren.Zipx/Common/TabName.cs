/*
 * Holds fixed tab identifiers, and builds attachment tab names by appending the number, so "3"
 * gives "tabZalacznik3".
 */
namespace Solmeren.Zipx.Common
{
    public static class TabName
    {
        public const string MAIN = "tabEdit";
        public const string JUSTIFICATION = "tabUzasadnienie";
        public const string OSR = "tabOsr";

        public static string GetAttachmentTabName(string number)
        {
            return $"tabZalacznik{number}";
        }
    }
}

/*
 * Font sizes used by report generation, where zero marks a size left unset.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    public class DefaultFonts
    {
        public const int DefaultTableHeaderNumerationFontSize = 8;

        public const int DefaultFontSize = 9;
        public const int NotSetFontSize = 0;
    }
}

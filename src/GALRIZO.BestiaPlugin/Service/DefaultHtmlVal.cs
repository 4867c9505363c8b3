/*
 * Named constants for HTML table cells: zero span counts and border flags.
 */
namespace GALRIZO.BestiaPlugin.Service
{
   public class DefaultHtmlVal
    {
        public const int NoCelsapn = 0;
        public const int NoRospan = 0;
        public const bool AddBorder = true;
        public const bool NoBorder = true;

    }
}

/*
 * Holds dash strings and regex patterns anchored at the start of text, for recognizing units that
 * begin with single or double dashes.
 */
namespace Legislator.Enumerations
{
    class RedactionalUnitConsts
    {
        public const string DASH_PATTERN = @"(^(-|–|−))(?!(-|–|−))";
        public const string DASH = "–";

        public const string EN_DASH = "–";

        public const string EN_DASH_PATTERN = @"(^–)";

        public const string DOUBLE_DASH = "––";

        public const string DOUBLE_DASH_PATTERN = @"(^--)|(^––)|(^−−)|(^－)";
    }
}

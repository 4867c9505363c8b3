namespace Solmeren.OfficeMailbox.RequestPdf.Services
{
    /// <summary>
    /// Page measures: centimetres to typographic points (72 to the inch).
    /// </summary>
    internal static class UnitExtensions
    {
        public static double CentimetersToPoints(this float centimeters)
        {
            return centimeters * 72.0 / 2.54;
        }
    }
}

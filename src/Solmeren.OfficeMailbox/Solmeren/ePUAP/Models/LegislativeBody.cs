/*
 * Plain data holder pairing a numeric Id with a display name.
 */
namespace Solmeren.ePUAP.Models
{
    public class LegislativeBody
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
    }
}

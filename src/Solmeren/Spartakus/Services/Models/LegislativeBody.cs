/*
 * Holds a legislative body's optional id, its name and its name in the genitive.
 */
using Solmeren.Domain.LegalActs.Model;

namespace Solmeren.Spartakus.Services.Models
{
    public class LegislativeBody : ILegislativeBody
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string NameInGenetive { get; set; }
    }
}

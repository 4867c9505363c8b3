/*
 * Voivodeship id and name, with AreaType fixed to "Voivodeship".
 */
namespace CommonShared.Models
{
    public class GetVoivodeshipResponseModel
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public string AreaType => "Voivodeship";
    }
}

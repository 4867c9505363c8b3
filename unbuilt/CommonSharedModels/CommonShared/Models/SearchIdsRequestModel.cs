/*
 * Search criteria by voivodeship, county and municipality name plus municipality type, with an
 * ExactSearch flag.
 */
namespace CommonShared.Models
{
	public class SearchIdsRequestModel
	{

		public string VoivodeshipName { get; set; }

		public string CountyName { get; set; }

		public string MunicipalityName { get; set; }
		public MunicipalityType MunicipalityType { get; set; }

		public bool ExactSearch { get; set; }

	}
}

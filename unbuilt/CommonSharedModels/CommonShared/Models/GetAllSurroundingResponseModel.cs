/*
 * Surrounding response extended with the ids of the area and its surrounding area and a creation
 * date.
 */
using System;

namespace CommonShared.Models
{
    public class GetAllSurroundingResponseModel : GetSurroundingResponseModel
    {
        public string AreaId { get; set; }

        public string SurroundingAreaId { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

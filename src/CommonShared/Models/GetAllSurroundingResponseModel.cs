/*
 * Surrounding response extended with both area ids and a creation date.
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

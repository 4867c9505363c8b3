/*
 * Legal act request extended with a title and a date.
 */
using System;

namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActSimpleRequestModel : LegalActRequestModel
    {
        public string Title { get; set; }
        public DateTime Date { get; set; }
    }
}

/*
 * Kinds of local government and state institution, each with a Polish display label in its
 * Description attribute.
 */
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.RequestPdfModel
{
    public enum InstitutionType
    {
        /// <summary>
        /// None is 0, the default of an unset field of this type.
        /// </summary>
        [Description("Brak")]
        None = 0,
        [Description("Gmina wiejska")]
        Parish = 1,
        [Description("Gmina miejska")]
        Municipality = 2,
        [Description("Miasto i gmina")]
        TownAndCommune = 3,
        [Description("Miasto na prawach powiatu")]
        DistrictTown = 4,
        [Description("Powiat")]
        District = 5,
        [Description("Województwo samorządowe")]
        Province = 6,
        [Description("Województwo")]
        Governor = 7, // państwowe
        [Description("Inne")]
        Other = 8,
        [Description("Związek JST")]
        JST = 9,
        [Description("Zwiazek gmin")]
        MunicipalityRelationship = 10,
        [Description("Związek powiatów")]
        DistrictRelationship = 11,
        [Description("Związek gminno-powiatowy")]
        MunicipalityDistrictRelationship = 12,
        /// <summary>
        /// Values are numbered explicitly, so reordering members keeps the stored numbers, but
        /// renumbering would change them.
        /// </summary>
        [Description("Zwiazek metropolitarny")]
        MetropolitanRelationship = 13,
    }
}

using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Common
{
    /// <summary>
    /// Typ instytucji samorządowej.
    /// </summary>
    public enum InstitutionType
    {
        /// <summary>
        /// None is 0, the default value of this enum, so an unset institution type reads as "Brak".
        /// Later members are numbered by their position, so new ones should be appended to keep
        /// stored values valid.
        /// </summary>
        [Description("Brak")]
        None,

        /// <summary>
        /// Gmina wiejska.
        /// </summary>
        [Description("Gmina wiejska")]
        Parish,

        /// <summary>
        /// Gmina miejska.
        /// </summary>
        [Description("Gmina miejska")]
        Municipality,

        /// <summary>
        /// Miasto i gmina.
        /// </summary>
        [Description("Miasto i gmina")]
        TownAndCommune,

        /// <summary>
        /// Miasto na prawach powiatu.
        /// </summary>
        [Description("Miasto na prawach powiatu")]
        DistrictTown,

        /// <summary>
        /// Powiat.
        /// </summary>
        [Description("Powiat")]
        District,

        /// <summary>
        /// Województwo samorządowe.
        /// </summary>
        [Description("Województwo samorządowe")]
        Province,

        /// <summary>
        /// Województwo.
        /// </summary>
        [Description("Województwo")]
        Governor,

        /// <summary>
        /// Inne
        /// </summary>
        [Description("Inne")]
        Other,

        /// <summary>
        /// Związki JST
        /// </summary>
        [Description("Związek JST")]
        JST,

        /// <summary>
        /// Związki Gmin
        /// </summary>
        [Description("Zwiazek gmin")]
        MunicipalityRelationship,

        /// <summary>
        /// Związki Powiatów
        /// </summary>
        [Description("Związek powiatów")]
        DistrictRelationship,

        /// <summary>
        /// Związki Gminno-Powiatowe
        /// </summary>
        [Description("Związek gminno-powiatowy")]
        MunicipalityDistrictRelationship,

        /// <summary>
        /// Związki Metropolitarne
        /// </summary>
        [Description("Zwiazek metropolitarny")]
        MetropolitanRelationship,
    }
}

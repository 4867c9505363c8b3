/*
 * Lists kinds of territorial unit, each of the first fourteen with a Polish Description and a
 * genitive form in GenetiveName. The members after MetropolitanRelationship carry no attributes at
 * all.
 */
using System.ComponentModel;
using CommonShared.Attributes;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Values are implicit, so None is 0, MetropolitanRelationship 13, miasto 14 and
    /// WojewodztwoUrząd 22. Adding a member anywhere but the end changes every number after it.
    /// </summary>
    public enum TerritorialDistrictType
    {
        [Description("Brak")]
        [GenetiveName("")]
        None,

        [Description("Gmina wiejska")]
        [GenetiveName("Gminy")]
        Parish,

        [Description("Gmina miejska")]
        [GenetiveName("Miasta")]
        Municipality,

        [Description("Miasto i gmina")]
        [GenetiveName("Miasta i gminy")]
        TownAndCommune,

        /// <summary>
        /// Shares the genitive name Miasta with Municipality, so a genitive form does not point
        /// back to one member. Province and Governor likewise share Województwa.
        /// </summary>
        [Description("Miasto na prawach powiatu")]
        [GenetiveName("Miasta")]
        DistrictTown,

        [Description("Powiat")]
        [GenetiveName("Powiatu")]
        District,

        [Description("Województwo samorządowe")]
        [GenetiveName("Województwa")]
        Province,

        [Description("Województwo")]
        [GenetiveName("Województwa")]
        Governor,

        [Description("Inne")]
        [GenetiveName("")]
        Other,

        [Description("Związek JST")]
        [GenetiveName("Związku JST")]
        JST,

        [Description("Zwiazek gmin")]
        [GenetiveName("Związku gmin")]
        MunicipalityRelationship,

        [Description("Związek powiatów")]
        [GenetiveName("Związku powiatów")]
        DistrictRelationship,

        [Description("Związek gminno-powiatowy")]
        [GenetiveName("Związku gminno-powiatowego")]
        MunicipalityDistrictRelationship,

        [Description("Zwiazek metropolitarny")]
        [GenetiveName("Związku metropolitalnego")]
        MetropolitanRelationship,

        /// <summary>
        /// The kinds of sender that the request PDF (070) words its legal basis for.
        /// </summary>
        miasto,
        /// <summary>
        /// Like miasto, these members have no Description or GenetiveName, so attribute lookups on
        /// them find nothing.
        /// </summary>
        gmina_miejska,
        gmina_wiejska,

        /// <summary>
        /// The kinds of sender that the mailbox wizard's supervision requests (021) choose the
        /// supervising body by.
        /// </summary>
        GminaWMPOWInternal,
        GminaZPOWInternal,
        PowiatInternal,
        PowiatSejmik,
        WojewodztwoSejmik,
        WojewodztwoUrząd
    }
}

using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    /// <summary>
    /// It's the tyep of parent for the StatementposionRB group. We need to know if our position comes from tatementposition (default) or from
    /// additional group child (naleznosci in additionbalans)
    /// </summary>
    public enum PositionParentType
    {
        /// <summary>
        /// Default marks a position that comes directly from a statement position.
        /// </summary>
        Default,
        Pozycje,
        DochodyPozycje,
        DochodyPodsumowanie,
        WydatkiPozycje,
        WydatkiPodsumowanie,
        Naleznosci,
        PoreczenieGwarancyjne,
        NaleznosciA,
        NaleznosciB,
        PrzychodyPozycje,
        /// <summary>
        /// This member starts with a lower-case letter; refer to it as written.
        /// </summary>
        przychodyPodsumowanie,
        KosztyPozycje,
        KosztyPodsumowanie,
        Stan,
        Fiansowanie,

        RozliczenieKasowe,
        /// <summary>
        /// Both ZwarteUmowy and ZawarteUmowy exist and are separate values, so do not merge them.
        /// </summary>
        ZwarteUmowy,
        Odsetki,
        TytulyDluzne,
        ZawarteUmowy,
        KredytyPozyczki



    }
}

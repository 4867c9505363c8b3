namespace Legislator.Magic.Document.Model.LayoutAPI.Consts
{
    /// <summary>
    /// Nazwy stylów wykorzystywanych w dokumentach programu Word.
    /// </summary>
    public class WordStyleConst
    {
        /// <summary>
        /// Styl występujący w aktach zlecanych przez JALTAVEL, wykorzystywany przez funkcje dodawania elementów.
        /// </summary>
        public const string OZN_RODZ_AKTU = "OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający";

        /// <summary>
        /// Styl wykorzystywany przy generowaniu aktów prawnych w postaci interaktywnej/
        /// </summary>
        public const string DATA_AKTU = "DATA_AKTU – data uchwalenia lub wydania aktu";


        /// <summary>
        /// Styl wykorzystywany przy generowaniu aktów prawnych w postaci interaktywnej/
        /// </summary>
        public const string TYTUL_AKTU = "TYTUŁ_AKTU – przedmiot regulacji ustawy lub rozporządzenia";
        /// <summary>
        /// Constants are reached through the type, so instances carry no state.
        /// </summary>
        public WordStyleConst()
        {
        }
    }
}

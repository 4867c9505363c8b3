namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    /// <summary>
    /// Element and attribute names used in the planning document XML. The summaries show each
    /// element as it appears in the file.
    /// </summary>
    public class WPFElementNames
    {
        /// <summary>
        /// <Zalacznik Nr="0" NrRTF="1">
        /// </summary>
        public const string Name_Zalacznik = "Zalacznik";

        /// <summary>
        /// <Zalaczniki>
        /// </summary>
        public const string Name_Zalaczniki = "Zalaczniki";

        /// <summary>
        /// <Wykonanie03>
        /// </summary>
        public const string Name_Wykonanie03 = "Wykonanie03";

        /// <summary>
        /// <Wykonanie02>
        /// </summary>
        public const string Name_Wykonanie02 = "Wykonanie02";

        /// <summary>
        /// <Plan3Kwartal01>
        /// </summary>
        public const string Name_Plan3Kwartal01 = "Plan3Kwartal01";

        /// <summary>
        /// <PrzewidywaneWykonanie01>
        /// </summary>
        public const string Name_PrzewidywaneWykonanie01 = "PrzewidywaneWykonanie01";

        /// <summary>
        /// <Prognoza Rok="2015">
        /// </summary>
        public const string Name_Forecast = "Prognoza";
        /// <summary>
        /// This is the year attribute on Prognoza and Limit elements. Its value is parsed as an
        /// int.
        /// </summary>
        public const string AttributeName_ROK = "Rok";
        public const string AttributeName_Symbol = "Symbol";

        /// <summary>
        /// <Naklady>
        /// </summary>
        public const string Name_Naklady = "Naklady";

        /// <summary>
        /// <Przedsiewziecie>
        /// </summary>
        public const string Name_Przedsiewziecie = "Przedsiewziecie";

        /// <summary>
        /// <PrzedsiewzieciaWPF>
        /// </summary>
        public const string Name_PrzedsiewzieciaWPF = "PrzedsiewzieciaWPF";

        /// <summary>
        /// <Przedsiewziecia>
        /// </summary>
        public const string Name_Przedsiewziecia = "Przedsiewziecia";

        /// <summary>
        /// <NazwaCel>
        /// </summary>
        public const string Name_NazwaCel = "NazwaCel";

        /// <summary>
        /// <Kolejnosc>
        /// </summary>
        public const string Name_Kolejnosc = "Kolejnosc";

        /// <summary>
        /// <RokOd>
        /// </summary>
        public const string Name_RokOd = "RokOd";

        /// <summary>
        /// <RokDo>
        /// </summary>
        public const string Name_RokDo = "RokDo";

        /// <summary>
        /// <LimitZobowiazan>
        /// </summary>
        public const string Name_LimitZobowiazan = "LimitZobowiazan";

        /// <summary>
        /// <Limit>
        /// </summary>
        public const string Name_Limit = "Limit";

        /// <summary>
        /// <JednostkaOdpowiedzialna>
        /// </summary>
        public const string Name_JednostkaOdpowiedzialna = "JednostkaOdpowiedzialna";

        /// <summary>
        /// Tekst
        /// </summary>
        public const string Name_Tekst = "Tekst";

        /// <summary>
        /// RTF
        /// </summary>
        public const string Name_RTF = "RTF";

        /// <summary>
        /// Pozycja
        /// </summary>
        public const string Name_Position = "Pozycja";

        /// <summary>
        /// Objasnienia
        /// </summary>
        public const string Name_Objasnienia = "Objasnienia";



    }
}

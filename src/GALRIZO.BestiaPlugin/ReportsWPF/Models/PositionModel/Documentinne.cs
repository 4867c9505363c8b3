using System.Collections.Generic;
using System.Xml.Serialization;

using GALRIZO.BestiaPlugin.Model.UnifiedBudged;



namespace GALRIZO.BestiaPlugin.ReportsWPF.Models.PositionModel
{
    public class Limit
    {
        public int Year { get; set; }
        public string Value { get; set; }
    }

    public class PositionProj
    {

        /// <summary>
        /// The Description attributes carry the source field names, so changing them changes how
        /// fields are matched.
        /// </summary>
        [System.ComponentModel.Description("Naklady")]
        public string Expenditures { get; set; }

        [System.ComponentModel.Description("LimitZobowiazan")]
        public string ObligationLimit { get; set; }
        public string Symbol { get; set; }

        /// <summary>
        /// Limits and WpfIntentions start as empty lists, but their setters accept null.
        /// </summary>
        private List<Limit> limits = new List<Limit>();

        public List<Limit> Limits
        {
            get { return limits; }
            set { limits = value; }
        }
        private List<IntentionWpf> intentionWpf = new List<IntentionWpf>();

        [System.ComponentModel.Description("Przedsiewziecie")]
        public List<IntentionWpf> WpfIntentions
        {
            get { return intentionWpf; }
            set { intentionWpf = value; }
        }
    }
    /// <summary>
    /// Klasa definiująca strukturę informacji wyświetlanych w sekcji "Przedsiewziecie" modułu WPF
    /// </summary>
    public class IntentionWpf
    {
        /// <summary>
        /// Kolejność wyświetlania poszczególnych przedsięwzięć
        /// </summary>
        [System.ComponentModel.Description("Kolejnosc")]
        public int? Order { get; set; }


        /// <summary>
        /// Back-reference to the owning position; nothing in this class sets it.
        /// </summary>
        public PositionProj Parent { get; set; }

        [System.ComponentModel.Description("NazwaCel")]
        /// <summary>
        /// Nazwa przedsięwzięcia
        /// </summary>
        public string Name { get; set; }

        [System.ComponentModel.Description("JednostkaOdpowiedzialna")]
        /// <summary>
        /// Jednostka odpowiedzialna za realizaację przedsięwzięcia
        /// </summary>
        public string ResponsibleUnit { get; set; }
        /// <summary>
        /// Rok od którego realizowane będą przedsięwzięcia
        /// </summary>
        [System.ComponentModel.Description("RokOd")]
        public int YearFrom { get; set; }
        /// <summary>
        /// Rok do którego realizowane będą przedsięwzięcia
        /// </summary>
        [System.ComponentModel.Description("RokDo")]
        public int YearTo { get; set; }
        [System.ComponentModel.Description("Naklady")]
        public string Expenditures { get; set; }
        [System.ComponentModel.Description("LimitZobowiazan")]
        public string ObligationLimit { get; set; }
        /// <summary>
        /// Lista limitów poszczególnych pozycji
        /// </summary>
        private List<Limit> limits = new List<Limit>();

        public List<Limit> Limits
        {
            get { return limits; }
            set { limits = value; }
        }

        /// <summary>
        /// True only when Expenditures, ObligationLimit and every limit value are null or empty. A
        /// value of "0" still counts as filled, so an intention like that is not zero-valued.
        /// </summary>
        internal bool HasAllIntentinZeroValued()
        {
            var limitsZero = true;
            // An intention with no limits passes this check, so only the two amount fields decide
            // the result.
            foreach (var limit in Limits)
            {
                if (!string.IsNullOrEmpty(limit.Value))
                {
                    limitsZero = false;
                }
            }
            if (string.IsNullOrEmpty(Expenditures) && string.IsNullOrEmpty(ObligationLimit) && limitsZero)
            {
                return true;
            }
            return false;
        }
    }

}
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class PositionWPF
    {
        public string Symbol { get; set; }
        /// <summary>
        /// Wykonanie III kw N-3 roku
        /// </summary>
        [System.ComponentModel.Description("Wykonanie03")]
        public PositionWpfValue Execution03 { get; set; }
        /// <summary>
        /// Wykonanie III kw N-2 roku
        /// </summary>
        [System.ComponentModel.Description("Wykonanie02")]
        public PositionWpfValue Execution02 { get; set; }
        /// <summary>
        /// Plan na III kw N-1 roku z dokumentu uchwały WPF
        /// </summary>
        [System.ComponentModel.Description("Plan3Kwartal01")]
        public PositionWpfValue Plan3Quartel01 { get; set; }
        /// <summary>
        /// Wykonanie N-1
        /// </summary>
        [System.ComponentModel.Description("PrzewidywaneWykonanie01")]
        public PositionWpfValue ExpectedImplementation01 { get; set; }

        public List<Forecast> Forecasts { get; set; }


        public PositionWPF()
        {
            Forecasts = new List<Forecast>();
        }
    }
}

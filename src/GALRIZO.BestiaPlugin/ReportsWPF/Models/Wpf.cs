/*
 * Holds the data the reporting wizard works on, together with the header of the planning act. The
 * header's years set how many forecast years attachment 1 covers. The wizard model creates an
 * empty validation result in its constructor, so that result can be filled in without a null
 * check.
 */
using System;
using System.Xml.Serialization;

using GALRIZO.BestiaPlugin.Model.UnifiedBudged;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    /// <summary>
    /// Klasa reprezentuje model danych dla wizarda raportowania.
    /// </summary>
    public class WpfDataSourceModel
    {
        public bool IsUserCaneled { get; set; }
        public PlaningDocumentModel DocumentModel { get; set; }
        /// <summary>
        /// Opcje raportowania ustalone przez użytkownika w wizardzie
        /// </summary>
        public WpfReportOptions UserOptions { get; set; }

        public ValidationModelResult ValidatinResult { get; set; }
        public WpfDataSourceModel()
        {
            ValidatinResult = new ValidationModelResult();
        }
    }

    public class WpfHeader
    {
        [System.ComponentModel.Description("Kategoria")]
        public string Category { get; set; }

        /// <summary>
        /// Parses Category as a WPFCategory member name on every read. Enum.Parse throws when
        /// Category is null or does not match any member.
        /// </summary>
        public WPFCategory GetWPFCategory { get { return (WPFCategory)Enum.Parse(typeof(WPFCategory), Category); } }

        [System.ComponentModel.Description("RokBudzetowy")]
        public int BudgedYear { get; set; }

        [System.ComponentModel.Description("Numer")]
        public string ActNumber { get; set; }

        [System.ComponentModel.Description("DataPodjecia")]
        public DateTime ActDate { get; set; }

        [System.ComponentModel.Description("DataWejscia")]
        public DateTime EffectiveDate { get; set; }

        [System.ComponentModel.Description("OrganPodejmujacy")]
        public string Body { get; set; }

        [System.ComponentModel.Description("OstRokLimituWydatkowWPF")]
        public int OstRokLimituWydatkowWPF { get; set; }

        [System.ComponentModel.Description("OstRokPrognozyDluguWPF")]
        public int OstRokPrognozyDluguWPF { get; set; }

        [System.ComponentModel.Description("PodstawaPrawnaProcNaprawczejWPF")]
        public int PodstawaPrawnaProcNaprawczejWPF { get; set; }

        /// <summary>
        /// Counts the years from BudgedYear up to OstRokPrognozyDluguWPF, both included; for
        /// example, 2021 to 2025 gives 5. If the last year is earlier than BudgedYear, the loop
        /// never runs and the result is 0.
        /// </summary>
        public int Attachment1ForecastCount()
        {
            var ret = 0;
            for (var year = BudgedYear; year < OstRokPrognozyDluguWPF + 1; year++)
            {
                ret++;
            }
            return ret;
        }
        public bool ContainsPodstawaPrawnaProcNaprawczejWPF {get;set;}
        public string BodyNominativeName { get; set; }
    }
}

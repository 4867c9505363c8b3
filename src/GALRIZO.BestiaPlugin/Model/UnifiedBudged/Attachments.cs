using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Załączniki - lista załączników
    /// </summary>
    public class Attachments : IComparable
    {
        /// <summary>
        /// Dochody
        /// </summary>
        [XmlElement("Dochody")]
        public GainingsAttachment Gainings { get; set; }
        /// <summary>
        /// Wydatki
        /// </summary>
        [XmlElement("Wydatki")]
        public ExpensesAttachment Expenses { get; set; }
        /// <summary>
        /// Przychody
        /// </summary>
        [XmlElement("Przychody")]
        public RevenuesAttachment Revenues { get; set; }
        /// <summary>
        /// Rozchody
        /// </summary>
        [XmlElement("Rozchody")]
        public Expenditures Expenditures { get; set; }
        /// <summary>
        /// Tekst
        /// </summary>
        [XmlElement("Tekst")]
        public RtfText RtfText { get; set; }
        /// <summary>
        /// Objaśnienia
        /// </summary>
        [XmlElement("Objasnienia")]
        public RtfText Explanations { get; set; }
        /// <summary>
        /// Prognoza WPI
        /// </summary>
        [XmlElement("WPI")]
        public WPIAttachment WPI { get; set; }
        /// <summary>
        /// Część regulacyjna
        /// </summary>
        [XmlElement("CzescRegulacyjna")]
        public StringElement RegulationPart { get; set; }
        /// <summary>
        /// Plan finansowy dochodów na zadania zlecone
        /// </summary>
        [XmlElement("PlanFinansowyDochodowNaZadaniaZlecone")]
        public GainingsFinancialPlanForCommissionedTasksAttachment GainingsFinancialPlanForCommissionedTasks { get; set; }
        /// <summary>
        /// Plan finansowy wydatków na zadania zlecone
        /// </summary>
        [XmlElement("PlanFinansowyWydatkowNaZadaniaZlecone")]
        public ExpensesFinancialPlanForCommissionedTasksAttachment ExpensesFinancialPlanForCommissionedTasks { get; set; }
        /// <summary>
        /// Prognoza długu
        /// </summary>
        [XmlElement("PrognozaDlugu")]
        public DebtForecastAttachment DebtForecast { get; set; }
        /// <summary>
        /// Wydatki Unijne
        /// </summary>
        [XmlElement("WydatkiUnijne")]
        public EUExpenses EUExpenses { get; set; }
        /// <summary>
        /// Wydatki Inwestycyjne
        /// </summary>
        [XmlElement("WydatkiInwestycyjne")]
        public InvestmentExpensesAttachment InvestmentExpenses { get; set; }
        /// <summary>
        /// Plany finansowe gospodarstw pomocniczych
        /// </summary>
        [XmlElement("PlanyFinansoweGospodarstwPomocniczych")]
        public AncillaryFarmFinancialPlanAttachment AncillaryFarmFinancialPlan { get; set; }
        /// <summary>
        /// Plany finansowe zakładów budżetowych
        /// </summary>
        [XmlElement("PlanyFinansoweZakladowBudzetowych")]
        public BudgetEstablishmentFinancialPlanAttachment BudgetEstablishmentFinancialPlan { get; set; }
        /// <summary>
        /// Plany finansowe rachunków dochodów własnych
        /// </summary>
        [XmlElement("PlanyFinansoweRachunkowDochodowWlasnych")]
        public OwnGainingsFinancialPlanAttachment OwnGainingsFinancialPlan { get; set; }
        /// <summary>
        /// Plany finansowe rachunków dochodów oświatowych
        /// </summary>
        [XmlElement("PlanyFinansoweRachunkowDochodowOswiatowych")]
        public EducationGainingsFinancialPlanAttachment EducationGainingsFinancialPlan { get; set; }
        /// <summary>
        /// Plany finansowe funduszy celowych
        /// </summary>
        [XmlElement("PlanyFinansoweFunduszyCelowych")]
        public TargetFundsFinancialPlanAttachment TargetFundsFinancialPlan { get; set; }
        /// <summary>
        /// WPF
        /// </summary>
        [XmlElement("WPF")]
        public WpfAttachment WPF { get; set; }
        /// <summary>
        /// Przedsięwzięcia WPF
        /// </summary>
        [XmlElement("PrzedsiewzieciaWPF")]
        public WPFProjectsAttachment WPFProjects { get; set; }

        /// <summary>
        /// Lista pozostałych załączników
        /// </summary>
        [XmlIgnore()]
        public AttachmentBase[] Items
        {
            // A new array is built on each call and may contain nulls for absent attachments, so
            // callers must skip nulls. RegulationPart and PrinterSettings are not included. Any
            // new attachment property has to be added here as well, or code that walks Items will
            // not see it.
            get { return new AttachmentBase[] 
            { Gainings, Expenses, Revenues, Expenditures, RtfText, Explanations, WPI,
              GainingsFinancialPlanForCommissionedTasks, ExpensesFinancialPlanForCommissionedTasks, DebtForecast,
              EUExpenses, InvestmentExpenses, AncillaryFarmFinancialPlan, BudgetEstablishmentFinancialPlan,
              OwnGainingsFinancialPlan, EducationGainingsFinancialPlan, TargetFundsFinancialPlan,
              WPF, WPFProjects};  }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, so it has no
            // meaning about the data.
            if (obj.IsNull())
                return 1;
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}

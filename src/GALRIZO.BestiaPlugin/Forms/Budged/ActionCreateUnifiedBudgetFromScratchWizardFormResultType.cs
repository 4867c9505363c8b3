using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Forms.Budged
{
    /// <summary>
    /// Sposób do modyfikowania przez wtyczkę.
    /// </summary>
    public enum ActionCreateUnifiedBudgetFromScratchWizardFormResultType
    {
        /// <summary>
        /// Wprowadzenie zmian od ostatniej zaakceptowanej wersji
        /// </summary>
        [Description("Ostatnia zmiana")]
        Last,
        /// <summary>
        /// Wprowadzenie wszystkich zmian
        /// </summary>
        [Description("Wszystkie zmiany")]
        All,
        /// <summary>
        /// Zastąpienie textu wersją ujednoliconą
        /// </summary>
        [Description("Tekst ujednolicony")]
        Unify
    }
}

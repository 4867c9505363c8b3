using System;
using CommonShared.Enumerations;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Ustawienia formularza wniosku: rodzaj aktu podpowiadany domyślnie, kategoria wniosku oraz
    /// czy organ i tytuł są wymagane.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class MineroRequestVariablesAttribute : Attribute
    {
        public LegalActType DefaultLegalActType { get; set; }

        public BaseRequestTypes BaseType { get; set; }

        public bool LegislativeBodyRequired { get; set; }

        public bool TitleRequired { get; set; }

        /// <summary>
        /// The request's wording, written after its legal basis.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The file dialog's filter for the request's attachments (020 ChooseFileControl).
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// The filter entry chosen at first, by its place in Filter.
        /// </summary>
        public MineroDocumentsDefaultExtension DefaultExtension { get; set; }
    }
}

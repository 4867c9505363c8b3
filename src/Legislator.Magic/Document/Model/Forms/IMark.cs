using System;
using CommonShared.Enumerations;

namespace Legislator.Magic.Document.Model.Forms
{
    /// <summary>
    /// Dialog uzupełniania metryki
    /// </summary>
    public interface IMarkDialogForm : IMark
    {
        /// <summary>
        /// Wyświetla formularz jako dialog
        /// </summary>
        bool ShowDialog();
    }
    /// <summary>
    /// Metryka
    /// </summary>
    public interface IMark
    {
        /// <summary>
        /// Rodzaj dokumentu
        /// </summary>
        LegalActType DocumentType { get; set; }
        /// <summary>
        /// Nr dokumentu
        /// </summary>
        string DocumentNumber { get; set; }
        /// <summary>
        /// Nazwa organu
        /// </summary>
        string DocumentAuthorName { get; set; }
        /// <summary>
        /// Data dokumentu
        /// </summary>
        DateTime DocumentDate { get; set; }
        /// <summary>
        /// Temat aktu prawnego
        /// </summary>
        string RegulationSubject { get; set; }
    }
    /// <summary>
    /// Formularz paska postępu
    /// </summary>
    public interface IProgressForm
    {
        /// <summary>
        /// Ustaw tekst   
        /// </summary>
        void SetText(string text);
        /// <summary>
        /// Ustaw procent
        /// </summary>
        void SetProgress(int percent);
        /// <summary>
        /// Zamknij formularz
        /// </summary>
        void Close();
        /// <summary>
        /// Pokaż formularz
        /// </summary>
        void Show();
        /// <summary>
        /// Odśwież formularz
        /// </summary>
        void UpdateForm();
    }
}

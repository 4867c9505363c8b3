using DALDADOR.Common.LegalActs.LegalActSections;

using DALDADOR.Common.LegalActs.Model;




using CommonShared.Enumerations;


using System.Xml.Linq;



namespace DALDADOR.Common.LegalActs

{
    /// <summary>

    /// Klasa opakowująca akt prawny w trybie do edycji

    /// </summary>

    internal class LegalActMarkEditable : LegalActMarkBase, ILegalActMarkEditable

    {



        /// <summary>

        /// Xml aktu prawnego

        /// </summary>

        public override XElement Xml { get { return this.LegalActMark.Xml; } }



        #region Sekcje XML



        /// <summary>

        /// Sekcja opisująca informacje o dostępności znacznika

        /// </summary>

        public LegalActAccessibility Accessibility { get { return this.LegalActMark.Accessibility; } set { this.LegalActMark.Accessibility = value; } }



        /// <summary>

        /// Sekcja zawierająca informacje o załącznikach aktu prawnego

        /// </summary>

        public ILegalActAttachmentsSection Attachments { get { return this.LegalActMark.Attachments; } }



        /// <summary>

        /// Sekcja zawierająca informacje o załącznikach w innych formatach aktu prawnego

        /// </summary>

        public ILegalActAdditionalDocumentsSection AdditionalDocuments { get { return this.LegalActMark.AdditionalDocuments; } }



        /// <summary>

        /// Sekcja zawierająca informacje o oprawie redakcyjnej aktu prawnego

        /// </summary>

        public ILegalActBindingSection Binding { get { return this.LegalActMark.Binding; } }



        /// <summary>

        /// Sekcja zawierająca informacje o zbiorach aktu prawnego

        /// </summary>

        public ILegalActCollectionsSection Collections { get { return this.LegalActMark.Collections; } }



        /// <summary>

        /// Sekcja zawierająca informacje o dzienniku ustaw i dzienniku urzędowym aktu prawnego

        /// </summary>

        public ILegalActJournalSection Journal { get { return this.LegalActMark.Journal; } }



        /// <summary>

        /// Sekcja zawierająca informacje o słowach liczonych dla aktu prawnego lub ich braku

        /// </summary>

        public ILegalActKeywordsSection Keywords { get { return this.LegalActMark.Keywords; } }



        /// <summary>

        /// Sekcja zawierająca informacje o znaczniku aktu prawnego

        /// </summary>

        public ILegalActMarkSection Mark { get { return this.LegalActMark.Mark; } }



        /// <summary>

        /// Sekcja zawierająca informacje o relacjach aktu prawnego

        /// </summary>

        public ILegalActRelationsSection Relations { get { return this.LegalActMark.Relations; } }



        /// <summary>

        /// Sekcja zawierająca informacje o dziennikach posiedzeń aktu prawnego

        /// </summary>

        public ILegalActSessionSection Session { get { return this.LegalActMark.Session; } }



        /// <summary>

        /// Sekcja zawierająca informacje opisujące stan aktu prawnego

        /// </summary>

        public ILegalActStatusSection Status { get { return this.LegalActMark.Status; } }



        /// <summary>

        /// Pobiera login użytkownika, który z ostatnim zapisał znacznik aktu prawnego

        /// </summary>

        public string Username { get { return this.LegalActMark.UserName; } }



        /// <summary>

        /// Ustawia informację czy wydanie radcy jest przeznaczone do publikacji

        /// </summary>

        public bool IsPublicDisplay { get { return this.LegalActMark.IsPublicDisplay; } set { this.LegalActMark.IsPublicDisplay = value; } }



        /// <summary>

        /// Id instytucji znacznika aktu prawnego bez mapowania na master

        /// </summary>

        public int LegalActInstitutionId { get { return this.LegalActMark.InstitutionId; } }



        /// <summary>
        /// The setter casts to the concrete section type, so assigning any other
        /// ILegalActAccessSection implementation throws InvalidCastException.
        /// </summary>
        public ILegalActAccessSection Access { get { return this.LegalActMark.Access; } set { this.LegalActMark.Access = (LegalActAccessSection)value; } }



        /// <summary>
        /// Only LegalActModifierSection instances can be assigned; other implementations fail the
        /// cast.
        /// </summary>
        public ILegalActModifierSection Modifier { get { return this.LegalActMark.Modifier; } set { this.LegalActMark.Modifier = (LegalActModifierSection)

value; } }



        /// <summary>
        /// Only LegalActRecipientsSection instances can be assigned; other implementations fail the
        /// cast.
        /// </summary>
        public ILegalActRecipientsSection Recipients { get { return this.LegalActMark.Recipients; } set { this.LegalActMark.Recipients = (LegalActRecipientsSection)value; } }





        #endregion



        #region Konstruktory



        /// <summary>Inicjuje nową instancję klasy
        /// <see cref="DALDADOR.Common.LegalActs.LegalActMarkEditable" /></summary>
        internal LegalActMarkEditable(LegalActMark legalActMark) : base(legalActMark) { }



        #endregion

    }

}

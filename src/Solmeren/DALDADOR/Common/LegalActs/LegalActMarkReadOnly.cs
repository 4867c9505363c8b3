using Solmeren.Common.Enumerations.LegalAct;

using DALDADOR.Common.LegalActs.LegalActSections;

using DALDADOR.Common.LegalActs.Model;


using System.Xml.Linq;



namespace DALDADOR.Common.LegalActs

{
    /// <summary>

    /// Klasa opakowująca akt prawny w trybie do odczytu

    /// </summary>

    internal class LegalActMarkReadOnly : LegalActMarkBase, ILegalActMarkReadOnly

    {



        /// <summary>

        /// Xml aktu prawnego

        /// </summary>

        public override XElement Xml { get { return this.LegalActMark.BaseXml; } }



        #region Sekcje XML



        /// <summary>

        /// Sekcja opisująca informacje o dostępności znacznika

        /// </summary>

        public LegalActAccessibility Accessibility { get { return this.LegalActMark.Accessibility; } }



        /// <summary>

        /// Sekcja zawierająca informacje o załącznikach aktu prawnego

        /// </summary>

        public ILegalActAttachmentsReadOnlySection Attachments { get { return this.LegalActMark.Attachments; } }



        /// <summary>

        /// Sekcja zawierająca informacje o załącznikach w innych formatach aktu prawnego

        /// </summary>

        public ILegalActAdditionalDocumentReadOnlySection AdditionalsDocuments { get { return this.LegalActMark.AdditionalDocuments; } }



        /// <summary>

        /// Sekcja zawierająca informacje o oprawie redakcyjnej aktu prawnego

        /// </summary>

        public ILegalActBindingReadOnlySection Binding { get { return this.LegalActMark.Binding; } }



        /// <summary>

        /// Sekcja zawierająca informacje o zbiorach aktu prawnego

        /// </summary>

        public ILegalActCollectionsReadOnlySection Collections { get { return this.LegalActMark.Collections; } }



        /// <summary>

        /// Sekcja zawierająca informacje o dzienniku ustaw i go zmieniających aktu prawnego

        /// </summary>

        public ILegalActJournalReadOnlySection Journal { get { return this.LegalActMark.Journal; } }



        /// <summary>

        /// Sekcja zawierająca informacje o słowach liczonych dla aktu prawnego lub ich braku

        /// </summary>

        public ILegalActKeywordsReadOnlySection Keywords { get { return this.LegalActMark.Keywords; } }



        /// <summary>

        /// Sekcja zawierająca informacje o znaczniku aktu prawnego

        /// </summary>

        public ILegalActMarkReadOnlySection Mark { get { return this.LegalActMark.Mark; } }



        /// <summary>

        /// Sekcja zawierająca informacje o relacjach aktu prawnego

        /// </summary>

        public ILegalActRelationsReadOnlySection Relations { get { return this.LegalActMark.Relations; } }



        /// <summary>

        /// Sekcja zawierająca informacje o dziennikach posiedzeń aktu prawnego

        /// </summary>

        public ILegalActSessionReadOnlySection Session { get { return this.LegalActMark.Session; } }



        /// <summary>

        /// Sekcja zawierająca informacje opisujące stan aktu prawnego

        /// </summary>

        public ILegalActStatusReadOnlySection Status { get { return this.LegalActMark.Status; } }

        /// <summary>
        /// Sekcja zawierająca informację o dostępie
        /// </summary>
        public ILegalActAccessReadOnlySection Access { get { return this.LegalActMark.Access; } }



        /// <summary>

        /// Ustawia informację czy wydanie radcy jest przeznaczone do publikacji

        /// </summary>

        public bool IsPublicDisplay { get { return this.LegalActMark.IsPublicDisplay; } }





        #endregion



        #region Konstruktory



        /// <summary>

        /// Konstruktor inicjujący instancję klasy opakowującej akt prawny w trybie do odczytu

        /// </summary>

        /// <param name="legalActMark">Akt prawny do opakowania dostępny w trybie do edycji</param>

        internal LegalActMarkReadOnly(LegalActMark legalActMark) : base(legalActMark) { }



        #endregion





        /// <summary>
        /// Second name for the same section as AdditionalsDocuments; both return the same object.
        /// </summary>
        public ILegalActAdditionalDocumentReadOnlySection AdditionalDocuments { get { return this.LegalActMark.AdditionalDocuments; } }

    }

}

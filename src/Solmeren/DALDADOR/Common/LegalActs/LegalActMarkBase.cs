using DALDADOR.Common.LegalActs.LegalActSections;

using DALDADOR.Common.LegalActs.Model;


using System.Xml.Linq;

using Solmeren.Common.Enumerations.LegalAct;



namespace DALDADOR.Common.LegalActs

{
    /// <summary>

    /// Klasa opakowująca akt prawny

    /// </summary>

    internal abstract class LegalActMarkBase : ILegalActMarkBase

    {

        /// <summary>
        /// All members only forward to the wrapped mark, so editable and read-only views of one
        /// mark always show the same state.
        /// </summary>
        public bool IsProject { get { return this.LegalActMark.IsProject; } }

        /// <summary>
        /// Each view picks which XML it exposes: the editable one the working XML, the read-only
        /// one the base XML.
        /// </summary>
        public abstract XElement Xml { get; }



        /// <summary>

        /// Typ dokumentu aktu prawnego

        /// </summary>

        public LegalActDocumentType DocumentType { get { return this.LegalActMark.DocumentType; } }



        /// <summary>

        /// Sekcja opisująca historię znaczników aktu prawnego

        /// </summary>

        public ILegalActHistorySection History { get { return this.LegalActMark.History; } }



        /// <summary>

        /// Identyfikator aktu prawnego

        /// </summary>

        public string Id { get { return this.LegalActMark.Id; } }



        /// <summary>

        /// Id instytucji aktu prawnego

        /// </summary>

        public int InstitutionId { get { return this.LegalActMark.InstitutionId; } }



        /// <summary>

        /// Identyfikator Xml aktu prawnego

        /// </summary>

        public string XmlId { get { return this.LegalActMark.XmlId; } }



        /// <summary>

        /// Akt prawny do edycji

        /// </summary>

        protected LegalActMark LegalActMark { get; private set; }



        #region Konstruktory



        /// <summary>

        /// Tworzy nową instancję klasy opakowującej akt prawny

        /// </summary>

        /// <param name="legalActMark">Opakowywany akt prawny</param>

        internal LegalActMarkBase(LegalActMark legalActMark)

        {

            // The wrapped mark is not copied, so changes through one view are seen through every
            // other view of it.
            this.LegalActMark = legalActMark;

        }



        #endregion



    }

}

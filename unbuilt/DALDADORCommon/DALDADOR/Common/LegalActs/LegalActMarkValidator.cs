using Solmeren.Domain.LegalActs.Model;
using LegalActType = CommonShared.Enumerations.LegalActType;

using DALDADOR.Common.LegalActs.Model;

using CommonShared.Enumerations;

using System;

using System.Collections.Generic;

using System.Linq;



namespace DALDADOR.Common.LegalActs

{

    /// <summary>

    /// Klasa umożliwia walidację aktów prawnych

    /// </summary>

    public class LegalActMarkValidator : ILegalActMarkValidator

    {



        #region Metody



        /// <summary>

        /// Metoda sprawdza poprawność aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli akt prawny jest prawidłowy, w przeciwnym wypadku false</returns>

        public bool IsValid(ILegalActMarkEditable legalAct)

        {

            // Number and date checks are not part of this result, so acts of type U without number
            // or date still pass.
            return IsLegalActTitleValid(legalAct)

                && IsLegalActTypeValid(legalAct)

                && IsLegislativeBodyValid(legalAct)

                && AreCollectionsSet(legalAct)

                && AreKeywordsSet(legalAct)

                && AreRelationsValid(legalAct);

        }



        /// <summary>

        /// Metoda sprawdza poprawność tytułu aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli tytuł aktu prawnego jest prawidłowy</returns>

        public bool IsLegalActTitleValid(ILegalActMarkEditable legalAct)

        {

            return (legalAct != null) && (legalAct.Mark != null) && (!string.IsNullOrEmpty(legalAct.Mark.Subject));

        }



        /// <summary>

        /// Metoda sprawdza poprawność typu aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli typ aktu prawnego jest prawidłowy</returns>

        public bool IsLegalActTypeValid(ILegalActMarkEditable legalAct)

        {

            return (legalAct != null) && (legalAct.Mark != null) && (legalAct.Mark.Type != null);

        }



        /// <summary>

        /// Metoda sprawdza poprawność numeru aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli numer aktu prawnego jest prawidłowy</returns>

        public bool IsLegalActNumberValid(ILegalActMarkEditable legalAct)

        {

            // Only acts of type U need a number; every other type passes once a type is set.
            return IsLegalActTypeValid(legalAct)

                && (!(legalAct.Mark.Type.Enum == LegalActType.U) || !string.IsNullOrEmpty(legalAct.Mark.Number));

        }



        /// <summary>

        /// Metoda sprawdza poprawność daty aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli data aktu prawnego jest prawidłowa</returns>

        public bool IsLegalActDateValid(ILegalActMarkEditable legalAct)

        {

            // Only acts of type U need a date; every other type passes once a type is set.
            return IsLegalActTypeValid(legalAct)

                && (!(legalAct.Mark.Type.Enum == LegalActType.U) || legalAct.Mark.Date.HasValue);

        }



        /// <summary>

        /// Metoda sprawdza poprawność organu stanowiącego aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli organ stanowiący aktu prawnego jest prawidłowy</returns>

        public bool IsLegislativeBodyValid(ILegalActMarkEditable legalAct)

        {

            // Both the body id and a non-empty name are needed.
            return (legalAct != null)

                && (legalAct.Mark != null)

                && (legalAct.Mark.LegislativeBody != null)

                && (legalAct.Mark.LegislativeBody.Id != null)

                && (!string.IsNullOrEmpty(legalAct.Mark.LegislativeBody.Name));

        }



        /// <summary>

        /// Metoda sprawdza czy zbiory aktu prawnego są ustawione

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli zbiory aktu prawnego ustawione</returns>

        public bool AreCollectionsSet(ILegalActMarkEditable legalAct)

        {

            // At least one collection is required.
            return (legalAct != null)

                && (legalAct.Collections != null)

                && (legalAct.Collections.Collections.Count > 0);

        }



        /// <summary>

        /// Metoda sprawdza czy słowa liczone aktu prawnego są ustawione

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli słowa liczone aktu prawnego ustawione</returns>

        public bool AreKeywordsSet(ILegalActMarkEditable legalAct)

        {

            // At least one keyword leaf is required.
            return (legalAct != null)

                && (legalAct.Keywords != null)

                && (legalAct.Keywords.Leafs.Count > 0);

        }



        /// <summary>

        /// Metoda sprawdza poprawność znacznika aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli znacznik aktu prawnego jest prawidłowy</returns>

        public bool IsMarkValid(ILegalActMarkEditable legalAct)

        {

            return IsLegalActTitleValid(legalAct)

                && IsLegalActTypeValid(legalAct)

                && IsLegislativeBodyValid(legalAct);

        }



        public bool IsLegalActTypeValid(ILegalActType type)

        {

            return type != null;

        }



        /// <summary>
        /// Throws NullReferenceException when type is null; check it with IsLegalActTypeValid
        /// first.
        /// </summary>
        public bool IsLegalActDateValid(DateTime? date, ILegalActType type)

        {

            return !(type.Enum == LegalActType.U) || date.HasValue;

        }



        public bool IsLegalActNumberValid(string number, ILegalActType type)

        {

            // Throws NullReferenceException when type is null; check it with IsLegalActTypeValid
            // first.
            return !(type.Enum == LegalActType.U) || !string.IsNullOrEmpty(number);

        }



        public bool IsLegalLegislativeBody(ILegislativeBody legislativeBody)

        {

            return (legislativeBody != null)

                && (legislativeBody.Id != null)

                && (!string.IsNullOrEmpty(legislativeBody.Name));

        }



        public bool IsLegalActSubjectValid(string subject)

        {

            return !string.IsNullOrEmpty(subject);

        }



        /// <summary>

        /// Metoda sprawdza poprawność relacji aktu prawnego

        /// </summary>

        /// <param name="legalAct">Akt prawny do sprawdzenia</param>

        /// <returns>True - jeżeli relacje aktu prawnego są prawidłowe</returns>

        public bool AreRelationsValid(ILegalActMarkEditable legalAct)

        {

            // A missing relations section counts as invalid, not as no relations.
            if (legalAct == null || legalAct.Relations == null) { return false; }



            IReadOnlyList<LegalActSectionRelation> masters = legalAct.Relations.Masters;

            IReadOnlyList<LegalActSectionRelation> slaves = legalAct.Relations.Slaves;

            foreach (LegalActSectionRelation master in masters)

            {

                // An act may not be both master and slave to the same act; one shared LegalActId
                // fails the whole check.
                if (slaves.Where(s => s.LegalActId == master.LegalActId).FirstOrDefault() != null) { return false; }

            }



            return true;

        }



        #endregion



    }

}

/*
 * Records one change to a legal act value: an optional section, a property key, a display name,
 * and the old and new values as strings. The constructor throws ValidationException if the
 * property is empty, or if both values are null or empty. One empty side is allowed, for example
 * old "" and new "5" for a newly set value. Private setters fix the values after construction.
 */
using Solmeren.Core.Data;
using CommonShared.Extensions;




namespace DALDADOR.Common.LegalActs

{
    public class LegalActMarkModification

    {



        public LegalActSection? Section { get; private set; }

        public string Property { get; private set; }

        public string PropertyName { get; private set; }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }



        public LegalActMarkModification(LegalActSection? section, string property, string propertyName, string oldValue, string newValue)

        {

            this.Section = section;



            if (string.IsNullOrEmpty(property))

            {

                throw new ValidationException("Nie podano nazwy zmiennej!");

            }



            if (string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue))

            {

                throw new ValidationException("Coś musiało się zmienić!");

            }

            this.PropertyName = propertyName;

            this.Property = property;

            this.OldValue = oldValue;

            this.NewValue = newValue;

        }



    }



}

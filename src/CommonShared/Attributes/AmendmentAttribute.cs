using System;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Klasa zwracająca dodatkowe informacje do typu aktu i rodzaju zmiany
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class AmendmentAttribute : Attribute
    {

        /// <summary>
        /// Podstawa pojęcia w mianowniku lp
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Podstawa pojęcia w mianowniku lm
        /// </summary>
        public string PluralName { get; set; }

        /// <summary>
        /// Podstawa pojęcia w dopełniaczu
        /// </summary>
        public string GenitiveName { get; set; }

        /// <summary>
        /// Podstawa pojęcia w narzedniku lm
        /// </summary>
        public string AblativeName { get; set; }

        /// <summary>
        /// Czasownik
        /// </summary>
        public string VerbName { get; set; }

        /// <summary>
        /// Odpowiednio czynności w zebraniu wiążącym(kryst)
        /// </summary>
        public string BindingFrom { get; set; }

        /// <summary>
        /// Informacje o wielu przepisach zmieniających
        /// </summary>
        public string MultipleFootnotesText { get; set; }

        /// <summary>
        /// Zwraca odpowiednio podstawe atrybutu z domyślna wartością "niniejszej"
        /// </summary>
        public string This
        {
            // Picks the masculine or neuter "niniejszego" for genitives ending in "u", "nia" or
            // "go", otherwise the feminine form.
            get
            {
                if (!string.IsNullOrEmpty(GenitiveName))
                {
                    if (GenitiveName.EndsWith("u") || GenitiveName.EndsWith("nia") || GenitiveName.EndsWith("go"))
                    {
                        return "niniejszego";
                    }
                }

                // Also used when GenitiveName is empty or null.
                return "niniejszej";
            }
        }

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public AmendmentAttribute()
        {
            // AblativeName, VerbName, BindingFrom and MultipleFootnotesText are left null.
            Name = string.Empty;
            PluralName = string.Empty;
            GenitiveName = string.Empty;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Podstawa pojęcia w lp</param>
        public AmendmentAttribute(string name)
            : this()
        {
            this.Name = name;
        }
    }
}

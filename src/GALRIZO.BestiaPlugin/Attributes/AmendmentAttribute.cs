namespace GALRIZO.BestiaPlugin.Attributes
{
    using System;

    /// <summary>
    /// Atrybut znajdujący się w metadanych autopoprawki
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class AmendmentAttribute : System.Attribute
    {
        #region Properties

        /// <summary>
        /// Nazwa autopoprawki
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Nazwa autopoprawki (liczba mnoga)
        /// </summary>
        /// <value>The name of the plural.</value>
        public string PluralName { get; set; }

        /// <summary>
        /// Nazwa autopoprawki w formie dopełniacza
        /// </summary>
        /// <value>The name of the genitive.</value>
        public string GenitiveName { get; set; }

        /// <summary>
        /// Nazwa w postaci narzędnika
        /// </summary>
        /// <value>The name of the ablative.</value>
        public string AblativeName { get; set; }

        /// <summary>
        /// Czasownik wiodący do utworzenia autopoprawki, np załączyć w załączniku Bilansu działalności X
        /// </summary>
        /// <value>The name of the verb.</value>
        public string VerbName { get; set; }

        /// <summary>
        /// Wyciąg z metadanych który łączy elementy z obsługiwanych załączników budżetu Załączniki Budżetu są zaś w info.Zalaczniki
        /// ! trzeba też zapewnić żeby dla autopoprawki w tym wypadku BonusOrPenalty tylko dla WPF lub SOLLALOR wyświetlane były informacje o zleceniach.
        /// </summary>
        /// <value>From.</value>
        public string BindingFrom { get; set; }

        /// <summary>
        /// Tekst wstawiany jeżeli wypływamy na oba załączniki - jest to zmienna na ktorej oparte są zapytania w Bestii.
        /// W takiej sytuacji definujemy oddzielny tekst krótszy do dozwolonego w programie "Przypis".
        /// Może być wykorzystany również do utworzenia krótszych wersji nazw np. w przypisach.
        /// </summary>
        public string MultipleFootnotesText { get; set; }

        /// <summary>
        /// Odpowiednik słowa "tej" dopełniacza lub narzędnika.        /// 
        /// </summary>
        /// <value>This.</value>
        public string This
        {
            // Picks the demonstrative matching the grammatical gender of GenitiveName: endings
            // "u", "nia" or "go" give the masculine/neuter form, anything else, including an empty
            // name, the feminine one.
            get
            {
                if (!string.IsNullOrEmpty(this.GenitiveName))
                {
                    if (this.GenitiveName.EndsWith("u") || this.GenitiveName.EndsWith("nia") || this.GenitiveName.EndsWith("go"))
                    {
                        return "niniejszego";
                    }
                }
                return "niniejszej";
            }
        }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Uproszczony ctor.
        /// </summary>
        public AmendmentAttribute()
        {
            // Names start as empty strings rather than null so the This getter and string use need
            // no null checks; the other names stay null unless set.
            Name = string.Empty;
            PluralName = string.Empty;
            GenitiveName = string.Empty;
        }

        /// <summary>
        /// Autopoprawka
        /// </summary>
        /// <param name="name">Nazwa autopoprawki</param>
        public AmendmentAttribute(string name)
            : this()
        {
            this.Name = name;
        }

        #endregion Ctor
    }
}

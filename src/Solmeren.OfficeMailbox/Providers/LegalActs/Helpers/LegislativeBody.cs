/*
 * Immutable pair of a body's nominative and genitive names. Both are required, and ToString
 * returns the nominative form.
 */
using System;

namespace Solmeren.OfficeMailbox.Providers.LegalActs.Helpers
{
    public class LegislativeBody
    {
        public string NameInNominative { get; private set; }
        public string NameInGenetive { get; private set; }

        public LegislativeBody(string nameInNominative, string nameInGenetive)
        {
            // The genitive name is checked first, so when both names are empty its message is the
            // one thrown.
            if (string.IsNullOrEmpty(nameInGenetive))
            {
                throw new Exception("Nazwa w dopełniaczu nie może być pusta!");
            }
            if (string.IsNullOrEmpty(nameInNominative))
            {
                throw new Exception("Nazwa w mainowniku nie może być pusta!");
            }
            NameInNominative = nameInNominative;
            NameInGenetive = nameInGenetive;
        }

        public override string ToString()
        {
            return this.NameInNominative;
        }
    }
}

/*
 * Parses an attachment description of ';'-separated entries, each a key and value joined by '|',
 * into six string properties. The constructor does all the work: entries whose key it does not
 * recognise are skipped, and any property whose key never appears stays an empty string.
 */
using System;

namespace Legislator.ePUAP.UI.Controls
{
    internal class AttachmentDesciption
    {
        public string Number { get; set; } = string.Empty;
        public string LegislativeBodyNominative { get; set; } = string.Empty;
        public string LegislativeBodyGenetive { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Date { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;

        public AttachmentDesciption(string description)
        {
            // A null or blank description leaves every property at its empty default.
            if (description.IsNotNullOrWhiteSpace())
            {
                foreach (var item in description.Split(';'))
                {
                    var descriptionItem = item.Split('|');
                    // Only parts 0 and 1 are read, so "Tytul|A|B" sets Title to "A"; a repeated
                    // key overwrites, so "Id|1;Id|2" leaves Id as "2".
                    switch (descriptionItem[0])
                    {
                        case "Numer":
                            Number = descriptionItem[1];
                            break;

                        case "Data":
                            Date = descriptionItem[1];
                            break;

                        case "Organ":
                            LegislativeBodyNominative = descriptionItem[1];
                            break;

                        case "OrganDopelniacz":
                            LegislativeBodyGenetive = descriptionItem[1];
                            break;

                        case "Tytul":
                            Title = descriptionItem[1];
                            break;

                        case "Id":
                            Id = descriptionItem[1];
                            break;
                    }
                }
            }
        }
    }
}

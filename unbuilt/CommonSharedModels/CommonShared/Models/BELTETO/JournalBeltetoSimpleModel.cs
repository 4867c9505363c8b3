/*
 * Identifies a publication by journal type, year, optional number and position, and builds the
 * dotted publish number from these four values.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    public class JournalBeltetoSimpleModel
    {
        public int Year { get; set; }
        public int Position { get; set; }
        public int? Number { get; set; }
        public JournalType Type { get; set; }

        /// <summary>
        /// Any type other than MP gets the Dz.U prefix, and a null Number is skipped: MP, 2020,
        /// null, 15 gives MP.2020.15, while Dz.U, 2020, 5, 15 gives Dz.U.2020.5.15.
        /// </summary>
        public string PublishNumber
        {
            get
            {
                return (Type == JournalType.MP ? "MP" : "Dz.U") + "." + Year + "." +
                       (Number.HasValue ? Number.Value + "." : string.Empty) + Position;
            }
        }

        public JournalBeltetoSimpleModel() { }

        public JournalBeltetoSimpleModel(JournalType journalType, int year, int? nr, int position)
        {
            Year = year;
            Number = nr;
            Position = position;
            Type = journalType;
        }
    }
}

/*
 * Identifies a publication in an official journal by type, year, optional number and position.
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
        /// Rebuilt on each read. MP gives the prefix "MP" and any other type gives "Dz.U", and the
        /// number segment appears only when Number is set. For example, year 2020 and position 1234
        /// give "Dz.U.2020.1234", and number 5 gives "Dz.U.2020.5.1234".
        /// </summary>
        public string PublishNumber => $"{(Type == JournalType.MP ? "MP" : "Dz.U")}.{Year}.{(Number.HasValue ? Number.Value + "." : string.Empty)}{Position}";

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

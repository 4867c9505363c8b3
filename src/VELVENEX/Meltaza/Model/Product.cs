using System;
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;

namespace VELVENEX.Meltaza.Model
{
    /// <summary>
    /// A legal act in force found in BELTETO: its title, type, date, journal and the date from which its text is valid.
    /// </summary>
    public class Product
    {
        public string Title { get; set; }

        public LegalActType ActType { get; set; }

        public DateTime Date { get; set; }

        public DateTime ValidFrom { get; set; }

        public JournalBeltetoModel Journal { get; set; }

        public Product LoadModel(LegalActBeltetoModel model)
        {
            Title = model.Title;
            ActType = model.ActType;
            Date = model.Date;
            ValidFrom = model.ValidFrom;
            Journal = model.Journal;
            return this;
        }

        public override string ToString() => Title;
    }
}

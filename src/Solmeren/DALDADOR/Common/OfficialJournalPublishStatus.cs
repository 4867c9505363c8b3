/*
 * Whether an act must appear in the Official Journal, and whether it has already been published
 * there.
 */
using System.ComponentModel;

namespace DALDADOR.Common
{
   public enum OfficialJournalPublishStatus
   {
      [Description("Nie podlega publikacji")]
      NotRequired = 0,

      [Description("Podlega publikacji w Dzienniku Urzędowym")]
      Pending = 1,

      [Description("Akt został opublikowany w Dzienniku Urzędowym")]
      Published = 2

   }
}

/*
 * Journal publication state of a legal act: awaiting or published.
 */
using System.ComponentModel;


namespace DALDADOR.Common
{
   public enum LegalActJournalStatus
   {
      [Description("Oczekujący")]
      Awaiting = 0,

      [Description("Ogłoszony")]
      Published = 1
   }
}

using System.ComponentModel;

namespace Solmeren.Common.Enumerations.OfficeMailbox
{
    /// <summary>
    /// The kinds of letter of the supervision (e-Nadzór) correspondence that the mailbox wizard's
    /// letter request answers or sends; the description is the kind as the request's XML names it.
    /// </summary>
    public enum SupervisionLetterType
    {
        [Description("ODPOWIEDŹ NA PYTANIE")]
        Answer,

        [Description("PYTANIE SYSTEMU E-NADZÓR")]
        Question,

        [Description("ROZSTRZYGNIĘCIE NADZORCZE")]
        SupervisoryDecision,

        [Description("ZAWIADOMIENIE O WSZCZĘCIU POSTĘPOWANIA")]
        ProceedingInitiationNotice,

        [Description("WSKAZANIE NADZORCZE")]
        SupervisoryOrder,

        [Description("ODMOWA PRZYJĘCIA")]
        Rejection,
    }
}

using Solmeren.Common.Attributes;
using System;
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Common
{
    /// <summary>
    /// Definicja dostępnych typów wiadomości opatrzona symbolami tematów wiadmości, które reprezentują.
    /// </summary>
    public enum RequestTypes
    {
        /// <summary>
        /// Symbol is the subject symbol that identifies the request type and matches a constant in
        /// BaseRequestConsts. UppTitle uses "\n" to split the title over two lines. Zipx is 0 and
        /// NonZipx is 1.
        /// </summary>
        [Description("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
        [UppTitle("Wniosek o ogłoszenie aktu\nw Dzienniku Urzędowym Województwa")]
        [Symbol("AN_F.W.MELBEREL")]
        [Category("Wniosek o ogłoszenie aktu w Dzienniku Urzędowym Województwa")]
        Zipx,

        /// <summary>
        /// Marked obsolete, so using it produces a compiler warning. It keeps value 1 so that later
        /// values do not move.
        /// </summary>
        [Symbol("AN_F.W.O.O.A.B")]
        [UppTitle("Ogłoszenie w wojewódzkim dzienniku urzędowym aktu normatywnego / innego aktu prawnego (brak aktu XML) ")]
        [Description("Ogłoszenie w wojewódzkim dzienniku urzędowym aktu normatywnego / innego aktu prawnego (brak aktu XML) ")]
        [Obsolete("Brak wsparcia dla tego wniosku!")]
        NonZipx,

        /// <summary>
        /// Set explicitly to 3, so the value 2 is skipped. Members after it keep counting from
        /// here: LegalSupervision is 4 and LegalSupervisionProtocol is 11.
        /// </summary>
        [Symbol("AN_F.W.A.N")]
        [UppTitle("Wniosek o wycofanie aktów")]
        [Description("Wniosek o wycofanie aktów")]
        [Category("Wniosek o wycofanie aktów w Dzienniku Urzędowym Województwa")]
        Withdraw = 3,

        [Symbol("e_Nadzor")]
        [UppTitle("Przedłożenie aktów\ndo Nadzoru Prawnego")]
        [Description("Pismo z aktami do nadzoru prawnego Wojewody")]
        LegalSupervision,

        [Symbol("e_Nadzor_Letter")]
        [UppTitle("Pismo ogólne eNadzór")]
        [Description("Pismo ogólne eNadzór")]
        LegalSupervisionLetter,

        /// <summary>
        /// This symbol has no matching constant in BaseRequestConsts, and this member has no
        /// Category.
        /// </summary>
        [Description("Wniosek urzędowego poświadczenia odbioru")]
        [UppTitle("Wniosek urzedowego poświadczenia odbioru") ]
        [Symbol("e_Nadzor_UPO")]
        LegalSupervisionConfirmation,

        [UppTitle("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [Description("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [Symbol("RioOpinion")]
        [Category("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        RioOpinion,

        /// <summary>
        /// Shares its UppTitle with LegalSupervision, so the two can be told apart only by
        /// Description, Symbol and Category.
        /// </summary>
        [UppTitle("Przedłożenie aktów\ndo Nadzoru Prawnego")]
        [Description("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
        [Symbol("Rio")]
        [Category("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
        LegalRio,

        [UppTitle("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO")]
        [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)")]
        [Symbol("RioProtocol")]
        [Category("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)")]
        RioProtocol,

        /// <summary>
        /// Added at the end so that earlier members keep their numeric values.
        /// </summary>
        [Symbol("e_Nadzor_Protocol")]
        [UppTitle("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
        [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
        LegalSupervisionProtocol,

        /// <summary>
        /// The request kinds by the names the request PDF generators (070) give them; each carries the
        /// symbol, title and request text of its document.
        /// </summary>
        [Symbol("AN_F.W.MELBEREL")]
        [UppTitle("Wniosek o ogłoszenie aktu\nw Dzienniku Urzędowym Województwa")]
        [Description("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
        [MineroRequestVariables(Text = "niniejszym przekazuję celem ogłoszenia w Wojewódzkim Dzienniku Urzędowym niżej wymienione akty normatywne / inne akty prawne.")]
        rduWniosPublikacja,

        [Symbol("e_Nadzor")]
        [UppTitle("Przedłożenie aktów\ndo Nadzoru Prawnego")]
        [Description("Pismo z aktami do nadzoru prawnego Wojewody")]
        [MineroRequestVariables(Text = "niniejszym przedkładam niżej wymienione akty prawne objęte zakresem nadzoru Wojewody.")]
        nadzWniosNadzor,

        [Symbol("e_Nadzor_Letter")]
        [UppTitle("Pismo ogólne eNadzór")]
        [Description("Pismo ogólne eNadzór")]
        [MineroRequestVariables(Text = "")]
        nadzWniosListPrzewodni,

        [Symbol("e_Nadzor_Protocol")]
        [UppTitle("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
        [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
        [MineroRequestVariables(Text = "W załączniku przekazuję dodatkowe dokumenty związane z prowadzonym procesem nadzoru.")]
        nadzProtokol,

        [Symbol("Rio")]
        [UppTitle("Przedłożenie aktów\ndo Nadzoru Prawnego")]
        [Description("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
        [MineroRequestVariables(Text = "niniejszym przedkładam niżej wymienione uchwały / inne akty prawne objęte zakresem nadzoru Regionalnej Izby Obrachunkowej.")]
        rio,

        [Symbol("RioOpinion")]
        [UppTitle("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [Description("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [MineroRequestVariables(Text = "W załączeniu przekazuję dokumenty podlegające opiniowaniu Regionalnej Izbie Obrachunkowej.")]
        rioOpinia,
    }
}

/*
 * Names the request, letter and procedure kinds of the mailbox in one enum, in groups that repeat
 * the same kinds under other names. Attributes give a kind its Symbol, its titles and, for some,
 * MineroRequestVariables such as body text, base type and required fields. One symbol often sits
 * on several members, for example "e_Nadzor" on LegalSupervision, nadzWniosNadzor and
 * ENADZ_OGLOSZ_SRODEK, so a lookup from symbol to member must settle which one it returns.
 */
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
        /// Zipx is 0 and so is default(RequestTypes). Its symbol recurs on rduWniosPublikacja,
        /// AN_F_W_MELBEREL and RioMelberel, and the \n in UppTitle splits the title into two lines
        /// after "aktu".
        /// </summary>
        [Description("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
        [UppTitle("Wniosek o ogłoszenie aktu\nw Dzienniku Urzędowym Województwa")]
        [Symbol("AN_F.W.MELBEREL")]
        [Category("Wniosek o ogłoszenie aktu w Dzienniku Urzędowym Województwa")]
        Zipx,

        /// <summary>
        /// Obsolete carries a message but no error flag, so code that names NonZipx still compiles,
        /// with a warning; its value is 1, and RioStandard carries the same symbol.
        /// </summary>
        [Symbol("AN_F.W.O.O.A.B")]
        [UppTitle("Ogłoszenie w wojewódzkim dzienniku urzędowym aktu normatywnego / innego aktu prawnego (brak aktu XML) ")]
        [Description("Ogłoszenie w wojewódzkim dzienniku urzędowym aktu normatywnego / innego aktu prawnego (brak aktu XML) ")]
        [Obsolete("Brak wsparcia dla tego wniosku!")]
        NonZipx,

        /// <summary>
        /// The explicit 3 leaves 2 unused and fixes the values that follow, from LegalSupervision =
        /// 4 up to ApplicationForOpinionAboutEffectOfBudgetLaw = 55. A member added after Withdraw
        /// anywhere but at the end therefore shifts every later value.
        /// </summary>
        [Symbol("AN_F.W.A.N")]
        [UppTitle("Wniosek o wycofanie aktów")]
        [Description("Wniosek o wycofanie aktów")]
        [Category("Wniosek o wycofanie aktów w Dzienniku Urzędowym Województwa")]
        Withdraw = 3,

        /// <summary>
        /// LegalSupervision and LegalRio share this UppTitle, so only Description or Symbol tells
        /// them apart.
        /// </summary>
        [Symbol("e_Nadzor")]
        [UppTitle("Przedłożenie aktów\ndo Nadzoru Prawnego")]
        [Description("Pismo z aktami do nadzoru prawnego Wojewody")]
        LegalSupervision,

        [Symbol("e_Nadzor_Letter")]
        [UppTitle("Pismo ogólne eNadzór")]
        [Description("Pismo ogólne eNadzór")]
        LegalSupervisionLetter,

        /// <summary>
        /// The "e_Nadzor_UPO" symbol appears only here and on LegalSupervisionConfirmationRequest,
        /// and no BaseRequestConsts constant holds it.
        /// </summary>
        [Description("Wniosek urzędowego poświadczenia odbioru")]
        [UppTitle("Wniosek urzedowego poświadczenia odbioru") ]
        [Symbol("e_Nadzor_UPO")]
        LegalSupervisionConfirmation,

        /// <summary>
        /// RioOpinion, LegalRio and RioProtocol carry a Category equal to their Description, while
        /// the e_Nadzor members of this group carry no Category.
        /// </summary>
        [UppTitle("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [Description("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [Symbol("RioOpinion")]
        [Category("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        RioOpinion,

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

        /// <summary>
        /// The lower-case rio differs from RIO (45) and Rio (53) only by case, so a
        /// case-insensitive name match fits all three; rio and Rio carry the symbol "Rio", but RIO
        /// has only a Description.
        /// </summary>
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

        /// <summary>
        /// The request kinds of the ePUAP request wizard (020): its request forms, by the symbol of
        /// the request they send, and the kinds of letter it picks files for.
        /// </summary>
        [Symbol("AN_F.W.MELBEREL")]
        [Description("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.RDU, Text = "niniejszym przekazuję celem ogłoszenia w Wojewódzkim Dzienniku Urzędowym niżej wymienione akty normatywne / inne akty prawne.", LegislativeBodyRequired = true, TitleRequired = true)]
        AN_F_W_MELBEREL,

        /// <summary>
        /// In this group BaseType sorts kinds into RDU, e_Nadzor, RIO and Other. Only
        /// AN_F_W_MELBEREL, AN_F_W_A_N, ENADZ_OGLOSZ_SRODEK and RODR_F_IZB set
        /// LegislativeBodyRequired and TitleRequired, and AN_F_W_A_N, unlike the publication
        /// request, sets no Text.
        /// </summary>
        [Symbol("AN_F.W.A.N")]
        [Description("Wniosek o wycofanie aktów")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.RDU, LegislativeBodyRequired = true, TitleRequired = true)]
        AN_F_W_A_N,

        [Symbol("e_Nadzor")]
        [Description("Pismo z aktami do nadzoru prawnego Wojewody")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.e_Nadzor, Text = "niniejszym przedkładam niżej wymienione akty prawne objęte zakresem nadzoru Wojewody.", LegislativeBodyRequired = true, TitleRequired = true)]
        ENADZ_OGLOSZ_SRODEK,

        [Symbol("e_Nadzor_Protocol")]
        [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.e_Nadzor, Text = "W załączniku przekazuję dodatkowe dokumenty związane z prowadzonym procesem nadzoru.")]
        ENADZ_PISMO_DODATKOWE,

        [Symbol("e_Nadzor_Letter")]
        [Description("Pismo ogólne eNadzór")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.e_Nadzor)]
        ENADZ_FORMULARZ,

        /// <summary>
        /// Of the four e_Nadzor kinds, only this one has no Symbol attribute, so it has no symbol
        /// by which to be found.
        /// </summary>
        [Description("Objaśnienie do ogłoszonego aktu")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.e_Nadzor)]
        ENADZ_OBJASNIENIE_OGLOSZONE,

        [Symbol("RioOpinion")]
        [Description("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.RIO, Text = "W załączeniu przekazuję dokumenty podlegające opiniowaniu Regionalnej Izbie Obrachunkowej.")]
        RAND_F_W_IZB,

        [Symbol("RioProtocol")]
        [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.RIO, Text = "W załączniku przekazuję dodatkowe dokumenty związane z prowadzonym procesem nadzoru.")]
        RPDK_F_IZB,

        [Symbol("Rio")]
        [Description("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
        [MineroRequestVariables(BaseType = BaseRequestTypes.RIO, Text = "niniejszym przedkładam niżej wymienione uchwały / inne akty prawne objęte zakresem nadzoru Regionalnej Izby Obrachunkowej.", LegislativeBodyRequired = true, TitleRequired = true)]
        RODR_F_IZB,

        /// <summary>
        /// Its Filter is a literal of its own with two description|pattern pairs, ZIPX then PDF,
        /// not one of the RequestTypeConsts strings, and DefaultExtension picks the ZIPX kind.
        /// </summary>
        [MineroRequestVariables(BaseType = BaseRequestTypes.Other, Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx|Dokument PDF (*.pdf)|*.pdf", DefaultExtension = MineroDocumentsDefaultExtension.Zipx)]
        WmElement,

        /// <summary>
        /// TaskOrder through Free carry no attributes, so they have no symbol, title or request
        /// variables, and only their name and value identify them.
        /// </summary>
        TaskOrder,

        Inquiry,

        Register,

        Leavings,

        StatementEPuap,

        Return,

        Issue,

        /// <summary>
        /// None is 34, not 0: a RequestTypes field that was never set holds Zipx, so testing for
        /// None does not detect an unset value.
        /// </summary>
        None,

        zony,

        ndnd_Old,

        ZadanieZwiazaneZPostepowaniami,

        Information,

        Free,

        [MineroRequestVariables(BaseType = BaseRequestTypes.Other)]
        BlankRequest,

        [MineroRequestVariables(BaseType = BaseRequestTypes.Other)]
        AnnouncementOfTheVotingIntentionsOfGroupOfDeputies,

        /// <summary>
        /// The procedures of the mailbox's issues (their ProcedureName) that are no requests to
        /// withdraw acts from (017 leaves them out).
        /// </summary>
        [Description("Załącznika")]
        Zalacznika,

        /// <summary>
        /// OtrzymanieWspólnego, OpublikowanieTreści and WniosekOPublikację use Polish letters in
        /// their names, so any string parsed into them must carry the same letters.
        /// </summary>
        [Description("Otrzymanie wspólnego")]
        OtrzymanieWspólnego,

        [Description("Wsadowy")]
        Wsadowy,

        [Description("RIO")]
        RIO,

        [Description("Opublikowanie treści")]
        OpublikowanieTreści,

        [Description("Wniosek o publikację")]
        WniosekOPublikację,

        /// <summary>
        /// The request kinds by the names the mailbox wizard's requests (021) give them: a request's
        /// Type by its symbol, and the symbols of the RIO opinion requests, which are these names.
        /// </summary>
        [Symbol("AN_F.W.MELBEREL")]
        RioMelberel,

        /// <summary>
        /// RioStandard shares the symbol of the obsolete NonZipx but is not itself marked Obsolete,
        /// so code that names it compiles without a warning.
        /// </summary>
        [Symbol("AN_F.W.O.O.A.B")]
        RioStandard,

        [Symbol("AN_F.W.A.N")]
        MineroStandard,

        /// <summary>
        /// LegalSupervisionApproveLetter shares "e_Nadzor_Letter" with LegalSupervisionLetter,
        /// nadzWniosListPrzewodni and ENADZ_FORMULARZ.
        /// </summary>
        [Symbol("e_Nadzor_Letter")]
        LegalSupervisionApproveLetter,

        [Symbol("e_Nadzor_UPO")]
        LegalSupervisionConfirmationRequest,

        [Symbol("Rio")]
        Rio,

        /// <summary>
        /// These last two have no attributes at all, so like TaskOrder they have no symbol and are
        /// told apart only by name and value, 54 and 55.
        /// </summary>
        ApplicationForOpinionAboutBudget,

        ApplicationForOpinionAboutEffectOfBudgetLaw,
    }
}

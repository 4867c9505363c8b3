/*
 * Lists the kinds of requests and letters that can be filed through the mailbox, with each
 * member's texts held in attributes. Description and UppTitle carry the title, and Symbol ties the
 * member to a code string from BaseRequestConsts. Category is set only on Zipx, Withdraw and the
 * three RIO members, and MineroRequestLegalBasis only on Zipx and Withdraw. Symbols are
 * compile-time constants: LegalSupervisionConfirmation joins "e_Nadzor" and "_UPO" into
 * "e_Nadzor_UPO". NonZipx is marked Obsolete, so code that uses it gets a compiler warning.
 */
using System;
using Solmeren.Common.Attributes;
using Solmeren.OfficeMailbox.Enums;
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Request
{
  /// <summary>
  /// Zipx is 0 and NonZipx is 1. Withdraw is pinned to 3, so 2 belongs to no member, and the
  /// members after it count on from 4 (LegalSupervision) to 10 (LegalSupervisionProtocol).
  /// Inserting or reordering members shifts these numbers, so integers saved earlier would map to
  /// different members.
  /// </summary>
  public enum RequestTypes
  {
    /// <summary>
    /// ZIPX.
    /// </summary>
    [Description("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
    [Category("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
    [UppTitle("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa")]
    [Symbol(BaseRequestConsts.XML_REQUEST_SYMBOL)]
    [MineroRequestLegalBasis("Zgodnie z art. 15 ust. 1 ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych (Dz.U. z 2019 r. poz. 1461), niniejszym przekazuję celem ogłoszenia w wojewódzkim dzienniku urzędowym niżej wymienione akty normatywne/ inne akty")]
    Zipx,

    /// <summary>
    /// NonZipx.
    /// </summary>
    [Description("Ogłoszenie w wojewódzkim dzienniku urzędowym aktu normatywnego / innego aktu prawnego (brak aktu XML) ")]
    [Symbol(BaseRequestConsts.NONXML_REQUEST_SYMBOL)]
    [UppTitle("Ogłoszenie w wojewódzkim dzienniku urzędowym aktu normatywnego / innego aktu prawnego (brak aktu XML) ")]
    [Obsolete("Brak wsparcia dla tego wniosku!")]
    NonZipx,

    /// <summary>
    /// Wycofanie aktu.
    /// </summary>
    [Description("Wniosek o wycofanie aktów")]
    [Category("Wniosek o wycofanie aktów w Dzienniku Urzędowym Województwa")]
    [UppTitle("Wniosek o wycofanie aktów")]
    [Symbol(BaseRequestConsts.WITHDRAWAL_REQUEST_SYMBOL)]
    [MineroRequestLegalBasis("Dotyczy: Wycofania aktu normatywnego / innego aktu przekazanego do ogłoszenia w wojewódzkim dzienniku urzędowym. Niniejszym wycofuję niżej wymieniony akt normatywny / inny akt prawny z ogłoszenia w wojewódzkim dzienniku urzędowym:")]
    Withdraw = 3,

    /// <summary>
    /// E-Nadzór.
    /// </summary>
    [Description("Pismo z aktami do nadzoru prawnego Wojewody")]
    [UppTitle("Pismo z aktami do nadzoru prawnego Wojewody")]
    [Symbol(BaseRequestConsts.LEGAL_SUPERVISION_REQUEST_SYMBOL)]
    LegalSupervision,

    /// <summary>
    /// Ogólne pismo e-Nadzór.
    /// </summary>
    [Description("Pismo ogólne eNadzór")]
    [UppTitle("Pismo ogólne eNadzór")]
    [Symbol(BaseRequestConsts.LEGAL_SUPERVISION_LETTER_REQUEST_SYMBOL)]
    LegalSupervisionLetter,

    /// <summary>
    /// Urzędowe poświadczenie odbioru.
    /// </summary>
    [Description("Wniosek urzędowego poświadczenia odbioru")]
    [UppTitle("Wniosek urzedowego poświadczenia odbioru")]
    [Symbol(BaseRequestConsts.LEGAL_SUPERVISION_REQUEST_SYMBOL + "_UPO")]
    LegalSupervisionConfirmation,

    /// <summary>
    /// Value 7. It is an opinion request, and its Symbol "RioOpinion" tells it apart from LegalRio
    /// ("Rio") and RioProtocol ("RioProtocol").
    /// </summary>
    [UppTitle("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
    [Description("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
    [Symbol(BaseRequestConsts.RioOpinion_REQUEST_SYMBOL)]
    [Category("Pismo z aktami / innymi dokumentami do wydania Opinii RIO")]
    RioOpinion,

    /// <summary>
    /// Nadzór prawny RIO.
    /// </summary>
    [UppTitle("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
    [Description("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
    [Symbol(BaseRequestConsts.LEGAL_RIO_REQUEST_SYMBOL)]
    [Category("Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej")]
    LegalRio,

    /// <summary>
    /// Value 9. It is a follow-up letter in a RIO supervision case, with its own Category, unlike
    /// its e-Nadzór counterpart below.
    /// </summary>
    [UppTitle("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)")]
    [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)")]
    [Symbol(BaseRequestConsts.RIO_PROTOCOL)]
    [Category("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)")]
    RioProtocol,

    /// <summary>
    /// Value 10. It is the e-Nadzór version of RioProtocol with Symbol "e_Nadzor_Protocol", and it
    /// has no Category attribute.
    /// </summary>
    [UppTitle("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
    [Description("Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru (np.: wyciąg z protokołu sesji rady)")]
    [Symbol(BaseRequestConsts.LEGAL_SUPERVISION_PROTOCOL_REQUEST_SYMBOL)]
    LegalSupervisionProtocol
  }
}

/*
 * Amendment item kinds, each with an XML element name, a Polish label and a Category word such as
 * dodany; Repeal and Omission put theirs in brackets.
 */
using System.ComponentModel;
using CommonShared.Attributes;
using Newtonsoft.Json;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    public enum AmendmentsItemType
    {
        [ElementName("adding"), Description("Dodanie"), Category("dodany")]
        Adding,

        [ElementName("change"), Description("Zmiana"), Category("zmieniony")]
        Change,

        [ElementName("repeal"), Description("Uchylenie"), Category("(uchylony)")]
        Repeal,

        [ElementName("omission"), Description("Pominięcie"), Category("(pominięty)")]
        Omission
    }
}

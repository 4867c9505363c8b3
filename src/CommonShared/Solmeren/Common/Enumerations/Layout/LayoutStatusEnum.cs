/*
 * Names the visual states a record or message can take, and gives each a Polish Description plus
 * up to three CSS class names in custom attributes: one for alert boxes, one for text colour and
 * one for a context class.
 */
using Solmeren.Common.Attributes;
using CommonShared.Attributes;
using System.ComponentModel;

namespace Solmeren.Common.Enumerations.Layout
{
    /// <summary>
    /// Backed by byte with implicit values, so Normal is 0 and the default, and Primary is 7.
    /// Inserting a member shifts every later stored number. Normal has no CSS attribute, and Muted
    /// and Primary carry only a text class.
    /// </summary>
    public enum LayoutStatusEnum: byte
    {
        [Description("Domyślny, bez dekoracji")]
        Normal,

        [Description("Rekord aktywny")]
        [CssContextClass("active")]
        Active,

        [Description("Powodzenie akcji")]
        [CssClass("alert-success")]
        [CssTextClass("text-success")]
        [CssContextClass("success")]
        Success,

        [Description("Wystąpienie błędu")]
        [CssClass("alert-danger")]
        [CssTextClass("text-danger")]
        [CssContextClass("danger")]
        Error,

        [Description("Informacja")]
        [CssClass("alert-info")]
        [CssTextClass("text-info")]
        [CssContextClass("info")]
        Info,

        [Description("Ostrzeżenie")]
        [CssClass("alert-warning")]
        [CssTextClass("text-warning")]
        [CssContextClass("warning")]
        Warning,

        [Description("Wyciszony, jakkolwiek można przetłumaczyć 'muted' :)")]
        [CssTextClass("text-muted")]
        Muted,

        [Description("Główny styl")]
        [CssTextClass("text-primary")]
        Primary,
    }
}

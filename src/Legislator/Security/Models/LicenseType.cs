/*
 * Lists the license kinds that a key's type number maps to. Description gives the display name
 * that the validator quotes in its messages. Category carries the notice text for options that
 * need that edition.
 */
namespace Legislator.Security.Models
{
  using System.ComponentModel;
  

  /// <summary>
  /// Members after UNKNOWN are numbered implicitly from 1 to 10 in order, and keys store these
  /// numbers. Inserting or reordering members therefore shifts every later value.
  /// </summary>
  public enum LicenseType
  {
    /// <summary>
    /// Zero is the default for an invalid key and the fallback of GetLicenseType.
    /// </summary>
    [Description("Nieznana")]
    UNKNOWN = 0,
    /// <summary>
    /// NO_LIMIT, NETWORK and STATIONS are interchangeable in the validator's type check.
    /// </summary>
    [Description("Licencja otwarta")]
    NO_LIMIT,
    [Description("Licencja sieciowa")]
    NETWORK,
    [Description("Licencja stanowiskowa")]
    STATIONS,
    [Description("Wersja Proces")]
    [Category(LicenseTypeTexts.PROCES)]
    PROCES,
    [Description("Wersja Premium")]
    [Category(LicenseTypeTexts.PREMIUM)]
    PREMIUM,
    [Description("Wersja PSeAP")]
    [Category(@"Wersja PSeAP nie zezwala na autonomiczne uruchomienie programu Legislator.")]
    PSeAP,
    [Description("Legislator Magic")]
    [Category(LicenseTypeTexts.MAGIC)]
    MAGIC,
    [Description("Legislator Demo")]
    [Category(LicenseTypeTexts.DEMO)]
    DEMO,
    [Description("Elektroniczne Dzienniki Urzędowe")]
    EDU,
    [Description("Finanse Publiczne")]
    PLUGIN_BESTIA,

    // The names the editions' callers use (047, 062, 081, 092), each the same number as the member it means. They carry
    // that member's texts, so GetDescription and GetCategory answer alike whichever name a value is read back under.
    [Description("Nieznana")]
    Default = UNKNOWN,
    /// <summary>
    /// An alias equals its member, so == treats them as one value, and a switch cannot list both as
    /// separate case labels.
    /// </summary>
    [Description("Licencja otwarta")]
    Standard = NO_LIMIT,
    [Description("Licencja sieciowa")]
    Professional = NETWORK,
    /// <summary>
    /// Professional and StandardSet both equal NETWORK (2), so a NETWORK key passes a check against
    /// either name.
    /// </summary>
    [Description("Licencja sieciowa")]
    StandardSet = NETWORK,
    [Description("Licencja stanowiskowa")]
    OnePerKey = STATIONS,
    [Description("Licencja stanowiskowa")]
    StandardNumber = STATIONS,
    [Description("Wersja Proces")]
    [Category(LicenseTypeTexts.PROCES)]
    Process = PROCES,
    [Description("Wersja Proces")]
    [Category(LicenseTypeTexts.PROCES)]
    Processor = PROCES,
    [Description("Wersja Premium")]
    [Category(LicenseTypeTexts.PREMIUM)]
    Premium = PREMIUM,
    [Description("Wersja Premium")]
    [Category(LicenseTypeTexts.PREMIUM)]
    ETJ = PREMIUM,
    [Description("Legislator Magic")]
    [Category(LicenseTypeTexts.MAGIC)]
    Magic = MAGIC,
    [Description("Legislator Demo")]
    [Category(LicenseTypeTexts.DEMO)]
    Demo = DEMO,
    [Description("Legislator Demo")]
    [Category(LicenseTypeTexts.DEMO)]
    StandardDemo = DEMO,
    /// <summary>
    /// Demo, StandardDemo and Window all equal DEMO (8).
    /// </summary>
    [Description("Legislator Demo")]
    [Category(LicenseTypeTexts.DEMO)]
    Window = DEMO,
  }

  /// <summary>
  /// The Category texts of the editions, which their second names in LicenseType carry too.
  /// </summary>
  internal static class LicenseTypeTexts
  {
    /// <summary>
    /// These are const because attribute arguments must be compile-time constants. The PROCES and
    /// PREMIUM texts contain &lt;b&gt; and &lt;br&gt; markup.
    /// </summary>
    internal const string PROCES = @"Ta opcja będzie dostępna, jeżeli zostanie wprowadzony klucz do <b>wersji Proces</b> !<br><br>" +
      @"Jeżeli jeszcze nie posiadasz klucza do wersji Proces, to skontaktuj się z naszym biurem obsługi klienta, lub odwiedź naszą stronę internetową www.cyvera.example.<br>";
    internal const string PREMIUM = @"Ta opcja będzie dostępna, jeżeli zostanie wprowadzony klucz do <b>wersji Premium</b> !<br><br>" +
      @"Jeżeli jeszcze nie posiadasz klucza do wersji Premium, to skontaktuj się z naszym biurem obsługi klienta, lub odwiedź naszą stronę internetową www.cyvera.example.<br>";
    /// <summary>
    /// The MAGIC and DEMO texts carry no markup.
    /// </summary>
    internal const string MAGIC = @"Ta opcja będzie dostępna, jeżeli zostanie wprowadzony klucz do Legislator Magic.";
    internal const string DEMO = @"Ta opcja nie jest dostępna w wersji demonstracyjnej.";
  }
}

namespace Legislator.Security.Models
{
  using System.ComponentModel;

  /// <summary>
  /// Product editions; Category holds the full name and Description the short one.
  /// </summary>
  public enum LegislatorVersion
  {
    [Category("Przeglądarka Aktów Prawnych")]
    [Description("Przeglądarka Aktów Prawnych")]
    Free = 0,
    [Category("Legislator Standard")]
    [Description("Standard")]
    Standard = 1,
    [Category("Legislator Premium")]
    [Description("Premium")]
    Premium = 2,
    [Category("Legislator Premium Proces")]
    [Description("Premium Proces")]
    Process = 3,
    // The edition the options' configuration list (062) compares with: its new-documents tab is disabled.
    [Category("Legislator Kancelaria")]
    [Description("Kancelaria")]
    Kancelaria = 4
  }
}

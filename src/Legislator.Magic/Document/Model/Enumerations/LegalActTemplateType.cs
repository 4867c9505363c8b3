/*
 * Legal-act template kinds, each described by its template file name; None has an empty
 * description.
 */
using System.ComponentModel;

namespace Legislator.Magic.Document.Model.Enumerations
{
  /// <summary>
  /// Typy szablanów aktów prawnych
  /// </summary>
  public enum LegalActTemplateType
  {
    [Description("")]
    None,
    [Description("Szablon aktu prawnego 4_0.dotm")]
    LegalAct40,
    [Description("Szablon tekstu jednolitego 4_0.dotm")]
    ConsolidationText40
  }
}

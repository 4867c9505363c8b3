/*
 * Word style kinds, spelled in lower case like the WordprocessingML style type values.
 */
namespace Legislator.Magic.Document.Model.Enumerations
{
  public enum StyleType
  {
    paragraph,
    character
  }
}

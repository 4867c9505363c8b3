using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
  public abstract class LegalBasisBase
  {
    /// <summary>
    /// Strips all whitespace, quotes and closing parentheses, e.g. "„ 12 )" becomes "12".
    /// </summary>
    protected string GetValue(string text)
    {
      Regex reg = new Regex(@"\s*");

      text = reg.Replace(text, "");

      reg = new Regex(@"[\„\”\„\”\\)\""]*");
      text = reg.Replace(text, "");

      return text;
    }
  }
}

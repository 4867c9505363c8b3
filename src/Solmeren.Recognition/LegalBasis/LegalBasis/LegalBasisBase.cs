/*
 * Regex helpers shared by the recognition classes. LegalBasisBase normalizes a raw value.
 * RecognitionBase adds the regex options used for matching, plus lookups of named groups that
 * tolerate null.
 */
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
  public abstract class LegalBasisBase
  {
    /// <summary>
    /// Removes all whitespace first, then every „, ”, backslash, closing parenthesis and double
    /// quote. For example, "„ 12 )" becomes "12".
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

  [System.Obsolete("Klasa utworzona w Solmeren.Recognition.Shared - BaseRecognitionService")]
  internal abstract class RecognitionBase : LegalBasisBase
  {
    /// <summary>
    /// Patterns compiled with these options ignore letter case, and literal whitespace in them is
    /// ignored. A pattern must therefore use \s to match a space.
    /// </summary>
    protected RegexOptions regOptions
    {
      get { return RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace; }
    }

    /// <summary>
    /// Returns "" when groups or the group is null. The GroupCollection indexer returns an
    /// unsuccessful, empty group for an unknown name, so a missing group also yields "".
    /// </summary>
    protected string GetGroupValue(GroupCollection groups, string groupName)
    {
      string retValue = "";

      if (groups != null)
      {
        if (groups[groupName] != null)
        {
          return groups[groupName].Value;
        }
      }

      return retValue;
    }

    /// <summary>
    /// Unlike GetGroupValue, this gives null when groups is null. Callers that read .Value directly
    /// depend on groups being present.
    /// </summary>
    protected Group GetGroup(GroupCollection groups, string groupName)
    {
      if (groups != null)
      {
        if (groups[groupName] != null)
        {
          return groups[groupName];
        }
      }
      return null;
    }
  }
}

using System;
using System.Text;
using System.Text.RegularExpressions;
using CommonShared.Extensions;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.Shared.Services
{
  /// <summary>
  /// Base of the recognition services: the regex options and the group and text helpers they share.
  /// It was the obsolete RecognitionBase of the legal-basis recognition, moved here under this name.
  /// </summary>
  public abstract class BaseRecognitionService : LegalBasisBase
  {
    protected RegexOptions regOptions
    {
      // IgnorePatternWhitespace makes literal spaces in patterns ignored; write \s where
      // whitespace must be matched.
      get { return RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace; }
    }

    /// <summary>
    /// The same options with Singleline, so "." also crosses line breaks.
    /// </summary>
    protected RegexOptions regOptionsWithSingleLine
    {
      get { return regOptions | RegexOptions.Singleline; }
    }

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
    /// Returns null only if groups is null; a group name that does not exist gives a failed group
    /// whose Value is empty.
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

    /// <summary>
    /// Removes the dashes (and the whitespace around them) that end the text, e.g. the "–" left
    /// after a title whose following words were cut off.
    /// </summary>
    protected string RemovePauseChars(string text)
    {
      if (string.IsNullOrEmpty(text))
      {
        return text;
      }

      return new Regex(@"(\s*" + RegulationPatterns.pauza + @")+\s*$").Replace(text, "");
    }

    /// <summary>
    /// Same as RemovePauseChars(string), working on the builder in place.
    /// </summary>
    protected void RemovePauseChars(StringBuilder text)
    {
      var result = RemovePauseChars(text.ToString());
      text.Remove(result.Length, text.Length - result.Length);
    }

    /// <summary>
    /// Makes a pattern that matches the given text: regex characters are escaped and every run of
    /// whitespace matches any run of whitespace (the options ignore literal spaces).
    /// </summary>
    protected string RegexPatternFromText(string text)
    {
      if (string.IsNullOrEmpty(text))
      {
        return string.Empty;
      }

      var parts = Regex.Split(text, @"\s+");
      for (int i = 0; i < parts.Length; i++)
      {
        parts[i] = Regex.Escape(parts[i]);
      }

      return string.Join(@"\s+", parts);
    }

    /// <summary>
    /// Empty input returns defaultDate, or null when there is none. A date in words ("8 marca
    /// 1990") or in digits ("08.03.1990", "1990-03-08") is read; anything else gives
    /// DateTime.MinValue.
    /// </summary>
    protected DateTime? GetDateByString(string dateString, DateTime? defaultDate = null)
    {
      return dateString.GetDateByString(defaultDate);
    }
  }
}

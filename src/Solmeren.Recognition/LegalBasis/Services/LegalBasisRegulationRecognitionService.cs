/*
 * Splits the regulation part of a legal basis, such as "art. 5 ust. 2 pkt 1-3", into a tree of
 * units. GetRegulations picks articles or paragraphs as the top level. FindUnits matches one unit
 * with that level's pattern and turns its value, or its comma-separated values, into units. It
 * then recurses in two directions: into CHILD_UNITS at the next lower level through GetChildUnits,
 * and into the text from SECOND_UNIT onward for same-level siblings. Start indexes are match
 * positions added to the index passed in, so every unit shares the caller's coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using CommonShared;

using CommonShared.Enumerations;

namespace Solmeren.Recognition.LegalBasis.Services
{
  public class LegalBasisRegulationRecognitionService : LegalBasisRecognitionBaseService,
    ILegalBasisRegulationRecognitionService
  {
    #region Units detection

    /// <summary>
    /// Each pattern has up to four named groups. FIRST_UNIT is the whole unit, VALUES lazily takes
    /// its value, CHILD_UNITS runs from the first lower-level marker, and SECOND_UNIT is the next
    /// same-level marker or the end of text. For "art. 5 ust. 2 art. 7", VALUES is "5", CHILD_UNITS
    /// is "ust. 2 " and SECOND_UNIT is "art".
    /// </summary>
    public static string ArticleUnitsPattern
    {
      get
      {
        return
          @"(?<FIRST_UNIT>art\.*\s*(?<VALUES>.+?)\s*(?<CHILD_UNITS>(§|ust|pkt|lit|tir).*?)?)((?<SECOND_UNIT>art)|$)";
      }
    }

    public static string ParagraphUnitsPattern
    {
      get
      {
        return
          @"(?<FIRST_UNIT>§\s*(?<VALUES>.+?)\s*(?<CHILD_UNITS>(ust|pkt|lit|tir).*?)?)((?<SECOND_UNIT>§)|$)";
      }
    }

    public static string SubParagraphUnitsPattern
    {
      get
      {
        return
          @"(?<FIRST_UNIT>ust\.*\s*(?<VALUES>.+?)\s*(?<CHILD_UNITS>(pkt|lit|tir).*?)?)((?<SECOND_UNIT>ust)|$)";
      }
    }

    public static string PointUnitsPattern
    {
      get
      {
        return
          @"(?<FIRST_UNIT>pkt\.*\s*(?<VALUES>.+?)\s*(?<CHILD_UNITS>(lit|tir).*?)?)((?<SECOND_UNIT>pkt)|$)";
      }
    }

    public static string LetterUnitsPattern
    {
      get
      {
        return
          @"(?<FIRST_UNIT>lit\.*\s*(?<VALUES>.+?)\s*(?<CHILD_UNITS>(tir).*?)?)((?<SECOND_UNIT>lit)|$)";
      }
    }

    /// <summary>
    /// A dash is the lowest level, so this pattern has no CHILD_UNITS group. It accepts "tir",
    /// "tiret" or "tir.".
    /// </summary>
    public static string DashUnitsPattern
    {
      get
      {
        return
          @"(?<FIRST_UNIT>tir(et|\.)?\s*(?<VALUES>.+?))\s*((?<SECOND_UNIT>tir)|$)";
      }
    }

    #endregion Units detection

    #region Detection

    /// <summary>
    /// Text starting with "art" (in any case) is parsed as articles. Everything else goes through
    /// the paragraph pattern, which yields an empty list when it finds no "§".
    /// </summary>
    public List<ILegalBasisActUnit> GetRegulations(string text, int index)
    {
      text = PrepareText(text);
      
      List<ILegalBasisActUnit> units;

      if (CheckIsUnit(LegalActUnitType.Article, text))
        units = FindArticleUnits(text, index);
      else
        units = FindParagraphUnits(text, index);

      return units;
    }
    #region Units
    public List<ILegalBasisActUnit> FindParagraphUnits(string text, int index)
    {
      return FindUnits(text, index, LegalActUnitType.Paragraph, ParagraphUnitsPattern);
    }
    public List<ILegalBasisActUnit> FindArticleUnits(string text, int index)
    {
      return FindUnits(text, index, LegalActUnitType.Article, ArticleUnitsPattern);
    }
    public List<ILegalBasisActUnit> FindDashUnits(string text, int index)
    {
      return FindUnits(text, index, LegalActUnitType.Dash, DashUnitsPattern);
    }
    public List<ILegalBasisActUnit> FindLetterUnits(string text, int index)
    {
      return FindUnits(text, index, LegalActUnitType.Letter, LetterUnitsPattern);
    }
    public List<ILegalBasisActUnit> FindPointUnits(string text, int index)
    {
      return FindUnits(text, index, LegalActUnitType.Point, PointUnitsPattern);
    }
    public List<ILegalBasisActUnit> FindSubParagraphUnits(string text, int index)
    {
      return FindUnits(text, index, LegalActUnitType.SubParagraph, SubParagraphUnitsPattern);
    }

    #endregion Units

    #region Helpers

    /// <summary>
    /// Cuts the raw VALUES text into pieces at ',' and '.', and after " i ", giving one unit of the
    /// parent's type per piece. For "1,2" starting at S with the value at offset V: the first unit
    /// starts at S with length V+1, so it covers the unit marker. startIndex then moves to S+V+2,
    /// where "2" sits. Leading spaces in a piece advance startIndex and step back i, so a piece
    /// begins at its first non-space character.
    /// </summary>
    private List<ILegalBasisActUnit> GetMultipleValuesOfUnit(string value, int startIndex, int valueStartIndex, ILegalBasisActUnit unit)
    {
      var units = new List<ILegalBasisActUnit>();

      var length = value.Length;
      var nextValue = string.Empty;
      var anyValue = false;
      var isLastNr = false;

      var i = 0;

      for (int j = 0; j < length; j++)
      {
        var sign = value[j];

        if (sign == ',' || sign == '.')
        {
          anyValue = true;
        }
        else
        {
          if (sign == ' ' && (nextValue.IsNullOrEmpty() || nextValue.IsNullOrWhiteSpace()))
          {
            startIndex++;
            i--;
          }

          nextValue += sign;
        }

        // The j < length - 1 guard keeps a trailing " i " at the very end from starting an empty
        // piece.
        if (nextValue.EndsWith(" i ") && j < length - 1)
        {
          anyValue = true;
        }

        // A piece is also flushed at the last character. Text left over with no closing separator
        // still becomes a unit, unless it is only whitespace.
        if (anyValue || (j == length - 1 && nextValue.IsNotNullOrEmpty() && nextValue.IsNotNullOrWhiteSpace()))
        {
          nextValue = PrepareText(nextValue);
          
          var tmpUnit = new LegalBasisActUnit(unit.Type)
                          {CorrectText = nextValue, RelationKind = unit.RelationKind, OriginalArticleText = unit.OriginalArticleText};
          SetUnitValue(nextValue, startIndex, tmpUnit);
          tmpUnit.FromRange = isLastNr;
          tmpUnit.LengthOfUnitText = valueStartIndex + nextValue.Length;

          startIndex += valueStartIndex + i + 1;
          valueStartIndex = 0;
          
          nextValue = string.Empty;
          anyValue = false;

          units.Add(tmpUnit);
          i = -1;
        }
        
        i++;
      }

      return units;
    }
    
    #endregion Helpers

    /// <summary>
    /// Returns this unit, or its split values, followed by every same-level sibling found by
    /// recursing on the rest of the text. Children hang off the last unit created here. In "pkt 1,
    /// 2 lit. a", the letters belong to pkt 2.
    /// </summary>
    private List<ILegalBasisActUnit> FindUnits(string text, int index, LegalActUnitType type,
            string unitsPattern, LegalBasisRelationKind relationKind = LegalBasisRelationKind.None)
    {
      var units = new List<ILegalBasisActUnit>();

      Regex regex = new Regex(unitsPattern, regOptions);
      Match result = regex.Match(text);

      if (result.Success)
      {
        Group firstActUnit = GetGroup(result.Groups, "FIRST_UNIT");

        ILegalBasisActUnit unit = new LegalBasisActUnit(type) {RelationKind = relationKind};
        // CheckHasRelation sees this unit's text, but its result only reaches the sibling
        // recursion. This unit keeps the relation kind it was given.
        var nextRelationKind = CheckHasRelation(firstActUnit.Value, relationKind);

        unit.OriginalArticleText = PrepareText(firstActUnit.Value);
        unit.StartIndexOfUnitText = index;

        Group unitValue = GetGroup(result.Groups, "VALUES");
        string tmpValue = PrepareText(unitValue.Value);

        var multipleValues = HasMultipleValues(tmpValue);

        if (!multipleValues)
        {
          SetUnitValue(tmpValue, index, unit);
          // The length is measured from the unit's start, so it covers the marker, such as "§ ",
          // plus the prepared value.
          unit.LengthOfUnitText = unitValue.Index + tmpValue.Length;

          units.Add(unit);
        }
        else
        {
          var tmpUnits = GetMultipleValuesOfUnit(unitValue.Value, unit.StartIndexOfUnitText, unitValue.Index, unit);
          // From here, children and the range link attach to the last value split off, not to the
          // first.
          unit = tmpUnits.Last();
          units.AddRange(tmpUnits);
        }
        
        var greaterBySeparator = false;

        Group childUnits = GetGroup(result.Groups, "CHILD_UNITS");
        if (childUnits.Value.IsNotNullOrEmpty())
        {
          var codexChildIndex = index + childUnits.Index;
          unit.Units.AddRange(GetChildUnits(PrepareText(childUnits.Value), codexChildIndex));
        }
        else
        {
          // The raw value looks multiple but produced a single unit, as with VALUES "1 -" in "art.
          // 1 - art. 5". It is then treated as the start of a range that continues into the next
          // same-level unit.
          if (HasMultipleValues(unitValue.Value) && units.Count == 1)
          {
            greaterBySeparator = true;
          }
        }

        Group secondCodexUnit = GetGroup(result.Groups, "SECOND_UNIT");
        if (secondCodexUnit.Value.IsNotNullOrEmpty())
        {
          // The remainder starts at the sibling marker itself, so the recursive match starts with
          // that marker again, and its offset is added to index.
          var next = text.Substring(secondCodexUnit.Index);
          var nextCodexIndex = index + secondCodexUnit.Index;

          var nextUnits = FindUnits(next, nextCodexIndex, type, unitsPattern, nextRelationKind);

          // In the "art. 1 - art. 5" case, both ends of the range are marked FromRange.
          if (greaterBySeparator && nextUnits.Any())
          {
            nextUnits.First().FromRange = true;
            unit.FromRange = true;
          }

          units.AddRange(nextUnits);
        }
      }

      return units;
    }

    /// <summary>
    /// Quotes, spaces and dots are removed before the bracketed part is split off. For "12a[3]",
    /// ValuePrim becomes "3" with number 3, and Value becomes "12a", with Value_Number 12 and
    /// Value_Text "a".
    /// </summary>
    private void SetUnitValue(string value, int index, ILegalBasisActUnit unit)
    {
      unit.StartIndexOfUnitText = index;
      value = value.Replace("”", "").Replace("„", "").Replace(" ", "").Replace(".", "");

      SetUnitValuePrim(ref value, unit);

      unit.Value = value;
      unit.Value_Number = GetValueNumber(value);
      unit.Value_Text = GetValueText(value);
    }
    private void SetUnitValuePrim(ref string value, ILegalBasisActUnit unit)
    {
      var prim = GetPrimValue(value);

      if (prim.IsNotNullOrEmpty())
      {
        unit.ValuePrim = prim;
        unit.ValuePrim_Number = GetValueNumber(prim);
        unit.ValuePrim_Text = GetValueText(prim);

        value = value.Replace("[" + prim + "]", "");
      }
    }

    /// <summary>
    /// Takes the first run of letters, in either case, and returns "" when there is none.
    /// </summary>
    private string GetValueText(string value)
    {
      Regex reg = new Regex(@"[a-z]+", regOptions);
      Match result = reg.Match(value);

      if (result.Success)
      {
        return result.Value;
      }

      return string.Empty;
    }
    /// <summary>
    /// Takes the first run of digits as an integer, and returns 0 when there is none.
    /// </summary>
    private int GetValueNumber(string value)
    {
      Regex reg = new Regex(@"[0-9]+", regOptions);
      Match result = reg.Match(value);

      if (result.Success)
      {
        return result.Value.FastToInteger();
      }

      return 0;
    }
    /// <summary>
    /// The greedy .+ takes everything from the first '[' to the last ']'.
    /// </summary>
    private string GetPrimValue(string value)
    {
      Regex reg = new Regex(@"\[(?<VALUE>.+)\]", regOptions);
      Match result = reg.Match(value);

      if (result.Success)
      {
        Group prim = GetGroup(result.Groups, "VALUE");

        return prim.Value;
      }

      return string.Empty;
    }

    /// <summary>
    /// A single value is digits only, letters (including „ ”) only, or digits followed by letters.
    /// So "5a" is single, while "1,2", "1-3", "a5" and an empty string all count as multiple.
    /// </summary>
    private bool HasMultipleValues(string value)
    {
      Regex reg = new Regex(@"^([0-9]+|[a-z„”]+|[0-9]+[a-z]+)$", regOptions);

      if (reg.IsMatch(value))
        return false;
      else
        return true;
    }

    /// <summary>
    /// The branches are tried in order from the highest level to the lowest. Text that starts with
    /// none of the markers gives an empty list.
    /// </summary>
    private List<ILegalBasisActUnit> GetChildUnits(string text, int index)
    {
      List<ILegalBasisActUnit> units = new List<ILegalBasisActUnit>();
      
      if (CheckIsUnit(LegalActUnitType.Paragraph, text))
        units = FindParagraphUnits(text, index);
      else if (CheckIsUnit(LegalActUnitType.SubParagraph, text))
        units = FindSubParagraphUnits(text, index);
      else if (CheckIsUnit(LegalActUnitType.Point, text))
        units = FindPointUnits(text, index);
      else if (CheckIsUnit(LegalActUnitType.Letter, text))
        units = FindLetterUnits(text, index);
      else if (CheckIsUnit(LegalActUnitType.Dash, text))
        units = FindDashUnits(text, index);

      return units;
    }

    /// <summary>
    /// A prefix test that ignores case. A type not listed here returns false.
    /// </summary>
    private bool CheckIsUnit(LegalActUnitType type, string text)
    {
      bool isUnit = false;
      string constructedText = text.ToLower();

      if (type == LegalActUnitType.Article)
      {
        return constructedText.StartsWith("art");
      }
      else if (type == LegalActUnitType.Paragraph)
      {
        return constructedText.StartsWith("§");
      }
      else if (type == LegalActUnitType.SubParagraph)
      {
        return constructedText.StartsWith("ust");
      }
      else if (type == LegalActUnitType.Point)
      {
        return constructedText.StartsWith("pkt");
      }
      else if (type == LegalActUnitType.Letter)
      {
        return constructedText.StartsWith("lit");
      }
      else if (type == LegalActUnitType.Dash)
      {
        return constructedText.StartsWith("tir");
      }

      return isUnit;
    }

    #endregion Detection
  }
}

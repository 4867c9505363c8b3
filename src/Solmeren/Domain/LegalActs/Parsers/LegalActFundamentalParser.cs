/*
 * Turns a legal-basis text, such as cited articles followed by an act's date and title, into
 * LegalActFundamental records, one per article. Execute first normalises spaces. It then cuts the
 * text into pieces that end at each opening bracket, slash, brace or "Dz. U."-style marker, and
 * tries four combined regexes on each piece in turn until one yields a result. For a match, the
 * title loses footnote marks, edge punctuation and enclosing quotes, and the date is built from
 * the day, month and year groups. The article group is split into one number-and-contents pair per
 * article, and every pair from one match shares that match's title and date.
 */
namespace Solmeren.Domain.LegalActs.Parsers
{
    using Solmeren.Common.Enumerations;
    using Solmeren.Domain.LegalActs.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Parser for fundament from legal act.
    /// </summary>
    public class LegalActFundamentalParser : ILegalActFundamentalParser
    {
        #region Private Variables

        /// <summary>
        /// Words which I should delete from contents in case my contents begin or end with this words. 
        /// </summary>
        private string[] wordsToDeleteFromContents = new string[] { "oraz", "w związku z", "w zw. z", ",", "i" };

        /// <summary>
        /// Strings stripped from a title's end and then its start, each checked once in this order,
        /// so a trailing " ,-" loses "-" and then ",", while "-," loses only ",".
        /// </summary>
        private string[] wordsToDeleteFromTitle = new string[] { "-", ",", "–", ":", "'", ".", "tj" };
        
        /// <summary>
        /// Words in contents of articles which should be preceded by a space. 
        /// </summary>
        private string[] wordsToCheckFromContents = new string[] { "ust" };

        /// <summary>
        /// Pattern for article with contents procedure.
        /// </summary>
        private const string ART_PATTERN = "(?i)(art\\.?\\,?\\s?)(?<art_number>(([0-9])(([0-9]|[a-z]){0,6})?))(?-i)";

        /// <summary>
        /// Pattern for contents of one article.
        /// </summary>
        private const string CONTENTS_PATTERN = "(?i)(?<contents>.*)(?-i)";

        /// <summary>
        /// Pattern for articles with contents.
        /// </summary>
        private const string ARTS_WITH_CONTENTS_PATTERNS = "(?i)(\\s)?(?<arts_with_contetns>art.*?)(\\s?(ustawy|ustawa|kodeksu.*?)\\s?)(?-i)";

        /// <summary>
        /// Pattern for articles with contents without law.
        /// </summary>
        private const string ARTS_WITH_CONTENTS_WITHOUT_LAW_PATTERNS = "(?i)(\\s)?(?<arts_with_contetns>art.*?)(?-i)";
        /// <summary>
        /// Pattern for legal act date.
        /// </summary>
        private const string DATE_PATTERN = "(?i)((z\\.?\\s?dnia\\s?)|(z dn\\.\\s)|(dnia\\s?)|(\\sz\\s?))(?<date_day>([1|2][0-9]|[3][0|1]|[0]?[1-9]))\\s?\\.?(?<date_month>(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)|([0-9][0-9]?)|(.*?))\\s?\\.?(?<date_year>([0-9]{4}))\\s?(r\\.|roku(,?)|r)?(?-i)";

        /// <summary>
        /// Pattern for OPTIONAL legal act date.
        /// </summary>
        private const string OPTIONAL_YEAR_PATTERN = "(?i)((z\\.?\\s?dnia\\s?)|(z dn\\.\\s)|(dnia\\s?)|(\\sz\\s?))(?<date_day>([1|2][0-9]|[3][0|1]|[0]?[1-9]))\\s?\\.?(?<date_month>(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)|([0-9][0-9]?))\\s?\\.?(?<date_year>([0-9]{0,4}))\\s?(r\\.|roku(,?)|r)?(?-i)";

        /// <summary>
        /// Pattern for title.
        /// </summary>
        private const string TITLE_PATTERN = "(?i)(?<full_title>((\\s?)|(\\so\\s)).*?)(?-i)";
        
        /// <summary>
        /// Pattern for end of title.
        /// </summary>
        private const string END_PATTERN = "(?i)((\\(){1})(?-i)";

        /// <summary>
        /// pattern for splitting legal acts fundamentals.
        /// </summary>
        private const string SPLITER_PATTERN = "(?i)(?<split>((\\()|(/)|(\\{)|(dz.?.?u.?)){1})(?-i)";

        /// <summary>
        /// Group names used to read matches; each must stay spelled exactly as in the patterns,
        /// including arts_with_contetns, since an unknown group name reads as an empty string.
        /// </summary>
        private const string ARTS_WITH_CONTENTS = "arts_with_contetns";

        private const string FULL_TITLE = "full_title";

        private const string NUMBER = "art_number";

        private const string CONTENTS = "contents";

        private const string DAY = "date_day";

        private const string MONTH = "date_month";

        private const string YEAR = "date_year";

        /// <summary>
        /// Used both as the lower-case text searched for in pieces and tokens, and as the prefix
        /// when articles are rebuilt as "art. N".
        /// </summary>
        private const string ART = "art";

        private const string SPLIT = "split";

        #endregion Private Variables

        #region Constructors

        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Returns an empty list when the text has no split marker or no piece matches any pattern;
        /// unmatched pieces are skipped without error, and a null argument throws from
        /// Regex.Replace.
        /// </summary>
        public List<LegalActFundamental> Execute(string legalActFundamental)
        {
            List<LegalActFundamental> result = new List<LegalActFundamental>();
            // Non-breaking spaces must become ordinary spaces first, because GetCorrectArts and
            // RemoveFootnotes split words on the ordinary space only.
            legalActFundamental = this.GetCorrectFundamentalLegalAct(legalActFundamental);
            List<string> patterns = this.GetPatterns();
            List<string> splitedFundamentals = this.SplitLegalActFundamental(legalActFundamental);
            foreach (string item in splitedFundamentals)
            {
                foreach (string pattern in patterns)
                {
                    // Patterns run in GetPatterns order; the first whose matches give a non-null
                    // list wins through the break even if that list is empty, so later patterns
                    // are then not tried for this piece.
                    MatchCollection match = Regex.Matches(item, pattern);
                    if (match.Count > 0)
                    {
                        List<LegalActFundamental> fundamental = this.GetLegalActFundamental(match);
                        // Null means some match lacked a title or an article part; the whole
                        // collection is dropped and the next pattern is tried.
                        if (fundamental != null)
                        {
                            result.AddRange(fundamental);
                            break;
                        }
                    }
                }
            }
            

            return result;
        }        

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gets the correct fundamental legal act.
        /// </summary>
        private string GetCorrectFundamentalLegalAct(string legalActFundamental)
        {
            legalActFundamental = Regex.Replace(legalActFundamental, "\\u00A0", " ");

            // A single pass over pairs of spaces, so a run of three spaces becomes two.
            legalActFundamental = Regex.Replace(legalActFundamental, "  ", " ");
            return legalActFundamental;
        }

        /// <summary>
        /// Way to split legal acts fundamentals.
        /// </summary>
        /// <returns> List with splitted legal acts fundamentals. </returns>
        private List<string> SplitLegalActFundamental(string legalActFundamental)
        {
            List<string> result = new List<string>();
            List<string> splits = new List<string>();
            // Markers are an opening parenthesis, a slash, an opening brace, or "dz" plus up to
            // two of any characters, then "u" and one optional character; because the dots are
            // unescaped, both "Dz. U." and "Dz.U." match.
            MatchCollection match = Regex.Matches(legalActFundamental, SPLITER_PATTERN);
            if (match.Count > 0)
            {
                foreach (Match item in match)
                {
                    string split = item.Groups[SPLIT].ToString();
                    if(!string.IsNullOrEmpty(split))
                    {
                        splits.Add(split);
                    }
                }

                // Each marker is found again with IndexOf in what remains of the text, so pieces
                // come out in text order, and the text after the last marker is dropped. Example:
                // "art. 5 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. ...)" yields
                // the single piece ending in "gminnym (", because the part before "Dz. U." is
                // empty.
                foreach (string split in splits)
                {
                    int indexOfSplit = legalActFundamental.IndexOf(split);
                    if (indexOfSplit != -1)
                    {
                        string splitItem = legalActFundamental.Substring(0, indexOfSplit);
                        if (!string.IsNullOrEmpty(splitItem) && splitItem.ToLower().Contains(ART))
                        {
                            // The appended " (" gives END_PATTERN, which needs an opening bracket,
                            // something to match at the end of every piece; pieces without "art"
                            // are not kept.
                            result.Add(splitItem.Trim() + " (");
                        }

                        legalActFundamental = legalActFundamental.Substring(indexOfSplit + split.Length);
                    }
                }
            }
            
            return result;
        }
        
        /// <summary>
        /// Gets the patterns.
        /// </summary>
        /// <returns></returns>
        private List<string> GetPatterns()
        {
            // Order matters: the first pattern needs a law word such as "ustawy" before the date
            // and a bracket after the title; the second reads the title before the date; the third
            // needs no law word; the fourth limits the month to a name or a number and lets the
            // year be empty.
            List<string> patterns = new List<string>();

            // Procedura: art. czynność procesowa z dnia (isDate) dnia nr 1061 ( dziennik Ustaw ).
            patterns.Add($"{ARTS_WITH_CONTENTS_PATTERNS}{DATE_PATTERN}{TITLE_PATTERN}{END_PATTERN}");

            // procedura: art. dz.nr dziennik Ustaw (isArt) (isDate) dnia tytuł (isEnd) .
            patterns.Add($"{ARTS_WITH_CONTENTS_PATTERNS}{TITLE_PATTERN}{DATE_PATTERN}");

            // Procedura bez ustawy
            patterns.Add($"{ARTS_WITH_CONTENTS_WITHOUT_LAW_PATTERNS}{DATE_PATTERN}{TITLE_PATTERN}{END_PATTERN}");

            // procedura: art. dz.nr dziennik Ustaw (isArt) (isDate) dnia tytuł (isEnd) .
            patterns.Add($"{ARTS_WITH_CONTENTS_PATTERNS}{OPTIONAL_YEAR_PATTERN}{TITLE_PATTERN}{END_PATTERN}");

            return patterns;
        }

        /// <summary>
        /// Gets the fundamental.
        /// </summary>
        private List<LegalActFundamental> GetLegalActFundamental(MatchCollection matches)
        {
            // Example: the piece "art. 5 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym ("
            // under the first pattern gives article text "art. 5", day 8, month "marca", year 1990
            // and title "o samorządzie gminnym", since "r." is taken by the date pattern.
            List<LegalActFundamental> resultList = new List<LegalActFundamental>();
            for (int i = 0; i < matches.Count; i++)
            {
                string title = matches[i].Groups[FULL_TITLE].ToString().Trim();
                title = this.GetCorrectTitle(title);
                if (string.IsNullOrEmpty(title))
                {
                    // Returning null rather than an empty list also throws away entries already
                    // built from earlier matches in this collection.
                    return null;
                }

                string day = matches[i].Groups[DAY].ToString().Trim();
                string month = matches[i].Groups[MONTH].ToString().Trim();
                string year = matches[i].Groups[YEAR].ToString().Trim();
                // The date may be null; the records are still created, just without a date.
                DateTime? date = this.GetDate(day, month, year);
                string artsWithContents = matches[i].Groups[ARTS_WITH_CONTENTS].ToString().Trim();
                if(string.IsNullOrEmpty(artsWithContents))
                {
                    return null;
                }

                List<KeyValuePair<string, string>> artsWithContentsGroup = this.GetArtsWithContentsGroup(artsWithContents);
                foreach (KeyValuePair<string, string> item in artsWithContentsGroup)
                {
                    LegalActFundamental instance = new LegalActFundamental();                   
                    instance.ArtNumber = item.Key;
                    instance.Contents = item.Value;
                    instance.Date = date;
                    instance.FullTitle = title;
                    resultList.Add(instance);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Gets the arts with contents group.
        /// </summary>
        /// <param name="artsWithContents">The arts with contents.</param>
        private List<KeyValuePair<string, string>> GetArtsWithContentsGroup(string artsWithContents)
        {
            // A piece with no "art" followed by a digit adds nothing, so this list can be shorter
            // than the list of pieces.
            List<KeyValuePair<string, string>> keyValueList = new List<KeyValuePair<string, string>>();            
            List<string> allArtsWithContents = this.GetSplitArtsWithContents(artsWithContents);            
            foreach (string item in allArtsWithContents)
            {
                string artWithContents = GetCorrectArticleAndContents(item);                
                string artWithContentsPattern = string.Format("{0}{1}", ART_PATTERN, CONTENTS_PATTERN);
                // Example: "art. 18 ust. 2 pkt 15" gives number "18" and contents "ust. 2 pkt 15";
                // only the first match is read.
                MatchCollection match = Regex.Matches(artWithContents, artWithContentsPattern);
                if (match.Count > 0)
                {
                    string number = match[0].Groups[NUMBER].ToString().Trim();
                    string contents = match[0].Groups[CONTENTS].ToString().Trim();
                    string correctedContents = GetCorrectContents(contents);
                    keyValueList.Add(new KeyValuePair<string, string>(number, correctedContents));
                }
            }

            return keyValueList;
        }

        /// <summary>
        /// The number group accepts up to six letters or digits after its first digit, so "art.
        /// 18ust. 2" would read as number "18ust"; inserting a space before "ust" makes it "18".
        /// Only the first, case-sensitive occurrence of each word is checked, and one at index 0 is
        /// left alone.
        /// </summary>
        private string GetCorrectArticleAndContents(string articleWithContents)
        {
            foreach (string word in wordsToCheckFromContents)
            {
                int index = articleWithContents.IndexOf(word);
                if(index > 0)
                {
                    char charBefore = articleWithContents[index-1];
                    if(!charBefore.Equals(' '))
                    {
                        articleWithContents = articleWithContents.Insert(index, " ");
                    }
                }
            }

            return articleWithContents;
        }

        /// <summary>
        /// Each word is checked once, in list order, first at the end and then at the start,
        /// against lower-cased text, so "ust. 1, oraz" loses "oraz" and then "," to become "ust.
        /// 1".
        /// </summary>
        private string GetCorrectContents(string contentes)
        {
            // The last, allocate words which I want to delete from contents.
            foreach (string word in wordsToDeleteFromContents)
            {
                if (contentes.Length >= word.Length)
                {
                    string lastWord = contentes.ToLower().Substring(contentes.Length - word.Length).Trim();
                    if (lastWord.Equals(word))
                    {
                        contentes = contentes.Remove(contentes.Length - word.Length).Trim();  
                    } 

                    if (contentes.Length >= word.Length)
                    {
                        string firstWord = contentes.ToLower().Substring(0, word.Length).Trim();
                        if (firstWord.Equals(word))
                        {
                            contentes = contentes.Remove(0, word.Length).Trim();
                        }
                    }                                                      
                }               
            }

            return contentes.Trim();
        }

        /// <summary>
        /// Cuts the text at each word that starts with "art", case-insensitively, into one piece per article. The input
        /// must contain "art", otherwise Substring is given -1 and throws; the callers' patterns
        /// ensure it does.
        /// </summary>
        private List<string> GetSplitArtsWithContents(string artsWithContents)
        {
            List<string> result = new List<string>();
            bool isExit = false;
            do
            {
                // Example: "art. 7 ust. 1 i art. 18 ust. 2" yields "art. 7 ust. 1 i " and then
                // "art. 18 ust. 2", each passed through GetCorrectArts.
                int countArt = IndexOfArt(artsWithContents);
                string firstArt = artsWithContents.Substring(countArt, ART.Length);
                // The found "art" is removed before searching for the next one; otherwise the
                // search would find the same occurrence again and the loop would not end.
                artsWithContents = artsWithContents.Remove(countArt, ART.Length);
                int indexOfSecond = IndexOfArt(artsWithContents);                
                if (indexOfSecond == -1)
                {
                    firstArt = string.Format("{0}{1}", firstArt, artsWithContents);
                    List<string> correctedArts = this.GetCorrectArts(firstArt);
                    isExit = true;
                    result.AddRange(correctedArts);
                }
                else
                {                    
                    firstArt = firstArt + artsWithContents.Substring(0, indexOfSecond);
                    // Each pass removes at least the three "art" characters, so the loop ends once
                    // no word-initial "art" remains.
                    artsWithContents = artsWithContents.Remove(0, indexOfSecond).Trim();
                    List<string> correctedArts = this.GetCorrectArts(firstArt);
                    result.AddRange(correctedArts);
                }
            }
            while (!isExit);

            return result;
        }

        private static int IndexOfArt(string text)
        {
            // The word boundary stops an "art" inside a longer word from starting a new article.
            Match artMatch = Regex.Match(text, "(?i)\\b" + ART);
            return artMatch.Success ? artMatch.Index : -1;
        }

        /// <summary>
        /// Gets the arts..
        /// </summary>        
        private List<string> GetCorrectArts(string artWithContentes)
        {
            // Example: "art. 5, 6 i 7" splits into tokens in which "5", "6" and "7" are numbers,
            // giving "art. 5", "art. 6" and "art. 7" with empty contents.
            List<string> artionFinal = new List<string>();
            string[] artWithContentsSplitted = artWithContentes.Split(new char[] { ' ', ',', '.' });
            string correctedArt = string.Empty;
            foreach (string item in artWithContentsSplitted)
            {
                // Tokens containing "art", empty tokens left between adjacent separators, and the
                // token "i" carry no number and are skipped.
                if (item.ToLower().Contains(ART) || string.IsNullOrEmpty(item) || item.Equals("i"))
                {
                    continue;
                }

                int parsedNumber;
                if (int.TryParse(item, out parsedNumber))                
                {
                    artionFinal.Add(string.Format("{0}. {1}", ART, item));
                    correctedArt = item;
                }
                else
                {
                    // Example: in "art. 5 i 7 ust. 1", the token "ust" follows the number 7, so
                    // the bare "art. 7" is replaced by "art. 7 ust. 1 ", the original text from
                    // the standalone 7 onward, while "art. 5" keeps its bare entry.
                    if (!string.IsNullOrEmpty(correctedArt))
                    {
                        string oldCorrectedArt = string.Format("{0}. {1}", ART, correctedArt);
                        artionFinal.Remove(oldCorrectedArt);
                        // Uses the first place the number stands on its own, not inside a longer
                        // number, e.g. "1" inside "12".
                        Match correctArtMatch = Regex.Match(artWithContentes, "(?<![0-9])" + Regex.Escape(correctedArt) + "(?![0-9])");
                        int indexOfCorrectArt = correctArtMatch.Success ? correctArtMatch.Index : -1;
                        if (indexOfCorrectArt != -1)
                        {
                            string correctedArtWithContents = artWithContentes.Substring(indexOfCorrectArt);
                            artionFinal.Add(string.Format("{0}. {1} ", ART, correctedArtWithContents));
                            return artionFinal;
                        }
                    }

                    // Reached when the first non-number token has no number before it, as in "art.
                    // 7a ust. 1", or when the number is not found standing alone; the piece is
                    // then kept whole.
                    return new List<string> { artWithContentes };
                }
            }

            return artionFinal;
        }

        /// <summary>
        /// Corrects the title.
        /// </summary>
        /// <param name="title">The title.</param>
        private string GetCorrectTitle(string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                title = this.RemoveFootnotes(title);

                // The last, allocate words which I want to delete from title.
                foreach (string word in this.wordsToDeleteFromTitle)
                {
                    if (title.Length >= word.Length)
                    {
                        string lastWord = title.ToLower().Substring(title.Length - word.Length).Trim();
                        if (lastWord.Equals(word))
                        {
                            title = title.Remove(title.Length - word.Length).Trim();
                        }

                        if (title.Length >= word.Length)
                        {
                            string firstWord = title.ToLower().Substring(0, word.Length).Trim();
                            if (firstWord.Equals(word))
                            {
                                title = title.Remove(0, word.Length).Trim();
                            }
                        }
                    }
                }

                // Quotes are removed after the edge characters, so a title like „Prawo wodne”.
                // first loses the dot and then its quotes.
                title = this.RemoveSpecialChars(title);
                return title.Trim();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Removes the special characters.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <returns></returns>
        private string RemoveSpecialChars(string title)
        {
            // Typographic „…” quotes are checked before straight "…" quotes, and each pair is
            // removed at most once.
            if (title.Count() > 0)
            {
                if (title[0] == '„' && title[title.Count() - 1] == '”')
                {
                    title = RemoveFirstAndLastChar(title);
                }

                if (title[0] == '"' && title[title.Count() - 1] == '"')
                {
                    title = RemoveFirstAndLastChar(title);
                }
            }

            return title;
        }

        private static string RemoveFirstAndLastChar(string title)
        {
            title = title.Remove(title.Count() - 1);
            title = title.Remove(0, 1);
            return title;
        }

        /// <summary>
        /// Remove footnodes.
        /// </summary>
        /// <param name="title"></param>
        /// <returns>Title without footnotes.</returns>
        private string RemoveFootnotes(string title)
        {            
            // Each space-separated word is cleaned on its own, and the words are rejoined with
            // single spaces.
            string[] titleSplitted = title.RemoveWhiteChars(true).Trim().Split(' ');
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string item in titleSplitted)
            {
                string correctedItem = RemoveFootnote(item);
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" ");
                }

                stringBuilder.Append(correctedItem);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Only words ending in ")" change. Scanning left from the character before it, down to
        /// index 1, the first non-digit met after a digit is the cut point, and an opening bracket
        /// there is removed too. Examples: "gminnym1)" becomes "gminnym", "ustawy(12)" becomes
        /// "ustawy", and "(2)" stays as it is because index 0 is never examined.
        /// </summary>
        private static string RemoveFootnote(string item)
        {
            if (item[item.Length - 1] == ')')
            {
                bool HasNumber = false;
                for (int i = item.Length - 2; i > 0; i--)
                {
                    if (char.IsDigit(item[i]))
                    {
                        HasNumber = true;
                    }
                    else
                    {
                        if (HasNumber && !char.IsDigit(item[i]))
                        {
                            return item.Remove(item[i] == '(' ? i : i + 1);
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Gets the date from its day, month and year.
        ///  </summary>
        /// <returns></returns>
        private DateTime? GetDate(string day, string month, string year)
        {
            // The month is matched by its genitive name, compared in lower case, or by number
            // against item.ToInt(); an empty month matches nothing and the result is null.
            DateTime? result = null;
            try
            {
                int dayInt = day.ToInt();
                int yearInt = year.ToInt();
                int monthInt = 0;
                // A month given as a name leaves monthInt at 0, because TryParse sets 0 when it
                // fails.
                int.TryParse(month, out monthInt);
                Month? monthFound = null;

                foreach (Month item in Enum.GetValues(typeof(Month)))
                {
                    if (!string.IsNullOrEmpty(month))
                    {
                        if (item.GetGenitiveName().ToLower() == month.ToLower() || monthInt == item.ToInt())
                        {
                            monthFound = item;
                            break;
                        }
                    }
                }

                if (dayInt > 0 && monthFound != null && yearInt > 0)
                {
                    // A day that does not exist in the found month, such as 31 in a 30-day month,
                    // makes the DateTime constructor throw ArgumentOutOfRangeException, which the
                    // catch turns into null.
                    result = new DateTime(yearInt, monthFound.ToInt(), dayInt);
                }
            }
            catch
            {
                result = null;
            }

            return result;
        }

        #endregion Private Methods
    }
}

/*
 * Finds references to legal acts in Polish text and turns each into an ILegalBasisAct with its
 * units, type, title, journal, date and issuing body. GetLegalBasis finds an "art./§ … act type"
 * reference with LegalBasisActsPattern and splits it into unit text and trailing text.
 * SetLegalBasisActFromGroup sends the unit text to the regulation service. SetLegalBasisActInfo
 * strips the called title, journal citation, date and body from the trailing text, leaving the
 * title. References with no units, such as "w związku z ustawą …", are cut from the text by
 * GetTextWithLegalBasisWithoutRegulations and parsed by SetLegalBasisWithoutRegulations, which
 * feeds them back into SetLegalBasisActInfo, so one passage can yield a chain of acts. Index
 * arguments carry offsets into the original document. The relation kind travels by ref from one
 * act to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Enumerations;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Utils;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using System.Text.RegularExpressions;
using CommonShared.Extensions;

namespace Solmeren.Recognition.LegalBasis.Services
{
    /// <summary>
    /// Usługa rozpoznająca podstawę prawną.
    /// </summary>
    public class LegalBasisRecognitionService : LegalBasisRecognitionBaseService, ILegalBasisRecognitionService, IDisposable
    {
        #region --------- Fields ---------

        /// <summary>
        /// Usługa obsługująca dziennik urzędowy.
        /// </summary>
        private readonly IJournalService _journalService;

        /// <summary>
        /// Usługa rozpoznająca jednostki redakcyjne.
        /// </summary>
        private readonly ILegalBasisRegulationRecognitionService _legalBasisReguationRecognitionService;

        #endregion

        #region --------- Patterns ---------

        /// <summary>
        /// Wyrażenie określające format podstawy prawnej.
        /// </summary>
        public static string LegalBasisActPattern { get { return "(art|§).+?" + LegalBasisActTypePattern; } }

        /// <summary>
        /// Wyrażenie wyszukujące podstawę prawną bezpośrednio w szczegółach.
        /// </summary>
        public static string LegalBasisActInDetailsPattern { get { return "(?<BEFORE>(art|§).+?)" + LegalBasisActTypePattern + "(?<AFTER>.+$)"; } }

        /// <summary>
        /// Wyrażenie określające format podstaw  prawnych.
        /// </summary>
        public static string LegalBasisActsPattern
        {
            get
            {
                // FIRST_LEGAL_BASIS starts at the start of the text or after whitespace and runs
                // lazily from "art" or "§" through the first act-type word. It continues until
                // whitespace followed by another art/§ … type reference, or until the end. For
                // "art. 18 ust. 2 ustawy o samorządzie art. 5 ustawy o finansach", FIRST is "art.
                // 18 ust. 2 ustawy o samorządzie" and OTHER starts at the second "art.". Type
                // words are plain alternatives with no word boundaries, so the first occurrence of
                // any of them ends the lazy part, even one inside a longer word.
                return
                    @"(^|\s+)(?<FIRST_LEGAL_BASIS>" + LegalBasisActPattern + @".+?)((\s+(?<OTHER_LEGAL_BASIS>" + LegalBasisActPattern + @"))|$)";
            }
        }

        /// <summary>
        /// Wyrażenie określające rodzaj podstawy prawnej.
        /// </summary>
        public static string LegalBasisActTypePattern { get { return "(?<TYPE>(ustawy|kodeksu|uchwały|rozporządzenia|kpa|ksh|kc|konwencji|regulaminu|zarządzenia|prawa|karty|statutu|konstytucji|komunikatu))"; } }

        /// <summary>
        /// Wyrażenie określające rodzaj podstawy prawnej czasowniku narzędnym.
        /// </summary>
        public static string LegalBasisActTypeAblativePattern { get { return "(?<TYPE>(ustawą|kodeksem|uchwałą|rozporządzeniem|kpa|ksh|kc|konwencją|regulaminem|zarządzeniem|prawem|kartą|statutem|konstytucją|komunikatem))"; } }

        /// <summary>
        /// Wyrażenie związku z innymi podstawami prawnymi.
        /// </summary>
        public static string LegalBasisActTypeInConnectionPattern { get { return @"((?<IN_CONNECTION_WITH>(w\s+zw(iązku|\.)|zgodnie)\s+z))\s+" + LegalBasisActTypeAblativePattern; } }

        /// <summary>
        /// Wyrażenie zmiany przez podstawy prawnej.
        /// </summary>
        public static string LegalBasisActTypeChangedByPattern { get { return @"((?<CHANGED_BY>zmienione(j|go)))\s+" + LegalBasisActTypeAblativePattern; } }

        /// <summary>
        /// Wyrażenie określające format podstaw  prawnych bez regulations
        /// </summary>
        public static string LegalBasisActWithoutRegulationPattern { get { return "(?<BEFORE>^.*?)" + LegalBasisActTypePattern + @"\s"; } }

        #endregion

        #region --------- Constructors ---------

        /// <summary>
        /// Inicjalizuje nową instancję usługi <see cref="LegalBasisRecognitionService"/> parametrami.
        /// </summary>
        public LegalBasisRecognitionService(IJournalService journalService, ILegalBasisRegulationRecognitionService legalBasisReguationRecognitionService)
        {
            // The journal service is used only in SetLegalBasisActInfo. The regulation service is
            // used in SetRegulations and GetSingleUnits.
            _journalService = journalService;
            _legalBasisReguationRecognitionService = legalBasisReguationRecognitionService;
        }

        #endregion

        /// <summary>
        /// The service holds no resources of its own and does not dispose the injected services, so
        /// whoever created them keeps that duty.
        /// </summary>
        public void Dispose()
        {
        }

        #region --------- Public methods ---------

        /// <summary>
        /// Index 0 marks the top-level call. Only then does GetLegalBasis also search the text
        /// before the first art/§ match for references without units.
        /// </summary>
        public List<ILegalBasisAct> GetLegalBasis(string text)
        {
            return GetLegalBasis(text, 0);
        }

        public List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false)
        {
            // Ranges must be expanded while each act still holds its unit tree, because
            // SetSingleUnits then replaces the trees with flat leaf lists.
            var result = GetLegalBasis(text, 0);
            if (parseRange)
            {
                ParseUnitsRangeIfExist(result);
            }

            SetSingleUnits(result);
            return result;
        }

        /// <summary>
        /// Parses units from bare text without looking for an act, with offset 0. Each unit tree
        /// returned by the regulation service is flattened into its leaves, in the order the units
        /// come.
        /// </summary>
        public List<ILegalBasisActUnit> GetSingleUnits(string text)
        {
            try
            {
                var units = _legalBasisReguationRecognitionService.GetRegulations(text, 0);

                var result = new List<ILegalBasisActUnit>();
                foreach (var unit in units)
                {
                    var unitsOfLeafs = Utils.Utils.GetUnitsOfLeafs(unit);
                    // Leaves of later units are appended after those of earlier ones, so the
                    // result keeps the units' order.
                    result = result.Concat(unitsOfLeafs).ToList();
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the method name as a prefix, and the original
                // exception kept as the inner exception.
                throw new Exception("GetSingleUnits: " + ex.Message, ex);
            }
        }

        #endregion

        #region --------- Private methods ---------

        #region Parse units range

        /// <summary>
        /// Identyfikuje zakresy jednostek redakcyjnych.
        /// </summary>
        /// <param name="legalBasis">Lista identyfikowanych odniesień do aktu prawnego.</param>
        private void ParseUnitsRangeIfExist(List<ILegalBasisAct> legalBasis)
        {
            // A new recognizer is created per call and disposed by the using block. It changes the
            // acts in the list in place.
            using (var legalBasisActUnitRecognition = new LegalBasisActUnitRecognition())
            {
                legalBasisActUnitRecognition.ParseUnitsRangeIfExist(legalBasis);
            }
        }

        #endregion

        /// <summary>
        /// Konwert jednostki do jednostki podrzędnej idąc po korzeniu drzewa.
        /// </summary>
        /// <param name="legalBasis">Podstawa prawna zawierająca drzewo jednostek redakcyjnych.</param>
        private void SetSingleUnits(List<ILegalBasisAct> legalBasis)
        {
            // Each act's unit tree is replaced by the list of its leaf units, so callers see only
            // the most detailed units. Each leaf then gets a freshly generated lowercase GUID
            // string, so the same text yields different identifiers on every call.
            foreach (var legalBasisAct in legalBasis)
            {
                var newUnits = new List<ILegalBasisActUnit>();

                foreach (var unit in legalBasisAct.Units)
                {
                    var unitsOfLeafs = Utils.Utils.GetUnitsOfLeafs(unit);

                    newUnits.AddRange(unitsOfLeafs);
                }

                legalBasisAct.Units = newUnits;

                foreach (var actUnit in legalBasisAct.Units)
                {
                    actUnit.Identifier = Guid.NewGuid().ToString().ToLower();
                }
            }
        }

        /// <summary>
        /// Zwraca odniesienia do aktów prawnych znajdujących się w badanym tekście.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <param name="index">Indeks tekstu w orginalnym dokumencie.</param>
        /// <param name="relationKind">Rodzaj relacji.</param>
        /// <returns>Zwraca listę odniesień do aktów prawnych.</returns>
        private List<ILegalBasisAct> GetLegalBasis(string text, int index, LegalBasisRelationKind relationKind = LegalBasisRelationKind.None)
        {
            // The recursive worker. A match yields the first art/§ reference and then recurses on
            // the text from the next reference. With no match, the whole text is searched for a
            // reference without units. Index is the offset of text within the original document,
            // and every child offset is built on it.
            var result = new List<ILegalBasisAct>();
            var regex = new Regex(LegalBasisActsPattern, regOptions);
            Match match = regex.Match(text);
            // Without any art/§ … type reference, control goes to the else branch, which can still
            // find references such as "zgodnie z ustawą …".
            if (match.Success)
            {
                // Recursive calls start at OTHER_LEGAL_BASIS, which always follows whitespace, so
                // their index is positive. This block therefore runs only for the leading text of
                // the top-level call.
                if (index == 0)
                {
                    // match.Index includes the leading whitespace consumed by (^|\s+), so this
                    // prefix stops before that whitespace.
                    var textBeforeLegalBasisAct = text.Substring(0, match.Index);
                    // The prefix is passed by ref and shortened to the part before any reference
                    // found. Its new length is then the offset of that reference. For example, if
                    // a 30-character prefix holds "zgodnie z ustawą …" starting at 12, the prefix
                    // becomes 12 characters and the reference is placed at index 12.
                    var textWithLegalBasisWithoutRegulations = GetTextWithLegalBasisWithoutRegulations(ref textBeforeLegalBasisAct, LegalActType.none, relationKind);
                    if (textWithLegalBasisWithoutRegulations.IsNotNullOrEmpty())
                    {
                        var withoutRegulationsIndex = index + textBeforeLegalBasisAct.Length;
                        var cutLegalBasisOriginalText = false;
                        // The cut flag is not used here, because no earlier act exists whose
                        // original text could be shortened.
                        SetLegalBasisWithoutRegulations(textWithLegalBasisWithoutRegulations, withoutRegulationsIndex, result, ref relationKind, ref cutLegalBasisOriginalText);
                    }
                }

                var firstLegalBasisGroup = GetGroup(match.Groups, "FIRST_LEGAL_BASIS");
                // Group indices are relative to text, so adding index turns them into document
                // offsets.
                var firstLegalBasisIndex = index + firstLegalBasisGroup.Index;
                // relationKind is passed by ref. The relation found after this act (for example
                // "zmienionej ustawą") is applied to the acts that follow it.
                SetLegalBasisActFromGroup(firstLegalBasisGroup, firstLegalBasisIndex, result, ref relationKind);

                // An empty OTHER group means the first reference ran to the end of the text.
                var secondLegalBasisGroup = GetGroup(match.Groups, "OTHER_LEGAL_BASIS");
                if (secondLegalBasisGroup.Value.IsNotNullOrEmpty())
                {
                    var restIndex = secondLegalBasisGroup.Index + index;
                    // The rest of the text starts exactly at the second reference, so in the
                    // recursive call that reference becomes FIRST_LEGAL_BASIS. Any further ones
                    // are handled by deeper recursion, and results stay in text order.
                    var restText = text.Substring(secondLegalBasisGroup.Index);
                    // relationKind is passed by value here, so changes made while parsing later
                    // references do not come back to this level.
                    var rest = GetLegalBasis(restText, restIndex, relationKind);
                    if (rest.Any())
                    {
                        result.AddRange(rest);
                    }
                }
            }
            else
            {
                // The text is shortened by ref to the part before the found reference. Adding its
                // new length to index gives the reference's document offset.
                var textWithLegalBasisWithoutRegulations = GetTextWithLegalBasisWithoutRegulations(ref text, LegalActType.none, relationKind);
                if (textWithLegalBasisWithoutRegulations.IsNotNullOrEmpty())
                {
                    index += text.Length;
                    var cutLegalBasisOriginalText = false;
                    SetLegalBasisWithoutRegulations(textWithLegalBasisWithoutRegulations, index, result, ref relationKind, ref cutLegalBasisOriginalText);
                }
            }

            return result;
        }

        /// <summary>
        /// Dodaje informację o znalezionym odniesieniu do aktu prawnego.
        /// </summary>
        /// <param name="firstLegalBasisGroup">Grupa z odniesieniem do aktu prawnego.</param>
        /// <param name="index">Indeks odniesienia do aktu prawnego.</param>
        /// <param name="result">Zwracany wynik.</param>
        /// <param name="relationKind">Relacja.</param>
        private void SetLegalBasisActFromGroup(Group firstLegalBasisGroup, int index, List<ILegalBasisAct> result, ref LegalBasisRelationKind relationKind)
        {
            // The act's original text is the matched group with title trimming applied but bracket
            // contents kept. The working copy is only cut at an "ogłasza się … obwieszczenia"
            // notice phrase.
            ILegalBasisAct legalBasisAct = new LegalBasisAct(PrepareLegalBasisText(firstLegalBasisGroup.Value));
            var groupTitle = CutTextIfIsNotice(firstLegalBasisGroup.Value);

            // BEFORE holds the unit text from art/§ up to the first type word, TYPE holds that
            // word, and AFTER holds everything to the end. For "art. 7 ust. 1 pkt 3 ustawy z dnia
            // 8 marca 1990 r. o samorządzie gminnym", BEFORE is "art. 7 ust. 1 pkt 3 ", TYPE is
            // "ustawy" and AFTER is " z dnia 8 marca 1990 r. o samorządzie gminnym". When this
            // pattern does not match, no act is added to the result.
            var regex = new Regex(LegalBasisActInDetailsPattern, regOptions);
            var match = regex.Match(groupTitle);
            if (match.Success)
            {
                legalBasisAct.Type = GetLegalActType(match);
                var beforeRegulationGroup = GetGroup(match.Groups, "BEFORE");
                var afterRegulationGroup = GetGroup(match.Groups, "AFTER");
                if (beforeRegulationGroup.Value.IsNotNullOrEmpty())
                {
                    groupTitle = beforeRegulationGroup.Value;
                    // A date inside the unit text is moved to the act's journal and removed, so
                    // only unit wording reaches SetRegulations.
                    groupTitle = CheckIsDateInRegulationText(legalBasisAct, groupTitle);
                    var legalActType = GetGroupValue(match.Groups, "TYPE");
                    // A trailing "załącznika nr N do" phrase is recorded on the act and cut off
                    // before the units are parsed.
                    groupTitle = CheckIsAttachmentInRegulationText(legalBasisAct, groupTitle, legalActType);
                    SetRegulations(groupTitle, index, legalBasisAct);
                }

                if (afterRegulationGroup.Value.IsNotNullOrEmpty())
                {
                    // CutTextIfIsNotice only shortens the end of the text, so groupTitle starts
                    // where the group starts. Adding the group's Index to index gives the document
                    // offset of the trailing text.
                    var restIndex = index + afterRegulationGroup.Index;
                    SetLegalBasisActInfo(afterRegulationGroup.Value, restIndex, index, legalBasisAct, result, ref relationKind);
                }
            }
        }

        /// <summary>
        /// Matches LegalActInfoPatterns.dataAktu in the unit text, stores its DATE group as the
        /// journal's document date, and returns the text with every match removed. The journal
        /// reference is created if the act has none.
        /// </summary>
        private string CheckIsDateInRegulationText(ILegalBasisAct legalBasisAct, string firstLegalBasisGroupValue)
        {
            var regex = new Regex(LegalActInfoPatterns.dataAktu, regOptions);
            var match = regex.Match(firstLegalBasisGroupValue);
            if (match.Success)
            {
                if (legalBasisAct.Journal.IsNull())
                {
                    legalBasisAct.Journal = new LegalBasisJournalReference();
                }

                var dataAktuGroup = GetGroup(match.Groups, "DATE");
                legalBasisAct.Journal.DocumentDate = dataAktuGroup.Value.GetDateByString(DateTime.MinValue).Value;
                firstLegalBasisGroupValue = regex.Replace(firstLegalBasisGroupValue, "");
            }

            return firstLegalBasisGroupValue;
        }

        /// <summary>
        /// Recognises a unit text ending in "załącznika [nr N] do", spelt with or without Polish
        /// letters. For "§ 1 załącznika nr 3 do " with type "ustawy", the original string is
        /// "załącznika nr 3 do ", the attachment string is "załącznik nr 3 do ustawy", and the
        /// returned text is "§ 1 ".
        /// </summary>
        private string CheckIsAttachmentInRegulationText(ILegalBasisAct legalBasisAct, string firstLegalBasisGroupValue,
            string legalActType)
        {
            var regex = new Regex(@"(?<ATTACHMENT_TYPE>za[lł][aą]cznika(\s*nr\s+\d+)?\s+do\s*$)", regOptions);
            var match = regex.Match(firstLegalBasisGroupValue);
            if (match.Success)
            {
                if (legalBasisAct.LegalBasisInfo.IsNull())
                {
                    legalBasisAct.LegalBasisInfo = new LegalBasisInfo();
                }

                legalBasisAct.LegalBasisInfo.IsInAttachment = true;
                // The attachment's own type is not known from this wording, so it stays none.
                legalBasisAct.LegalBasisInfo.AttachmentLegalActType = LegalActType.none;
                legalBasisAct.LegalBasisInfo.AttachmentTypeOriginalString = GetGroupValue(match.Groups, "ATTACHMENT_TYPE");
                var head = legalBasisAct.LegalBasisInfo.AttachmentTypeOriginalString.Replace("cznika", "cznik");
                legalBasisAct.LegalBasisInfo.AttachmentTypeString = head + legalActType;
                // Everything from the attachment phrase on is dropped, leaving only the units.
                firstLegalBasisGroupValue = firstLegalBasisGroupValue.Substring(0, match.Index);
            }

            return firstLegalBasisGroupValue;
        }

        /// <summary>
        /// Ustawia regulacje podstawie prawnej.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <param name="index">Indeks odniesienia do aktu prawnego.</param>
        /// <param name="legalBasisAct">Podstawa prawna.</param>
        public void SetRegulations(string text, int index, ILegalBasisAct legalBasisAct)
        {
            // The raw unit text is kept on the act. The units are parsed with the document offset
            // so that their positions refer to the original document.
            legalBasisAct.RecognizedRegulationsString = text;
            legalBasisAct.Units = _legalBasisReguationRecognitionService.GetRegulations(text, index);
        }

        /// <summary>
        /// Uzupełnia informacje o odniesieniu do aktu prawnego.
        /// </summary>
        /// <param name="text">Badany tekst.</param>
        /// <param name="index">Indeks odniesienia do aktu prawnego.</param>
        /// <param name="startLegalBasisIndex">Indeks odniesienia do aktu prawnego.</param>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        /// <param name="result">Zwracany wynik.</param>
        /// <param name="relationKind">Relacja.</param>
        private void SetLegalBasisActInfo(string text, int index, int startLegalBasisIndex, ILegalBasisAct legalBasisAct, List<ILegalBasisAct> result, ref LegalBasisRelationKind relationKind)
        {
            // The act gets the relation in effect before it. The relation detected in its own
            // trailing text is stored in newRelationKind and applied only to the acts that follow
            // it.
            legalBasisAct.LegalBasisRelationKind = relationKind;

            var newRelationKind = CheckHasRelation(text, relationKind);
            // A further reference without units in the trailing text is cut off here, and the text
            // shrinks to the part before it. The relation is then recomputed on the shortened
            // text, so the relation wording stays with the split-off reference.
            var textWithLegalBasisWithoutRegulations = GetTextWithLegalBasisWithoutRegulations(ref text, legalBasisAct.Type, relationKind);
            if (textWithLegalBasisWithoutRegulations.IsNotNullOrEmpty())
            {
                newRelationKind = CheckHasRelation(text, relationKind);
            }

            // The length is taken after that split but before the called-title and journal cuts.
            // index plus this length is therefore the offset where the split-off reference begins.
            var textLength = text.Length;
            legalBasisAct.CalledTitle = GetLegalActCalledTitle(ref text);

            // The journal service gets the document offset, so its StartIndex is in document
            // coordinates. Subtracting index turns it back into a position in text. With index 40
            // and StartIndex 75, the text is cut at 35.
            var matchedJournal = _journalService.GetJournalFromBasisText(text, index);
            if (matchedJournal.Journal.IsNotNull())
            {
                legalBasisAct.RecognizedJournalString = matchedJournal.RecognizedText;
                legalBasisAct.Journal = GetJournal(matchedJournal);
                text = text.Substring(0, matchedJournal.StartIndex - index);
            }

            index += textLength;

            // Internal act types are parsed by SetLegalBasisInfo from the whole remaining text.
            // Other types first have their date and issuing body cut from the text, then the rest
            // becomes the short title.
            if (legalBasisAct.Type == LegalActType.zarzadzenie || legalBasisAct.Type == LegalActType.uchwala || legalBasisAct.Type == LegalActType.regulamin || legalBasisAct.Type == LegalActType.statut)
            {
                SetLegalBasisInfo(ref legalBasisAct, text);
            }
            else
            {
                text = SetDateAndLegislativeBodyAndCutText(text, legalBasisAct);
                legalBasisAct.ShortTitle = CutLegalBasisActTitle(text, true);
                legalBasisAct.Title = GetFullTitle(legalBasisAct);
                SetBeltetoShortTitle(legalBasisAct);
            }

            // The ref update happens only after this act has taken the previous relation. It
            // reaches both the split-off reference below and the caller's later references.
            relationKind = newRelationKind;
            SetCorrectLegislativeBodyName(legalBasisAct);
            result.Add(legalBasisAct);

            if (textWithLegalBasisWithoutRegulations.IsNotNullOrEmpty())
            {
                var cutLegalBasisOriginalText = false;
                // The split-off reference starts at index, which was just advanced past this act's
                // text, and it is appended after this act in the result.
                SetLegalBasisWithoutRegulations(textWithLegalBasisWithoutRegulations, index, result, ref relationKind, ref cutLegalBasisOriginalText);

                if (cutLegalBasisOriginalText)
                {
                    // obcinamy orginalny tekst o znaleziony tekst podstawy prawnej w legalBasisAct
                    var orginalText = legalBasisAct.OrginalText;
                    // OrginalText started at startLegalBasisIndex, so keeping index minus
                    // startLegalBasisIndex characters ends it where the split-off reference
                    // begins. For an act at 10 with a split at 95, the first 85 characters are
                    // kept.
                    legalBasisAct.SetOriginalText(PrepareLegalBasisText(orginalText.Substring(0, index - startLegalBasisIndex)));
                }
            }
        }

        /// <summary>
        /// Zmiania nazwy organów na bardziej pasujące do wzorca.
        /// </summary>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        private void SetCorrectLegislativeBodyName(ILegalBasisAct legalBasisAct)
        {
            // Compares case-insensitively. Only a rozporządzenie attributed to "Rady Ministrów" is
            // renamed. Other bodies and types keep their name.
            if (legalBasisAct.LegalBasisInfo.IsNotNull() && legalBasisAct.LegalBasisInfo.LegislativeBodyName.IsNotNullOrEmpty())
            {
                var legislativeBodyName = legalBasisAct.LegalBasisInfo.LegislativeBodyName.ToLower();
                if (legislativeBodyName == "rady ministrów" && legalBasisAct.Type == LegalActType.rozporzadzenie)
                {
                    legalBasisAct.LegalBasisInfo.LegislativeBodyName = "Prezesa Rady Ministrów";
                }
            }
        }

        /// <summary>
        /// Tworzy skrócony tytuł aktu prawnego.
        /// </summary>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        private void SetBeltetoShortTitle(ILegalBasisAct legalBasisAct)
        {
            // Starts from the short title and expands only a title that equals one of the listed
            // abbreviations as a whole, ignoring case. A title such as "kc z 1964" stays
            // unchanged.
            legalBasisAct.BeltetoShortTitle = legalBasisAct.ShortTitle;
            if (legalBasisAct.BeltetoShortTitle.ToLower() == "ksh")
            {
                legalBasisAct.BeltetoShortTitle = "Kodeks Spółek Handlowych";
            }

            if (legalBasisAct.BeltetoShortTitle.ToLower() == "kc")
            {
                legalBasisAct.BeltetoShortTitle = "Kodeks Cywilny";
            }

            if (legalBasisAct.BeltetoShortTitle.ToLower() == "kpa")
            {
                legalBasisAct.BeltetoShortTitle = "Kodeks Postępowania Administracyjnego";
            }

            if (legalBasisAct.BeltetoShortTitle.ToLower() == "kpc")
            {
                legalBasisAct.BeltetoShortTitle = "Kodeks Postępowania Cywilnego";
            }

            if (legalBasisAct.BeltetoShortTitle.ToLower() == "kk")
            {
                legalBasisAct.BeltetoShortTitle = "Kodeks Karny";
            }

            if (legalBasisAct.BeltetoShortTitle.ToLower() == "kw")
            {
                legalBasisAct.BeltetoShortTitle = "Kodeks Wykroczeń";
            }
        }

        /// <summary>
        /// Pobiera skrót aktu prawnego oraz go obsługuje.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <returns>Zwraca "wywoływany tytuł" odniesienia.</returns>
        private string GetLegalActCalledTitle(ref string text)
        {
            // Matches from an optional dash through "zwanej/zwaną/zwanym dalej" or "w dalszej
            // części" to the end of the text. The text passed by ref keeps only what comes before.
            // The returned title includes the leading whitespace and dash. For "o samorządzie
            // gminnym, zwanej dalej ustawą", the text becomes "o samorządzie gminnym," and the
            // called title is " zwanej dalej ustawą".
            var regex = new Regex(@"\s*(" + RegulationPatterns.pauza + @"\s*)?zwan(ej|ą|ym)\s+(dalej|w\s+dalszej\s+cz[ęe][śs]ci)\s+.+?$", regOptions);
            var match = regex.Match(text);
            if (match.Success)
            {
                var calledTitle = match.Value;
                text = text.Substring(0, match.Index);
                return calledTitle;
            }

            return string.Empty;
        }

        /// <summary>
        /// Ustawia informację o dacie, organie oraz utnij tekst.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        /// <returns>Zwraca skrócony tekst.</returns>
        private string SetDateAndLegislativeBodyAndCutText(string text, ILegalBasisAct legalBasisAct)
        {
            var regex = new Regex(LegalActInfoPatterns.dataAktu, regOptions);
            // The pattern is chosen in order of precedence. A Monitor Polski journal (MP)
            // overrides the type-based choice, because its text uses the combined body, number,
            // date and title layout.
            if (legalBasisAct.Type == LegalActType.rozporzadzenie || legalBasisAct.Type == LegalActType.komunikat)
            {
                regex = new Regex(LegalActInfoPatterns.legislativeBodyInGenetiveBeforeDate, regOptions);
            }

            if (legalBasisAct.Journal.IsNotNull() && legalBasisAct.Journal.Type == JournalType.MP)
            {
                regex = new Regex(LegalActInfoPatterns.legalBasisInfo, regOptions);
            }

            // When the chosen pattern matches, its DATE is written to both the journal and
            // LegalBasisInfo. Both objects are created when missing, and the body name and
            // document number come from the same match.
            var match = regex.Match(text);
            if (match.Success)
            {
                if (legalBasisAct.Journal.IsNull())
                {
                    legalBasisAct.Journal = new LegalBasisJournalReference();
                }

                var dataAktuGroup = GetGroup(match.Groups, "DATE");
                legalBasisAct.Journal.DocumentDate = dataAktuGroup.Value.GetDateByString(DateTime.MinValue).Value;
                var legislativeBody = GetGroupValue(match.Groups, "LEGISLATIVE_BODY");
                var documentNumber = GetGroupValue(match.Groups, "DOCUMENT_NUMBER");

                if (legalBasisAct.LegalBasisInfo.IsNull())
                {
                    legalBasisAct.LegalBasisInfo = new LegalBasisInfo();
                }

                legalBasisAct.LegalBasisInfo.DocumentDate = dataAktuGroup.Value.GetDateByString(DateTime.MinValue).Value;
                legalBasisAct.LegalBasisInfo.LegislativeBodyName = legislativeBody.Trim();
                legalBasisAct.LegalBasisInfo.DocumentNumber = documentNumber;

                // For MP only, the text from TITLE onward is kept. For other journals, the
                // matched date/body text is removed and whatever surrounds it stays.
                if (legalBasisAct.Journal.IsNotNull() && legalBasisAct.Journal.Type == JournalType.MP)
                {
                    var titleGroup = GetGroup(match.Groups, "TITLE");
                    text = text.Substring(titleGroup.Index);
                }
                else
                {
                    // Replace removes every match in the text, not only the first one.
                    text = regex.Replace(text, "");
                }
            }

            // When nothing matched, the text comes back unchanged, and the whole of it becomes the
            // short title.
            return text;
        }

        /// <summary>
        /// Zwraca odniesienia do aktów prawnych znajdujących się w badanym tekście bez regulacji.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <param name="index">Indeks tekstu w orginalnym dokumencie.</param>
        /// <param name="result">Zwracany wynik.</param>
        /// <param name="relationKind">Rodzaj relacji.</param>
        private void SetLegalBasisWithoutRegulations(string text, int index, List<ILegalBasisAct> result, ref LegalBasisRelationKind relationKind, ref bool cutLegalBasisOriginalText)
        {
            // Takes the reference that starts earliest. When the current relation is ChangedBy or
            // InConnectionWith, a bare ablative type word such as "ustawą" also counts. It wins
            // when its type word comes before the type word of the regular match.
            var match = GetLegalBasisWithoutRegulationsMatch(text);

            if (relationKind == LegalBasisRelationKind.ChangedBy || relationKind == LegalBasisRelationKind.InConnectionWith)
            {
                var regex = new Regex(LegalBasisActTypeAblativePattern, regOptions);
                var innerMatch = regex.Match(text);
                if (innerMatch.Success)
                {
                    if (!match.Success || GetGroup(innerMatch.Groups, "TYPE").Index < GetGroup(match.Groups, "TYPE").Index)
                    {
                        match = innerMatch;
                    }
                }
            }

            if (match.Success)
            {
                // Tells the caller that a reference was found here, so the caller can shorten the
                // previous act's original text at this point.
                cutLegalBasisOriginalText = true;
                #region zmienne

                // tekst po
                var typeGroup = GetGroup(match.Groups, "TYPE");
                // Only the relation patterns define these groups. A bare ablative match leaves
                // relationKind as it was.
                var inConnectionWith = GetGroupValue(match.Groups, "IN_CONNECTION_WITH");
                if (inConnectionWith.IsNotNullOrEmpty())
                {
                    relationKind = LegalBasisRelationKind.InConnectionWith;
                }

                var changedBy = GetGroupValue(match.Groups, "CHANGED_BY");
                if (changedBy.IsNotNullOrEmpty())
                {
                    relationKind = LegalBasisRelationKind.ChangedBy;
                }

                // The new act's text starts at the type word, so wording such as "w związku z"
                // before it is not part of the act. For "w związku z ustawą z dnia …", the act
                // text begins "ustawą z dnia …".
                var textAfterLegalBasisAtc = text.Substring(typeGroup.Index);

                var legalBasisAct = new LegalBasisAct(PrepareLegalBasisText(textAfterLegalBasisAtc))
                {
                    Type = GetLegalActType(match)
                };

                // z przechodzimy do tekstu po to potrzebna nam lista w celu policzenia za ile obcinamy regulację.
                var textAfter = textAfterLegalBasisAtc.Substring(typeGroup.Length);
                // rest is the document offset of the type word, where this act begins. index moves
                // past the word to where textAfter begins. With index 100, a type word at 12 and
                // length 6, rest is 112 and index is 118.
                var rest = index + typeGroup.Index;
                index = index + typeGroup.Index + typeGroup.Length;
                #endregion

                // SetLegalBasisActInfo can split off yet another reference from textAfter, so a
                // run of "zmienionej ustawą …" or "w zw. z …" phrases becomes a chain of acts.
                SetLegalBasisActInfo(textAfter, index, rest, legalBasisAct, result, ref relationKind);
            }
        }

        /// <summary>
        /// Pobiera pierwsze wystąpienie odniesienia do aktu prawnego bez regulacji.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <returns>Zwraca dopasowanie.</returns>
        private Match GetLegalBasisWithoutRegulationsMatch(string text)
        {
            // Tries the plain pattern, then the "w związku z / zgodnie z" pattern, then the
            // "zmienionej/zmienionego" pattern. A later pattern replaces the current match only
            // when its TYPE starts strictly earlier, so on a tie the earlier-tried pattern wins.
            // The plain pattern needs whitespace after the type word.
            var regex = new Regex(LegalBasisActWithoutRegulationPattern, regOptions);
            var match = regex.Match(text);

            regex = new Regex(LegalBasisActTypeInConnectionPattern, regOptions);
            var matchWithConnection = regex.Match(text);
            if (matchWithConnection.Success && (!match.Success || GetGroup(matchWithConnection.Groups, "TYPE").Index < GetGroup(match.Groups, "TYPE").Index))
            {
                match = matchWithConnection;
            }

            regex = new Regex(LegalBasisActTypeChangedByPattern, regOptions);
            var matchChanged = regex.Match(text);
            if (matchChanged.Success && (!match.Success || GetGroup(matchChanged.Groups, "TYPE").Index < GetGroup(match.Groups, "TYPE").Index))
            {
                match = matchChanged;
            }

            return match;
        }

        /// <summary>
        /// Pobiera pierwsze wystąpienie odniesienia do aktu prawnego bez regulacji i utnij poprzedzający "śmieć".
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        /// <param name="previousLegalActType">Poprzedzający rodzaj aktu prawnego.</param>
        /// <param name="relationKind">Rodzaj relacji.</param>
        /// <param name="isRecursiveCall">Czy wywołanie jest rekursywne.</param>
        /// <returns>Zwraca utnięty tekst.</returns>
        private string GetTextWithLegalBasisWithoutRegulations(ref string text, LegalActType previousLegalActType, LegalBasisRelationKind relationKind, bool isRecursiveCall = false)
        {
            // A bare ablative keyword marks a relation only when the caller already carries
            // ChangedBy or InConnectionWith. These flags record that, because such a match has no
            // relation group of its own.
            var isChangedBy = false;
            // Returns the part of text that starts at a reference without units, and shortens text
            // by ref to what precedes it. Returns an empty string and leaves text as it is when
            // nothing is found.
            var isInRelationTo = false;

            var match = GetLegalBasisWithoutRegulationsMatch(text);

            var regex = new Regex(LegalBasisActTypeAblativePattern, regOptions);
            var innerMatch = regex.Match(text);
            // The bare ablative word is used only when it comes before every other match.
            if (innerMatch.Success && (!match.Success || GetGroup(innerMatch.Groups, "TYPE").Index < GetGroup(match.Groups, "TYPE").Index))
            {
                match = innerMatch;
                if (relationKind == LegalBasisRelationKind.ChangedBy)
                {
                    isChangedBy = true;
                }

                if (relationKind == LegalBasisRelationKind.InConnectionWith)
                {
                    isInRelationTo = true;
                }
            }

            if (match.Success)
            {
                var inConnectionWithGroup = GetGroup(match.Groups, "IN_CONNECTION_WITH");
                // With relation wording, the cut is made at the start of the whole match, so "w
                // związku z" moves with the reference. For a bare ablative match, the match starts
                // at the type word itself.
                if (inConnectionWithGroup.Value.IsNotNullOrEmpty() || isInRelationTo)
                {
                    var textWithLegalBasisWithoutRegulation = text.Substring(match.Index);
                    text = text.Substring(0, match.Index);
                    return textWithLegalBasisWithoutRegulation;
                }

                // jeżeli tak to znaczy że gdzieś jest szukany tekst.
                var changedByGroup = GetGroup(match.Groups, "CHANGED_BY");
                if (changedByGroup.Value.IsNotNullOrEmpty() || isChangedBy)
                {
                    var textWithLegalBasisWithoutRegulation = text.Substring(match.Index);
                    text = text.Substring(0, match.Index);
                    return textWithLegalBasisWithoutRegulation;
                }

                var beforeLegalBasisActGroup = GetGroup(match.Groups, "BEFORE");
                var legalBasisActDefinitionGroup = GetGroup(match.Groups, "TYPE");


                var type = GetLegalActType(match);
                // A type word of a different type from the act being parsed normally starts a new
                // reference. The exception is when the text before it ends in an attachment, "w
                // sprawie nadania", amendment or "zasad wykonania" phrase, which makes the word
                // part of the current act's title. For an ustawa followed by "… uchwały nr 5 Rady
                // Miasta", the text is cut at "uchwały".
                if (type != previousLegalActType)
                {
                    if (beforeLegalBasisActGroup.Value.IsNotNullOrEmpty())
                    {
                        var regexZalacznik = new Regex(@"za[lł][aą]cznik(\s*nr\s+\d+)?\s+do\s*$", regOptions);
                        if (!regexZalacznik.IsMatch(beforeLegalBasisActGroup.Value))
                        {
                            regexZalacznik = new Regex(@"w\s+sprawie\s+nadania\s*$", regOptions);
                            if (!regexZalacznik.IsMatch(beforeLegalBasisActGroup.Value))
                            {
                                regexZalacznik = new Regex(@"(o\s+zmianie|zmieniając[ae]|w\s+sprawie\s+(zmiany|uchwalenia))\s*$", regOptions);
                                var regexZalacznikMatch = regexZalacznik.Match(beforeLegalBasisActGroup.Value);
                                if (!regexZalacznikMatch.Success)
                                {
                                    regexZalacznik = new Regex(@"(zasad\s+(wykonania|wykonywania))\s*$", regOptions);
                                    regexZalacznikMatch = regexZalacznik.Match(beforeLegalBasisActGroup.Value);
                                    if (!regexZalacznikMatch.Success)
                                    {
                                        var textWithLegalBasisWithoutRegulations = text.Substring(legalBasisActDefinitionGroup.Index);
                                        text = text.Substring(0, legalBasisActDefinitionGroup.Index);
                                        return textWithLegalBasisWithoutRegulations;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With nothing before the type word, the reference starts at the very
                        // beginning of the text, so text becomes empty.
                        var textWithLegalBasisWithoutRegulations = text.Substring(legalBasisActDefinitionGroup.Index);
                        text = text.Substring(0, legalBasisActDefinitionGroup.Index);
                        return textWithLegalBasisWithoutRegulations;
                    }
                }
                else if (beforeLegalBasisActGroup.Value.IsNotNullOrEmpty() && beforeLegalBasisActGroup.Value.Length > 8 && !isRecursiveCall)
                {
                    // jeżeli isRecursiveCall to wtedy jest wywołanie rekurencyjne czyli nie trzeba obcinać
                    // ponieważ to wywołanie do poprzedniego 
                    var regexZalacznik = new Regex(@"(o\s+zmianie|zmieniając[ae]|w\s+sprawie\s+(zmiany|uchwalenia)|dotyczące(go|j)\swykonywania)\s*$", regOptions);
                    var regexZalacznikMatch = regexZalacznik.Match(beforeLegalBasisActGroup.Value);
                    if (!regexZalacznikMatch.Success)
                    {
                        var textWithLegalBasisWithoutRegulations = text.Substring(legalBasisActDefinitionGroup.Index);
                        text = text.Substring(0, legalBasisActDefinitionGroup.Index);
                        return textWithLegalBasisWithoutRegulations;
                    }
                }

                // When no split happened at this type word, the search continues after it, with
                // isRecursiveCall set so that the same-type length rule is skipped. The nested
                // call shortens only its own substring, so this level locates the returned tail in
                // its own text with IndexOf and cuts there.
                var textBeforeLegalBasisAct = text.Substring(legalBasisActDefinitionGroup.Index + legalBasisActDefinitionGroup.Length);
                var rest = GetTextWithLegalBasisWithoutRegulations(ref textBeforeLegalBasisAct, previousLegalActType, relationKind, true);
                if (rest.IsNotNullOrEmpty())
                {
                    // obcięcie łańcucha sufiksu tekstu
                    text = text.Substring(0, text.IndexOf(rest));
                    return rest;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// ustawia dane do odniesienia do aktu prawnego o ile ona nie jest odniesieniem samym w sobie.
        /// </summary>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        /// <param name="groupTitle">Tekst podstawy prawnej.</param>
        private void SetLegalBasisInfo(ref ILegalBasisAct legalBasisAct, string groupTitle)
        {
            // Parses an internal act type (zarządzenie, uchwała, regulamin, statut). It records an
            // attachment wrapper when present, then the issuing body, number, date and title, and
            // finally decides IsInternal from the issuing body.
            var legislativeBody = string.Empty;
            var documentNumber = string.Empty;
            DateTime? dateTime = null;

            // Matches "… załącznik [nr N] do zarządzenia/uchwały … w sprawie …". The act is then
            // treated as an attachment whose own type is its current type, while its Type changes
            // to the act it is attached to.
            var regex = new Regex(@"((?<ATTACHMENT_TYPE>^.*?za[lł][aą]cznik(\s*nr\s+\d+)?\s+do\s+(?<TYPE>(zarz[aą]dzenia|uchwa[lł]y)))(?<TITLE>.+?w\s+sprawie.+?$))", regOptions);
            var match = regex.Match(groupTitle);
            if (match.Success)
            {
                if (legalBasisAct.LegalBasisInfo.IsNull())
                {
                    legalBasisAct.LegalBasisInfo = new LegalBasisInfo();
                }

                legalBasisAct.LegalBasisInfo.IsInAttachment = true;
                // The current type is saved as the attachment type and used for the label before
                // GetLegalActType overwrites it. Reversing these lines would lose it.
                legalBasisAct.LegalBasisInfo.AttachmentLegalActType = legalBasisAct.Type;

                legalBasisAct.LegalBasisInfo.AttachmentTypeString = GetAttachmentTypeString(GetGroupValue(match.Groups, "ATTACHMENT_TYPE"), legalBasisAct.Type, legalBasisAct.LegalBasisInfo);
                legalBasisAct.Type = GetLegalActType(match);
            }

            // The full info pattern with a date is tried first. Only when it fails is the pattern
            // without a date used.
            match = Regex.Match(groupTitle, LegalActInfoPatterns.legalBasisInfo, regOptions);
            if (!match.Success)
            {
                match = Regex.Match(groupTitle, LegalActInfoPatterns.legalBasisInfoWithoutDate, regOptions);
            }

            if (match.Success)
            {
                legislativeBody = GetGroupValue(match.Groups, "LEGISLATIVE_BODY");
                documentNumber = GetGroupValue(match.Groups, "DOCUMENT_NUMBER");
                var dataAktu = GetGroupValue(match.Groups, "DATE");
                // The date is optional. An empty DATE leaves dateTime null, and that null is
                // written to LegalBasisInfo below.
                if (dataAktu.IsNotNullOrEmpty())
                {
                    dateTime = dataAktu.GetDateByString();
                }

                var title = GetGroupValue(match.Groups, "TITLE");
                legalBasisAct.ShortTitle = CutLegalBasisActTitle(title, true);
                legalBasisAct.Title = GetFullTitle(legalBasisAct);
                SetBeltetoShortTitle(legalBasisAct);
            }
            else
            {
                // With no info match, the whole text is trimmed into the short title, and no
                // issuing body, number or date is set.
                legalBasisAct.ShortTitle = CutLegalBasisActTitle(groupTitle, true);
                legalBasisAct.Title = GetFullTitle(legalBasisAct);
                SetBeltetoShortTitle(legalBasisAct);
            }

            // Any found body, number or date, or a statut type, rewrites the info fields and marks
            // the act internal. A zarządzenie whose body contains "ministra" or either listed
            // spelling, and any act of "rady ministrów", is marked external instead. All
            // comparisons ignore case and surrounding spaces.
            if (legislativeBody.IsNotNullOrEmpty() || documentNumber.IsNotNullOrEmpty() || dateTime.IsNotNull() || legalBasisAct.Type == LegalActType.statut)
            {
                if (legalBasisAct.LegalBasisInfo.IsNull())
                {
                    legalBasisAct.LegalBasisInfo = new LegalBasisInfo();
                }

                legalBasisAct.LegalBasisInfo.DocumentDate = dateTime;
                legalBasisAct.LegalBasisInfo.DocumentNumber = documentNumber.Trim();
                legalBasisAct.LegalBasisInfo.LegislativeBodyName = legislativeBody.Trim();
                legalBasisAct.IsInternal = true;
                if ((legislativeBody.Trim().ToLower().Contains("ministra")
                    || legislativeBody.Trim().ToLower().Contains("mośznil")
                    || legislativeBody.Trim().ToLower().Contains("mosznil")
                    )
                    && legalBasisAct.Type == LegalActType.zarzadzenie)
                {
                    legalBasisAct.IsInternal = false;
                }

                if (legislativeBody.Trim().ToLower() == "rady ministrów")
                {
                    legalBasisAct.IsInternal = false;
                }
            }
            else if (legalBasisAct.Type == LegalActType.zarzadzenie || legalBasisAct.Type == LegalActType.uchwala)
            {
                legalBasisAct.IsInternal = true;
            }
        }

        /// <summary>
        /// Builds the attachment label from the display name of the original type followed by the
        /// captured "… załącznik … do zarządzenia/uchwały" text. When
        /// CheckIsAttachmentInRegulationText already set a label, the captured text is appended to
        /// that label and to its original string instead. On the first label, genitive words are
        /// turned into nominative ones, so "regulamin organizacyjnego" becomes "regulamin
        /// organizacyjny".
        /// </summary>
        private string GetAttachmentTypeString(string afterTypeText, LegalActType type, LegalBasisInfo legalBasisInfo)
        {
            var result = string.Format("{0}{1}", type.GetDisplayName(), afterTypeText);
            var attachmentIsFirstOnList = legalBasisInfo.AttachmentTypeString;
            if (attachmentIsFirstOnList.IsNotNullOrEmpty())
            {
                result = string.Format("{0}{1}", attachmentIsFirstOnList, afterTypeText);
                legalBasisInfo.AttachmentTypeOriginalString = string.Format("{0}{1}", legalBasisInfo.AttachmentTypeOriginalString, afterTypeText);
            }
            else
            {
                legalBasisInfo.AttachmentTypeOriginalString = afterTypeText;
                if (result.ToLower().Contains("regulamin organizacyjnego"))
                {
                    result = result.Replace("rganizacyjnego", "rganizacyjny");
                }

                if (result.ToLower().Contains("regulamin określającego"))
                {
                    result = result.Replace("określającego", "określający")
                                         .Replace("Określającego", "Określający");
                }

                // Unlike the two checks above, this one is case-sensitive, so "Stanowiącego" is
                // left as it is.
                if (result.Contains("stanowiącego"))
                {
                    result = result.Replace("stanowiącego", "stanowiący");
                }
            }

            return result;
        }

        /// <summary>
        /// Ustawia pełny tytuł podstawy prawnej.
        /// </summary>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        /// <returns>Pełny tytuł.</returns>
        private string GetFullTitle(ILegalBasisAct legalBasisAct)
        {
            // The exception mapping runs first, because it can change ShortTitle and move "Rady
            // Ministrów" into the issuing body. An attachment uses its label as the prefix. Any
            // other act uses the display name of its type.
            SetShortTitleForExceptions(legalBasisAct);
            if (legalBasisAct.LegalBasisInfo.IsNotNull() && legalBasisAct.LegalBasisInfo.IsInAttachment)
            {
                return legalBasisAct.LegalBasisInfo.AttachmentTypeString + " " + legalBasisAct.ShortTitle;
            }

            return legalBasisAct.Type.GetDisplayName() + " " + legalBasisAct.ShortTitle;
        }

        /// <summary>
        /// Ustawia skrócony tytuł aktu prawnego dla wyprtków.
        /// </summary>
        /// <param name="legalBasisAct">Odniesienie do aktu prawnego.</param>
        private void SetShortTitleForExceptions(ILegalBasisAct legalBasisAct)
        {
            // Only exact, case-sensitive whole titles are mapped. "cywilnego" becomes "Kodeks
            // cywilny", but "Cywilnego" or "cywilnego z 1964" stay unchanged.
            var shortTitle = legalBasisAct.ShortTitle;
            if (shortTitle == "drogowego")
            {
                legalBasisAct.ShortTitle = "Kodeks drogowy";
            }
            else if (shortTitle == "cywilnego")
            {
                legalBasisAct.ShortTitle = "Kodeks cywilny";
            }
            else if (shortTitle == "karnego")
            {
                legalBasisAct.ShortTitle = "Kodeks karny";
            }
            else if (shortTitle == "karnego wyborczego")
            {
                legalBasisAct.ShortTitle = "Kodeks karny wyborczy";
            }
            else if (shortTitle == "karnego skarbowego")
            {
                legalBasisAct.ShortTitle = "Kodeks karny skarbowy";
            }
            else if (shortTitle == "wyborczego")
            {
                legalBasisAct.ShortTitle = "Kodeks wyborczy";
            }
            else if (shortTitle == "morskiego")
            {
                legalBasisAct.ShortTitle = "Kodeks morski";
            }
            else if (shortTitle == "o ruchu drogowym")
            {
                legalBasisAct.ShortTitle = "Prawo o ruchu drogowym";
            }
            else if (shortTitle == "postępowania administracyjnego")
            {
                legalBasisAct.ShortTitle = "Kodeks postępowania administracyjnego";
            }
            else if (shortTitle == "spółek handlowych")
            {
                legalBasisAct.ShortTitle = "Kodeks spółek handlowych";
            }

            // Tested on the title as it was before the mapping above. None of the mapped names
            // starts with "rady", so the two steps never act on the same title. "rady ministrów w
            // sprawie X" leaves "w sprawie X" as the short title and "rady ministrów" as the
            // issuing body.
            var regex = new Regex(@"^rady\s+ministrów\s*", regOptions);
            var match = regex.Match(shortTitle);
            if (match.Success)
            {
                var index = match.Index + match.Length;
                legalBasisAct.ShortTitle = shortTitle.Substring(index);
                if (legalBasisAct.LegalBasisInfo.IsNull())
                {
                    legalBasisAct.LegalBasisInfo = new LegalBasisInfo();
                }

                legalBasisAct.LegalBasisInfo.LegislativeBodyName = match.Value.Trim();
            }
        }

        /// <summary>
        /// Utnij tytuł aktu prawnego.
        /// </summary>
        /// <param name="text">Tekst do analizy.</param>
        /// <param name="removeTextFromBrackets">Flaga określająca czy usunąć tekst w nawiasach.</param>
        /// <returns>Zwraca skrócony tytuł aktu prawnego.</returns>
        private string CutLegalBasisActTitle(string text, bool removeTextFromBrackets)
        {
            // Each trim works on the result of the one before, cutting a recognised tail phrase
            // from its start to the end of the title. The order sets which phrase is seen at the
            // end at each step.
            string title = PrepareText(text);
            title = CutTextIfIsNotice(title);

            var regex = new Regex(@"(co\s+następuje|o\s+następującej\s+treści)\s*(:)?\s*$", regOptions);
            var match = regex.Match(title);
            if (match.Success)
            {
                // The cut can move further left than the phrase itself, past a preceding
                // "uchwala/zarządza", the issuing body or an opinion clause.
                int index = GetIndexToTrimFromTitle(match, title);
                title = title.Substring(0, index);
            }

            regex = new Regex(@"po\s+stwierdzeni(u|a).+?$", regOptions);
            match = regex.Match(title);
            if (match.Success)
            {
                var index = match.Index;
                title = title.Substring(0, index);
            }

            regex = new Regex(@"w\s+zw(iązku|\.)\s+z\s+decyzj(ą|ami).+?$", regOptions);
            match = regex.Match(title);
            if (match.Success)
            {
                var index = match.Index;
                title = title.Substring(0, index);
            }

            regex = new Regex(@"postanawia[m]?(\s*się)?(\s*,)?(\s*:)?\s*$", regOptions);
            match = regex.Match(title);
            if (match.Success)
            {
                var index = match.Index;
                title = title.Substring(0, index);
            }

            regex = new Regex(@"(w\s+brzmieniu(\s+nadanym\s+przez)?)\s*$", regOptions);
            match = regex.Match(title);
            if (match.Success)
            {
                var index = match.Index;
                title = title.Substring(0, index);
            }

            title = RemovePauseChars(title);

            // A title ending in ")" with no "(…)" pair is cut at that ")". Otherwise, when removal
            // is on, the title is cut at the first bracket pair unless it is a Dz. U., Dz. Urz. or
            // M.P. citation. "o X (tekst jednolity)" becomes "o X ".
            regex = new Regex(@"\)\s*$", regOptions);
            match = regex.Match(title);
            if (match.Success)
            {
                var innerRegex = new Regex(@"\(.+?\)", regOptions);
                var innerMatch = innerRegex.Match(title);
                if (!innerMatch.Success)
                {
                    var index = match.Index;
                    title = title.Substring(0, index);
                }
                else if (removeTextFromBrackets)
                {
                    var value = @"(dz\.?\s*u(rz)?\.?|m\.?\s*p\.?)";
                    innerRegex = new Regex(value, regOptions);
                    if (!innerRegex.IsMatch(innerMatch.Value))
                    {
                        var innerIndex = innerMatch.Index;
                        title = title.Substring(0, innerIndex);
                    }
                }
            }

            return PrepareText(title);
        }

        private string CutTextIfIsNotice(string text)
        {
            // Built without regOptions, so it uses the default, case-sensitive matching.
            // Everything from "ogłasza się" on is dropped when a notice phrase follows.
            var regex = new Regex(@"ogłasza\s+się.+?(niniejszego\s+obwieszczenia|niniejszym\s+obwieszczeniem)");
            var match = regex.Match(text);
            if (match.Success)
            {
                var index = match.Index;
                text = text.Substring(0, index);
            }

            return text;
        }

        /// <summary>
        /// Pobiera index wystąpienia wzorca, od którego tytuł powinien być utnięty., musi być przedostatnie wystąpienie wzorca.
        /// </summary>
        /// <param name="match">Dopasowanie.</param>
        /// <param name="text">Badany tekst.</param>
        /// <returns>Zwraca index wystąpienia wzorca, od którego tytuł powinien być utnięty.</returns>
        private int GetIndexToTrimFromTitle(Match match, string text)
        {
            // Starts at the "co następuje" match and moves the cut point left past each trailing
            // element in turn. For "w sprawie X Rada Gminy uchwala, co następuje:", the phrase is
            // removed, then "uchwala, ", then the issuing body when
            // LegalActInfoPatterns.legislativeBody matches the end.
            var newIndex = match.Index;

            // The check is a literal with single spaces, so the agreement rule applies only when
            // the matched words are separated by single spaces.
            if (match.Value.Contains("o następującej treści"))
            {
                var innerRegex = new Regex(@"zostaje\s+zawarte\s+porozumienie.+?$", regOptions);
                var innerMatch = innerRegex.Match(text);
                if (innerMatch.Success)
                {
                    return innerMatch.Index;
                }
            }

            // The matched phrase is anchored at the end, so dropping match.Length characters
            // removes exactly that phrase.
            text = text.Substring(0, text.Length - match.Length);

            Regex regex = new Regex(@"(uchwala|zarz[ąa]dza)[m]?(\s*się)?(\s*,)?\s*$", regOptions);
            Match match2 = regex.Match(text);
            if (match2.Success)
            {
                newIndex = match2.Index;
                text = text.Substring(0, text.Length - match2.Length);
            }

            // Catches the letter-spaced forms such as "u c h w a l a" or "z a r z ą d z a m".
            regex = new Regex(@"(u\s*c\s*h\s*w\s*a\s*l\s*a|z\s*a\s*r\s*z\s*ą\s*d\s*z\s*a)(\s*m)?(\s*s\s*i\s*ę)?(\s*,)?\s*$", regOptions);
            match2 = regex.Match(text);
            if (match2.Success)
            {
                newIndex = match2.Index;
                text = text.Substring(0, text.Length - match2.Length);
            }

            regex = new Regex(LegalActInfoPatterns.legislativeBody + "$", regOptions);
            match2 = regex.Match(text);
            if (match2.Success)
            {
                newIndex = match2.Index;
                text = text.Substring(0, text.Length - match2.Length);
            }

            // These two searches do not shorten the text. Each match only moves the cut point, so
            // "po stwierdzeniu" wins when both phrases occur.
            regex = new Regex(@"po\s+zasi[eę]gni[eę]ciu\s+opinii.+?$", regOptions);
            match2 = regex.Match(text);
            if (match2.Success)
            {
                newIndex = match2.Index;
            }

            regex = new Regex(@"po\s+stwierdzeni(u|a).+?$", regOptions);
            match2 = regex.Match(text);
            if (match2.Success)
            {
                newIndex = match2.Index;
            }

            return newIndex;
        }

        /// <summary>
        /// Zwraca referencję dziennika na podstawie podstawowej referencji i tekstu źródłowego.
        /// </summary>
        /// <param name="journalWithText">Referencja dziennika znaleziona w tekście wraz z tekstem.</param>
        /// <returns>Zwraca referencję dziennika.</returns>
        private LegalBasisJournalReference GetJournal(JournalWithText journalWithText)
        {
            // Missing number, position and year become the type's default (zero for numbers), and
            // a missing journal type becomes JournalType.None.
            var journal = new LegalBasisJournalReference
            {
                Number = journalWithText.Journal.Number.GetValueOrDefault(),
                Position = journalWithText.Journal.Position.GetValueOrDefault(),
                Type = journalWithText.Journal.Type ?? JournalType.None,
                Year = journalWithText.Journal.Year.GetValueOrDefault(),
            };

            return journal;
        }

        /// <summary>
        /// Przygotowuje tekst podstawy prawnej do analizy dodatkowej.
        /// </summary>
        /// <param name="text">Tekst podstawy prawnej.</param>
        /// <returns>Zwraca przygotowany tekst.</returns>
        private string PrepareLegalBasisText(string text)
        {
            // Keeps bracket contents so that the act's original text still holds citations and
            // notes.
            return CutLegalBasisActTitle(text, false);
        }

        /// <summary>
        /// Zwraca rodzaj aktu prawnego na podstawie grupy.
        /// </summary>
        /// <param name="match">Badane dopasowanie.</param>
        /// <returns>Zwraca rodzaj aktu prawnego.</returns>
        private LegalActType GetLegalActType(Match match)
        {
            // Fragments are checked in order and the first one found wins. Both "uchwal" and
            // "uchwał" spellings are accepted. Codes and "kodeks", "prawa" and "karty" all map to
            // ustawa. An empty TYPE, or a word containing none of the fragments, gives none.
            var typeGroup = GetGroup(match.Groups, "TYPE");
            if (typeGroup.Value.IsNotNullOrEmpty())
            {
                var value = typeGroup.Value.ToLower();
                if (value.Contains("ustaw"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("uchwal") || value.Contains("uchwał"))
                {
                    return LegalActType.uchwala;
                }

                if (value.Contains("rozporz"))
                {
                    return LegalActType.rozporzadzenie;
                }

                if (value.Contains("zarządz") || value.Contains("zarzadz"))
                {
                    return LegalActType.zarzadzenie;
                }

                if (value.Contains("kodeks"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("kpa"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("prawa"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("karty"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("ksh"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("kc"))
                {
                    return LegalActType.ustawa;
                }

                if (value.Contains("statut"))
                {
                    return LegalActType.statut;
                }

                if (value.Contains("regulamin"))
                {
                    return LegalActType.regulamin;
                }

                if (value.Contains("konstytuc"))
                {
                    return LegalActType.konstytucja;
                }

                if (value.Contains("konwencj"))
                {
                    return LegalActType.konwencja;
                }

                if (value.Contains("komunikat"))
                {
                    return LegalActType.komunikat;
                }
            }

            return LegalActType.none;
        }

        #endregion
    }
}

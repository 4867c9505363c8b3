/*
 * Finds each mention, in the text of a legal-act footnote, of an act that amended the act, or of a
 * Constitutional Tribunal judgment on it, and turns each mention into IAmendingAct objects with
 * the affected units. The regex text is built from many small pattern properties plus shared
 * RegulationPatterns and LegalActInfoPatterns pieces. GetAmendingActsWithUnits runs six composite
 * patterns over the footnote, orders the matches by position and reads act type, date, journal
 * address and valid-from date from named groups. GetAmendingActRegulations splits each match into
 * unit references, running the Check methods from letter up to article so that the lowest unit
 * present creates the entries and each higher unit fills them in. The footnote's first match, or
 * the first status fragment of a match, supplies units that a later, shorter mention leaves out.
 */
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;
using Solmeren.Common.Model;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Solmeren.Common.DocumentsRepository.Recognition.Footnotes
{
    /// <summary>
    /// Holds no state of its own: every pattern property below rebuilds its string on each read,
    /// and regOptions comes from BaseRecognitionService, so nothing in this class carries over
    /// between calls to GetAmendingActsWithUnits.
    /// </summary>
    class FootnotesRecognition : BaseRecognitionService, IDisposable
    {
        #region private properties

        /// <summary>
        /// Captures DATE_2 as either a run of 8 to 10 digits, dots and dashes, such as 01.03.2010,
        /// or a day, a month name and a four-digit year, such as 5 marca 2010. DATE_2 is what
        /// GetAmendingActsWithUnits reads as ValidFrom; where several pieces of one pattern use
        /// this group, .NET keeps one group whose Value is the last capture.
        /// </summary>
        private string date_pattern
        {
            get
            {
                return "(?<DATE_2>([0-9\\.\\-]{8,10})|([0-9]{1,2}\\s+(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)\\s*[0-9]{4}))";
            }
        }
        /// <summary>
        /// Requires the abbreviation r. after the date, so 5 marca 2010 r. matches while a bare 5
        /// marca 2010 does not.
        /// </summary>
        private string date_with_year_pattern
        {
            get
            {
                return date_pattern + "\\s*(r\\.)";
            }
        }
        /// <summary>
        /// FROM_DATE accepts an optional z and dniem before the date, or od with an optional dnia;
        /// since every word of the first form is optional, a plain date followed by r. also
        /// matches.
        /// </summary>
        private string from_date_pattern
        {
            get
            {
                return "(?<FROM_DATE>((z)?\\s*(dniem)?\\s*" + date_with_year_pattern + ")|(od\\s*(dnia)?" + date_with_year_pattern + "))";
            }
        }
        /// <summary>
        /// VALID_FROM_DATE starts with weszła, wchodzi, obowiązuje or obowiązują, skips any
        /// non-digit text and ends in a FROM_DATE, as in weszła w życie z dniem 1 stycznia 2010 r.;
        /// an optional lead-in such as która or zmiana wprowadzona followed by non-digit text may
        /// precede it.
        /// </summary>
        private string valid_from_date_pattern
        {
            get
            {
                return "((\\s*kt[óo]r[aye]\\s+)|(zmian[ya]\\s+wprowadzon[ea][^\\d]+))?(?<VALID_FROM_DATE>(weszła|wchodzi|obowi[aą]zuj[eą])[^\\d]+" + from_date_pattern + ")";
            }

        }
        /// <summary>
        /// JOURNAL_ADDRESS is one pair of parentheses holding zero or more references that start
        /// with MP, M.P., Dz. or DZ, each optionally led by ze zmianą z; inside, only ASCII
        /// letters, digits, dots, whitespace and commas are accepted. GetJournalInfo parses this
        /// text, and a match without it yields no amending act.
        /// </summary>
        private string journal_publication_address_pattern
        {
            get
            {
                return "(?<JOURNAL_ADDRESS>\\(\\s*(((,\\s*)?ze\\s+zmian[aą]\\s*z\\s*)?(MP|M.P.|Dz.|DZ)[a-zA-Z\\.\\s0-9\\,]+)*\\))";
            }
        }
        /// <summary>
        /// ADDITIONAL_TEXT marks a phrase next to a unit number, such as oznaczenie, zdanie
        /// wstępne, część wspólna or dotychczasowy ... oznaczony jako, always followed by
        /// whitespace. SetAdditionalInfo ties it to the adjacent unit, and
        /// GetAmendingActRegulations turns some of these phrases into a different amendment status.
        /// </summary>
        private string art_additional_text_pattern
        {
            get
            {
                return "(?<ADDITIONAL_TEXT>(oznaczenie|(zdanie\\s+(wst[eę]pne|ko[nń]cowe))|cz[eę][sś][cć]\\s+wsp[oó]lna|wprowadzenie\\s+do\\s+wyliczenia|dotychczasow[ya]\\s+.+\\s+oznaczon[yao]\\s+jako|.+zmieniony\\s+na)\\s+)";
            }
        }
        /// <summary>
        /// Wraps one regulation reference in the REGULATION group; regulation_status_pattern
        /// repeats it with +, so several references before one status each become a capture.
        /// </summary>
        private string regulation_pattern
        {
            get
            {
                return "(?<REGULATION>" + regulation_or_pattern + ")";
            }
        }

        /// <summary>
        /// An optional connector (i, a comma, oraz or , oraz) followed by one of the reference
        /// shapes. Alternatives are tried in the order written, so the combined forms come before
        /// the bare art./§ form and the lone ust. and pkt forms; moving a shorter form earlier
        /// changes how units are split between repetitions of the enclosing pattern. The ART, PAR,
        /// UST, PKT and LIT groups read later come from the RegulationPatterns pieces, since no
        /// pattern text in this class names them.
        /// </summary>
        private string regulation_or_pattern
        {
            get
            {
                return "((i|\\,|(\\,\\s*)?oraz)\\s*)?("+art_with_additional_text_pattern_and_par + "|"+
                                                       art_par_with_additional_text_pattern_and_ust + "|" + 
                                                       art_par_with_ust_and_additional_text_pattern + "|"+
                                                      art_par_with_additional_text_pattern + "|" + 
                                                      art_or_par_pkt_lit + "|"+
                                                      art_or_par_ust_pkt + "|" +
                                                      art_and_par_pkt + "|" + 
                                                      art_or_par_ust + "|"+
                                                      art_and_par + "|" +
                                                      art_or_par_regulation_pattern + "|" + 
                                                      RegulationPatterns.ustepZWartosciaITekst + "|" +
                                                      RegulationPatterns.punktZWartoscia + ")";
            }
        }

        /// <summary>
        /// Either an article or a paragraph (§) reference, grouped so that the combined shapes
        /// below can follow either one with the same lower units.
        /// </summary>
        private string art_or_par_regulation_pattern
        {
            get
            {
                return "(" + RegulationPatterns.art_ZWartoscia + "|" + RegulationPatterns.par_ZWartoscia + ")";
            }
        }

        /// <summary>
        /// One or more article or § references followed by an ADDITIONAL_TEXT phrase, so the phrase
        /// comes after the unit it qualifies.
        /// </summary>
        private string art_par_with_additional_text_pattern
        {
            get
            {
                return "(" + art_or_par_regulation_pattern + "+\\s* " + art_additional_text_pattern + ")";
            }
        }

        /// <summary>
        /// Extends the previous shape with one or more ust. references, each optionally joined by
        /// i, a comma or oraz.
        /// </summary>
        private string art_par_with_additional_text_pattern_and_ust
        {
            get
            {
                return (art_par_with_additional_text_pattern
                    + "\\s*(((i|\\,|(\\,\\s*)?oraz)\\s*)?("+ RegulationPatterns.ustepZWartosciaITekst + "\\s*))+");
            }
        }

        /// <summary>
        /// Article references, then an ADDITIONAL_TEXT phrase, then one or more § references, so
        /// the phrase sits between the article and its paragraphs.
        /// </summary>
        private string art_with_additional_text_pattern_and_par
        {
            get
            {
                return ("(" + RegulationPatterns.art_ZWartoscia + "+\\s* " + art_additional_text_pattern
                        + ")\\s*(((i|\\,|(\\,\\s*)?oraz)\\s*)?("+RegulationPatterns.par_ZWartoscia + "\\s*))+");
            }
        }

        /// <summary>
        /// Article references followed by one or more § references; a list of paragraphs joined by
        /// i, commas or oraz gives one PAR capture for each repetition.
        /// </summary>
        private string art_and_par
        {
            get
            {
                return "(" + RegulationPatterns.art_ZWartoscia + "+\\s*)"
                    + "\\s*(((i|\\,|(\\,\\s*)?oraz)\\s*)?(" + RegulationPatterns.par_ZWartoscia + "\\s*))+";
            }
        }

        /// <summary>
        /// The article-and-paragraph shape followed by exactly one pkt reference.
        /// </summary>
        private string art_and_par_pkt
        {
            get
            {
                return art_and_par + "(((i|\\,|(\\,\\s*)?oraz)\\s*)?("+ RegulationPatterns.punktZWartoscia + "\\s*))";
            }
        }

        /// <summary>
        /// An article or § reference, exactly one ust. reference and then an ADDITIONAL_TEXT phrase
        /// that follows the unit rather than preceding it.
        /// </summary>
        private string art_par_with_ust_and_additional_text_pattern
        {
            get
            {
                return art_or_par_regulation_pattern + "\\s*(" + RegulationPatterns.ustepZWartosciaITekst + "\\s*)"+art_additional_text_pattern;
            }
        }

        /// <summary>
        /// An article or § reference followed by one or more ust. references; each ust. may be
        /// preceded by a connector, and only after a connector may an optional ADDITIONAL_TEXT
        /// phrase appear.
        /// </summary>
        private string art_or_par_ust
        {
            get
            {
                return art_or_par_regulation_pattern + "\\s*(((i|\\,|(\\,\\s*)?oraz)\\s*("+ art_additional_text_pattern + "?))?("+RegulationPatterns.ustepZWartosciaITekst + "\\s*))+";
            }
        }

        /// <summary>
        /// An article or § reference followed by one or more pkt references.
        /// </summary>
        private string art_or_par_pkt
        {
            get
            {
                return art_or_par_regulation_pattern + "\\s*(((i|\\,|(\\,\\s*)?oraz)\\s*)?("+RegulationPatterns.punktZWartoscia + "\\s*))+";
            }
        }

        /// <summary>
        /// Extends art_or_par_pkt with exactly one lit. reference, giving an art./§, pkt, lit.
        /// chain.
        /// </summary>
        private string art_or_par_pkt_lit
        {
            get
            {
                return art_or_par_pkt + "(((i|\\,|(\\,\\s*)?oraz)\\s*)?("+ RegulationPatterns.literaZWartoscia+ "\\s*))";
            }
        }

        /// <summary>
        /// An article or § reference, one ust. reference and one pkt reference, in that order.
        /// </summary>
        private string art_or_par_ust_pkt
        {
            get
            {
                return art_or_par_regulation_pattern + "\\s*(" + RegulationPatterns.ustepZWartosciaITekst 
                       + "\\s*)(" + RegulationPatterns.punktZWartoscia + "\\s*)";
            }
        }

        /// <summary>
        /// A single REGULATION group in which every level is optional: any number of art./§
        /// references, then lists of § and ust., one optional pkt and one optional lit. that may be
        /// followed by a closing parenthesis. An optional ADDITIONAL_TEXT phrase is allowed between
        /// levels.
        /// </summary>
        private string regulation_pattern1
        {
            get
            {
                return "(?<REGULATION>(" + RegulationPatterns.art_ZWartoscia + "|" + RegulationPatterns.par_ZWartoscia + ")*\\s*" +
                    art_additional_text_pattern + "?(((i|\\,|(\\,\\s*)?oraz)\\s*"+ art_additional_text_pattern + "?)?"
                        + "(" + RegulationPatterns.par_ZWartoscia + "\\s*))*" + art_additional_text_pattern
                        + "?(((i|\\,|(\\,\\s*)?oraz)\\s*" + art_additional_text_pattern + "?)?(" + RegulationPatterns.ustepZWartoscia + "\\s*))*"
                        + art_additional_text_pattern + "?(" + RegulationPatterns.punktZWartoscia + "\\s*)?"
                        + art_additional_text_pattern + "?(" + RegulationPatterns.literaZWartoscia + "\\)?\\s*)?" + art_additional_text_pattern + "?)";
            }
        }
        /// <summary>
        /// Like regulation_pattern, but a semicolon may stand in place of the reference; a fragment
        /// captured that way holds only a status and is resolved through
        /// regulation_status_2_pattern in GetAmendingActRegulations.
        /// </summary>
        private string change_regulation_pattern
        {
            get
            {
                return "(?<REGULATION>(;|" + regulation_or_pattern + ")\\s*)";
            }
        }

        /// <summary>
        /// Captures STATUS as the word or phrase saying what happened to the units (dodany, utracił
        /// moc, w brzmieniu, zmieniony, skreślony, uchylony, sprostowany, otrzymał oznaczenie),
        /// optionally preceded by został. GetLegalActUnitStatus maps the captured text by
        /// substring; the otrzymał oznaczenie branch ends in a greedy .+.
        /// </summary>
        private string amendment_status_pattern
        {
            get
            {
                return "(zosta[lł]\\s*)?(?<STATUS>dodan(y|a|e)(\\sprzez)?|(utraci([łl][ay]?)?\\s+moc(\\s+zgodnie\\s+z)?)|w\\s+brzmieniu|zmienion[aye](\\sprzez)?|skre[śs]lon[ayeo](\\sprzez)?|uchylon[yae](\\sprzez)?|sprostowan[yae](\\sprzez)?|(otrzyma[lł]\\s+oznaczenie.+))";
            }
        }

        /// <summary>
        /// Same as amendment_status_pattern, except that the loss-of-force form uses the stem traci
        /// instead of utraci, and otrzymała oznaczenie is accepted too.
        /// </summary>
        private string amendment_status_pattern_2
        {
            get
            {
                return "(zosta[lł]\\s*)?(?<STATUS>dodan(y|a|e)(\\sprzez)?|traci([łl][ay]?)?\\s+moc(\\s+zgodnie\\s+z)?|w\\s+brzmieniu|zmienion[aye](\\sprzez)?|skre[śs]lon[ayeo](\\sprzez)?|uchylon[yae](\\sprzez)?|sprostowan[yae](\\sprzez)?|(otrzyma[lł][a]?\\s+oznaczenie.+))";
            }
        }

        /// <summary>
        /// ACT_TYPE is a case form of ustawa, uchwała, rozporządzenie, zarządzenie or
        /// obwieszczenie, such as ustawą or rozporządzeniem; GetActTypeByString has no branch for
        /// obwieszczenie, so that form gives LegalActType.Undefined.
        /// </summary>
        private string amending_act_type_pattern
        {
            get
            {
                return "((?<ACT_TYPE>(\\s*ustaw(ie|y|ą|ę)?|uchwa[lł][eyąę]|rozporz[aą]dzeni(u|a|em|e)|zarz[aą]dzeni(u|a|em|e)|obwieszczeni(u|a|em|e)))\\s*)";
            }
        }

        /// <summary>
        /// One or more REGULATION references followed by a status, all inside REGULATION_STATUS;
        /// GetAmendingActRegulations tries this pattern first on each fragment.
        /// </summary>
        private string regulation_status_pattern
        {
            get
            {
                return "(?<REGULATION_STATUS>" + regulation_pattern + "+" + amendment_status_pattern + ")";
            }
        }

        /// <summary>
        /// The reference is optional here and the status comes from amendment_status_pattern_2, so
        /// a fragment made of a status alone still matches; this is the fallback when
        /// regulation_status_pattern fails.
        /// </summary>
        private string regulation_status_2_pattern
        {
            get
            {
                return "(?<REGULATION_STATUS>" + regulation_pattern + "?" + amendment_status_pattern_2  + ")";
            }
        }

        /// <summary>
        /// The first REGULATION_STATUS may start with a semicolon instead of a reference. Each
        /// further comma-separated reference with a status is captured in the same
        /// REGULATION_STATUS group, so art. 5 zmieniony, art. 6 uchylony gives two captures that
        /// GetAmendingActRegulations walks in order.
        /// </summary>
        private string change_regulation_status_pattern
        {
            get
            {
                return "((?<REGULATION_STATUS>" + change_regulation_pattern + amendment_status_pattern + ")(,\\s*" + regulation_status_pattern + ")*)";
            }
        }

        /// <summary>
        /// A full amendment mention with statuses: the status list, whitespace, the amending act
        /// type, the act date from LegalActInfoPatterns.dataAktu, then an optional journal address,
        /// separator and valid-from clause. GetAmendingActsWithUnits drops the match unless a
        /// journal address was captured.
        /// </summary>
        private string change_pattern_with_status
        {
            get
            {
                return change_regulation_status_pattern + "\\s+" +
                             amending_act_type_pattern + LegalActInfoPatterns.dataAktu + "(\\s+)?" + "(" + 
                             journal_publication_address_pattern + ")?((,|.)?\\s+)?(" + valid_from_date_pattern + ")?";
            }
        }

        /// <summary>
        /// The same tail, but with one reference, an optional status and no REGULATION_STATUS
        /// group, so these matches take the REGULATION branch of GetAmendingActRegulations; empty
        /// status text there maps to LegalActUnitStatus.None.
        /// </summary>
        private string change_pattern_without_status
        {
            get
            {
                return change_regulation_pattern + amendment_status_pattern + "?\\s+" +
                             amending_act_type_pattern + LegalActInfoPatterns.dataAktu + "(\\s+)?" + "(" +
                             journal_publication_address_pattern + ")?((,|.)?\\s+)?(" + valid_from_date_pattern + ")?";
            }
        }

        /// <summary>
        /// A follow-up mention starting with następnie or po czym, optionally after a; the
        /// reference before the status is optional, so a następnie uchylony ustawą ... gives a
        /// status-only fragment whose units come from the first fragment or from the footnote's
        /// first match.
        /// </summary>
        private string change_regulation_pattern_with_status_next_change
        {
            get
            {
                return "(a\\s)?(następnie|po\\sczym)\\s((?<REGULATION_STATUS>(" + change_regulation_pattern + ")?" + 
                    amendment_status_pattern + ")(,\\s*" + regulation_status_pattern + ")*)\\s+" +
                             amending_act_type_pattern + LegalActInfoPatterns.dataAktu + "(\\s+)?" + "(" +
                             journal_publication_address_pattern + ")?((,|.)?\\s+)?(" + valid_from_date_pattern + ")?";
            }
        }

        /// <summary>
        /// Recognises the lead-in of a Constitutional Tribunal judgment: zgodnie z or na mocy, then
        /// wyrokiem or wyroku (captured as ACT_TYPE), then trybunału konstytucyjnego, written in
        /// full or abbreviated.
        /// </summary>
        public string judgment_introduction_pattern
        {
            get
            {
                return "(zgodnie\\s+z|na\\s+mocy)\\s+(?<ACT_TYPE>wyrok(iem|u))\\s+(tryb.|trybuna[lł]u)\\s+(konst.|konstytucyjnego)";
            }
        }

        /// <summary>
        /// Judgment lead-in, act date, a required journal address and one reference, then either a
        /// status or a judgment phrase. It ends with either a from-date or any text followed by a
        /// judgment_status and a from-date. STATUS occurs in both amendment_status_pattern and
        /// judgment_status; .NET keeps one group whose Value is the last capture, so when the
        /// second ending matches, the judgment_status wording decides the unit status.
        /// </summary>
        public string judgment_pattern
        {
            get
            {
                return judgment_introduction_pattern + "\\s+" + LegalActInfoPatterns.dataAktu + "\\s" + 
                    journal_publication_address_pattern + "\\s+" + regulation_pattern + "\\s*(("+amendment_status_pattern+")|"+judgment_additional_texts_pattern+")\\s*((" 
                               + from_date_pattern + ")|(.+" + judgment_status + "\\s*" + from_date_pattern + "))";
            }
        }

        /// <summary>
        /// STATUS phrases announcing loss of force in a judgment, such as utrata mocy w tym
        /// zakresie nastąpi or przepis w tym zakresie traci moc; each contains utrata or traci,
        /// which GetLegalActUnitStatus maps to TracacaMoc.
        /// </summary>
        public string judgment_status
        {
            get
            {
                return "(?<STATUS>(utrata\\s+mocy(,)?\\s+(w\\s+(tym\\s+zakresie(,)?|tej\\s+cz[eę][sś]ci(,)?)\\s+)?nast[aą]pi)|(przepis\\s+w\\s+tym\\s+zakresie\\s+traci\\s+moc)|(traci\\s+moc\\s+w\\s+tym\\s+zakresie))";
            }
        }

        /// <summary>
        /// Phrases that may fill the status slot of a judgment, such as został uznany, w zakresie
        /// or jest niezgodny; they add no STATUS capture, so the status then comes only from a
        /// judgment_status in the ending.
        /// </summary>
        public string judgment_additional_texts_pattern
        {
            get
            {
                return "(zosta[lł]\\s+uznany)|((,\\s*)?w\\s+zakresie)|(jest\\s+niezgodny)|((,\\s*)?w\\s+cz[eę][sś]ci)|(przez\\s+to)";
            }
        }

        /// <summary>
        /// judgment_pattern with amendment_status_pattern_2 in the status slot, so the traci forms
        /// are accepted there as well.
        /// </summary>
        public string judgment_2_pattern
        {
            get
            {
                return judgment_introduction_pattern + "\\s+" + LegalActInfoPatterns.dataAktu + "\\s" +
                    journal_publication_address_pattern + "\\s+" + regulation_pattern + "\\s*((" + amendment_status_pattern_2 + ")|" + judgment_additional_texts_pattern + ")\\s*((" 
                               + from_date_pattern + ")|(.+" + judgment_status + "\\s*" + from_date_pattern + "))";
            }
        }

        /// <summary>
        /// A from-date, a comma, an optional reference with a status, then w zakresie uregulowanym
        /// w, the act type, the act date and an optional journal address.
        /// </summary>
        public string no_binding_force_patern
        {
            get
            {
                //Przepis, co do którego Trybunał Konstytucyjny wydał wyrok stwierdzający jego zgodność z Konstytucją RP z dniem 30 czerwca 2006 r., podlegał stosowaniu do dnia 31 grudnia 2006 r. w zakresie uregulowanym w ustawie z dnia 17 grudnia 1998 r. (Dz.U. z 2006 r. Nr 1, poz. 7)
                return from_date_pattern + "\\,\\s+" + regulation_status_2_pattern + "\\s+w\\s+zakresie\\s+uregulowanym\\s+w\\s+" +
                             amending_act_type_pattern + LegalActInfoPatterns.dataAktu + "(\\s+)?" + "(" +
                             journal_publication_address_pattern + ")?";
            }
        }

        #endregion

        /// <summary>
        /// Nothing to set up: patterns are built when read, and regOptions is provided by the base
        /// class.
        /// </summary>
        public FootnotesRecognition()
        {
        }

        /// <summary>
        /// Metoda pobiera wszytkie wzmianki o zmianach danego aktu z przypisu
        /// </summary>
        public List<IAmendingAct> GetAmendingActsWithUnits(string text)
        {
            // Any exception raised while matching or building the result is rethrown as a new
            // Exception whose message is the method name, with the original as InnerException.
            try
            {
                List<IAmendingAct> amendingActs = new List<IAmendingAct>();
                // Matches of all six patterns, merged and sorted by position; overlapping patterns
                // can match the same text more than once, and AddAmendingActIfNotExist drops
                // repeats that share journal data and valid-from date.
                List<Match> matches = GetAllMatches(text);

                if (matches.Any())
                {
                    // The earliest mention in the footnote; GetAmendingActRegulations borrows
                    // units from it when a later mention names fewer units, for example one made
                    // of a status alone.
                    Match firstMatch = matches.First();
                    foreach (Match match in matches)
                    {
                        IAmendingAct actWithUnits = new AmendingAct();
                        // ACT_TYPE text is classified by substring; judgment matches capture
                        // wyrokiem or wyroku and come out as LegalActType.Wyrok.
                        actWithUnits.Type = GetActTypeByString(GetGroupValue(match.Groups, "ACT_TYPE"));
                        // The act date is read before the journal because GetJournalInfo falls
                        // back to its year when the address gives none.
                        DateTime actDate = GetDateByString(GetGroupValue(match.Groups, "DATE")).Value;
                        actWithUnits.Journal = GetJournalInfo(GetGroupValue(match.Groups, "JOURNAL_ADDRESS"), actDate);
                        // Without a captured journal address GetJournalInfo returns null, and the
                        // whole mention is skipped without reading its regulations.
                        if (actWithUnits.Journal.IsNotNull())
                        {
                            // ValidFrom stays null when no DATE_2 was captured, and becomes
                            // DateTime.MinValue when the captured text parses by neither date
                            // routine.
                            actWithUnits.ValidFrom = GetDateByString(GetGroupValue(match.Groups, "DATE_2"));
                            actWithUnits.Regulations = GetAmendingActRegulations(match, firstMatch, text);
                            actWithUnits.FullMatchValue = match.Value;
                            // Kept only if no earlier act has the same journal number, position,
                            // year and valid-from date; since matches are ordered by position, the
                            // earliest one wins.
                            AddAmendingActIfNotExist(amendingActs, actWithUnits);
                        }
                    }
                }

                return amendingActs;
            }
            catch (Exception ex)
            {
                throw new Exception("GetAmendingActsWithUnits", ex);
            }
        }

        /// <summary>
        /// Linear search over the acts gathered so far. Every act in the list has a non-null
        /// Journal because GetAmendingActsWithUnits adds only those, and the field comparisons rely
        /// on that. Journal type and IsTj are not compared, so two mentions that differ only in
        /// those count as one.
        /// </summary>
        private void AddAmendingActIfNotExist(List<IAmendingAct> amendingActs, IAmendingAct amendingAct)
        {
            IAmendingAct existingAct = amendingActs.Where(x => x.Journal.Number == amendingAct.Journal.Number
                        && x.Journal.Position == amendingAct.Journal.Position
                        && x.Journal.Year == amendingAct.Journal.Year
                        && x.ValidFrom == amendingAct.ValidFrom).FirstOrDefault();
            if (existingAct.IsNull())
            {
                amendingActs.Add(amendingAct);
            }
        }

        /// <summary>
        /// Each pattern runs on its own, so one stretch of text can yield matches from several
        /// patterns. OrderBy is a stable sort, so matches starting at the same index keep the order
        /// of the calls here, with change_pattern_with_status first; that order decides which
        /// duplicate AddAmendingActIfNotExist keeps.
        /// </summary>
        private List<Match> GetAllMatches(string text)
        {
            List<Match> matches = new List<Match>();
            matches.AddRange(GetAllMatches(text, change_pattern_with_status));
            matches.AddRange(GetAllMatches(text, change_pattern_without_status));
            matches.AddRange(GetAllMatches(text, change_regulation_pattern_with_status_next_change));
            matches.AddRange(GetAllMatches(text, no_binding_force_patern));
            matches.AddRange(GetAllMatches(text, judgment_pattern));
            matches.AddRange(GetAllMatches(text, judgment_2_pattern));
            matches = matches.OrderBy(x => x.Index).ToList();
            return matches;
        }

        /// <summary>
        /// Collects successive non-overlapping matches of one pattern with the shared regOptions,
        /// following NextMatch until a match fails.
        /// </summary>
        private List<Match> GetAllMatches(string text, string pattern)
        {
            List<Match> matches = new List<Match>();
            Match match = Regex.Match(text, pattern, regOptions);
            while (match.Success)
            {
                matches.Add(match);
                match = match.NextMatch();
            }

            return matches;
        }

        /// <summary>
        /// Nothing to release; the class owns no resources.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Starting from the given match, walks forward through later matches of the same pattern
        /// and returns the first one with a non-empty ART group; if none has one, the starting
        /// match is returned.
        /// </summary>
        private Match GetCorrectMatchWithArticlePart(Match regulationMatch)
        {
            Match animatedMatch = regulationMatch;
            Match retVal = regulationMatch;

            while (animatedMatch.Success)
            {
                if (GetGroup(animatedMatch.Groups, "ART").Length > 0)
                {
                    retVal = animatedMatch;
                    break;
                }

                animatedMatch = animatedMatch.NextMatch();
            }

            return retVal;
        }

        /// <summary>
        /// Non-empty text is parsed first with GetDate_DayOnFirstOrLastPosition and, if that yields
        /// DateTime.MinValue, with DateTime.Parse under the current culture; if both fail, the
        /// result is DateTime.MinValue rather than null. Empty text returns defaultDate when one is
        /// given, otherwise null.
        /// </summary>
        private DateTime? GetDateByString(string dateString, DateTime? defaultDate = null)
        {
            if (dateString.IsNotNullOrEmpty())
            {
                DateTime date = dateString.GetDate_DayOnFirstOrLastPosition();
                if (date == DateTime.MinValue)
                {
                    try { date = DateTime.Parse(dateString); }
                    catch (Exception) { date = DateTime.MinValue; }
                }
                return date;
            }
            else if (defaultDate.HasValue)
            {
                return defaultDate.Value;
            }
            else return null;
        }

        /// <summary>
        /// Builds the journal reference from JOURNAL_ADDRESS text, or returns null for empty text.
        /// The type defaults to Dziennik Ustaw and switches to Monitor Polski when M.P or MP
        /// appears anywhere. Year, number, position and IsTj come from Utils.GetJournalInformation
        /// once the parentheses are removed.
        /// </summary>
        private LegalBasis.LegalBasisJournalReference GetJournalInfo(string journalString, DateTime actDate)
        {
            if (journalString.IsNotNullOrEmpty())
            {
                int year = 0;
                int? number = null;
                int position = 0;
                bool isTj = false;
                JournalType type = JournalType.Dziennik_Ustaw;
                if (journalString.Contains("M.P") || journalString.Contains("MP"))
                {
                    type = JournalType.Monitor_Polski;
                }
                // "Dz. U. Nr 1, poz. 7"
                journalString = journalString.Replace("(", "").Replace(")", "");
                Utils.GetJournalInformation(journalString, ref year, ref number, ref position, ref isTj);

                // When the address gives only a number and a position, the year of the act date is
                // used; a missing number is stored as 0.
                if (year == 0)
                {
                    year = actDate.Year;
                }

                LegalBasis.LegalBasisJournalReference journalRef = new LegalBasis.LegalBasisJournalReference
                {
                    DocumentDate = actDate,
                    IsTj = isTj,
                    Number = number.HasValue ? number.Value : 0,
                    Position = position,
                    Type = type,
                    Year = year
                };

                return journalRef;
            }

            return null;
        }

        /// <summary>
        /// Each REGULATION_STATUS capture is one fragment with its own status. It is re-matched on
        /// its own text with regulation_status_pattern, or with regulation_status_2_pattern if that
        /// fails, so the unit groups hold only that fragment's units. When a match has more than
        /// one fragment, the first fragment replaces firstMatch as the source of missing units for
        /// the later ones; with a single fragment, the footnote's first match remains the source.
        /// </summary>
        private List<IRegulationAmendment> GetAmendingActRegulations(Match regulationMatch, Match firstMatch, string footnoteText)
        {
            List<IRegulationAmendment> amendingActRegulations = new List<IRegulationAmendment>();
            Group changedRegGroup = GetGroup(regulationMatch.Groups, "REGULATION_STATUS");
            Match firstRegulationMatch = null;
            foreach (Capture c in changedRegGroup.Captures)
            {
                // Starts true so that the lowest unit present creates the entries; each Check
                // method returns false once it has added some, and the higher units then write
                // into those entries instead.
                bool addRegulations = true;
                // Each fragment fills its higher units only into the entries it made itself.
                List<IRegulationAmendment> fragmentRegulations = new List<IRegulationAmendment>();
                LegalActUnitStatus regStatus = LegalActUnitStatus.None;
                // Re-matching isolates this capture: the unit groups of regulationMatch hold
                // captures from every fragment, while this match holds only the current
                // fragment's.
                Match match = Regex.Match(c.Value, regulation_status_pattern, regOptions);
                if (!match.Success)
                {
                    match = Regex.Match(c.Value, regulation_status_2_pattern, regOptions);
                }
                if (match.Success)
                {
                    regStatus = GetLegalActUnitStatus(GetGroupValue(match.Groups, "STATUS"));
                    // Example: art. 5 zmieniony, ust. 2 uchylony gives two captures, and the first
                    // re-match becomes firstMatch. The second fragment has ust. but no art., so
                    // its ust. creates the entry and CheckArticle then fills in art. 5 from
                    // firstMatch.
                    if (firstRegulationMatch.IsNull() && changedRegGroup.Captures.Count > 1)
                    {
                        firstRegulationMatch = match;
                        firstMatch = match;
                    }

                    // Order matters: letters, then points, subparagraphs, paragraphs and the
                    // article, so the smallest unit present makes one entry per value and each
                    // larger unit is written into those entries.
                    addRegulations = CheckLetters(match, firstMatch, fragmentRegulations, addRegulations, regStatus, footnoteText);
                    addRegulations = CheckPoints(match, firstMatch, fragmentRegulations, addRegulations, regStatus, footnoteText);
                    addRegulations = CheckSubparagraphs(match, firstMatch, fragmentRegulations, addRegulations, regStatus, footnoteText);
                    addRegulations = CheckParagraph(match, firstMatch, fragmentRegulations, addRegulations, regStatus, footnoteText);
                    CheckArticle(match, firstMatch, fragmentRegulations, addRegulations, regStatus, footnoteText);
                    amendingActRegulations.AddRange(fragmentRegulations);
                }
            }
            // Reached by matches whose pattern has no REGULATION_STATUS captures, such as
            // change_pattern_without_status and the judgment patterns; the whole match is used,
            // its STATUS text is lowercased, and entries go straight into the result list.
            if (changedRegGroup.Captures.Count == 0 && GetGroup(regulationMatch.Groups, "REGULATION").Length > 0)
            {
                bool addRegulations = true;
                LegalActUnitStatus regStatus = LegalActUnitStatus.None;
                regStatus = GetLegalActUnitStatus(GetGroupValue(regulationMatch.Groups,"STATUS").ToLower());
                    addRegulations = CheckLetters(regulationMatch, firstMatch, amendingActRegulations, addRegulations, regStatus, footnoteText);
                    addRegulations = CheckPoints(regulationMatch, firstMatch, amendingActRegulations, addRegulations, regStatus, footnoteText);
                    addRegulations = CheckSubparagraphs(regulationMatch, firstMatch, amendingActRegulations, addRegulations, regStatus, footnoteText);
                    addRegulations = CheckParagraph(regulationMatch, firstMatch, amendingActRegulations, addRegulations, regStatus, footnoteText);
                    CheckArticle(regulationMatch, firstMatch, amendingActRegulations, addRegulations, regStatus, footnoteText);
            }
            // A final pass over all entries: the ADDITIONAL_TEXT phrase tied to an entry can
            // override its status, and RegulationText is built only now, after every unit level
            // has been filled.
            foreach (IRegulationAmendment amendingActRegulation in amendingActRegulations)
            {
                // jesli oznaczenia nie ma lecz sa jej elementy zmienia sie status na oznaczono
                if (amendingActRegulation.Regulation.AdditionalInfo == "oznaczenie"
                    && amendingActRegulation.AmendmentStatus != LegalActUnitStatus.Skreslony)
                {
                    // An entry already marked Skreslony keeps that status; any other status
                    // becomes Oznaczono.
                    amendingActRegulation.AmendmentStatus = LegalActUnitStatus.Oznaczono;
                }
                else if (amendingActRegulation.Regulation.AdditionalInfo == "zdanie wstępne" ||
                            amendingActRegulation.Regulation.AdditionalInfo == "zdanie wstepne" ||
                            amendingActRegulation.Regulation.AdditionalInfo == "wprowadzenie do wyliczenia")
                {
                    // Both spellings of wstępne are listed because the pattern accepts e and ę;
                    // the comparison is exact against the trimmed phrase.
                    amendingActRegulation.AmendmentStatus = LegalActUnitStatus.CzesciaLiteraOznaczona;
                }
                else if (amendingActRegulation.Regulation.AdditionalInfo != null &&
                    (amendingActRegulation.Regulation.AdditionalInfo.Contains("oznaczony jako") 
                    || amendingActRegulation.Regulation.AdditionalInfo.Contains("oznaczono jako")
                    || amendingActRegulation.Regulation.AdditionalInfo.Contains("oznaczona jako")))
                {
                    // SetAdditionalInfo has already shortened oznaczony/oznaczona jako phrases;
                    // oznaczono jako is tested here too, and a null phrase is stopped by the guard
                    // above.
                    amendingActRegulation.AmendmentStatus = LegalActUnitStatus.ZmienionoOznaczenie;
                }

                amendingActRegulation.Regulation.RegulationText = GetRegulationText(amendingActRegulation.Regulation);
            }
            return amendingActRegulations;
        }

        /// <summary>
        /// Builds a readable reference from the Value fields, skipping empty levels and appending a
        /// prim part directly after its value. Example: Article_Value 5, Paragraph_Value 2 and
        /// Letter_Value a give art. 5, then art. 5 § 2, then art. 5 § 2 lit. a, with the trailing
        /// space trimmed; an entry with no values gives an empty string.
        /// </summary>
        private string GetRegulationText(ILegalActRegulation regulation)
        {
            string text = string.Empty;
            if (regulation.Article_Value.IsNotNullOrEmpty())
            {
                text = string.Format("art. {0}", regulation.Article_Value);
                if (regulation.Article_ValuePrim.IsNotNullOrEmpty())
                {
                    text = string.Format("{0}{1}", text, regulation.Article_ValuePrim);
                }
                text = string.Format("{0} ", text);
            }

            if (regulation.Paragraph_Value.IsNotNullOrEmpty())
            {
                text = string.Format("{0}§ {1}", text, regulation.Paragraph_Value);
                if (regulation.Paragraph_ValuePrim.IsNotNullOrEmpty())
                {
                    text = string.Format("{0}{1}", text, regulation.Paragraph_ValuePrim);
                }
                text = string.Format("{0} ", text);
            }

            if (regulation.SubParagraph_Value.IsNotNullOrEmpty())
            {
                text = string.Format("{0}ust. {1}", text, regulation.SubParagraph_Value);
                if (regulation.SubParagraph_ValuePrim.IsNotNullOrEmpty())
                {
                    text = string.Format("{0}{1}", text, regulation.SubParagraph_ValuePrim);
                }
                text = string.Format("{0} ", text);
            }

            if (regulation.Point_Value.IsNotNullOrEmpty())
            {
                text = string.Format("{0}pkt {1}", text, regulation.Point_Value);
                if (regulation.Point_ValuePrim.IsNotNullOrEmpty())
                {
                    text = string.Format("{0}{1}", text, regulation.Point_ValuePrim);
                }
                text = string.Format("{0} ", text);
            }

            if (regulation.Letter_Value.IsNotNullOrEmpty())
            {
                text = string.Format("{0}lit. {1} ", text, regulation.Letter_Value);
            }

            return text.Trim();
        }

        /// <summary>
        /// Decides, for a unit whose group is empty in the current match, whether to read that unit
        /// from firstMatch instead; a non-empty group always returns false. When entries already
        /// exist (addRegulations false), it returns true so the higher units come from the earlier
        /// mention. Otherwise it returns true for LIT only when the match has no unit at all, for
        /// PKT when there is no art., § or ust., or a letter exists, for UST when there is no art.
        /// or §, or a point or letter exists, for PAR when there is no art. or a lower unit exists,
        /// and for ART when any lower unit exists.
        /// </summary>
        private bool CheckGetFirstMatchForUnits(Match regulationMatch, Group currentGroup, string currentGroupName, bool addRegulations)
        {
            // jesli jest to lit i nie ma art lub par lub ust
            if (currentGroup.Captures.Count == 0)
            {
                if (!addRegulations)
                {
                    return true;
                }
                // For a fragment that is only a status, every group is empty, so the letters are
                // taken from firstMatch; if it has any, they create the entries, and every higher
                // unit then also follows from firstMatch.
                if (currentGroupName == "LIT" && GetGroup(regulationMatch.Groups, "ART").Captures.Count == 0
                           && GetGroup(regulationMatch.Groups, "PAR").Captures.Count == 0
                           && GetGroup(regulationMatch.Groups, "UST").Captures.Count == 0
                           && GetGroup(regulationMatch.Groups, "PKT").Captures.Count == 0)
                {
                    return true;
                }
                if (currentGroupName == "PKT" && (!(GetGroup(regulationMatch.Groups, "ART").Captures.Count != 0
                           || GetGroup(regulationMatch.Groups, "PAR").Captures.Count != 0
                           || GetGroup(regulationMatch.Groups, "UST").Captures.Count != 0)
                           || GetGroup(regulationMatch.Groups, "LIT").Captures.Count > 0))
                {
                    return true;
                }
                if (currentGroupName == "UST" && (!(GetGroup(regulationMatch.Groups, "ART").Captures.Count != 0
                           || GetGroup(regulationMatch.Groups, "PAR").Captures.Count != 0)
                           || (GetGroup(regulationMatch.Groups, "LIT").Captures.Count > 0
                           || GetGroup(regulationMatch.Groups, "PKT").Captures.Count > 0)))
                {
                    return true;
                }
                if (currentGroupName == "PAR" && (GetGroup(regulationMatch.Groups, "ART").Captures.Count == 0
                           || ((GetGroup(regulationMatch.Groups, "LIT").Captures.Count > 0
                           || GetGroup(regulationMatch.Groups, "PKT").Captures.Count > 0)
                           || GetGroup(regulationMatch.Groups, "UST").Captures.Count > 0)))
                {
                    return true;
                }
                if (currentGroupName == "ART" && ((GetGroup(regulationMatch.Groups, "LIT").Captures.Count > 0
                           || GetGroup(regulationMatch.Groups, "PKT").Captures.Count > 0
                           || GetGroup(regulationMatch.Groups, "UST").Captures.Count > 0)
                           || GetGroup(regulationMatch.Groups, "PAR").Captures.Count > 0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same steps as the other Check methods: remember the entry count, pick the group (from
        /// firstMatch when CheckGetFirstMatchForUnits says so), then for each capture either create
        /// entries or fill the existing ones. addRegulations becomes false only if this call added
        /// entries.
        /// </summary>
        private bool CheckParagraph(Match match, Match firstMatch, List<IRegulationAmendment> regulations, bool addRegulations, LegalActUnitStatus status, string footnoteText)
        {
            int countBefore = regulations.Count;
            Group paragraphGroup = GetGroup(match.Groups, "PAR");

            if (CheckGetFirstMatchForUnits(match, paragraphGroup, "PAR", addRegulations))
            {
                paragraphGroup = GetGroup(firstMatch.Groups, "PAR");
            }
            // Every capture in one call takes the same branch, because addRegulations changes only
            // after the loop; two § references with no lower units give two entries.
            foreach (Capture parCapture in paragraphGroup.Captures)
            {
                string paragraphValue = parCapture.Value;
                Group additionalInfoGrp = GetGroup(match.Groups, "ADDITIONAL_TEXT");
                // In the fill branch only the first value of the capture is parsed, and it is
                // written into every entry made for this fragment.
                if (regulations.Any() && !addRegulations)
                {
                    SipleUnitValueModel singleParModel = new SipleUnitValueModel();
                    SplitStringUnitNumberAndGetNextMatch(paragraphValue, null, out singleParModel);
                    foreach (IRegulationAmendment regAmend in regulations)
                    {
                        SetParagraphValuesForRegulation(singleParModel, regAmend.Regulation);
                    }
                }
                else
                {
                    // Splits a capture holding several values: each pass creates an entry for the
                    // next value, and the loop stops once the returned next match fails or is
                    // empty. The first pass always runs, so one entry is added even when no value
                    // is found in the text.
                    Match dashParagraphMatch = null;
                    while (dashParagraphMatch == null
                           || dashParagraphMatch.Success && dashParagraphMatch.Length > 0)
                    {
                        IRegulationAmendment nextRegulationAmendment = CreateRegulationAmendment(status);
                        SetAdditionalInfo(parCapture, additionalInfoGrp, nextRegulationAmendment);

                        SipleUnitValueModel singleParModel = new SipleUnitValueModel();
                        dashParagraphMatch = SplitStringUnitNumberAndGetNextMatch(paragraphValue, dashParagraphMatch, out singleParModel);
                        SetParagraphValuesForRegulation(singleParModel, nextRegulationAmendment.Regulation);
                        regulations.Add(nextRegulationAmendment);
                    }
                }
            }
            // Once entries are added here, the article level fills them rather than creating its
            // own.
            if (regulations.Any() && countBefore != regulations.Count)
            {
                addRegulations = false;
            }
            return addRegulations;
        }

        /// <summary>
        /// Copies the parsed paragraph parts into the regulation; the range flags can only be
        /// switched on here, never cleared.
        /// </summary>
        private void SetParagraphValuesForRegulation(SipleUnitValueModel simpleUnitModel, ILegalActRegulation regulation)
        {
            regulation.Paragraph_NumberValue = simpleUnitModel.NumberValue;
            regulation.Paragraph_NumberValuePrim = simpleUnitModel.NumberValuePrim;
            regulation.Paragraph_TextValue = simpleUnitModel.TextValue;
            regulation.Paragraph_TextValuePrim = simpleUnitModel.TextValuePrim;
            regulation.Paragraph_Value = simpleUnitModel.Value;
            regulation.Paragraph_ValuePrim = simpleUnitModel.ValuePrim;
            SetIsRangeRegulation(simpleUnitModel, regulation);
        }

        /// <summary>
        /// Letters differ from the other units: the words litera, litery and lit and all dots are
        /// stripped first, values are parsed with the letter-only pattern, and only Letter_Value is
        /// set, so a dash range is not recorded for letters.
        /// </summary>
        private bool CheckLetters(Match regulationMatch, Match firstMatch, List<IRegulationAmendment> regulations, bool addRegulations, LegalActUnitStatus status, string footnoteText)
        {
            int countBefore = regulations.Count;
            Group letterGroup = GetGroup(regulationMatch.Groups, "LIT");
            if (CheckGetFirstMatchForUnits(regulationMatch, letterGroup, "LIT", addRegulations))
            {
                letterGroup = GetGroup(firstMatch.Groups, "LIT");
            }
            foreach (Capture litCapture in letterGroup.Captures)
            {
                string letterValue = litCapture.Value
                               .Replace("litera", "")
                               .Replace("litery", "")
                               .Replace("lit", "")
                               .Replace(".", "");
                Group additionalInfoGrp = GetGroup(regulationMatch.Groups, "ADDITIONAL_TEXT");

                // jesli sa juz jakies regulacje i jest dalsze rozbijanie na inne lit to zmieniany jest ich status
                if (regulations.Any() && !addRegulations)
                {
                    SipleUnitValueModel singleLitModel = new SipleUnitValueModel();
                    // Only the first letter of the capture is parsed here, and it is written into
                    // every entry.
                    SplitStringUnitNumberAndGetNextMatch(letterValue, null, out singleLitModel, true);
                    foreach (IRegulationAmendment regAmend in regulations)
                    {
                        regAmend.Regulation.Letter_Value = singleLitModel.Value;
                    }
                }
                else
                {
                    // rozbijanie jesli sa wartosci oddzielone przecinkami np. art. 49a, 267b
                    Match dashLetterMatch = null;
                    while (dashLetterMatch == null
                           || dashLetterMatch.Success && dashLetterMatch.Length > 0)
                    {
                        IRegulationAmendment nextRegulationAmendment = CreateRegulationAmendment(status);
                        SetAdditionalInfo(litCapture, additionalInfoGrp, nextRegulationAmendment);

                        SipleUnitValueModel singleLitModel = new SipleUnitValueModel();
                        dashLetterMatch = SplitStringUnitNumberAndGetNextMatch(letterValue, dashLetterMatch, out singleLitModel, true);
                        nextRegulationAmendment.Regulation.Letter_Value = singleLitModel.Value;
                        regulations.Add(nextRegulationAmendment);
                    }
                }
            }

            if (regulations.Any() && countBefore != regulations.Count)
            {
                addRegulations = false;
            }
            return addRegulations;
        }

        /// <summary>
        /// Ties the ADDITIONAL_TEXT phrase to this capture only when the phrase ends exactly where
        /// the capture starts, or starts after the capture's start and no more than one character
        /// after its end. Example: a capture at index 10 with length 8 ends at 18; a phrase at 19
        /// passes because 18 &gt; 17, one at 20 fails. Group index and length are those of the
        /// group's last capture. Both oznaczony jako and oznaczona jako phrases are shortened to
        /// oznaczony jako.
        /// </summary>
        private static void SetAdditionalInfo(Capture capture, Group additionalInfoGroup, IRegulationAmendment nextRegulationAmendment)
        {
            if (additionalInfoGroup.IsNotNull()
                                && additionalInfoGroup.Length > 0
                                // dopasowanie wg tego czy ta informacja jest przed lub po wartosci jednostki
                                && (additionalInfoGroup.Index + additionalInfoGroup.Length == capture.Index
                                  || (additionalInfoGroup.Index > capture.Index && capture.Index + capture.Length > additionalInfoGroup.Index - 2)))
            {
                nextRegulationAmendment.Regulation.AdditionalInfo = additionalInfoGroup.Value.Trim();
                if (nextRegulationAmendment.Regulation.AdditionalInfo.Contains("oznaczony jako") || nextRegulationAmendment.Regulation.AdditionalInfo.Contains("oznaczona jako"))
                {
                    nextRegulationAmendment.Regulation.AdditionalInfo = "oznaczony jako";
                }
            }
        }

        /// <summary>
        /// The top of the chain, so no later step needs a result. With no lower entries it creates
        /// one entry per article value in each capture; otherwise it writes the first article value
        /// into every entry.
        /// </summary>
        private void CheckArticle(Match regulationMatch, Match firstMatch, List<IRegulationAmendment> regulations, bool addRegulations, LegalActUnitStatus status, string footnoteText)
        {
            Group articleGroup = GetGroup(regulationMatch.Groups, "ART");
            if (CheckGetFirstMatchForUnits(regulationMatch, articleGroup, "ART", addRegulations))
            {
                articleGroup = GetGroup(firstMatch.Groups, "ART");
            }
            foreach (Capture artCapture in articleGroup.Captures)
            {
                string articleValue = artCapture.Value;
                Group additionalInfoGrp = GetGroup(regulationMatch.Groups, "ADDITIONAL_TEXT");
                Group rangeGrp = GetGroup(regulationMatch.Groups, "RANGE_VALUE");
                if (regulations.Any() && !addRegulations)
                {
                    SipleUnitValueModel singleArtModel = new SipleUnitValueModel();
                    SplitStringUnitNumberAndGetNextMatch(articleValue, null, out singleArtModel);
                    foreach (IRegulationAmendment regAmend in regulations)
                    {
                        SetArticleValuesForRegulation(singleArtModel, regAmend.Regulation);
                    }
                }
                else
                {
                    Match dashParagraphMatch = null;
                    while (dashParagraphMatch == null
                           || dashParagraphMatch.Success && dashParagraphMatch.Length > 0)
                    {
                        IRegulationAmendment nextRegulationAmendment = CreateRegulationAmendment(status);
                        SetAdditionalInfo(artCapture, additionalInfoGrp, nextRegulationAmendment);

                        SipleUnitValueModel singleArtModel = new SipleUnitValueModel();
                        dashParagraphMatch = SplitStringUnitNumberAndGetNextMatch(articleValue, dashParagraphMatch, out singleArtModel);
                        SetArticleValuesForRegulation(singleArtModel, nextRegulationAmendment.Regulation);
                        regulations.Add(nextRegulationAmendment);
                    }
                }
            }
        }

        /// <summary>
        /// The same steps for ust.; its result tells CheckParagraph and CheckArticle whether to
        /// create entries or fill them.
        /// </summary>
        private bool CheckSubparagraphs(Match regulationMatch, Match firstMatch, List<IRegulationAmendment> regulations, bool addRegulations, LegalActUnitStatus status, string footnoteText)
        {
            int countBefore = regulations.Count;
            Group ustGroup = GetGroup(regulationMatch.Groups, "UST");

            if (CheckGetFirstMatchForUnits(regulationMatch, ustGroup, "UST", addRegulations))
            {
                ustGroup = GetGroup(firstMatch.Groups, "UST");
            }
            foreach (Capture ustCapture in ustGroup.Captures)
            {
                string subparagraphValue = ustCapture.Value;
                Group additionalInfoGrp = GetGroup(regulationMatch.Groups, "ADDITIONAL_TEXT");

                // jesli sa juz jakies regulacje i jest dalsze rozbijanie na inne ust to zmieniany jest ich status
                if (regulations.Any() && !addRegulations)
                {
                    SipleUnitValueModel singleUstModel = new SipleUnitValueModel();
                    SplitStringUnitNumberAndGetNextMatch(subparagraphValue, null, out singleUstModel);
                    foreach (IRegulationAmendment regAmend in regulations)
                    {
                        SetSubparagraphValuesForRegulation(singleUstModel, regAmend.Regulation);
                    }
                }
                else
                {
                    // rozbijanie jesli sa wartosci oddzielone przecinkami np. art. 49a, 267b
                    Match dashSubparagraphMatch = null;
                    while (dashSubparagraphMatch == null
                           || dashSubparagraphMatch.Success && dashSubparagraphMatch.Length > 0)
                    {
                        IRegulationAmendment nextRegulationAmendment = CreateRegulationAmendment(status);
                        SetAdditionalInfo(ustCapture, additionalInfoGrp, nextRegulationAmendment);

                        SipleUnitValueModel singleUstModel = new SipleUnitValueModel();
                        dashSubparagraphMatch = SplitStringUnitNumberAndGetNextMatch(subparagraphValue, dashSubparagraphMatch, out singleUstModel);
                        SetSubparagraphValuesForRegulation(singleUstModel, nextRegulationAmendment.Regulation);
                        regulations.Add(nextRegulationAmendment);
                    }
                }
            }
            if (regulations.Any() && countBefore != regulations.Count)
            {
                addRegulations = false;
            }
            return addRegulations;
        }

        /// <summary>
        /// Runs right after CheckLetters: if letters created entries, the first pkt value is
        /// written into each one, so one point with letters a and b gives entries pkt 2 lit. a and
        /// pkt 2 lit. b when the point is 2.
        /// </summary>
        private bool CheckPoints(Match regulationMatch, Match firstMatch, List<IRegulationAmendment> regulations, bool addRegulations, LegalActUnitStatus status, string footnoteText)
        {
            int countBefore = regulations.Count;
            Group pointGroup = GetGroup(regulationMatch.Groups, "PKT");
            if (CheckGetFirstMatchForUnits(regulationMatch, pointGroup, "PKT", addRegulations))
            {
                pointGroup = GetGroup(firstMatch.Groups, "PKT");
            }
            foreach (Capture pktCapture in pointGroup.Captures)
            {
                string pointValue = pktCapture.Value;
                Group additionalInfoGrp = GetGroup(regulationMatch.Groups, "ADDITIONAL_TEXT");

                // jesli sa juz jakies regulacje i jest dalsze rozbijanie na inne pkt to zmieniany jest ich status
                if (regulations.Any() && !addRegulations)
                {
                    SipleUnitValueModel singlePktModel = new SipleUnitValueModel();
                    SplitStringUnitNumberAndGetNextMatch(pointValue, null, out singlePktModel);
                    foreach (IRegulationAmendment regAmend in regulations)
                    {
                        SetPointValuesForRegulation(singlePktModel, regAmend.Regulation);
                    }
                }
                else
                {
                    // rozbijanie jesli sa wartosci oddzielone przecinkami np. art. 49a, 267b
                    Match dashPointMatch = null;
                    while (dashPointMatch == null
                           || dashPointMatch.Success && dashPointMatch.Length > 0)
                    {
                        IRegulationAmendment nextRegulationAmendment = CreateRegulationAmendment(status);
                        SetAdditionalInfo(pktCapture, additionalInfoGrp, nextRegulationAmendment);

                        SipleUnitValueModel singlePktModel = new SipleUnitValueModel();
                        dashPointMatch = SplitStringUnitNumberAndGetNextMatch(pointValue, dashPointMatch, out singlePktModel);
                        SetPointValuesForRegulation(singlePktModel, nextRegulationAmendment.Regulation);
                        regulations.Add(nextRegulationAmendment);
                    }
                }
            }
            if (regulations.Any() && countBefore != regulations.Count)
            {
                addRegulations = false;
            }
            return addRegulations;
        }

        /// <summary>
        /// A new entry carrying the fragment's status and an empty regulation whose unit fields the
        /// Check methods fill in.
        /// </summary>
        private static IRegulationAmendment CreateRegulationAmendment(LegalActUnitStatus status)
        {
            IRegulationAmendment retVal = new RegulationAmendment();
            retVal.AmendmentStatus = status;
            retVal.Regulation = new LegalActRegulation();
            return retVal;
        }

        private void SetArticleValuesForRegulation(SipleUnitValueModel simpleUnitModel, ILegalActRegulation regulation)
        {
            regulation.Article_NumberValue = simpleUnitModel.NumberValue;
            regulation.Article_NumberValuePrim = simpleUnitModel.NumberValuePrim;
            regulation.Article_TextValue = simpleUnitModel.TextValue;
            regulation.Article_TextValuePrim = simpleUnitModel.TextValuePrim;
            regulation.Article_Value = simpleUnitModel.Value;
            regulation.Article_ValuePrim = simpleUnitModel.ValuePrim;
            SetIsRangeRegulation(simpleUnitModel, regulation);
        }

        /// <summary>
        /// A flag already set by another unit level stays set, so a range at any level marks the
        /// whole entry.
        /// </summary>
        private void SetIsRangeRegulation(SipleUnitValueModel simpleUnitModel, ILegalActRegulation regulation)
        {
            if (!regulation.IsRangeFromRegulation)
            {
                regulation.IsRangeFromRegulation = simpleUnitModel.IsRangeFromRegulation;
            }
            if (!regulation.IsRangeToRegulation)
            {
                regulation.IsRangeToRegulation = simpleUnitModel.IsRangeToRegulation;
            }
        }

        private void SetSubparagraphValuesForRegulation(SipleUnitValueModel simpleUnitModel, ILegalActRegulation regulation)
        {
            regulation.SubParagraph_NumberValue = simpleUnitModel.NumberValue;
            regulation.SubParagraph_NumberValuePrim = simpleUnitModel.NumberValuePrim;
            regulation.SubParagraph_TextValue = simpleUnitModel.TextValue;
            regulation.SubParagraph_TextValuePrim = simpleUnitModel.TextValuePrim;
            regulation.SubParagraph_Value = simpleUnitModel.Value;
            regulation.SubParagraph_ValuePrim = simpleUnitModel.ValuePrim;
            SetIsRangeRegulation(simpleUnitModel, regulation);
        }

        private void SetPointValuesForRegulation(SipleUnitValueModel simpleUnitModel, ILegalActRegulation regulation)
        {
            regulation.Point_NumberValue = simpleUnitModel.NumberValue;
            regulation.Point_NumberValuePrim = simpleUnitModel.NumberValuePrim;
            regulation.Point_TextValue = simpleUnitModel.TextValue;
            regulation.Point_TextValuePrim = simpleUnitModel.TextValuePrim;
            regulation.Point_Value = simpleUnitModel.Value;
            regulation.Point_ValuePrim = simpleUnitModel.ValuePrim;
            SetIsRangeRegulation(simpleUnitModel, regulation);
        }

        /// <summary>
        /// Parses one unit value from unitText and returns the regex match of the next value, which
        /// the caller passes back as lastMatch to continue. With lastMatch null, it searches from
        /// the start, using the letter-only pattern for letters and the number-with-letter pattern
        /// otherwise. A dash just before the value marks the end of a range; one just after marks
        /// the start. Example: if the value pattern finds 5 and then 7 in 5–7, the first call flags
        /// 5 as range start and returns the match of 7; the second flags 7 as range end.
        /// </summary>
        private Match SplitStringUnitNumberAndGetNextMatch(string unitText, Match lastMatch, out SipleUnitValueModel simpleUnitModel, bool isLetter = false)
        {
            simpleUnitModel = new SipleUnitValueModel();
            Match currentMatch = null;
            if (lastMatch.IsNotNull())
            {
                currentMatch = lastMatch;
            }
            else
            {
                // dla liter nie trzeba patternu wartosci liczba+litera
                if (isLetter)
                {
                    currentMatch = Regex.Match(unitText, RegulationPatterns.wartoscLitera, regOptions);
                }
                else
                {
                    currentMatch = Regex.Match(unitText, RegulationPatterns.wartoscLiczbaLitera, regOptions);
                }
            }
            if (currentMatch.Success)
            {
                // Only a dash directly before or directly after the value being parsed is found.
                Match matchDash = Regex.Match(unitText.Substring(0, currentMatch.Index), "[\\–\\-\\−\\-\\−\\—]\\s*\\z", regOptions);
                if (!matchDash.Success)
                {
                    // \G pins the match to the position just after the value, so a dash further
                    // along is not taken.
                    matchDash = new Regex("\\G\\s*[\\–\\-\\−\\-\\−\\—]", regOptions).Match(unitText, currentMatch.Index + currentMatch.Length);
                }
                // dla pojedynczej litery tekst jest przypisywany do wartosci
                if (isLetter)
                {
                    simpleUnitModel.Value = currentMatch.Value.Trim();
                }
                else
                {
                    // The value is split into a main part, matched without the prim suffix, and a
                    // prim part matched separately; in each, the first digit run becomes the
                    // number (0 when none is found) and the letter pattern's match becomes the
                    // text.
                    Match liczbaLiteraMatch_bezPrim = Regex.Match(currentMatch.Value, RegulationPatterns.wartoscLiczbaLitera_bezPrim, regOptions);
                    if (liczbaLiteraMatch_bezPrim.Success)
                    {
                        simpleUnitModel.Value = liczbaLiteraMatch_bezPrim.Value;
                        // numer
                        Match numberMatch = Regex.Match(simpleUnitModel.Value, "[0-9]+", regOptions);
                        if (numberMatch.Success)
                        {
                            simpleUnitModel.NumberValue = numberMatch.Value.FastToInteger();
                        }
                        // litera
                        Match textMatch = Regex.Match(simpleUnitModel.Value, RegulationPatterns.wartoscLitera, regOptions);
                        if (textMatch.Success)
                        {
                            simpleUnitModel.TextValue = textMatch.Value;
                        }
                    }
                    Match wartoscPrimMatch = Regex.Match(currentMatch.Value, RegulationPatterns.wartoscPrim, regOptions);
                    if (wartoscPrimMatch.Success)
                    {
                        simpleUnitModel.ValuePrim = wartoscPrimMatch.Value;
                        Match numerBisMatch = Regex.Match(simpleUnitModel.ValuePrim, "[0-9]+", regOptions);
                        if (numerBisMatch.Success)
                        {
                            simpleUnitModel.NumberValuePrim = numerBisMatch.Value.FastToInteger();
                        }
                        Match textBisMatch = Regex.Match(simpleUnitModel.ValuePrim, RegulationPatterns.wartoscLitera, regOptions);
                        if (textBisMatch.Success)
                        {
                            simpleUnitModel.TextValuePrim = textBisMatch.Value;
                        }
                    }
                }
                if (matchDash.Success)
                {
                    if (matchDash.Index < currentMatch.Index)
                    {
                        simpleUnitModel.IsRangeToRegulation = true;
                    }
                    else
                    {
                        simpleUnitModel.IsRangeFromRegulation = true;
                    }
                }
            }
            // NextMatch continues the same value pattern after the current value, which is how
            // successive calls step through the values in unitText.
            return currentMatch.NextMatch();
        }

        /// <summary>
        /// Field-by-field copy of the listed regulation properties into a new LegalActRegulation.
        /// </summary>
        private ILegalActRegulation CloneRegulation(ILegalActRegulation regulation)
        {
            ILegalActRegulation newRegulation = new LegalActRegulation
            {
                AdditionalInfo = regulation.AdditionalInfo,
                Article_NumberValue = regulation.Article_NumberValue,
                Article_NumberValuePrim = regulation.Article_NumberValuePrim,
                Article_TextValue = regulation.Article_TextValue,
                Article_TextValuePrim = regulation.Article_TextValuePrim,
                Article_ValuePrim = regulation.Article_ValuePrim,
                Article_Value = regulation.Article_Value,
                Dash_NumberValue = regulation.Dash_NumberValue,
                Dash_Value = regulation.Dash_Value,
                Letter_Value = regulation.Letter_Value,
                Paragraph_NumberValue = regulation.Paragraph_NumberValue,
                Paragraph_NumberValuePrim = regulation.Paragraph_NumberValuePrim,
                Paragraph_TextValue = regulation.Paragraph_TextValue,
                Paragraph_TextValuePrim = regulation.Paragraph_TextValuePrim,
                Paragraph_Value = regulation.Paragraph_Value,
                Point_NumberValue = regulation.Point_NumberValue,
                Paragraph_ValuePrim = regulation.Paragraph_ValuePrim,
                Point_NumberValuePrim = regulation.Point_NumberValuePrim,
                Point_TextValue = regulation.Point_TextValue,
                Point_TextValuePrim = regulation.Point_TextValuePrim,
                Point_Value = regulation.Point_Value,
                Point_ValuePrim = regulation.Point_ValuePrim,
                RegulationContentInHtml = regulation.RegulationContentInHtml,
                RegulationText = regulation.RegulationText,
                BELTETOLink = regulation.BELTETOLink,
                SubParagraph_NumberValue = regulation.SubParagraph_NumberValue,
                SubParagraph_NumberValuePrim = regulation.SubParagraph_NumberValuePrim,
                SubParagraph_TextValue = regulation.SubParagraph_TextValue,
                SubParagraph_TextValuePrim = regulation.SubParagraph_TextValuePrim,
                SubParagraph_Value = regulation.SubParagraph_Value,
                SubParagraph_ValuePrim = regulation.SubParagraph_ValuePrim
            };
            return newRegulation;
        }


        /// <summary>
        /// Get status by string
        /// </summary>
        private LegalActUnitStatus GetLegalActUnitStatus(string v)
        {
            // Classifies status text by substring, and the first test that succeeds wins. Both
            // utracił and traci contain traci and give TracacaMoc; zmieniony and sprostowany both
            // give Sprostowany. Text that matches no test, including an empty string, gives None.
            if (v.Contains("dodan"))
            {
                return LegalActUnitStatus.Nowelizowany;
            }
            else if (v.Contains("uchylon") || v.Contains("skre"))
            {
                return LegalActUnitStatus.Skreslony;
            }
            else if (v.Contains("pomini"))
            {
                return LegalActUnitStatus.Pominiety;
            }
            else if (v.Contains("zmienio") || v.Contains("sprostowa"))
            {
                return LegalActUnitStatus.Sprostowany;
            }
            else if (v.Contains("brzmien"))
            {
                return LegalActUnitStatus.ZmienionaTrescJednostki;
            }
            else if (v.Contains("traci") || v.Contains("utrata"))
            {
                return LegalActUnitStatus.TracacaMoc;
            }
            else if (v.Contains("oznaczenie"))
            {
                return LegalActUnitStatus.ZmienionoOznaczenie;
            }
            return LegalActUnitStatus.None;
        }

        /// <summary>
        /// Get act type by string
        /// </summary>
        private LegalActType GetActTypeByString(string v)
        {
            // Same substring approach for act types; wyrok is tested before konstytu, so any text
            // containing wyrok gives Wyrok.
            if (v.Contains("ustaw"))
            {
                return LegalActType.Ustawa;
            }
            else if (v.Contains("uchwa"))
            {
                return LegalActType.Uchwala;
            }
            else if (v.Contains("zarz"))
            {
                return LegalActType.Zarzadzenie;
            }
            else if (v.Contains("rozporz"))
            {
                return LegalActType.Rozporzadzenie;
            }
            else if (v.Contains("wyrok"))
            {
                return LegalActType.Wyrok;
            }
            else if (v.Contains("konstytu"))
            {
                return LegalActType.WyrokTrybunałuKonstytucyjnego;
            }
            return LegalActType.Undefined;
        }

        /// <summary>
        /// The parsed parts of one unit value: Value and ValuePrim are the main and prim texts,
        /// NumberValue and TextValue their digit and letter parts, and the two flags mark a value
        /// that opens or closes a dash range. The numbers stay 0 when no digits were found.
        /// </summary>
        private class SipleUnitValueModel
        {
            public string Value { get; set; }

            public int NumberValue { get; set; }

            public string TextValue { get; set; }

            public string ValuePrim { get; set; }

            public int NumberValuePrim { get; set; }

            public string TextValuePrim { get; set; }

            public bool IsRangeFromRegulation { get; set; }

            public bool IsRangeToRegulation { get; set; }
        }
    }
}

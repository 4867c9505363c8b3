/*
 * Reads the custom styles of an open Word document and writes them as one JSON configuration over
 * the attached template's existing file in the user's local application data. Execute walks
 * document.Styles and passes each non-built-in style to
 * CreateAndPrepareStyleConfigurationByWordStyle. That method builds the Name, Id and StyleType,
 * sends the exact local name to the character or the paragraph switch for Group, unit types and
 * numbering flags, and then turns the chosen unit types into a priority. The template name is read
 * only after every style has been mapped. Nothing is written unless that name is set and its file
 * already exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Legislator.Enumerations;
using Legislator.Extensions;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.Styles;
using Newtonsoft.Json;

using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InitControllers
{
    /// <summary>
    /// Has no fields, so one instance can run Execute on several documents in turn; each call
    /// builds its configuration from scratch and carries nothing over from an earlier call.
    /// </summary>
    public class CreateStylesConfigurationController : IDisposable
    {
        /// <summary>
        /// Takes no arguments because the document arrives through Execute and the template name is
        /// looked up again on every call.
        /// </summary>
        public CreateStylesConfigurationController() { }

        /// <summary>
        /// Holds no resources; it exists so the controller can be used in a using block like the
        /// other controllers.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Builds the style configuration from the document's custom styles and overwrites the
        /// attached template's JSON file with it. Returns the path of the written file. Throws
        /// TemplateIsNotSetException when no template name is found or when that template has no
        /// existing file.
        /// </summary>
        public string Execute(Word::Document document)
        {
            // Styles are added in the order Word enumerates them; this method does no sorting and
            // does no de-duplication by Id.
            var configuration = new StylesConfiguration();
            
            // Each Styles access goes through COM to the open document, so this loop costs a
            // cross-process call per style and property read.
            foreach (Word.Style style in document.Styles)
            {
                // Only custom styles are configured. Built-in styles never reach the name switch,
                // even if a built-in style's name matched one of its cases.
                if (!style.BuiltIn)
                {
                    // Each custom style becomes a fresh StyleConfiguration here; the helper reads
                    // NameLocal, Type and Priority from the COM style and chooses group, unit
                    // types and priority from the name and type alone.
                    var styleConfig = CreateAndPrepareStyleConfigurationByWordStyle(style);
                    // Added even when the name matched no switch case, so an unknown custom style
                    // still appears in the file with its name, Id, type and Word priority, but
                    // with no group or unit types.
                    configuration.Add(styleConfig);
                }
            }

            // Declared outside the using block so the name outlives the controller; the null start
            // value is replaced by the Execute result before it is read.
            string docTemplateName = null;
            // The controller is disposed as soon as the name is read, so it does not live through
            // serialization and file writing.
            using (var templateController = new GetAttachedTemplateNameFromWordDocumentController())
            {
                // The second argument is passed as false; its meaning lies with
                // GetAttachedTemplateNameFromWordDocumentController.
                docTemplateName = templateController.Execute(document, false);
            }

            // The template name is checked only after every style has been read, so when no
            // template is attached the whole style pass is discarded and the exception is thrown
            // instead.
            if (!docTemplateName.IsNotNullOrEmpty())
            {
                // Thrown before serialization, so no JSON is built and no file is touched when the
                // name is null or empty as judged by IsNotNullOrEmpty.
                throw new TemplateIsNotSetException();
            }

            // With DefaultValueHandling.Ignore, any property equal to its type's default is left
            // out of the JSON. That covers false flags such as IsRoman and IsLetter, a Priority of
            // 0, null values and an enum whose value is 0, so whoever reads the file must treat a
            // missing property as that default.
            var json = JsonConvert.SerializeObject(configuration, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore
            });

            // The file name is the attached template name plus ".json" under the
            // LocalApplicationData folder's "Legislator" subfolder, so each template has exactly
            // one configuration file, and a second run for the same template overwrites the first.
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\" + docTemplateName + ".json");

            // The configuration is only written over a file that already exists; this method never
            // creates one. A template with no existing file is reported with the same exception as
            // a template that is not set.
            if (filePath.FileExists())
            {
                // File.WriteAllText with Encoding.UTF8 writes a byte order mark before the JSON,
                // and the whole previous content of the file is replaced.
                File.WriteAllText(filePath, json, Encoding.UTF8);
            }
            else
            {
                // Reached after the JSON has already been built; that string is dropped and the
                // missing file stays missing.
                throw new TemplateIsNotSetException();
            }

            // Returned only after a successful write, so a caller that gets a path knows the file
            // was just updated.
            return filePath;
        }

        /// <summary>
        /// Maps one Word style to a StyleConfiguration. The name chooses the group and the legal
        /// unit types, and the highest-valued unit type becomes the priority.
        /// </summary>
        private StyleConfiguration CreateAndPrepareStyleConfigurationByWordStyle(Word.Style style)
        {
            // Only wdStyleTypeCharacter maps to character, so table, list and any other
            // non-character Word style type falls to paragraph and is looked up in the paragraph
            // switch. Priority starts as Word's value and is replaced below only when unit types
            // are found.
            var styleConfig = new StyleConfiguration
            {
                Name = style.NameLocal,
                Id = GetStyleId(style.NameLocal),
                StyleType = style.Type == Word.WdStyleType.wdStyleTypeCharacter ? StyleType.character : StyleType.paragraph,
                Priority = style.Priority
            };

            // A name is looked up only in the switch for its own style type, so a character style
            // carrying a paragraph style's name gets no unit types, and the reverse also holds.
            if (styleConfig.StyleType == StyleType.paragraph)
                SetStyleConfigurationParagraphProperties(ref styleConfig);
            else
                SetStyleConfigurationCharacterProperties(ref styleConfig);

            // Unit types are set only by the paragraph switch, so character styles always take the
            // empty branch and keep Word's own priority.
            var possibleOccurrences = styleConfig.GetPossibleOccurrences();
            // The branch turns only on whether the name switch gave this style any unit types; the
            // name itself is not checked again here.
            if (possibleOccurrences.Count > 0)
            {
                // The priority is the largest underlying integer among the possible LegalActUnit
                // values. For example, units with values 3 and 7 give priority 7. Reordering or
                // renumbering LegalActUnit therefore changes the saved priorities.
                var priority = (int)possibleOccurrences.OrderByDescending(o => (int)o).First();
                // Word's priority is discarded, so two styles whose highest unit is the same get
                // equal priority whatever Word says. For example, PKT and Z/PKT both carry only
                // Point, so both end with Point's underlying value.
                styleConfig.Priority = priority;
            }
            else
            {
                // Restores the Word priority for styles with no unit types; this gives the same
                // value as the initializer.
                styleConfig.Priority = style.Priority;
            }

            // A new object is returned on each call, and Execute adds it to the configuration
            // without changing it further.
            return styleConfig;
        }

        /// <summary>
        /// Builds an Id by joining every run of ASCII letters and digits in the name and dropping
        /// everything else: spaces, dashes, brackets, slashes, punctuation and non-ASCII letters
        /// such as Ę or Ś. For example, "PKT – punkt" becomes "PKTpunkt". Two names that differ
        /// only in dropped characters get the same Id, and a name with no ASCII letters or digits
        /// gets an empty Id.
        /// </summary>
        private string GetStyleId(string value)
        {
            // Starts empty, so a name with no ASCII letters or digits returns an empty string
            // rather than null.
            var styleId = string.Empty;
            // The class holds only A–Z, a–z and 0–9, so accented letters split runs rather than
            // being kept.
            var matchString = @"[A-Za-z0-9]+";
            // Matches are found from left to right without overlap, so the runs are joined in the
            // order they appear in the name. A null name would make Regex.Matches throw
            // ArgumentNullException.
            var matches = Regex.Matches(value, matchString);
            // For Z/ART(§) – zm. art. (§) artykułem (punktem), the runs are Z, ART, zm, art,
            // artyku, em and punktem, because ł is outside the class; the joined Id is
            // ZARTzmartartykuempunktem.
            foreach (Match m in matches)
            {
                // Repeated string concatenation is used; it is fine for short style names but
                // grows quadratically with the number of runs.
                styleId += m.Value;
            }

            // Underscores are outside the class as well, so _P_ – pogrubienie yields Ppogrubienie
            // and TIR – tiret yields TIRtiret.
            return styleId;
            
        }


        /// <summary>
        /// Sets only the Group of known character styles. It never sets unit types, so these styles
        /// keep Word's priority. Unknown names leave Group at its default, which the serializer
        /// then omits.
        /// </summary>
        public void SetStyleConfigurationCharacterProperties(ref StyleConfiguration s)
        {
            // Each case must match the style's local name exactly. C# rejects duplicate case
            // labels, so a name can appear only once in this switch.
            switch (s.Name)
            {
                #region [_P_ pogrubienie]
                // This is one of three names in FormattingStyles, and its Id is Ppogrubienie. The
                // other two are the _P_K_ and _K_ cases just below.
                case "_P_ – pogrubienie":
                    s.Group = StyleGroup.FormattingStyles;
                break;
                #endregion

                #region [_P_K_ pogrubienie kursywa]
                // Gets the same group as _P_. Apart from the name and the Id, nothing in this
                // switch tells the two styles apart, since neither gets unit types.
                case "_P_K_ – pogrubienie kursywa":
                    s.Group = StyleGroup.FormattingStyles;
                break;
                #endregion

                #region [_K_ kursywa]
                // This is the last FormattingStyles name; each remaining case in this switch sets
                // Indexes or Custom.
                case "_K_ – kursywa":
                    s.Group = StyleGroup.FormattingStyles;
                break;
                #endregion

                #region [_ID_ - indeks dolny]
                // The case uses an en dash while the region title above uses a hyphen, and only
                // the en dash form matches. Ten names, from _ID_ through _IIG_P_, share the
                // Indexes group.
                case "_ID_ – indeks dolny":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_ID_K_ - indeks dolny i kursywa]
                case "_ID_K_ – indeks dolny i kursywa":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_ID_P_ - indeks dolny i pogrubienie]
                case "_ID_P_ – indeks dolny i pogrubienie":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_ID_P_K_ - indeks dolny i pogrugienie kursywa]
                // Like every Indexes case, this one only sets Group, so the style's Priority stays
                // Word's own.
                case "_ID_P_K_ – indeks dolny i pogrugienie kursywa":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_IG_ - indeks górny]
                // The _IG_ names differ from the _ID_ names only in the letters after the first
                // underscore, yet both land in Indexes, so Group alone cannot separate them; Name
                // and Id can.
                case "_IG_ – indeks górny":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_IG_K_ - indeks górny i kursywa]
                case "_IG_K_ – indeks górny i kursywa":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_IG_P_ - indeks górny i pogrubienie]
                case "_IG_P_ – indeks górny i pogrubienie":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_IG_P_K_ - indeks górny i pogrubienie kursywa]
                case "_IG_P_K_ – indeks górny i pogrubienie kursywa":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_IIG_ - indeks górny indeksu górnego]
                // The ó in the name splits words in the Id, which becomes
                // IIGindeksgrnyindeksugrnego.
                case "_IIG_ – indeks górny indeksu górnego":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_IIG_P_ - indeks górny indeksu górnego i pogrubienie]
                case "_IIG_P_ – indeks górny indeksu górnego i pogrubienie":
                    s.Group = StyleGroup.Indexes;
                break;
                #endregion

                #region [_TEKST_OZNACZONY_W_DOKUMENCIE_ŹRÓDŁOWYM_JAKO_UKRYTY_]
                // Ź, Ó and Ł break ŹRÓDŁOWYM into runs, so this style's Id is
                // TEKSTOZNACZONYWDOKUMENCIERDOWYMJAKOUKRYTY.
                case "_TEKST_OZNACZONY_W_DOKUMENCIE_ŹRÓDŁOWYM_JAKO_UKRYTY_":
                    s.Group = StyleGroup.Custom;
                break;
                #endregion

                #region [_BEZ_WERSALIKÓW_]
                // The second Custom character style, with Id BEZWERSALIKW because Ó splits the
                // last word. Custom is also the group of the NOTATKI_LEGISLATORA paragraph style,
                // so grouping by Group alone mixes both style types.
                case "_BEZ_WERSALIKÓW_":
                    s.Group = StyleGroup.Custom;
                    break;
                #endregion
            }
        }
        
        /// <summary>
        /// Sets unit types, group and numbering flags for known paragraph styles by exact name. A
        /// name not listed here keeps no unit types and the default group. A C# switch cannot hold
        /// the same label twice, so each name maps to exactly one setting.
        /// </summary>
        private void SetStyleConfigurationParagraphProperties(ref StyleConfiguration s)
        {
            // Each case string is what gets matched, not the region title above it; a few titles
            // differ from their case strings in punctuation.
            switch (s.Name)
            {
                #region [SOLMEREN PRO OsrAttachment]
                // The attachment cases set unit types but no Group, so their Group stays at its
                // default and is left out of the JSON.
                case "SOLMEREN PRO OsrAttachment":
                {
                    // Attachment cases set a unit type but no Group, so their entries carry unit
                    // types and a unit-based priority but no group.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.OsrAttachment);
                } break;
                #endregion
                
                #region [SOLMEREN PRO IslandAttachment]
                // Gets OsrAttachment, the same unit type as the case above, so the two styles end
                // with the same unit list and the same priority.
                case "SOLMEREN PRO IslandAttachment":
                {
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.OsrAttachment);
                } break;
                #endregion
                #region [SOLMEREN PRO SpreadsheetAttachment]
                case "SOLMEREN PRO SpreadsheetAttachment":
                {
                    // SpreadsheetAttachment is also what JustificationAttachment, BinaryAttachment
                    // and OsrAttachmentInDocumentText receive below, so four styles share this
                    // unit list and priority.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.SpreadsheetAttachment);
                } break;
                #endregion
                
                #region [SOLMEREN PRO JustificationAttachment]
                case "SOLMEREN PRO JustificationAttachment":
                {
                    // Receives SpreadsheetAttachment, so its priority equals that unit's
                    // underlying value, as for the spreadsheet style above.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.SpreadsheetAttachment);
                } break;
                #endregion
                
                #region [SOLMEREN PRO BinaryAttachment]
                case "SOLMEREN PRO BinaryAttachment":
                {
                    // Same unit type, and therefore the same priority, as the two cases before it.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.SpreadsheetAttachment);
                } break;
                #endregion

                #region [SOLMEREN PRO JustificationAttachmentInDocumentText]
                case "SOLMEREN PRO JustificationAttachmentInDocumentText":
                {
                    // In this attachment block, this is the only case besides the two
                    // OsrAttachment and SpreadsheetAttachment styles whose unit type carries its
                    // own style's name. The next case has a similar name but gets
                    // SpreadsheetAttachment.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.JustificationAttachmentInDocumentText);
                } break;
                #endregion
                
                #region [SOLMEREN PRO OsrAttachmentInDocumentText]
                case "SOLMEREN PRO OsrAttachmentInDocumentText":
                {
                    // Uses SpreadsheetAttachment rather than an in-text unit type, so it shares
                    // its priority with the spreadsheet attachment style.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.SpreadsheetAttachment);
                } break;
                #endregion
                    
                #region [OZN_PROJEKTU – wskazanie daty lub wersji projektu]
                case "OZN_PROJEKTU – wskazanie daty lub wersji projektu":
                {
                    // This is the only case in the Project group, and its priority is Project's
                    // underlying value.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.Project);
                    s.Group = StyleGroup.Project;
                    break;
                }
                #endregion

                #region [OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający]
                // The priority becomes whichever of DocumentAuthor and DocumentType has the larger
                // underlying value. The TEKST"OBWIESZCZENIE" case further down sets the same pair,
                // so it gets the same priority under ConsolidationText.
                case "OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający":
                {
                    // Two unit types are set here, so the priority becomes the higher underlying
                    // value of Organ and Act.
                    s.SetPossibleOccurrences(LegalActUnit.DocumentAuthor, LegalActUnit.DocumentType);
                    s.Group = StyleGroup.Mark;
                    break;
                }
                #endregion

                #region [DATA_AKTU – data uchwalenia lub wydania aktu]
                case "DATA_AKTU – data uchwalenia lub wydania aktu":
                {
                    // DocumentDate is set again by DATA_OTJ under ConsolidationText, so the two
                    // date styles share a priority and differ only in group.
                    s.SetPossibleOccurrences(LegalActUnit.DocumentDate);
                    s.Group = StyleGroup.Mark;
                    break;
                }
                #endregion

                #region [TYTUŁ_AKTU – przedmiot regulacji ustawy lub rozporządzenia]
                case "TYTUŁ_AKTU – przedmiot regulacji ustawy lub rozporządzenia":
                {
                    // DocumentRegulationSubject returns in TYTUŁ_OTJ; as with the date styles,
                    // only Group separates the two.
                    s.SetPossibleOccurrences(LegalActUnit.DocumentRegulationSubject);
                    s.Group = StyleGroup.Mark;
                    break;
                }
                #endregion

                #region [NIEART_TEKST – tekst nieartykułowany (np. podst. prawna rozp. lub preambuła)]
                case "NIEART_TEKST – tekst nieartykułowany (np. podst. prawna rozp. lub preambuła)":
                {
                    // With two units, the larger value wins. For example, if Preamble were 2 and
                    // Paragraph 11, OrderByDescending would put Paragraph first and the priority
                    // would be 11. Z/NIEART_TEKST sets the same pair.
                    s.SetPossibleOccurrences(LegalActUnit.Preamble, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Mark;
                    break;
                }
                #endregion

                #region [TEKST"w porozumieniu:"]
                // The escaped quotes are part of the style name, so the Word name must contain
                // straight double quotes around the words. Its Id is TEKSTwporozumieniu.
                case "TEKST\"w porozumieniu:\"":
                {
                    s.SetPossibleOccurrences(LegalActUnit.TextInAgreement);
                    s.Group = StyleGroup.Signature;
                    break;
                }
                #endregion

                #region [NAZ_ORG_W_POROZUMIENIU – nazwa organu w porozumieniu z którym akt jest wydawany]
                case "NAZ_ORG_W_POROZUMIENIU – nazwa organu w porozumieniu z którym akt jest wydawany":
                {
                    // Signature holds three names: the text style above, this one and NAZ_ORG_WYD
                    // below, each with a single unit type.
                    s.SetPossibleOccurrences(LegalActUnit.AuthorNameInAgreement);
                    s.Group = StyleGroup.Signature;
                    break;
                }
                #endregion

                #region [NAZ_ORG_WYD – nazwa organu wydającego projektowany akt]
                case "NAZ_ORG_WYD – nazwa organu wydającego projektowany akt":
                {
                    // Differs from the case above only in its unit type, AuthorName against
                    // AuthorNameInAgreement.
                    s.SetPossibleOccurrences(LegalActUnit.AuthorName);
                    s.Group = StyleGroup.Signature;
                    break;
                }
                #endregion

                #region [CZĘŚĆ(KSIĘGA) – oznaczenie i przedmiot części lub księgi]
                // Parentheses and Polish letters vanish from the Id, which becomes
                // CZKSIGAoznaczenieiprzedmiotczcilubksigi. Part and Book are set together, so the
                // priority is the larger of the two.
                case "CZĘŚĆ(KSIĘGA) – oznaczenie i przedmiot części lub księgi":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Part, LegalActUnit.Book);
                    // IsRoman is set only for the part/book and title/department designation
                    // styles, across the base, Z/, Z_LIT/, Z_TIR/ and ZZ/ families.
                    s.IsRoman = true;
                    s.Group = StyleGroup.HigherOrderedUnits;
                    break;
                }
                #endregion

                #region [TYT(DZ)_OZN – oznaczenie tytułu lub działu]
                // Pairs Title with Section, while UST(§) pairs Section with Paragraph. Each style
                // keeps its own pair, so the two priorities can differ even though both lists
                // include Section.
                case "TYT(DZ)_OZN – oznaczenie tytułu lub działu":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Title, LegalActUnit.Section);
                    s.IsRoman = true;
                    s.Group = StyleGroup.HigherOrderedUnits;
                    break;
                }
                #endregion

                #region [ROZDZ(ODDZ)_PRZEDM – przedmiot regulacji rozdziału lub oddziału]
                case "ROZDZ(ODDZ)_PRZEDM – przedmiot regulacji rozdziału lub oddziału":
                {
                    // TYT(DZ)_PRZEDM below also gets Heading, so both PRZEDM styles share a
                    // priority. Neither sets a numbering flag.
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.HigherOrderedUnits;
                    break;
                }
                #endregion

                #region [TYT(DZ)_PRZEDM – przedmiot regulacji tytułu lub działu]
                case "TYT(DZ)_PRZEDM – przedmiot regulacji tytułu lub działu":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.HigherOrderedUnits;
                    break;
                }
                #endregion

                #region [ROZDZ(ODDZ)_OZN – oznaczenie rozdziału lub oddziału]
                case "ROZDZ(ODDZ)_OZN – oznaczenie rozdziału lub oddziału":
                {
                    // Chapter and SubChapter get no IsRoman, unlike the part and title designation
                    // cases above, so this entry leaves the flag out and readers see false.
                    s.SetPossibleOccurrences(LegalActUnit.Chapter, LegalActUnit.SubChapter);
                    s.Group = StyleGroup.HigherOrderedUnits;
                    break;
                }
                #endregion

                #region [ART(§) – art. ustawy (§ np. rozporządzenia)]                
                case "ART(§) – art. ustawy (§ np. rozporządzenia)":
                {
                    // ART(§) and UST(§) both include Paragraph. Their other unit, Article against
                    // Section, decides the priority only when it is numerically larger than
                    // Paragraph.
                    s.SetPossibleOccurrences(LegalActUnit.Article, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [UST(§) – ust. (§ np. kodeksu)]                
                case "UST(§) – ust. (§ np. kodeksu)":
                {
                    // If Paragraph outranks Section numerically, this style's priority equals that
                    // of every style that sets Paragraph alone.
                    s.SetPossibleOccurrences(LegalActUnit.Section, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [PKT – punkt]
                case "PKT – punkt":
                {
                    // Point alone. PKT_ODNOŚNIKA, PPKT_OTJ and the PKT variants of the change
                    // families also set only Point, so they share this priority; PKT_OTJ is the
                    // exception and gets Section.
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [LIT – litera]
                case "LIT – litera":
                {
                    // The Id is LITlitera. Letter is the only unit, so every letter style in every
                    // family ends with Letter's underlying value as its priority.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    // IsLetter is set exactly where the unit type is Letter, in every family of
                    // letter styles.
                    s.IsLetter = true;
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [TIR – tiret]
                case "TIR – tiret":
                {
                    // Dash and DoubleDash are separate units, so TIR and 2TIR styles can rank
                    // apart. Every TIR variant in the change families reuses Dash.
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [2TIR – podwójny tiret]
                case "2TIR – podwójny tiret":
                {
                    // Every 2TIR variant, including those nested in a tiret, point or letter,
                    // receives DoubleDash.
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [CZ_WSP_PKT – część wspólna punktów]
                case "CZ_WSP_PKT – część wspólna punktów":
                {
                    // CommonPart is the unit of every CZ_WSP style in every family, tables and
                    // footnotes included, so all of them share one priority whichever level they
                    // close.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion
                #region [CZ_WSP_LIT – część wspólna liter]
                case "CZ_WSP_LIT – część wspólna liter":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [CZ_WSP_TIR – część wspólna tiret]
                case "CZ_WSP_TIR – część wspólna tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [CZ_WSP_2TIR – część wspólna podwójnych tiret]
                case "CZ_WSP_2TIR – część wspólna podwójnych tiret":
                {
                    // This is the fourth basic common-part case; only Group separates these from
                    // the CZ_WSP styles of the change families.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.BasicRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZDANIE_NAST_NOWY_WIERSZ – np. zd. drugie (nowy wiersz) w ust.]
                case "ZDANIE_NAST_NOWY_WIERSZ – np. zd. drugie (nowy wiersz) w ust.":
                {
                    // Paragraph alone is the unit for many text-like styles in this switch, such
                    // as the legend, annotation, table text, table level and FRAG styles, so all
                    // of them share Paragraph's priority.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.OtherRedactionalUnits;
                    break;
                }
                #endregion

                #region [CYT – cytat np. przysięgi]
                case "CYT – cytat np. przysięgi":
                {
                    // Quotation is reused by the CYT variant of each of the Z/, Z_LIT/, Z_TIR/,
                    // Z_2TIR/ and ZZ/ families.
                    s.SetPossibleOccurrences(LegalActUnit.Quotation);
                    s.Group = StyleGroup.OtherRedactionalUnits;
                    break;
                }
                #endregion

                #region [S_KARN – sankcja karna w szczególności w Kodeksie karnym]
                case "S_KARN – sankcja karna w szczególności w Kodeksie karnym":
                {
                    // CriminalSanction returns in the S_KARN variant of each change family, each
                    // time with a different group.
                    s.SetPossibleOccurrences(LegalActUnit.CriminalSanction);
                    s.Group = StyleGroup.OtherRedactionalUnits;
                    break;
                }
                #endregion

                #region [W_MAT(FIZ|CHEM) – wzór mat. (fiz. lub chem.)]
                case "W_MAT(FIZ|CHEM) – wzór mat. (fiz. lub chem.)":
                {
                    // The pipe is a literal character of the name, not a pattern, since matching
                    // is exact string equality. The Id drops it and reads
                    // WMATFIZCHEMwzrmatfizlubchem.
                    s.SetPossibleOccurrences(LegalActUnit.MathFormula);
                    s.Group = StyleGroup.OtherRedactionalUnits;
                    break;
                }
                #endregion

                #region [LEG_W_MAT(FIZ|CHEM) – legenda wzoru mat. (fiz. lub chem.)]
                case "LEG_W_MAT(FIZ|CHEM) – legenda wzoru mat. (fiz. lub chem.)":
                {
                    // The legend style gets Paragraph rather than MathFormula, so it ranks with
                    // plain text styles and not with the formula style above.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.OtherRedactionalUnits;
                    break;
                }
                #endregion

                #region [OZN_PARAFY(ADNOTACJE)]
                case "OZN_PARAFY(ADNOTACJE)":
                {
                    // The name has no dash part, so the case string is the bare name, and its Id
                    // is OZNPARAFYADNOTACJE.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.OtherRedactionalUnits;
                    break;
                }
                #endregion
                
                #region [NOTATKI_LEGISLATORA]
                case "NOTATKI_LEGISLATORA":
                {
                    // LegislatorNotes is set by this case only, so no other style shares its
                    // priority unless that value is equal to another unit's.
                    s.SetPossibleOccurrences(LegalActUnit.LegislatorNotes);
                    // This paragraph style is placed in a Character group; the group is
                    // independent of StyleType.
                    s.Group = StyleGroup.Custom;
                    break;
                }
                #endregion

                #region [TYT_TABELI – tytuł tabeli]
                case "TYT_TABELI – tytuł tabeli":
                {
                    // Tables gathers TYT_TABELI, both TEKST_w_TABELI styles and P1 to P4, all with
                    // Paragraph, plus four CZ_WSP_P styles with CommonPart.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [TEKST_w_TABELI – tekst z wciętym pierw. wierszem]
                case "TEKST_w_TABELI – tekst z wciętym pierw. wierszem":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [TEKST_w_TABELI_WYŚRODKOWANY – tekst wyśrodkowany w poziomie]
                case "TEKST_w_TABELI_WYŚRODKOWANY – tekst wyśrodkowany w poziomie":
                {
                    // Ś splits the capital and lower-case words, so the Id is
                    // TEKSTwTABELIWYRODKOWANYtekstwyrodkowanywpoziomie.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [P1_w_TABELI – poziom 1 numeracji w tabeli]
                case "P1_w_TABELI – poziom 1 numeracji w tabeli":
                {
                    // Each numbering level from 1 to 4 maps to Paragraph, so the level shows only
                    // in the name and Id, such as P1wTABELIpoziom1numeracjiwtabeli, and never in
                    // the priority.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [P2_w_TABELI – poziom 2 numeracji w tabeli]
                case "P2_w_TABELI – poziom 2 numeracji w tabeli":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [P3_w_TABELI – poziom 3 numeracji w tabeli]
                case "P3_w_TABELI – poziom 3 numeracji w tabeli":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [P4_w_TABELI – poziom 4 numeracji w tabeli]
                case "P4_w_TABELI – poziom 4 numeracji w tabeli":
                {
                    // Level 4 is the deepest table level listed; a name with any other level
                    // number matches no case and keeps Word's priority.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [CZ_WSP_P1_w_TABELI – część wsp. poziomu 1 numeracji w tabeli]
                case "CZ_WSP_P1_w_TABELI – część wsp. poziomu 1 numeracji w tabeli":
                {
                    // Table common parts use CommonPart but stay in Tables, so here the group, not
                    // the unit, marks them as table styles.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [CZ_WSP_P2_w_TABELI – część wsp. poziomu 2 numeracji w tabeli]
                case "CZ_WSP_P2_w_TABELI – część wsp. poziomu 2 numeracji w tabeli":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [CZ_WSP_P3_w_TABELI – część wsp. poziomu 3 numeracji w tabeli]
                case "CZ_WSP_P3_w_TABELI – część wsp. poziomu 3 numeracji w tabeli":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [CZ_WSP_P4_w_TABELI – część wsp. poziomu 4 numeracji w tabeli]
                case "CZ_WSP_P4_w_TABELI – część wsp. poziomu 4 numeracji w tabeli":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.Tables;
                    break;
                }
                #endregion

                #region [ODNOŚNIK – treść odnośnika]
                case "ODNOŚNIK – treść odnośnika":
                {
                    // The plain and SPEC footnote-content styles both set FootnoteContent and
                    // Notes, so their entries differ only in name and Id.
                    s.SetPossibleOccurrences(LegalActUnit.FootnoteContent);
                    s.Group = StyleGroup.Notes;
                    break;
                }
                #endregion

                #region [ODNOŚNIK_SPEC – treść odnośnika do odnośnika]
                case "ODNOŚNIK_SPEC – treść odnośnika do odnośnika":
                {
                    s.SetPossibleOccurrences(LegalActUnit.FootnoteContent);
                    s.Group = StyleGroup.Notes;
                    break;
                }
                #endregion

                #region [PKT_ODNOŚNIKA – punkt odnośnika]
                case "PKT_ODNOŚNIKA – punkt odnośnika":
                {
                    // A Point in Notes, with the same priority as PKT but a different group.
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.Notes;
                    break;
                }
                #endregion

                #region [LIT_ODNOŚNIKA – litera odnośnika]
                case "LIT_ODNOŚNIKA – litera odnośnika":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.Notes;
                    break;
                }
                #endregion

                #region [CZ_WSP_LIT_ODNOŚNIKA – część wsp. liter odnośnika]
                case "CZ_WSP_LIT_ODNOŚNIKA – część wsp. liter odnośnika":
                {
                    // The two footnote common-part styles, for letters and for points, both reuse
                    // CommonPart in Notes.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.Notes;
                    break;
                }
                #endregion

                #region [CZ_WSP_PKT_ODNOŚNIKA – część wsp. punków odnośnika]
                case "CZ_WSP_PKT_ODNOŚNIKA – część wsp. punków odnośnika":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.Notes;
                    break;
                }
                #endregion

                #region [OZN_ZAŁĄCZNIKA – wskazanie nr załącznika]
                case "OZN_ZAŁĄCZNIKA – wskazanie nr załącznika":
                {
                    // Attachment is a separate unit from the OsrAttachment and
                    // SpreadsheetAttachment units of the SOLMEREN PRO cases, and unlike those
                    // cases this one does set a Group, Attachments.
                    s.SetPossibleOccurrences(LegalActUnit.Attachment);
                    s.Group = StyleGroup.Attachments;
                    break;
                }
                #endregion

                #region [TEKST"Załącznik(i) do ..."]
                case "TEKST\"Załącznik(i) do ...\"":
                {
                    // The name contains literal double quotes and three periods. The Id keeps only
                    // TEKST, Za, cznik, i and do, giving TEKSTZacznikido.
                    s.SetPossibleOccurrences(LegalActUnit.TextAttachments);
                    s.Group = StyleGroup.Attachments;
                    break;
                }
                #endregion
                
                #region [TEKST"OBWIESZCZENIE"(NAZWA_ORGANU_WYDAJĄCEGO_OTJ)]
                case "TEKST\"OBWIESZCZENIE\"(NAZWA_ORGANU_WYDAJĄCEGO_OTJ)":
                {
                    // Has the same units as OZN_RODZ_AKTU, so its priority matches that style. The
                    // parenthesised part with underscores belongs to the exact name that must
                    // match.
                    s.SetPossibleOccurrences(LegalActUnit.DocumentAuthor, LegalActUnit.DocumentType);
                    s.Group = StyleGroup.ConsolidationText;
                    break;
                }
                #endregion
                
                #region [DATA_OTJ – data wydania obwieszczenia tekstu jednolitego]
                case "DATA_OTJ – data wydania obwieszczenia tekstu jednolitego":
                {
                    // The fully qualified enum here and the plain LegalActUnit in other cases must
                    // resolve to the same type, since an unqualified name found in two imported
                    // namespaces would not compile.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.DocumentDate);
                    s.Group = StyleGroup.ConsolidationText;
                    break;
                }
                #endregion
                
                #region [TYTUŁ_OTJ – przedmiot obwieszczenia tekstu jednolitego]
                case "TYTUŁ_OTJ – przedmiot obwieszczenia tekstu jednolitego":
                {
                    // Only the ConsolidationText group separates this style's entry from
                    // TYTUŁ_AKTU apart from name and Id.
                    s.SetPossibleOccurrences(Legislator.Enumerations.LegalActUnit.DocumentRegulationSubject);
                    s.Group = StyleGroup.ConsolidationText;
                    break;
                }
                #endregion
                
                #region [PKT_OTJ – punkt obwieszczenia tekstu jednolitego np. "1."]
                case "PKT_OTJ – punkt obwieszczenia tekstu jednolitego np. \"1.\"":
                {
                    // PKT_OTJ gets Section, not Point, while PPKT_OTJ below gets Point. Within
                    // ConsolidationText, the outer numbering is therefore ranked by Section's
                    // value.
                    s.SetPossibleOccurrences(LegalActUnit.Section);
                    s.Group = StyleGroup.ConsolidationText;
                    break;
                }
                #endregion
                
                #region [PPKT_OTJ – podpunkt w obwieszczeniu tekstu jednolitego np. "1)"]
                case "PPKT_OTJ – podpunkt w obwieszczeniu tekstu jednolitego np. \"1)\"":
                {
                    // Point here gives PPKT_OTJ the same priority as PKT and its Point-only
                    // variants.
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ConsolidationText;
                    break;
                }
                #endregion
                
                #region [CZ_WSP_PPKT_OTJ – część wsp. podpunktów w obwieszczeniu tekstu jednolitego]
                case "CZ_WSP_PPKT_OTJ – część wsp. podpunktów w obwieszczeniu tekstu jednolitego":
                {
                    // Closes ConsolidationText, which holds six names, from TEKST"OBWIESZCZENIE"
                    // through this one.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ConsolidationText;
                    break;
                }
                #endregion

                #region [Z/CZĘŚCI(KSIĘGI) – zm. ozn. i przedm. części (księgi) artykułem (punktem)]
                // The Z/ cases repeat the base unit choices, including Part with Book and IsRoman,
                // but place them in ChangeWithArticleOrPointRedactionalUnits. The slash is dropped
                // in the Id, which starts ZCZCIKSIGI.
                case "Z/CZĘŚCI(KSIĘGI) – zm. ozn. i przedm. części (księgi) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Part, LegalActUnit.Book);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/TYT(DZ)_OZN – zm. ozn. tytułu (działu) artykułem (punktem)]
                case "Z/TYT(DZ)_OZN – zm. ozn. tytułu (działu) artykułem (punktem)":
                {
                    // As in the base TYT(DZ)_OZN case, Title and Section come with IsRoman.
                    s.SetPossibleOccurrences(LegalActUnit.Title, LegalActUnit.Section);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) artykułem (punktem)]
                case "Z/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) artykułem (punktem)":
                {
                    // Chapter and SubChapter again come without IsRoman, matching the base case.
                    s.SetPossibleOccurrences(LegalActUnit.Chapter, LegalActUnit.SubChapter);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/TYT(DZ)_PRZEDM – zmiana zm. przedm. tytułu lub działu artykułem (punktem)]
                case "Z/TYT(DZ)_PRZEDM – zmiana zm. przedm. tytułu lub działu artykułem (punktem)":
                {
                    // Both Z/ PRZEDM styles get Heading, like their base counterparts, so they
                    // share a priority.
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) artykułem (punktem)]
                case "Z/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/ART(§) – zm. art. (§) artykułem (punktem)]
                case "Z/ART(§) – zm. art. (§) artykułem (punktem)":
                {
                    // This is the same pair as ART(§); the Z/ prefix changes only Group, Name and
                    // Id.
                    s.SetPossibleOccurrences(LegalActUnit.Article, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/UST(§) – zm. ust. (§) artykułem (punktem)]
                case "Z/UST(§) – zm. ust. (§) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Section, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/PKT – zm. pkt artykułem (punktem)]
                case "Z/PKT – zm. pkt artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/LIT_w_PKT – zm. lit. w pkt artykułem (punktem)]
                case "Z/LIT_w_PKT – zm. lit. w pkt artykułem (punktem)":
                {
                    // Z/LIT_w_PKT and Z/LIT both get Letter and IsLetter; where the letter sits,
                    // as named, does not change the unit.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/LIT – zm. lit. artykułem (punktem)]
                case "Z/LIT – zm. lit. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/TIR_w_PKT – zm. tir. w pkt artykułem (punktem)]
                case "Z/TIR_w_PKT – zm. tir. w pkt artykułem (punktem)":
                {
                    // The three Z/ tiret styles, in a point, in a letter and on their own, all get
                    // Dash.
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/TIR_w_LIT – zm. tir. w lit. artykułem (punktem)]
                case "Z/TIR_w_LIT – zm. tir. w lit. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/TIR – zm. tir. artykułem (punktem)]
                case "Z/TIR – zm. tir. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/2TIR_w_TIR – zm. podw. tir. w tir. artykułem (punktem)]
                case "Z/2TIR_w_TIR – zm. podw. tir. w tir. artykułem (punktem)":
                {
                    // Four Z/ double-tiret styles follow, and all of them get DoubleDash.
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/2TIR_w_PKT – zm. podw. tir. w pkt artykułem (punktem)]
                case "Z/2TIR_w_PKT – zm. podw. tir. w pkt artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/2TIR_w_LIT – zm. podw. tir. w lit. artykułem (punktem)]
                case "Z/2TIR_w_LIT – zm. podw. tir. w lit. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/2TIR – zm. podw. tir. artykułem (punktem)]
                case "Z/2TIR – zm. podw. tir. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_2TIR – zm. części wspólnej podw. tir. artykułem (punktem)]
                case "Z/CZ_WSP_2TIR – zm. części wspólnej podw. tir. artykułem (punktem)":
                {
                    // Starts ten Z/ common-part styles, through Z/CZ_WSP_TIR_w_PKT, all with
                    // CommonPart in the same group.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. artykułem (punktem)]
                case "Z/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt artykułem (punktem)]
                case "Z/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. artykułem (punktem)]
                case "Z/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_LIT – zm. części wsp. lit. artykułem (punktem)]
                case "Z/CZ_WSP_LIT – zm. części wsp. lit. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt artykułem (punktem)]
                case "Z/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_PKT – zm. części wsp. pkt artykułem (punktem)]
                case "Z/CZ_WSP_PKT – zm. części wsp. pkt artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_TIR – zm. części wsp. tir. artykułem (punktem)]
                case "Z/CZ_WSP_TIR – zm. części wsp. tir. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. artykułem (punktem)]
                case "Z/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt artykułem (punktem)]
                case "Z/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) artykułem (punktem)]
                // Z/ styles for elements other than units switch to
                // ChangeWithArticleOrPointOtherElements, and this legend style still uses
                // Paragraph.
                case "Z/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/FRAG – zm. fragmentu (np. zdania) artykułem (punktem)]
                case "Z/FRAG – zm. fragmentu (np. zdania) artykułem (punktem)":
                {
                    // Z/FRAG is spelled without M, unlike Z_TIR/FRAGM and Z_2TIR/FRAGM. The
                    // document name must use exactly the spelling of its own family's case.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/CYT – zm. cytatu np. przysięgi artykułem (punktem)]
                case "Z/CYT – zm. cytatu np. przysięgi artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Quotation);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/NIEART_TEKST – zm. tekstu nieartykułowanego]
                case "Z/NIEART_TEKST – zm. tekstu nieartykułowanego":
                {
                    // Same Preamble and Paragraph pair as the base NIEART_TEKST, so the two share
                    // a priority.
                    s.SetPossibleOccurrences(LegalActUnit.Preamble, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/S_KARN – zm. sankcji karnej w szczególności w Kodeksie karnym]
                case "Z/S_KARN – zm. sankcji karnej w szczególności w Kodeksie karnym":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CriminalSanction);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) artykułem (punktem)]
                case "Z/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.MathFormula);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/ODNOŚNIKA – zm. tekstu odnośnika artykułem (punktem)]
                case "Z/ODNOŚNIKA – zm. tekstu odnośnika artykułem (punktem)":
                {
                    // The footnote-related Z/ styles sit in OtherElements rather than Notes, even
                    // though they use FootnoteContent, Point and Letter.
                    s.SetPossibleOccurrences(LegalActUnit.FootnoteContent);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/PKT_w_ODNOŚNIKU – zm. pkt w zmienianym odnośniku artykułem (punktem)]
                case "Z/PKT_w_ODNOŚNIKU – zm. pkt w zmienianym odnośniku artykułem (punktem)":
                {
                    // Z/PKT_w_ODNOŚNIKU and Z/PKT_ODNOŚNIKA differ only by name; both get Point.
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/PKT_ODNOŚNIKA – zm. pkt odnośnika artykułem (punktem)]
                case "Z/PKT_ODNOŚNIKA – zm. pkt odnośnika artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/LIT_w_PKT_w_ODNOŚNIKU – zm. lit. w pkt w zmienianym odnośniku artykułem (punktem)]
                case "Z/LIT_w_PKT_w_ODNOŚNIKU – zm. lit. w pkt w zmienianym odnośniku artykułem (punktem)":
                {
                    // The three Z/ footnote letter styles get Letter and IsLetter in
                    // OtherElements.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/LIT_w_PKT_ODNOŚNIKA – zm. lit. w pkt odnośnika artykułem (punktem)]
                case "Z/LIT_w_PKT_ODNOŚNIKA – zm. lit. w pkt odnośnika artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/LIT_ODNOŚNIKA – zm. lit. odnośnika artykułem (punktem)]
                 case "Z/LIT_ODNOŚNIKA – zm. lit. odnośnika artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_PKT_w_ODNOŚNIKU – zm. części wsp. pkt w zmienianym odnośniku artykułem (punktem)]
                case "Z/CZ_WSP_PKT_w_ODNOŚNIKU – zm. części wsp. pkt w zmienianym odnośniku artykułem (punktem)":
                {
                    // Five Z/ footnote common-part styles end the Z/ family, all with CommonPart
                    // in OtherElements.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_PKT_ODNOŚNIKA – zm. części wsp. pkt odnośnika artykułem (punktem)]
                case "Z/CZ_WSP_PKT_ODNOŚNIKA – zm. części wsp. pkt odnośnika artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_LIT_w_PKT_w_ODNOŚNIKU – zm. części wsp. lit. w pkt w zmienianym odnośniku artykułem (punktem)]
                case "Z/CZ_WSP_LIT_w_PKT_w_ODNOŚNIKU – zm. części wsp. lit. w pkt w zmienianym odnośniku artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_LIT_w_PKT_ODNOŚNIKA – zm. części wsp. lit. w pkt odnośnika artykułem (punktem)]
                case "Z/CZ_WSP_LIT_w_PKT_ODNOŚNIKA – zm. części wsp. lit. w pkt odnośnika artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z/CZ_WSP_LIT_ODNOŚNIKA – zm. części wsp. lit odnośnika artykułem (punktem)]
                case "Z/CZ_WSP_LIT_ODNOŚNIKA – zm. części wsp. lit odnośnika artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithArticleOrPointOtherElements;
                    break;
                }
                #endregion

                #region [Z_LIT/KSIĘGI – zm. ozn. i przedm. księgi literą]
                // Z_LIT/ begins here. Its book case sets Part, Book and IsRoman even though its
                // name lacks the CZĘŚCI part found in the base and Z/ names.
                case "Z_LIT/KSIĘGI – zm. ozn. i przedm. księgi literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Part, LegalActUnit.Book);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/TYT(DZ)_OZN – zm. ozn. tytułu (działu) literą]
                case "Z_LIT/TYT(DZ)_OZN – zm. ozn. tytułu (działu) literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Title, LegalActUnit.Section);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) literą]
                case "Z_LIT/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) literą":
                {
                    // Chapter and SubChapter without IsRoman, as in the other families.
                    s.SetPossibleOccurrences(LegalActUnit.Chapter, LegalActUnit.SubChapter);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) literą]
                case "Z_LIT/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/TYT(DZ)_PRZEDM – zm. przedm. tytułu (działu) literą]
                case "Z_LIT/TYT(DZ)_PRZEDM – zm. przedm. tytułu (działu) literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/ART(§) – zm. art. (§) literą]
                case "Z_LIT/ART(§) – zm. art. (§) literą":
                {
                    // Z_LIT/ART(§) keeps the Article and Paragraph pair, and its Id is
                    // ZLITARTzmartliter.
                    s.SetPossibleOccurrences(LegalActUnit.Article, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/UST(§) – zm. ust. (§) literą]
                case "Z_LIT/UST(§) – zm. ust. (§) literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Section, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/PKT – zm. pkt literą]
                case "Z_LIT/PKT – zm. pkt literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/LIT_w_PKT – zm. lit. w pkt literą]
                case "Z_LIT/LIT_w_PKT – zm. lit. w pkt literą":
                {
                    // Both Z_LIT/ letter styles set Letter and IsLetter.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/LIT – zm. lit. literą]
                case "Z_LIT/LIT – zm. lit. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/TIR_w_PKT – zm. tir. w pkt literą]
                case "Z_LIT/TIR_w_PKT – zm. tir. w pkt literą":
                {
                    // The three Z_LIT/ tiret styles all get Dash.
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/TIR_w_LIT – zm. tir. w lit. literą]
                case "Z_LIT/TIR_w_LIT – zm. tir. w lit. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/TIR – zm. tir. literą]
                case "Z_LIT/TIR – zm. tir. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/2TIR – zm. podw. tir. literą]
                case "Z_LIT/2TIR – zm. podw. tir. literą":
                {
                    // Four Z_LIT/ double-tiret styles follow, all with DoubleDash.
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/2TIR_w_LIT – zm. podw. tir. w lit. literą]
                case "Z_LIT/2TIR_w_LIT – zm. podw. tir. w lit. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/2TIR_w_PKT – zm. podw. tir. w pkt literą]
                case "Z_LIT/2TIR_w_PKT – zm. podw. tir. w pkt literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/2TIR_w_TIR – zm. podw. tir. w tir. literą]
                case "Z_LIT/2TIR_w_TIR – zm. podw. tir. w tir. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_2TIR – zm. części wsp. podw. tir. literą]
                case "Z_LIT/CZ_WSP_2TIR – zm. części wsp. podw. tir. literą":
                {
                    // Starts the Z_LIT/ common-part styles, all CommonPart in
                    // ChangeWithLetterRedationalUnits.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. literą]
                case "Z_LIT/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt literą]
                case "Z_LIT/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. literą]
                case "Z_LIT/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_LIT – zm. części wsp. lit. literą]
                case "Z_LIT/CZ_WSP_LIT – zm. części wsp. lit. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt literą]
                case "Z_LIT/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_PKT – zm. części wsp. pkt literą]
                case "Z_LIT/CZ_WSP_PKT – zm. części wsp. pkt literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_TIR – zm. części wsp. tir. literą]
                case "Z_LIT/CZ_WSP_TIR – zm. części wsp. tir. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. literą]
                case "Z_LIT/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt literą]
                case "Z_LIT/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithLetterRedationalUnits;
                    break;
                }
                #endregion

                #region [Z_LIT/CYT – zm. cytatu np. przysięgi literą]
                // Z_LIT/ styles for elements other than units use ChangeWithLetterOtherElements,
                // which has five names.
                case "Z_LIT/CYT – zm. cytatu np. przysięgi literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Quotation);
                    s.Group = StyleGroup.ChangeWithLetterOtherElements;
                    break;
                }
                #endregion

                #region [Z_LIT/S_KARN – zm. sankcji karnej literą]
                case "Z_LIT/S_KARN – zm. sankcji karnej literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CriminalSanction);
                    s.Group = StyleGroup.ChangeWithLetterOtherElements;
                    break;
                }
                #endregion


                #region [Z_LIT/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) literą]
                // As in every family, the legend style gets Paragraph, not MathFormula.
                case "Z_LIT/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithLetterOtherElements;
                    break;
                }
                #endregion

                #region [Z_LIT/FRAG – zm. lit. fragmentu (np. zdania) literą]
                case "Z_LIT/FRAG – zm. lit. fragmentu (np. zdania) literą":
                {
                    // Z_LIT/FRAG shares Paragraph, and so its priority, with the legend style
                    // above.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithLetterOtherElements;
                    break;
                }
                #endregion

                #region [Z_LIT/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) literą]
                case "Z_LIT/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) literą":
                {
                    s.SetPossibleOccurrences(LegalActUnit.MathFormula);
                    s.Group = StyleGroup.ChangeWithLetterOtherElements;
                    break;
                }
                #endregion

                #region [Z_TIR/DZ_OZN – zm. ozn. działu tiret]
                // Z_TIR/ starts at the title level, with no part or book case. This name mentions
                // only DZ, yet it still gets Title, Section and IsRoman.
                case "Z_TIR/DZ_OZN – zm. ozn. działu tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Title, LegalActUnit.Section);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) tiret]
                case "Z_TIR/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Chapter, LegalActUnit.SubChapter);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) tiret]
                case "Z_TIR/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) tiret":
                {
                    // The two Z_TIR/ PRZEDM styles both get Heading.
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/DZ_PRZEDM – zm. przedm. działu tiret]
                case "Z_TIR/DZ_PRZEDM – zm. przedm. działu tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/ART(§) – zm. art. (§) tiret]
                case "Z_TIR/ART(§) – zm. art. (§) tiret":
                {
                    // Article and Paragraph, as in the other ART(§) cases.
                    s.SetPossibleOccurrences(LegalActUnit.Article, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/UST(§) – zm. ust. (§) tiret]
                case "Z_TIR/UST(§) – zm. ust. (§) tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Section, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/PKT – zm. pkt tiret]
                case "Z_TIR/PKT – zm. pkt tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/LIT_w_PKT – zm. lit. w pkt tiret]
                case "Z_TIR/LIT_w_PKT – zm. lit. w pkt tiret":
                {
                    // The Z_TIR/ letter styles set Letter and IsLetter.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/LIT – zm. lit. tiret]
                case "Z_TIR/LIT – zm. lit. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/TIR_w_PKT – zm. tir. w pkt tiret]
                case "Z_TIR/TIR_w_PKT – zm. tir. w pkt tiret":
                {
                    // The three Z_TIR/ tiret styles all get Dash.
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/TIR_w_LIT – zm. tir. w lit. tiret]
                case "Z_TIR/TIR_w_LIT – zm. tir. w lit. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/TIR – zm. tir. tiret]
                case "Z_TIR/TIR – zm. tir. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/2TIR_w_TIR – zm. podw. tir. w tir. tiret]
                case "Z_TIR/2TIR_w_TIR – zm. podw. tir. w tir. tiret":
                {
                    // Z_TIR/ has three double-tiret styles, nested in a tiret, a point and a
                    // letter. A plain Z_TIR/2TIR name matches no case.
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/2TIR_w_PKT – zm. podw. tir. w pkt tiret]
                case "Z_TIR/2TIR_w_PKT – zm. podw. tir. w pkt tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/2TIR_w_LIT – zm. podw. tir. w lit. tiret]
                case "Z_TIR/2TIR_w_LIT – zm. podw. tir. w lit. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. tiret]
                // This name and Z_TIR/CZ_WSP_TIR have the same text after the dash, so only the
                // part before it separates them; their Ids differ by wPKT.
                case "Z_TIR/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. tiret]
                case "Z_TIR/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_TIR – zm. części wsp. tir. tiret]
                case "Z_TIR/CZ_WSP_TIR – zm. części wsp. tir. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_PKT – zm. części wsp. pkt tiret]
                case "Z_TIR/CZ_WSP_PKT – zm. części wsp. pkt tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt tiret]
                case "Z_TIR/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_LIT – zm. części wsp. lit. tiret]
                case "Z_TIR/CZ_WSP_LIT – zm. części wsp. lit. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. tiret]
                case "Z_TIR/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tir. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt tiret]
                case "Z_TIR/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. tiret]
                case "Z_TIR/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/CZ_WSP_2TIR – zm. części wsp. podw. tir. tiret]
                case "Z_TIR/CZ_WSP_2TIR – zm. części wsp. podw. tir. tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_TIR/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) tiret]
                // Z_TIR/ styles for elements other than units: five names in
                // ChangeWithDashOtherElements.
                case "Z_TIR/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_TIR/FRAGM – zm. np. wpr. do wyliczenia tiret]
                case "Z_TIR/FRAGM – zm. np. wpr. do wyliczenia tiret":
                {
                    // Spelled FRAGM in this family; the case string is matched exactly.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_TIR/CYT – zm. cytatu np. przysięgi tiret]
                case "Z_TIR/CYT – zm. cytatu np. przysięgi tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Quotation);
                    s.Group = StyleGroup.ChangeWithDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_TIR/S_KARN – zm. sankcji karnej tiret]
                case "Z_TIR/S_KARN – zm. sankcji karnej tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CriminalSanction);
                    s.Group = StyleGroup.ChangeWithDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_TIR/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) tiret]
                case "Z_TIR/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.MathFormula);
                    s.Group = StyleGroup.ChangeWithDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_2TIR/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) podwójnym tiret]
                // Z_2TIR/ starts at the chapter level, so none of its cases sets IsRoman.
                case "Z_2TIR/ROZDZ(ODDZ)_OZN – zm. ozn. rozdz. (oddz.) podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Chapter, LegalActUnit.SubChapter);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) podwójnym tiret]
                case "Z_2TIR/ROZDZ(ODDZ)_PRZEDM – zm. przedm. rozdz. (oddz.) podwójnym tiret":
                {
                    // Heading, as with every other PRZEDM style.
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/ART(§) – zm. art. (§) podwójnym tiret]
                case "Z_2TIR/ART(§) – zm. art. (§) podwójnym tiret":
                {
                    // Article and Paragraph once more; only the group marks the double-tiret
                    // family.
                    s.SetPossibleOccurrences(LegalActUnit.Article, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/UST(§) – zm. ust. (§) podwójnym tiret]
                case "Z_2TIR/UST(§) – zm. ust. (§) podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Section, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/PKT – zm. pkt podwójnym tiret]
                case "Z_2TIR/PKT – zm. pkt podwójnym tiret":
                {
                    // Point only, and so the same priority as PKT.
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/LIT_w_PKT – zm. lit. w pkt podwójnym tiret]
                case "Z_2TIR/LIT_w_PKT – zm. lit. w pkt podwójnym tiret":
                {
                    // The two Z_2TIR/ letter styles set Letter and IsLetter.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/LIT – zm. lit. podwójnym tiret]
                case "Z_2TIR/LIT – zm. lit. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/TIR_w_PKT – zm. tir. w pkt podwójnym tiret]
                case "Z_2TIR/TIR_w_PKT – zm. tir. w pkt podwójnym tiret":
                {
                    // The three Z_2TIR/ tiret styles get Dash.
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/TIR_w_LIT – zm. tir. w lit. podwójnym tiret]
                case "Z_2TIR/TIR_w_LIT – zm. tir. w lit. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/TIR – zm. tir. podwójnym tiret]
                case "Z_2TIR/TIR – zm. tir. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/2TIR_w_TIR – zm. podw. tir. w tir. podwójnym tiret]
                case "Z_2TIR/2TIR_w_TIR – zm. podw. tir. w tir. podwójnym tiret":
                {
                    // Four Z_2TIR/ double-tiret styles follow, including a plain Z_2TIR/2TIR, all
                    // with DoubleDash.
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/2TIR_w_PKT – zm. podw. tir. w pkt podwójnym tiret]
                case "Z_2TIR/2TIR_w_PKT – zm. podw. tir. w pkt podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/2TIR_w_LIT – zm. podw. tir. w lit. podwójnym tiret]
                case "Z_2TIR/2TIR_w_LIT – zm. podw. tir. w lit. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/2TIR – zm. podw. tir. podwójnym tiret]
                case "Z_2TIR/2TIR – zm. podw. tir. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt podwójnym tiret]
                case "Z_2TIR/CZ_WSP_TIR_w_PKT – zm. części wsp. tir. w pkt podwójnym tiret":
                {
                    // Starts the ten Z_2TIR/ common-part styles, all CommonPart in
                    // ChangeWithDoubleDashRedactionalUnits.
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. podwójnym tiret]
                case "Z_2TIR/CZ_WSP_TIR_w_LIT – zm. części wsp. tir. w lit. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_TIR – zm. części wsp. tir. podwójnym tiret]
                case "Z_2TIR/CZ_WSP_TIR – zm. części wsp. tir. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_PKT – zm. części wsp. pkt podwójnym tiret]
                case "Z_2TIR/CZ_WSP_PKT – zm. części wsp. pkt podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt podwójnym tiret]
                case "Z_2TIR/CZ_WSP_LIT_w_PKT – zm. części wsp. lit. w pkt podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_LIT – zm. części wsp. lit. podwójnym tiret]
                case "Z_2TIR/CZ_WSP_LIT – zm. części wsp. lit. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tiret podwójnym tiret]
                case "Z_2TIR/CZ_WSP_2TIR_w_TIR – zm. części wsp. podw. tir. w tiret podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt podwójnym tiret]
                case "Z_2TIR/CZ_WSP_2TIR_w_PKT – zm. części wsp. podw. tir. w pkt podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. podwójnym tiret]
                case "Z_2TIR/CZ_WSP_2TIR_w_LIT – zm. części wsp. podw. tir. w lit. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/CZ_WSP_2TIR – zm. części wsp. podw. tir. podwójnym tiret]
                case "Z_2TIR/CZ_WSP_2TIR – zm. części wsp. podw. tir. podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeWithDoubleDashRedactionalUnits;
                    break;
                }
                #endregion

                #region [Z_2TIR/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) podwójnym tiret]
                // Z_2TIR/ styles for elements other than units use
                // ChangeWithDoubleDashOtherElements, and the legend again gets Paragraph.
                case "Z_2TIR/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.) podwójnym tiret":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDoubleDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_2TIR/FRAGM – zm. np. wpr. do wyliczenia podwójnym tiret]
                case "Z_2TIR/FRAGM – zm. np. wpr. do wyliczenia podwójnym tiret":
                {
                    // FRAGM, as in Z_TIR/, with Paragraph.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeWithDoubleDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_2TIR/CYT – zm. cytatu np. przysięgi podwójnym tiret]
                 case "Z_2TIR/CYT – zm. cytatu np. przysięgi podwójnym tiret":
                {
                    // Quotation, as in the CYT styles of every other family.
                    s.SetPossibleOccurrences(LegalActUnit.Quotation);
                    s.Group = StyleGroup.ChangeWithDoubleDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_2TIR/S_KARN – zmiana sankcji karnej podwójnym tiret]
                case "Z_2TIR/S_KARN – zmiana sankcji karnej podwójnym tiret":
                {
                    // CriminalSanction in the double-tiret group for elements other than units.
                    s.SetPossibleOccurrences(LegalActUnit.CriminalSanction);
                    s.Group = StyleGroup.ChangeWithDoubleDashOtherElements;
                    break;
                }
                #endregion

                #region [Z_2TIR/W_MAT(FIZ CHEM) – zm. wzoru mat. (fiz. lub chem.) podwójnym tiret]
                // The case string contains "FIZ|CHEM" even though the region title above it shows
                // "FIZ CHEM".
                case "Z_2TIR/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.) podwójnym tiret":
                {
                    // MathFormula closes the Z_2TIR/ family.
                    s.SetPossibleOccurrences(LegalActUnit.MathFormula);
                    s.Group = StyleGroup.ChangeWithDoubleDashOtherElements;
                    break;
                }
                #endregion

                #region [ZZ/CZĘŚCI(KSIĘGI) – zmiana zm. ozn. i przedm. części (księgi) artykułem (punktem)]
                // ZZ/ repeats the Z/ unit choices, including IsRoman on the part and title
                // designation cases, in ChangeChangesRedactionalUnits.
                case "ZZ/CZĘŚCI(KSIĘGI) – zmiana zm. ozn. i przedm. części (księgi) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Part, LegalActUnit.Book);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/TYT(DZ)_OZN – zmiana zm. ozn. tytułu (działu) artykułem (punktem)]
                case "ZZ/TYT(DZ)_OZN – zmiana zm. ozn. tytułu (działu) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Title, LegalActUnit.Section);
                    s.IsRoman = true;
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/ROZDZ(ODDZ)_OZN – zmiana zm. ozn. rozdz. (oddz.) artykułem (punktem)]
                case "ZZ/ROZDZ(ODDZ)_OZN – zmiana zm. ozn. rozdz. (oddz.) artykułem (punktem)":
                {
                    // Chapter and SubChapter without IsRoman.
                    s.SetPossibleOccurrences(LegalActUnit.Chapter, LegalActUnit.SubChapter);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/TYT(DZ)_PRZEDM – zmiana zm. przedm. tytułu lub działu artykułem (punktem)]
                case "ZZ/TYT(DZ)_PRZEDM – zmiana zm. przedm. tytułu lub działu artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/ROZDZ(ODDZ)_PRZEDM – zmiana zm. przedm. rozdz. (oddz.) artykułem (punktem)]
                case "ZZ/ROZDZ(ODDZ)_PRZEDM – zmiana zm. przedm. rozdz. (oddz.) artykułem (punktem)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Heading);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/ART(§) – zmiana zm. art. (§)]
                case "ZZ/ART(§) – zmiana zm. art. (§)":
                {
                    // The ZZ/ article and section cases keep their Paragraph pairs.
                    s.SetPossibleOccurrences(LegalActUnit.Article, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/UST(§) – zmiana zm. ust. (§)]
                case "ZZ/UST(§) – zmiana zm. ust. (§)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Section, LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/PKT – zmiana zm. pkt]
                case "ZZ/PKT – zmiana zm. pkt":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Point);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/LIT_w_PKT – zmiana zm. lit. w pkt]
                case "ZZ/LIT_w_PKT – zmiana zm. lit. w pkt":
                {
                    // The two ZZ/ letter styles set Letter and IsLetter.
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/LIT – zmiana zm. lit.]
                case "ZZ/LIT – zmiana zm. lit.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Letter);
                    s.IsLetter = true;
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/TIR_w_PKT – zmiana zm. tir. w pkt]
                case "ZZ/TIR_w_PKT – zmiana zm. tir. w pkt":
                {
                    // The three ZZ/ tiret styles get Dash.
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/TIR_w_LIT – zmiana zm. tir. w lit.]
                case "ZZ/TIR_w_LIT – zmiana zm. tir. w lit.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/TIR – zmiana zm. tir.]
                case "ZZ/TIR – zmiana zm. tir.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Dash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/2TIR_w_TIR – zmiana zm. podw. tir. w tir.]
                case "ZZ/2TIR_w_TIR – zmiana zm. podw. tir. w tir.":
                {
                    // Four ZZ/ double-tiret styles follow, all with DoubleDash.
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/2TIR_w_PKT – zmiana zm. podw. tir. w pkt]
                case "ZZ/2TIR_w_PKT – zmiana zm. podw. tir. w pkt":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/2TIR_w_LIT – zmiana zm. podw. tir. w lit.]
                case "ZZ/2TIR_w_LIT – zmiana zm. podw. tir. w lit.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/2TIR – zmiana zm. podw. tir.]
                case "ZZ/2TIR – zmiana zm. podw. tir.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.DoubleDash);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion
                
                #region [ZZ/CZ_WSP_TIR_w_PKT – zmiana zm. części wsp. tir. w pkt]
                // Starts the ten ZZ/ common-part styles, all CommonPart.
                case "ZZ/CZ_WSP_TIR_w_PKT – zmiana zm. części wsp. tir. w pkt":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_TIR_w_LIT – zmiana zm. części wsp. tir. w lit.]
                case "ZZ/CZ_WSP_TIR_w_LIT – zmiana zm. części wsp. tir. w lit.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_TIR – zmiana. zm. części wsp. tir.]
                // The period after the first word is part of the case string, and matching is
                // exact, so the Word name must contain it too.
                case "ZZ/CZ_WSP_TIR – zmiana. zm. części wsp. tir.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_PKT – zmiana. zm. części wsp. pkt]
                case "ZZ/CZ_WSP_PKT – zmiana. zm. części wsp. pkt":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_LIT_w_PKT – zmiana zm. części wsp. lit. w pkt]
                case "ZZ/CZ_WSP_LIT_w_PKT – zmiana zm. części wsp. lit. w pkt":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_LIT – zmiana. zm. części wsp. lit.]
                case "ZZ/CZ_WSP_LIT – zmiana. zm. części wsp. lit.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_2TIR_w_TIR – zmiana zm. części wsp. podw. tir. w tir.]
                case "ZZ/CZ_WSP_2TIR_w_TIR – zmiana zm. części wsp. podw. tir. w tir.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_2TIR_w_PKT – zmiana zm. części wsp. podw. tir. w pkt]
                case "ZZ/CZ_WSP_2TIR_w_PKT – zmiana zm. części wsp. podw. tir. w pkt":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_2TIR_w_LIT – zmiana zm. części wsp. podw. tir. w lit.]
                case "ZZ/CZ_WSP_2TIR_w_LIT – zmiana zm. części wsp. podw. tir. w lit.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/CZ_WSP_2TIR – zmiana zm. części wsp. podw. tir.]
                case "ZZ/CZ_WSP_2TIR – zmiana zm. części wsp. podw. tir.":
                {
                    s.SetPossibleOccurrences(LegalActUnit.CommonPart);
                    s.Group = StyleGroup.ChangeChangesRedactionalUnits;
                    break;
                }
                #endregion

                #region [ZZ/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.)]
                // ZZ/ styles for elements other than units use ChangeChangesOtherElements,
                // starting with the legend and its Paragraph unit.
                case "ZZ/LEG_W_MAT(FIZ|CHEM) – zm. legendy wzoru mat. (fiz. lub chem.)":
                {
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeChangesOtherElements;
                    break;
                }
                #endregion

                #region [ZZ/FRAG – zmiana zm. fragmentu (np. zdania)]
                case "ZZ/FRAG – zmiana zm. fragmentu (np. zdania)":
                {
                    // FRAG without M, as in Z/ and Z_LIT/.
                    s.SetPossibleOccurrences(LegalActUnit.Paragraph);
                    s.Group = StyleGroup.ChangeChangesOtherElements;
                    break;
                }
                #endregion

                #region [ZZ/CYT – zmiana zm. cytatu np. przysięgi]
                case "ZZ/CYT – zmiana zm. cytatu np. przysięgi":
                {
                    // Quotation, shared with every CYT style.
                    s.SetPossibleOccurrences(LegalActUnit.Quotation);
                    s.Group = StyleGroup.ChangeChangesOtherElements;
                    break;
                }
                #endregion

                #region [ZZ/S_KARN – zmiana zm. sankcji karnej]
                case "ZZ/S_KARN – zmiana zm. sankcji karnej":
                {
                    // CriminalSanction, shared with every S_KARN style.
                    s.SetPossibleOccurrences(LegalActUnit.CriminalSanction);
                    s.Group = StyleGroup.ChangeChangesOtherElements;
                    break;
                }
                #endregion

                #region [ZZ/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.)]
                case "ZZ/W_MAT(FIZ|CHEM) – zm. wzoru mat. (fiz. lub chem.)":
                {
                    // The last case. Any paragraph name not listed in this switch leaves the
                    // method with no unit types, so it keeps Word's priority.
                    s.SetPossibleOccurrences(LegalActUnit.MathFormula);
                    s.Group = StyleGroup.ChangeChangesOtherElements;
                    break;
                }
                #endregion
            }
        }
    }
}

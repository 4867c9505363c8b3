/*
 * Loads a budget classification dictionary package once, records any load or validation error, and
 * looks up paragraphs, paragraph groups, divisions and chapters by symbol. The Package getter
 * loads, validates and initializes the data on first read and stores the outcome in ErrorMessage.
 * Validate turns that error into an exception, and every public lookup calls it before searching.
 * When several entries share a symbol, element-type lookups take the highest version, while date
 * lookups prefer entries whose date range covers the date, then the highest version, then the
 * latest DateFrom.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace GALRIZO.BestiaPlugin.Service
{
    public class BudgetClassificationDictionariesPackageService
    {
        /// <summary>
        /// File name that GetFilePath joins to the plugin's default configuration directory;
        /// ShowFile writes the dictionary to this path.
        /// </summary>
        private const String FILENAME = "BudgedUnitDictionary.xml";

        /// <summary>
        /// Message carried by every NotFoundBudgetUnitItemException thrown when a symbol lookup
        /// finds no entry.
        /// </summary>
        public const String ITEM_NOT_FOUND_MESSAGE = "Nie znaleziono elementu słownika klasyfikacji budżetowej!";

        /// <summary>
        /// Stays null until GetFilePath first runs, then keeps the combined path for the life of
        /// the instance.
        /// </summary>
        private String m_FilePath;

        /// <summary>
        /// Stays null until the Package getter loads it or the setter assigns it; IsValid reads
        /// this field directly.
        /// </summary>
        private Package m_Package;

        public Package Package
        {
            get
            {
                // Loading happens only while the field is null, so a null result from LoadFile is
                // retried on the next read. A package that loads but fails validation is kept and
                // is not reloaded.
                if (m_Package.IsNull())
                {
                    m_Package = Package.LoadFile(out String message);
                    // Short-circuit order matters: Validate runs only when loading gave no message
                    // and may overwrite message, and InitializeData runs only when both steps
                    // succeed.
                    if (message.IsNullOrEmpty() &&
                        m_Package.Validate(out message))
                    {
                        m_Package.InitializeData();
                    }

                    // Assigned on every load attempt, so a successful load leaves ErrorMessage
                    // empty or null instead of keeping an earlier error.
                    ErrorMessage = message;
                }

                return m_Package;
            }
            // Assigning a package leaves ErrorMessage untouched and skips validation and
            // initialization. Assigning null makes the next read load from file again.
            set => m_Package = value;
        }

        public String ErrorMessage { get; private set; }

        /// <summary>
        /// Reads the field rather than the property, so it never triggers a load; it stays false
        /// until Package has been read or set.
        /// </summary>
        public Boolean IsValid => m_Package.IsNotNull() && ErrorMessage.IsNullOrEmpty();

        public BudgetClassificationDictionariesPackageService()
        {
        }

        private Boolean FileExists()
        {
            return File.Exists(GetFilePath());
        }

        /// <summary>
        /// Asks the plugin controller for the directory only once per instance and caches the
        /// joined path.
        /// </summary>
        private String GetFilePath()
        {
            if (m_FilePath.IsNull())
            {
                String defCfgDir = Plugin.ThisPlugin.GetPluginController()
                    .GetDefaultConfigurationDirectory();
                m_FilePath =
                    Path.Combine(defCfgDir, FILENAME);
            }

            return m_FilePath;
        }

        /// <summary>
        /// Overwrites the file with the current dictionary bytes, then opens it with Process.Start.
        /// Reading Package here can trigger the first load.
        /// </summary>
        public void ShowFile()
        {
            File.WriteAllBytes(GetFilePath(), Package.GetCurrentDictionary());

            // Throws FileNotFoundException if the file is missing right after the write.
            if (FileExists())
            {
                Process.Start(GetFilePath());
            }
            else
            {
                throw new FileNotFoundException("Nie znaleziono pliku klasyfikacji budżetowej!",
                    GetFilePath());
            }
        }

        public bool Validate()
        {
            // Reading the property forces the lazy load so that IsValid and ErrorMessage reflect
            // the package; the boolean result is discarded.
            Package.IsNotNull();
            // Throws only when an error message exists. A null package with no message makes this
            // return false, and the lookups then return null.
            if (!IsValid && ErrorMessage.IsNotNullOrEmpty())
            {
                throw new Exception(
                    ErrorMessage);
            }

            return IsValid;
        }

        /// <summary>
        /// Matches symbols with case-sensitive string Equals, together with the element type.
        /// Returns null for a null or empty symbol or an invalid package, and an empty list when
        /// nothing matches.
        /// </summary>
        public List<ParagraphGroup> GetParagraphGroups(String groupSymbol,
            ElementType elementType)
        {
            if (!Validate())
            {
                return null;
            }

            if (groupSymbol.IsNotNullOrEmpty())
            {
                return Package.ParagraphsGroups.ParagraphGroupItems
                    .Where(x => x.Symbol.Equals(groupSymbol) && x.ElementType == elementType).ToList();
            }

            return null;
        }

        public ParagraphGroup GetParagraphGroup(String groupSymbol, ElementType elementType)
        {
            if (!Validate())
            {
                return null;
            }

            if (groupSymbol.IsNotNullOrEmpty())
            {
                // The nested call runs Validate again and applies the same symbol and element-type
                // filter.
                List<ParagraphGroup> groups = GetParagraphGroups(groupSymbol, elementType);
                if (groups.IsNotNull() && groups.Count > 0)
                {
                    if (groups.Count == 1)
                    {
                        return groups.First();
                    }

                    // Max is computed again for each candidate, and the first group in list order
                    // holding the top version wins. Example: versions 1, 3, 3 return the first
                    // group with version 3.
                    ParagraphGroup byHighestVersion = groups.Where(x =>
                            x.Version.IntValue == groups.Max(y => y.Version.IntValue))
                        .FirstOrDefault();
                    if (byHighestVersion.IsNull())
                    {
                        byHighestVersion = groups.OrderByDescending(x => x.DateFrom)
                            .FirstOrDefault();
                    }

                    return byHighestVersion;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks the highest version among entries matching both symbol and element type.
        /// OrderByDescending is stable, so ties keep their list order. Only Paragraph and
        /// ParagraphGroup are searched; any other unit type returns null.
        /// </summary>
        public ClassificationUnitItem GetClassificationUnitItem(String symbol,
            BudgedUnitName unitType, ElementType elementType)
        {
            if (!Validate())
            {
                return null;
            }

            if (unitType == BudgedUnitName.Paragraph)
            {
                Paragraph selectedItem = Package.Paragraphs.ParagraphItems
                    .Where(x => x.Symbol.Equals(symbol) && x.ElementType == elementType)
                    .OrderByDescending(x => x.Version.IntValue)
                    .FirstOrDefault();
                if (selectedItem.IsNotNull())
                {
                    return selectedItem.GetClassificationUnitItem();
                }
                else
                {
                    // A null or unmatched symbol makes Equals false for every entry, so the lookup
                    // ends here with an exception instead of null.
                    throw new NotFoundBudgetUnitItemException(ITEM_NOT_FOUND_MESSAGE);
                }
            }
            else if(unitType == BudgedUnitName.ParagraphGroup)
            {
                ParagraphGroup selectedItem = Package.ParagraphsGroups.ParagraphGroupItems
                    .Where(x => x.Symbol.Equals(symbol) && x.ElementType == elementType)
                    .OrderByDescending(x => x.Version.IntValue)
                    .FirstOrDefault();
                if (selectedItem.IsNotNull())
                {
                    return selectedItem.GetClassificationUnitItem();
                }
                else
                {
                    throw new NotFoundBudgetUnitItemException(ITEM_NOT_FOUND_MESSAGE);
                }
            }

            return null;
        }

        /// <summary>
        /// Ignores element type and resolves by symbol and budget date. Each supported unit type
        /// runs the same three-step choice on its own collection, and the method throws when no
        /// entry has the symbol.
        /// </summary>
        public ClassificationUnitItem GetClassificationUnitItem(String symbol, DateTime budgetDate, BudgedUnitName unitType)
        {
            if (!Validate())
            {
                return null;
            }

            // DateTime.MinValue means no date was given and is replaced by today's date at
            // midnight.
            if (budgetDate == DateTime.MinValue)
            {
                budgetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }

            //1. Najpierw filtrowanie po symbolu
            if (unitType == BudgedUnitName.Paragraph)
            {
                Paragraph selectedItem = null;

                // Step one filters only by symbol, with case-sensitive Equals.
                List<Paragraph> pars = Package.Paragraphs.ParagraphItems
                    .Where(x => x.Symbol.Equals(symbol)).ToList();
                if (pars.Count > 0)
                {
                    // A single match is returned even when its date range does not include
                    // budgetDate.
                    if (pars.Count == 1)
                    {
                        selectedItem = pars.First();
                    }
                    else
                    {
                        // Both ends of the range are inclusive. Example: entries valid
                        // 2020-01-01..2020-12-31 and 2021-01-01..2021-12-31 with budgetDate
                        // 2021-03-15 leave only the second entry.
                        List<Paragraph> _pars = pars
                            .Where(x => x.DateFrom.DateValue <= budgetDate && x.DateTo.DateValue >= budgetDate).ToList();
                        
                        if (_pars.Count > 0)
                        {
                            if (_pars.Count == 1)
                            {
                                selectedItem = _pars.First();
                            }
                            else
                            {
                                // When several entries cover the date, the highest version wins,
                                // and on ties the first in list order is taken.
                                selectedItem = _pars
                                    .Where(x => x.Version.IntValue == _pars
                                        .Max(y => y.Version.IntValue)).FirstOrDefault();
                            }
                        }
                        else
                        {
                            // When no entry covers the date, the choice falls back to the largest
                            // DateFrom, ordered by the DateFrom object itself rather than its
                            // DateValue.
                            selectedItem = pars
                                .OrderByDescending(x => x.DateFrom)
                                .FirstOrDefault();
                        }
                    }
                }

                if (selectedItem.IsNotNull())
                {
                    return selectedItem.GetClassificationUnitItem();
                }
                else
                {
                    // Reached only when no paragraph carries the symbol, because a non-empty list
                    // always yields a selection above.
                    throw new NotFoundBudgetUnitItemException(ITEM_NOT_FOUND_MESSAGE);
                }
            }
            else if(unitType == BudgedUnitName.Div)
            {
                // Divisions use the same symbol, date-range, version and DateFrom steps as
                // paragraphs.
                Division selectedItem = null;

                List<Division> divs = Package.Divisions.DivisionItems
                    .Where(x => x.Symbol.Equals(symbol)).ToList();
                if (divs.Count > 0)
                {
                    if (divs.Count == 1)
                    {
                        selectedItem = divs.First();
                    }
                    else
                    {
                        List<Division> _divs = divs
                            .Where(x => x.DateFrom.DateValue <= budgetDate && x.DateTo.DateValue >= budgetDate).ToList();

                        if (_divs.Count > 0)
                        {
                            if (_divs.Count == 1)
                            {
                                selectedItem = _divs.First();
                            }
                            else
                            {
                                selectedItem = _divs
                                    .Where(x => x.Version.IntValue == _divs
                                        .Max(y => y.Version.IntValue)).FirstOrDefault();
                            }
                        }
                        else
                        {
                            selectedItem = divs
                                .OrderByDescending(x => x.DateFrom)
                                .FirstOrDefault();
                        }
                    }
                }

                if (selectedItem.IsNotNull())
                {
                    return selectedItem.GetClassificationUnitItem();
                }
                else
                {
                    throw new NotFoundBudgetUnitItemException(ITEM_NOT_FOUND_MESSAGE);
                }
            }
            else if (unitType == BudgedUnitName.Chapter)
            {
                // Chapters follow the same selection steps against the Chapters collection.
                Chapter selectedItem = null;

                List<Chapter> chapters = Package.Chapters.ChapterItems
                    .Where(x => x.Symbol.Equals(symbol)).ToList();
                if (chapters.Count > 0)
                {
                    if (chapters.Count == 1)
                    {
                        selectedItem = chapters.First();
                    }
                    else
                    {
                        List<Chapter> _chapters = chapters
                            .Where(x => x.DateFrom.DateValue <= budgetDate && x.DateTo.DateValue >= budgetDate).ToList();

                        if (_chapters.Count > 0)
                        {
                            if (_chapters.Count == 1)
                            {
                                selectedItem = _chapters.First();
                            }
                            else
                            {
                                selectedItem = _chapters
                                    .Where(x => x.Version.IntValue == _chapters
                                        .Max(y => y.Version.IntValue)).FirstOrDefault();
                            }
                        }
                        else
                        {
                            selectedItem = chapters
                                .OrderByDescending(x => x.DateFrom)
                                .FirstOrDefault();
                        }
                    }
                }

                if (selectedItem.IsNotNull())
                {
                    return selectedItem.GetClassificationUnitItem();
                }
                else
                {
                    throw new NotFoundBudgetUnitItemException(ITEM_NOT_FOUND_MESSAGE);
                }
            }
            // This is a plain if rather than else if, but every earlier branch returns or throws,
            // so it is reached only for the remaining unit types.
            if (unitType == BudgedUnitName.ParagraphGroup)
            {
                ParagraphGroup selectedItem = null;

                List<ParagraphGroup> groups = Package.ParagraphsGroups.ParagraphGroupItems
                    .Where(x => x.Symbol.Equals(symbol)).ToList();
                if (groups.Count > 0)
                {
                    if (groups.Count == 1)
                    {
                        selectedItem = groups.First();
                    }
                    else
                    {
                        List<ParagraphGroup> _group = groups
                            .Where(x => x.DateFrom.DateValue <= budgetDate && x.DateTo.DateValue >= budgetDate).ToList();

                        if (_group.Count > 0)
                        {
                            if (_group.Count == 1)
                            {
                                selectedItem = _group.First();
                            }
                            else
                            {
                                selectedItem = _group
                                    .Where(x => x.Version.IntValue == _group
                                        .Max(y => y.Version.IntValue)).FirstOrDefault();
                            }
                        }
                        else
                        {
                            selectedItem = groups
                                .OrderByDescending(x => x.DateFrom)
                                .FirstOrDefault();
                        }
                    }
                }

                if (selectedItem.IsNotNull())
                {
                    return selectedItem.GetClassificationUnitItem();
                }
                else
                {
                    throw new NotFoundBudgetUnitItemException(ITEM_NOT_FOUND_MESSAGE);
                }
            }
            // Unit types with no branch above return null without searching.
            return null;
        }
    }
}

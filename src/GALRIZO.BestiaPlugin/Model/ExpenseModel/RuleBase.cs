/*
 * Base for the expense-list column rules. A subclass gives GroupName, and a "+" in it joins
 * several groups. Paragraph lists are built from the plugin's classification dictionary service,
 * filtered by the date ranges around BudgetYear and, in the P4 variant, by P4. P4 is shared state
 * set by IsPositionInGroup and read by the P4 paragraph lookup. BudgetYear and AttachmentType must
 * be set before any lookup, since both take part in every dictionary query.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    /// <summary>
    /// Bazowa według, z której dziedziczą kolejne kolumny wykazu wydatków
    /// </summary>
    public abstract class RuleBase
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny w wykazie wydatków o numerze z nazwy reguły
        /// </summary>
        public abstract string GroupName { get; }

        /// <summary>
        /// Group symbols used by columns; IsPositionPartOfCommonGroup does not search a position
        /// whose group appears here.
        /// </summary>
        private string[] KnowingGroups = new[]
        {
            "B1WIP",
            "B1PZB",
            "B2DOT",
            "B3SOF",
            "B4SUZ",
            "B5PGW",
            "B6DLG",
            "M1IUZ",
            "M1IWL",
            "M1IUZ+M1IWL",
            "M2ZAU",
            "M2ZAU+M3WSP",
            "M3WSP"
        };

        /// <summary>
        /// Podziałka klasyfikacji budżetowej
        /// </summary>
        public int P4 { get; protected set; }
        /// <summary>
        /// Rok budżetowy
        /// </summary>
        public int BudgetYear { get; set; }
        /// <summary>
        /// Rodzaj załącznika
        /// </summary>
        public AttachmentType AttachmentType { get; set; }

        /// <summary>
        /// Pobiera symbole grup prz podziale po znaku "+"
        /// </summary>
        /// <returns></returns>
        private List<string> getGroups()
        {
            // "M1IUZ+M1IWL" gives ["M1IUZ", "M1IWL"] and "B1WIP" gives ["B1WIP"]; a null or empty
            // GroupName gives null, which each caller checks.
            if (GroupName.IsNotNullOrEmpty())
            {
                var result = new List<string>();
                if (GroupName.Contains("+"))
                    result.AddRange(GroupName.Split(new[] { '+' }));
                else
                {
                    result.Add(GroupName);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Pobiera listę paragrafów
        /// </summary>
        /// <returns></returns>
        protected virtual List<string> GetParagraphs()
        {
            // Merges the paragraphs of every group in GroupName, drops duplicates and sorts; the
            // result is empty, never null, when the dictionary has nothing.
            List<string> result = new List<string>();
            var groups = getGroups();
            if (groups.IsNotNull())
            {
                foreach (var groupName in groups)
                {
                    var paragraphs = GetGroupParagraphs(groupName);
                    if (paragraphs.IsNotNull())
                    {
                        result.AddRange(paragraphs);
                    }
                }
            }

            return result.Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Pobiera listę paragrafów z uwzględnieniem podziałki klasyfikacji budżetowej
        /// </summary>
        /// <returns></returns>
        protected List<string> GetParagraphsWithP4()
        {
            // Same merge as GetParagraphs but keeps only paragraphs whose 4P attribute contains
            // P4; subclasses treat an empty result as a reason to use their fixed lists.
            List<string> result = new List<string>();
            var groups = getGroups();
            if (groups.IsNotNull())
            {
                foreach (var groupName in groups)
                {
                    var paragraphs = GetGroupParagraphsWithP4(groupName);
                    if (paragraphs.IsNotNull())
                    {
                        result.AddRange(paragraphs);
                    }
                }
            }

            return result.Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Dane stanowiskowe są w wspólnej grupie Bn...
        /// </summary>
        /// <param name="budgedPositon">Pozycja budżetowa</param>
        /// <returns></returns>
        protected bool IsPositionPartOfCommonGroup(IBudgedPositonBase budgedPositon)
        {
            // Applies only to a position with no paragraph symbol whose group is neither this
            // rule's GroupName nor a known column group. It is then true when any paragraph of
            // that shared group is among this column's paragraphs. For example, a group holding
            // "401" and "605" matches column 7, whose list contains "401". The virtual
            // GetParagraphs runs, so a subclass override with fixed lists is used.
            if (budgedPositon.SymbolParagraph.IsNullOrEmpty() && budgedPositon.Group.IsNotNullOrEmpty() && GroupName.IsNotNullOrEmpty() && budgedPositon.Group != GroupName && !budgedPositon.Group.ContainsInTable(KnowingGroups))
            {
                //najpierw pobierz paragrafy z naszej kolumny
                List<string> paragraphsFromGroups = this.GetParagraphs();
                //potem pobierz paragrafy z wspólnej grupy
                List<string> paragraphs = GetGroupParagraphs(budgedPositon.Group);
                //sprawdź czy wpsólna grupa posiada paragrafy z naszej grupy
                if (paragraphsFromGroups.IsNotNull() && paragraphs.IsNotNull())
                {
                    foreach (var paragraph in paragraphs)
                    {
                        if (paragraphsFromGroups.Contains(paragraph))
                            return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Czy pozycja jest w danej kolumnie
        /// </summary>
        /// <param name="budgedPosition"></param>
        /// <returns></returns>
        public virtual bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            P4 = budgedPosition.GetP4;
            if (isPositionInGroup(budgedPosition))
                return true;
            // A positive P4 ends the check here, so such positions enter the column only by group
            // match; 0 or -1 go on to the shared-group and paragraph checks.
            if (P4 > 0)
                return false;
            
            if (IsPositionPartOfCommonGroup(budgedPosition))
                return true;

            return ParagraphIsInList(budgedPosition);
        }

        /// <summary>
        /// Pozycja budżetowa jest na liście wydatków
        /// </summary>
        /// <param name="budgedPosition">Pozycja budżetowa</param>
        /// <returns></returns>
        protected bool ParagraphIsInList(IBudgedPositonBase budgedPosition)
        {
            // Exact string match of the position's paragraph symbol against this column's list.
            return GetParagraphs().Contains(budgedPosition.SymbolParagraph);
        }

        /// <summary>
        /// Pozycja budżetowa jest w danej grupie
        /// </summary>
        /// <param name="budgedPosition">Pozycja budżetowa</param>
        /// <returns></returns>
        protected bool isPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            // True on exact equality with GroupName. Otherwise the position's group is looked up
            // for the attachment's element type. Dictionary groups without a parent, or not valid
            // in BudgetYear, are skipped, and the result is true if a remaining parent's symbol
            // equals one of this rule's groups.
            if (budgedPosition.Group.IsNotNullOrEmpty())
            {
                if (budgedPosition.Group.Equals(GroupName))
                    return true;

                List<ParagraphGroup> paragraphGroups =
                    Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetParagraphGroups(
                        budgedPosition.Group, this.AttachmentType.GetElementType());
                if (paragraphGroups.IsNotNull())
                {
                    foreach (var paragraphGroup in paragraphGroups)
                    {
                        if (paragraphGroup.Parent.IsNull())
                            continue;

                        var dateRange = new DateRange(paragraphGroup.DateFrom, paragraphGroup.DateTo);

                        if (!dateRange.Includes(this.BudgetYear))
                            continue;

                        // getGroups can return null, so an empty list stands in to keep the loop
                        // from failing.
                        foreach (var groupName in getGroups() ?? new List<string>())
                        {
                            if (paragraphGroup.Parent.Symbol.Equals(groupName))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the P4 list of the first paragraph-in-group item of the first year-valid group
        /// whose item has a non-empty list. Only that first item of each group is looked at, and
        /// null means none was found.
        /// </summary>
        protected List<int> GetGroupP4(string groupName)
        {
            if (groupName.IsNotNullOrEmpty())
            {
                var paragraphGroups = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetParagraphGroups(
                    groupName, AttachmentType.GetElementType());
                if (paragraphGroups.IsNotNull())
                {
                    foreach (var group in paragraphGroups)
                    {
                        if(new DateRange(group.DateFrom,group.DateTo).Includes(BudgetYear))
                        {
                            var paragraphInGroup =
                                Plugin.ThisPlugin.ClassificationDictionariesPackageService.Package.ParagraphsInGroups
                                    .ParagraphInGroupItems.Where(x => x.GroupId.Equals(group.Id));
                            if (paragraphInGroup.Count() > 0 && paragraphInGroup.First().GetParagraph4().Count > 0)
                                return paragraphInGroup.First().GetParagraph4();
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Pobranie listy paragrafów grupy wraz z uwzględnieniem P4
        /// </summary>
        /// <param name="groupName">Nazwa grupy</param>
        /// <returns></returns>
        private List<string> GetGroupParagraphsWithP4(string? groupName = null)
        {
            // A null name falls back to this rule's GroupName; an empty string is not replaced and
            // leads to null.
            if (groupName.IsNull())
            {
                groupName = this.GroupName;
            }
            if (groupName.IsNotNullOrEmpty())
            {
                List<string> result = new List<string>();
                var paragraphGroups = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetParagraphGroups(
                    groupName, AttachmentType.GetElementType());
                if (paragraphGroups.IsNotNull())
                {
                    foreach (var group in paragraphGroups)
                    {
                        if (!new DateRange(@group.DateFrom, @group.DateTo).Includes(BudgetYear)) continue;
                        // Keeps paragraphs that have a symbol, are valid in BudgetYear and whose
                        // 4P attribute includes the current P4.
                        var items = group.Paragraphs
                            .Where(x => x.Paragraph!.Symbol!.HasValue &&
                                        new DateRange(x.Paragraph!.DateFrom, x.Paragraph!.DateTo).Includes(
                                            BudgetYear) &&
                                        x.Attribute4P.Contains(P4));
                        result.AddRange(items.Select(x => x.Paragraph!.Symbol!.Value));
                    }

                    // Null rather than an empty list when nothing matched; duplicates remain and
                    // are removed by the callers.
                    if (result.Count > 0)
                        return result.OrderBy(x => x).ToList();
                }

                 
            }
            return null;
        }
        /// <summary>
        /// Pobranie listy paragrafów grupy
        /// </summary>
        /// <param name="groupName">Nazwa grupy</param>
        /// <returns></returns>
        private List<string> GetGroupParagraphs(string? groupName = null)
        {
            // A null name falls back to GroupName; this variant ignores P4 entirely.
            if (groupName.IsNull())
            {
                groupName = this.GroupName;
            }

            if (groupName.IsNotNullOrEmpty())
            {
                List<string> result = new List<string>();
                var paragraphGroups = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetParagraphGroups(
                    groupName, AttachmentType.GetElementType());
                if (paragraphGroups.IsNotNull())
                {
                    foreach (var group in paragraphGroups)
                    {
                        if (!new DateRange(@group.DateFrom, @group.DateTo).Includes(BudgetYear)) continue;
                        var paragraph4Items = group.Paragraphs.Select(x => x.Paragraph);
                        var items = paragraph4Items.Where(x=>x!.Symbol!.HasValue && new DateRange(x!.DateFrom,x.DateTo).Includes(BudgetYear));
                        result.AddRange(items.Select(x => x!.Symbol!.Value));
                    }

                    if (result.Count > 0)
                        return result.OrderBy(x => x).ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// True only for 0, 3 and 4.
        /// </summary>
        public bool IsP4In_0_3_4(int p4Value)
        {
            return p4Value == 0 || p4Value == 3 || p4Value == 4;
        }
    }
}

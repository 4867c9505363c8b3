/*
 * Classifies a budget position as Majatkowe or Biezace, the only two results the method returns. A
 * non-empty paragraph symbol decides on its own, by exact lookup in a fixed list. Only when the
 * symbol is empty does the position's group count, either as the literal DMA or as an income group
 * whose dictionary parent is DMA. Everything else, including a null position, is Biezace.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.CommonServices
{
    public class ParagraphGroupService : IParagraphGroupService
    {
        /// <summary>
        /// Symbols are compared as whole strings, so "618" matches but "6180" or "61" does not.
        /// </summary>
        private List<String> EstateParagraphs = new List<String>()
        {
            "076",
            "077",
            "078",
            "080",
            "087",
            "618",
            "620",
            "625",
            "626",
            "628",
            "629",
            "630",
            "631",
            "632",
            "633",
            "634",
            "635",
            "641",
            "642",
            "643",
            "644",
            "645",
            "651",
            "652",
            "653",
            "656",
            "661",
            "662",
            "663",
            "664",
            "665",
            "666",
            "668",
            "669"
        };


   

        /// <summary>
        /// Działalność operacyjna, Majątkowa, Finansowa
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public ParagraphGroupType GetParagraphGroupType(IBudgedPositonBase position) 
        {
            if(position.IsNotNull())
            {
                if (position.SymbolParagraph.IsNotNullOrEmpty())
                {
  
                        // When the symbol is present but not in the list, the group is never
                        // consulted and the result is Biezace.
                        if (EstateParagraphs.Contains(position.SymbolParagraph))
                        {   
                            return ParagraphGroupType.Majatkowe;
                        }   
                }
                else if (position.SymbolParagraph.IsNullOrEmpty() && position.Group.IsNotNullOrEmpty())
                {
                    // grupa dochodów majątkowych
                    if (position.Group == "DMA")
                    {
                        return ParagraphGroupType.Majatkowe;
                    }
                    else
                    {
                        // Only the direct parent is checked, so a group two levels below DMA gives
                        // Biezace; a null group or parent from the lookup also gives Biezace.
                        ParagraphGroup grp = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetParagraphGroup(
                            position.Group, ElementType.Income);
                        // grupa dochodów majątkowych
                        if (grp.IsNotNull() && grp.Parent.IsNotNull() && grp.Parent.Symbol.Equals("DMA"))
                        {
                            return ParagraphGroupType.Majatkowe;
                        }

                    }
                    

                }

            }
            return ParagraphGroupType.Biezace;
        }

        #region IDisposable Members

        /// <summary>
        /// There is nothing to release; the paragraph list is ordinary managed memory.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }

 
}

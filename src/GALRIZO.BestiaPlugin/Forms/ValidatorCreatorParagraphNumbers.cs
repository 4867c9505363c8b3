/*
 * Checks report part numbering before generation. Only parts marked Generate are checked. They are
 * split into two groups, parts generated as paragraphs and all others, so a number may repeat
 * across the groups but not within one. Each group is sorted so that equal numbers become
 * neighbours, and then adjacent pairs are compared. IsValidatRowControlNumbers does the same for
 * grid row controls and also clears and sets their error captions.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Controls;

namespace GALRIZO.BestiaPlugin.Forms
{
    public class ValidatorCreatorParagraphNumbers
    {
        /// <summary>
        /// Returns true if any part has Generate set; an empty list gives false.
        /// </summary>
        public bool IsAnyReportPartsSelected(List<ICreatorReportPartBaseBudged> parts)
        {
            bool result = false;
            foreach (var elem in parts)
            {
                if (elem.Generate == true)
                {
                    result = true;
                }
            }
            return result;
        }

        public bool IsReportPartsNumbersValid(List<CreatorReportPart> parts)
        {
            bool hasError = false;
            List<string> paragraphsNumberList = new List<string>();
            List<string> partsNumberList = new List<string>();
            foreach (var item in parts)
            {
                if (item.Generate == true)
                {
                    if (item.GenerateAsParagraph == true)
                    {
                        paragraphsNumberList.Add(item.ElementNumber);
                    }
                    else
                    {
                        partsNumberList.Add(item.ElementNumber);
                    }
                }
            }
            // Sorting puts duplicates next to each other: "2","1","2" becomes "1","2","2", and the
            // pair at indexes 1 and 2 fails the check. Groups with zero or one item skip the loops
            // and pass.
            paragraphsNumberList.Sort();
            partsNumberList.Sort();

            for (int i = 0; i < paragraphsNumberList.Count - 1; i++)
            {
                if (paragraphsNumberList[i] == paragraphsNumberList[i + 1])
                {                   
                    hasError = true;
                }
            }
            for (int i = 0; i < partsNumberList.Count - 1; i++)
            {
                if (partsNumberList[i] == partsNumberList[i + 1])
                {                    
                    hasError = true;
                }
            }
            return !hasError;
        }

        internal bool IsValidatRowControlNumbers(List<IValidatorGridRowControl> creatorRowControls)
        {
            bool doesNotHaveError = true;
            //first sorted then search
            List<IValidatorGridRowControl> paragraphsNumberList = new List<IValidatorGridRowControl>();
            List<IValidatorGridRowControl> partsNumberList = new List<IValidatorGridRowControl>();

            // Error captions are cleared only on generated rows, just before those rows are
            // grouped and checked.
            foreach (var item in creatorRowControls)
            {
                if (item.Generate == true)
                {
                    //clear error captions before validation process
                    item.SetClearNumberError();
                    
                    if (item.GenerateAsParagraph == true)
                    {
                        paragraphsNumberList.Add(item);
                    }
                    else
                    {
                        partsNumberList.Add(item);
                    }
                }
            }
            // Sorted with string CompareTo on GetElementNumber, so equal numbers sit next to each
            // other for the helper.
            paragraphsNumberList.Sort(delegate(IValidatorGridRowControl x, IValidatorGridRowControl y)
            {
                return x.GetElementNumber.CompareTo(y.GetElementNumber);
            });
            partsNumberList.Sort(delegate(IValidatorGridRowControl x, IValidatorGridRowControl y)
            {
                return x.GetElementNumber.CompareTo(y.GetElementNumber);
            });

            // Both groups are checked without stopping after the first failure, so every repeated
            // row in either group gets an error caption.
            if (ValidateControlsIfNumbersRepeatHasError(paragraphsNumberList) == true)
            {
                doesNotHaveError = false;
            }
            if (ValidateControlsIfNumbersRepeatHasError(partsNumberList) == true)
            {
                doesNotHaveError = false;
            }
            return doesNotHaveError;
        }

        /// <summary>
        /// Sprawdza czy na liście kontrolek istnieją takie powtarazjące się elementy
        /// </summary>        
        private static bool ValidateControlsIfNumbersRepeatHasError(List<IValidatorGridRowControl> controlsList)
        {
            bool hasError = false;

            // Each equal adjacent pair marks both of its rows. A run of three equal numbers
            // therefore marks all three rows, the middle one twice, and the method returns true.
            for (int i = 0; i < controlsList.Count - 1; i++)
            {
                string current = controlsList[i].GetElementNumber;
                string next = controlsList[i + 1].GetElementNumber;
                if (current == next)
                {
                    controlsList[i + 1].SetNumberError("Numer powtarza się");
                    controlsList[i].SetNumberError("Numer powtarza się");
                    hasError = true;
                }
            }
            return hasError;
        }

    }
}

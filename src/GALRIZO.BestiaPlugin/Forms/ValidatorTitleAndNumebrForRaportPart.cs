/*
 * Runs ValidateData on every row control without stopping at the first failure, and returns true
 * only if all of them pass; an empty list passes.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Controls;

namespace GALRIZO.BestiaPlugin.Forms
{
    public class ValidatorTitleAndNumebrForRaportPart
    {
        public bool ValidateRowControls(List<IValidatorGridRowControl> creatorControlls)
        {
            bool result = true;
            foreach (var creatorControll in creatorControlls)
            {
                if (creatorControll.ValidateData() == false)
                {
                    result = false;
                }
            }
            return result;
        }
    }
}

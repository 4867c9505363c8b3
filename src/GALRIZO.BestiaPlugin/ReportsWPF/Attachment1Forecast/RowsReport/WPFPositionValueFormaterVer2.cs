/*
 * Formats one position value as display text, choosing the rule by the position's symbol. Zero
 * values of selected positions show as "x". Relation positions show TAK or NIE from the value's
 * sign, and show "x" in execution columns. Percentage positions get a "%" suffix, positions 16.1
 * to 16.3 keep empty input empty, and all others get the standard precision formatting.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class WPFPositionValueFormaterVer2 : IPositionValueFormater
    {
        public string GetValueText(string symbol, string value, bool isExecution = false)
        {

            string valueTxt;
            switch (symbol)
            {
                // For position 2.1.2, a value whose integer conversion is 0 shows as "x"; any
                // other value is formatted with the usual precision.
                case "2.1.2":
                    {
                        var testValue = value.ToInt();

                        if (testValue == 0)
                        {
                            valueTxt = "x";
                        }
                        else
                        {
                            valueTxt = XmlHelper.ValueToDoublePrecision(value).Trim();
                        }
                    }
                    break;

                // For these positions, a value of 0 or more means TAK and a negative value means
                // NIE. Execution columns show "x" whatever the value.
                case "9.7":
                case "9.7.1":
                case "9.8":
                    {
                        var isTrue = (XmlHelper.ValueDecimal(value) >= 0);
                        if (isExecution)
                        {
                            valueTxt = "x";
                        }
                        else
                        {
                            valueTxt = isTrue ? "TAK" : "NIE";
                        }
                    }
                    break;
                // These positions are converted to a percentage first. A result of exactly 0 shows
                // as "x"; otherwise the text gets a "%" suffix, for example "12.34%".
                case "9":
                case "9.1":
                case "9.2":
                case "9.4":
                case "9.5":
                case "9.6":
                case "9.6.1":
                    {
                        var val = XmlHelper.ValueToWpfPercent(value);
                        if (val == 0)
                        {
                            valueTxt = "x";
                        }
                        else
                        {
                            valueTxt = XmlHelper.ValueToDoublePrecision(val) + "%";
                        }
                    }
                    break;

                // Positions 16.1 to 16.3 go through XmlHelper helpers whose names indicate that an
                // empty input stays empty instead of being formatted.
                case "16.2":
                case "16.3":
                    valueTxt = XmlHelper.EmptyIfEmptyOrProcent(value);
                    break;

                case "16.1":
                    valueTxt = XmlHelper.EmptyIfIsEmptyOrDoublePecision(value);
                    break;

                // Every symbol not listed above, including other sub-positions of the same
                // sections, takes this branch.
                default:
                    valueTxt = XmlHelper.ValueToDoublePrecision(value).Trim();
                    break;
            }
            return valueTxt;
        }

        /// <summary>
        /// Only an exact empty string returns early; whitespace-only input and null go on to the
        /// formatter.
        /// </summary>
        public static string EmptyIfIsEmptyOrDoublePecision(string value)
        {
            if (value == string.Empty)
            {
                return string.Empty;
            }
            return XmlHelper.ValueToDoublePrecision(value).Trim();
        }
    }
}

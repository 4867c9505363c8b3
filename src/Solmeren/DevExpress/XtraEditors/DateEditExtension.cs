/*
 * Extension methods that move nullable dates and integers into and out of DevExpress editors, with
 * DateTime.MinValue and empty text representing null.
 */
using System;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors
{
    public static class DateEditExtension
    {
        public static void SetDateTime(this DateEdit ctr, DateTime? date)
        {
            // Null and MinValue both clear the editor, so GetDateTime returns null for either one.
            if ((date.HasValue) && (date.Value > DateTime.MinValue))
            {
                ctr.DateTime = date.Value;
            }
            else
            {
                ctr.DateTime = DateTime.MinValue;
                ctr.Text = string.Empty;
            }
        }

        public static DateTime? GetDateTime(this DateEdit ctr)
        {
            if (ctr.DateTime == DateTime.MinValue)
            {
                return null;

            }
            else
            {
                return ctr.DateTime;
            }
        }

        public static void SetNullableInt(this TextEdit ctr, int? value)
        {
            if (value.HasValue)
            {
                ctr.Text = value.Value.ToString();
            }
            else
            {
                ctr.Text = string.Empty;
            }
        }

        public static int? GetNullableInt(this TextEdit ctr)
        {
            if (string.IsNullOrEmpty(ctr.Text)) return null;
            int i = -1;

            if (!Int32.TryParse(ctr.Text,out i)) return null;
            // A parsed -1 also counts as null, so SetNullableInt(-1) followed by GetNullableInt
            // gives null.
            if (i == -1) return null;
            return i;
        }
    }
}

/*
 * Shortens DevExpress LabelControl text that may contain HTML tags. On first use, the full Text
 * and its PlainText are cached in a LabelControlText stored in the control's Tag. The ShrinkText
 * overloads measure the plain text, then cut the tagged text at the kept length plus the total tag
 * length. One static flag blocks re-entry while Text is being set, across all labels.
 */
namespace System.Windows.Forms
{
    /// <summary>
    /// Pairs markup text with its plain rendering. Tag keeps whatever object the control's Tag held
    /// before this object replaced it.
    /// </summary>
    public class LabelControlText
    {
        public string Text { get; set; }

        public string PlainText { get; set; }

        /// <summary>
        /// Gives the number of markup characters in Text. Example: Text "&lt;b&gt;Hi&lt;/b&gt;
        /// there" (15) and PlainText "Hi there" (8) give 7. Returns 0 when either string is null.
        /// </summary>
        public int HtmlTagsLength
        {
            get
            {
                try
                {
                    return Text.Length - PlainText.Length;
                }
                catch
                {
                    return 0;
                }
            }
        }

        public object Tag { get; set; }
    }

    public static class LabelShrinkableExtensions
    {
        /// <summary>
        /// Shared by every LabelControl, so while a shrink is in progress, calls for any label
        /// return at once.
        /// </summary>
        private static bool shrinking = false;

        /// <summary>
        /// Shrinks nothing when the label width is 0. The cut adds the whole tag length to the
        /// plain length: for "&lt;b&gt;Hello&lt;/b&gt; world" (18) with PlainText "Hello world"
        /// (11), the tag length is 7, and a kept "Hello w" (7) cuts Text at 14, giving
        /// "&lt;b&gt;Hello&lt;/b&gt; w…". Any exception, such as an out-of-range Substring, shows
        /// the full text instead.
        /// </summary>
        public static void ShrinkText(this DevExpress.XtraEditors.LabelControl control)
        {
            if (shrinking)
            {
                return;
            }

            // Once cached in Tag, this text is what every later call shows or shortens.
            LabelControlText labelText = getLabelControlText(control);

            try
            {
                shrinking = true;

                int measuredWidth = TextRenderer.MeasureText(labelText.PlainText, control.Font).Width;
                int labelWidth = control.Width;
                string partial = string.Empty;

                if (measuredWidth > labelWidth && labelWidth > 0)
                {
                    foreach (char c in labelText.PlainText)
                    {
                        partial += c.ToString();

                        int width = TextRenderer.MeasureText(partial + "…   ", control.Font).Width;
                        if (width >= labelWidth)
                        {
                            break;
                        }
                    }
                    control.Text = labelText.Text.Substring(0, partial.Length + labelText.HtmlTagsLength) + "…";
                }
                else
                {
                    control.Text = labelText.Text;
                }
            }
            catch
            {
                control.Text = labelText.Text;
            }
            finally
            {
                shrinking = false;
                control.Invalidate();
            }
        }

        /// <summary>
        /// Like the single-line overload, except the plain width is multiplied by lines before it
        /// is compared with the label width. For example, 120 pixels with lines = 2 counts as 240.
        /// The cut itself still measures a single line.
        /// </summary>
        public static void ShrinkText(this DevExpress.XtraEditors.LabelControl control, int lines)
        {
            if (shrinking)
            {
                return;
            }

            LabelControlText labelText = getLabelControlText(control);

            try
            {
                shrinking = true;

                int measuredWidth = TextRenderer.MeasureText(labelText.PlainText, control.Font).Width * lines;
                int labelWidth = control.Width;
                string partial = string.Empty;

                if (measuredWidth > labelWidth && labelWidth > 0)
                {
                    foreach (char c in labelText.PlainText)
                    {
                        partial += c.ToString();

                        int width = TextRenderer.MeasureText(partial + "…   ", control.Font).Width;
                        if (width >= labelWidth)
                        {
                            break;
                        }
                    }
                    control.Text = labelText.Text.Substring(0, partial.Length + labelText.HtmlTagsLength) + "…";
                }
                else
                {
                    control.Text = labelText.Text;
                }

            }
            catch
            {
                control.Text = labelText.Text;
            }
            finally
            {
                shrinking = false;
                control.Invalidate();
            }
        }

        /// <summary>
        /// Returns the LabelControlText cached in Tag. When Tag is null or holds another object, it
        /// creates one from the current Text and PlainText, and keeps any previous Tag object in
        /// the new object's Tag.
        /// </summary>
        private static LabelControlText getLabelControlText(DevExpress.XtraEditors.LabelControl control)
        {
            string plainText = string.Empty;

            try
            {
                // Falls back to Text if reading PlainText throws, which makes HtmlTagsLength 0.
                plainText = control.PlainText;
            }
            catch
            {
                plainText = control.Text;
            }

            if (control.Tag.IsNull())
            {
                control.Tag = new LabelControlText() { Text = control.Text, PlainText = plainText };
            }
            else
            {
                var labelText = control.Tag as LabelControlText;

                if (labelText.IsNull())
                {
                    control.Tag = new LabelControlText() { Text = control.Text, PlainText = plainText, Tag = control.Tag };
                }
            }

            return control.Tag as LabelControlText;
        }
    }
}

/*
 * A Label that shortens its text with a trailing ellipsis to fit its width. It keeps the full
 * text, so the text can be restored when the label grows.
 */
namespace System.Windows.Forms
{
    public class LabelShrinkable : Label
    {
        /// <summary>
        /// Holds the full text; the displayed Text may be a shortened copy of it.
        /// </summary>
        private string orginal = string.Empty;
        /// <summary>
        /// Set while ShrinkText assigns Text, so the OnTextChanged that follows does not overwrite
        /// orginal with the shortened text.
        /// </summary>
        private bool shrink = false;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (!shrink)
            {
                ShrinkText();
            }
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            if (!shrink)
            {
                ShrinkText();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            if (!shrink)
            {
                orginal = this.Text;

                ShrinkText();
            }
        }

        /// <summary>
        /// Adds characters of orginal one at a time until the width of partial plus an ellipsis and
        /// three spaces reaches the label width, then shows partial with just the ellipsis. The
        /// character that reached the width is kept. The three spaces make the cut happen earlier
        /// than the ellipsis alone would. If the full text fits, orginal is shown.
        /// </summary>
        public void ShrinkText()
        {
            shrink = true;

            try
            {
                int measuredWidth = TextRenderer.MeasureText(orginal, this.Font).Width;
                int labelWidth = this.Width;
                string partial = string.Empty;

                if (measuredWidth > labelWidth)
                {
                    foreach (char c in orginal)
                    {
                        partial += c.ToString();

                        int width = TextRenderer.MeasureText(partial + "…   ", this.Font).Width;
                        if (width >= labelWidth)
                        {
                            break;
                        }
                    }
                    this.Text = partial + "…";
                }
                else
                {
                    this.Text = orginal;
                }

            }
            finally
            {
                this.Invalidate();
                shrink = false;
            }
        }
    }



}

/*
 * Document-wide base settings: alignment, the main font and output switches. A font change raises
 * an internal event that DocumentOptionsData uses to keep table fonts in step.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class LegalActFormattingOptions
    {
        public TextAlignment Alignment { get; set; }

        private string fontFamily;
        /// <summary>
        /// The setter raises FontChanged on every assignment, even when the value does not change,
        /// including assignments made by XSerializer through reflection.
        /// </summary>
        public string FontFamily
        {
            get 
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;

                if (this.FontChanged.IsNotNull())
                {
                    this.FontChanged(this, EventArgs.Empty);
                }
            }
        }

        private int fontSize;
        /// <summary>
        /// Same notification as FontFamily; a repair from 0 to 9 fires it once.
        /// </summary>
        public int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;

                if (this.FontChanged.IsNotNull())
                {
                    this.FontChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool UseWord2007ToCreatePdfFile { get; set; }
		public bool AutoScaleImages { get; set; }
		public bool NlAsNewParagraph { get; set; }
		public bool EmptyDateAndNumberInProjectStatus { get; set; }
		public bool ShowCommentsInPDF { get; set; }

		/// <summary>
		/// Internal, so only this assembly can subscribe; DocumentOptionsData attaches its handler
		/// after loading.
		/// </summary>
		internal event EventHandler FontChanged;
    }
}

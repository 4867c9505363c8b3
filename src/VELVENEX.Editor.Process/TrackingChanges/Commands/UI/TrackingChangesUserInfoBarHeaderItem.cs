using System;
namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI {
    using Solmeren.Common.Extensions;
    using Solmeren.WindowsForms.ControlLibrary;
    using DevExpress.XtraBars;
    using DevExpress.XtraRichEdit.API.Native;
    using Legislator.Configuration.Models;
    using Legislator.Editor.Services.Commands.UI;
    using Legislator.Editor.Services.Visitors;
    using System.Drawing;

    /// <summary>
    /// Obiekt kontrolki paska narzędzi obsługujący informacje o autorze zmiany śledzonej tekstu sformatowanego typu Rich Edit.
    /// </summary>
    public class TrackingChangesUserInfoBarHeaderItem : BarHeaderItem {
        #region Properties

        /// <summary>
        /// Obiekt kontrolera kontrolki.
        /// </summary>
        private LegislatorRichEditBarController _controller;

        /// <summary>
        /// Właściwość zwraca bądź ustanawia obiekt kontrolera kontrolki.
        /// </summary>
        public LegislatorRichEditBarController Controller {
            get {
                return this._controller;
            }
            set {
                // Both branches assign the same value, so any change simply replaces the
                // controller.
                if (this._controller == value) { return; }

                if (this._controller.IsNull()) {
                    this._controller = value;
                }
                else {
                    this._controller = value;
                }
            }
        }

        /// <summary>
        /// Właściwość zwraca obiekt edytora przypisany do kontrolera, do którego należy bieżąca kontrolka.
        /// </summary>
        public Legislator.Editor.LegislatorEditor Editor {
            get {
                if (Controller.IsNotNull()) {
                    return Controller.Editor;
                }

                return null;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Inicjuje nową instancję <see cref="TrackingChangesUserInfoBarHeaderItem"/> dla obiektu przekazanego w <paramref name="barManager"/>.
        /// </summary>
        /// <param name="barManager">Obiekt organizujący pracę pasków narzędzi, przekazywany do bieżącej kontrolki.</param>
        public TrackingChangesUserInfoBarHeaderItem(BarManager barManager) {
            this.Manager = barManager;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Metoda ustanawia widoczność i status włączenia/wyłączenia akcji w obiekcie kontrolki.
        /// </summary>
        public void SetVisibilityAndEnable() {
            // When there is no editor or config, visibility and caption are left as they were.
            if (this.Editor.IsNotNull() && this.Editor.ConfigFile.IsNotNull()) {
                var visible = this.Editor.IsNotNull() && this.Editor.TrackingChanges && this.Editor.ZipxConf.IsNotNull();

                if (visible && this.Editor.ZipxConf.UnitTrackingChanges.IsNotNull()) {
                    var color = RangeColorDocumentVisitor.Singleton.GetTextColor(this.GetCurrentRange(), this.Editor);

                    // Black text is untracked, so the header is hidden; any other colour is looked
                    // up as an author's change colour.
                    if (!color.CompareColors(System.Drawing.Color.Black)) {
                        string textToSet = string.Empty;
                        var userTc = this.Editor.ZipxConf.UnitTrackingChanges.GetUserTrackingChange(color);

                        // A colour without a matching user, or a user without a key, shows "Autor
                        // nieznany".
                        if (userTc.IsNull() || userTc.Key.IsNullOrEmpty()) {
                            textToSet = "Autor nieznany";
                        }
                        else {
                            textToSet = $"{userTc.Key} {userTc.StartDate.ToShortDateTimeStringPL()}";
                        }

                        this.Caption = textToSet;                        
                    }
                    else {
                        visible = false;
                    }
                }

                BarItemVisibility visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;

                if (this.Visibility != visibility) {
                    this.Visibility = visibility;
                }
            }
        }

        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Metoda pobiera obiekt zbioru znaków edytora z bieżącej pozycji kursora.
        /// </summary>
        /// <returns>Obiekt zbioru znaków.</returns>
        protected DocumentRange GetCurrentRange() {
            // Reads the character before the caret, clamped to 0 at the document start, matching
            // the button's range logic.
            int start = this.Editor.Document.CaretPosition.ToInt() - 1;

            if (start < 0) {
                start = 0;
            }

            return this.Editor.Document.CreateRange(start, 1);
        }

        #endregion Private Methods
    }
}

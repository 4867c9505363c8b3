namespace Solmeren.Security.Forms.Properties {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu wymagająca ustawienia dla języka itd. do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasa za pośrednictwem narzędzia, takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć członka, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie uruchom narzędzie Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Solmeren.Security.Forms.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przydziału zasobów za pomocą tej klasy zasobu ze wzmocnionym typem.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap animated_loader {
            get {
                object obj = ResourceManager.GetObject("animated_loader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap cert16 {
            get {
                object obj = ResourceManager.GetObject("cert16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap cert32 {
            get {
                object obj = ResourceManager.GetObject("cert32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap certBad16 {
            get {
                object obj = ResourceManager.GetObject("certBad16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap certBad32 {
            get {
                object obj = ResourceManager.GetObject("certBad32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap Clear_NBP {
            get {
                object obj = ResourceManager.GetObject("Clear_NBP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap Clear_NBP1 {
            get {
                object obj = ResourceManager.GetObject("Clear_NBP1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap KNF_Logo {
            get {
                object obj = ResourceManager.GetObject("KNF_Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap legislator {
            get {
                object obj = ResourceManager.GetObject("legislator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap LogoKnf_wersja_podstawowa {
            get {
                object obj = ResourceManager.GetObject("LogoKnf_wersja_podstawowa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap Lupka {
            get {
                object obj = ResourceManager.GetObject("Lupka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap Lupka32 {
            get {
                object obj = ResourceManager.GetObject("Lupka32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap MagicIconOrange256 {
            get {
                object obj = ResourceManager.GetObject("MagicIconOrange256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap NBP_logo {
            get {
                object obj = ResourceManager.GetObject("NBP_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap nes_knf {
            get {
                object obj = ResourceManager.GetObject("nes_knf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap nes_nbp {
            get {
                object obj = ResourceManager.GetObject("nes_nbp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap nes_other {
            get {
                object obj = ResourceManager.GetObject("nes_other", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap SIM {
            get {
                object obj = ResourceManager.GetObject("SIM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Icon podobny do (Ikona).
        /// </summary>
        public static System.Drawing.Icon sim1 {
            get {
                object obj = ResourceManager.GetObject("sim1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowane zasoby typu System.Byte[].
        /// </summary>
        public static byte[] TimeStampingAuthority_Certum {
            get {
                object obj = ResourceManager.GetObject("TimeStampingAuthority_Certum", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Correct {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Correct", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Correct62 {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Correct62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incomplette {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incomplette", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incomplette62 {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incomplette62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incorrect {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incorrect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Bitmap podobny do (Bitmapa).
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incorrect62 {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incorrect62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany obiekt System.Drawing.Icon podobny do (Ikona).
        /// </summary>
        public static System.Drawing.Icon XAdES {
            get {
                object obj = ResourceManager.GetObject("XAdES", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}

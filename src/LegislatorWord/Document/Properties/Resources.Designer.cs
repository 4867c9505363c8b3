namespace LegislatorWord.Document.Properties {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu strongly-typed służąca do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Wygenerowano automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasa za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć element członkowski, wyedytuj plik ResX, a następnie uruchom ponownie narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LegislatorWord.Document.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów przy użyciu tej wysoce ścisłej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg.
        /// </summary>
        internal static string _01_Błędy_ZTP___Opis_ogólny {
            get {
                return ResourceManager.GetString("_01_Błędy_ZTP___Opis_ogólny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg.
        /// </summary>
        internal static string _02__ZTP___Błędy_interpuncyjne {
            get {
                return ResourceManager.GetString("_02__ZTP___Błędy_interpuncyjne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg.
        /// </summary>
        internal static string _03_ZTP___Błędy_budowy {
            get {
                return ResourceManager.GetString("_03_ZTP___Błędy_budowy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg.
        /// </summary>
        internal static string _04_ZTP___Rozporządzenie_PRM {
            get {
                return ResourceManager.GetString("_04_ZTP___Rozporządzenie_PRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16x16_odswierz {
            get {
                object obj = ResourceManager.GetObject("16x16-odswierz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16x16_rozwin_wszystko {
            get {
                object obj = ResourceManager.GetObject("16x16_rozwin_wszystko", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16x16_zwin_wszystko {
            get {
                object obj = ResourceManager.GetObject("16x16_zwin_wszystko", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Byte[].
        /// </summary>
        internal static byte[] Aspose_Total {
            get {
                object obj = ResourceManager.GetObject("Aspose_Total", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Icon1 {
            get {
                object obj = ResourceManager.GetObject("Icon1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ikony_typy_bledow_budowa {
            get {
                object obj = ResourceManager.GetObject("ikony_typy_bledow_budowa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ikony_typy_bledow_formatowanie {
            get {
                object obj = ResourceManager.GetObject("ikony_typy_bledow_formatowanie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ikony_typy_bledow_interpunkcja {
            get {
                object obj = ResourceManager.GetObject("ikony_typy_bledow_interpunkcja", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap show_error_dialog16 {
            get {
                object obj = ResourceManager.GetObject("show_error_dialog16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik {
            get {
                object obj = ResourceManager.GetObject("zalacznik", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_binarny {
            get {
                object obj = ResourceManager.GetObject("zalacznik_binarny", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

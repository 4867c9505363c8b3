namespace Legislator.Magic.WordAddin.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncallableCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Legislator.Magic.WordAddin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _16_change
        {
            get
            {
                object obj = ResourceManager.GetObject("_16_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Add16
        {
            get
            {
                object obj = ResourceManager.GetObject("Add16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap akt_16
        {
            get
            {
                object obj = ResourceManager.GetObject("akt_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap article
        {
            get
            {
                object obj = ResourceManager.GetObject("article", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap artykul_16
        {
            get
            {
                object obj = ResourceManager.GetObject("artykul_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon beck
        {
            get
            {
                object obj = ResourceManager.GetObject("beck", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap book
        {
            get
            {
                object obj = ResourceManager.GetObject("book", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Bullet
        {
            get
            {
                object obj = ResourceManager.GetObject("Bullet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chapter
        {
            get
            {
                object obj = ResourceManager.GetObject("chapter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap commonpart
        {
            get
            {
                object obj = ResourceManager.GetObject("commonpart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cytowanie16
        {
            get
            {
                object obj = ResourceManager.GetObject("cytowanie16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cz_wsp_16
        {
            get
            {
                object obj = ResourceManager.GetObject("cz_wsp_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap czesc_16
        {
            get
            {
                object obj = ResourceManager.GetObject("czesc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dash
        {
            get
            {
                object obj = ResourceManager.GetObject("dash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap date_16
        {
            get
            {
                object obj = ResourceManager.GetObject("date_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap doubledash
        {
            get
            {
                object obj = ResourceManager.GetObject("doubledash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dzial_16
        {
            get
            {
                object obj = ResourceManager.GetObject("dzial_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ksiega_16
        {
            get
            {
                object obj = ResourceManager.GetObject("ksiega_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon Legislator
        {
            get
            {
                object obj = ResourceManager.GetObject("Legislator", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap Legislator_48
        {
            get
            {
                object obj = ResourceManager.GetObject("Legislator_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap legislator_gov32
        {
            get
            {
                object obj = ResourceManager.GetObject("legislator_gov32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LegislatorConsolidationFile
        {
            get
            {
                object obj = ResourceManager.GetObject("LegislatorConsolidationFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LegislatorFile
        {
            get
            {
                object obj = ResourceManager.GetObject("LegislatorFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] LegislatorSelfSignedCert
        {
            get
            {
                object obj = ResourceManager.GetObject("LegislatorSelfSignedCert", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap letter
        {
            get
            {
                object obj = ResourceManager.GetObject("letter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap litera_16
        {
            get
            {
                object obj = ResourceManager.GetObject("litera_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewLegislatorConsolidationFile
        {
            get
            {
                object obj = ResourceManager.GetObject("NewLegislatorConsolidationFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewLegislatorFile
        {
            get
            {
                object obj = ResourceManager.GetObject("NewLegislatorFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap oddzial_16
        {
            get
            {
                object obj = ResourceManager.GetObject("oddzial_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap organ_16
        {
            get
            {
                object obj = ResourceManager.GetObject("organ_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap osr_16
        {
            get
            {
                object obj = ResourceManager.GetObject("osr_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap paragraf_16
        {
            get
            {
                object obj = ResourceManager.GetObject("paragraf_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap paragraph
        {
            get
            {
                object obj = ResourceManager.GetObject("paragraph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap part
        {
            get
            {
                object obj = ResourceManager.GetObject("part", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap podstawaPrawna_16
        {
            get
            {
                object obj = ResourceManager.GetObject("podstawaPrawna_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap point
        {
            get
            {
                object obj = ResourceManager.GetObject("point", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Preview32
        {
            get
            {
                object obj = ResourceManager.GetObject("Preview32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap przedmiot_regulacji_16
        {
            get
            {
                object obj = ResourceManager.GetObject("przedmiot_regulacji_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap punkt_16
        {
            get
            {
                object obj = ResourceManager.GetObject("punkt_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rozdzial_16
        {
            get
            {
                object obj = ResourceManager.GetObject("rozdzial_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap section
        {
            get
            {
                object obj = ResourceManager.GetObject("section", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap srodtytul_16
        {
            get
            {
                object obj = ResourceManager.GetObject("srodtytul_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap subchapter
        {
            get
            {
                object obj = ResourceManager.GetObject("subchapter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap subparagraph
        {
            get
            {
                object obj = ResourceManager.GetObject("subparagraph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] Szablon_aktu_prawnego_4_0_dotm
        {
            get
            {
                object obj = ResourceManager.GetObject("Szablon_aktu_prawnego_4_0_dotm", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Szablon_tekstu_jednolitego_4_0_dotm
        {
            get
            {
                object obj = ResourceManager.GetObject("Szablon_tekstu_jednolitego_4_0_dotm", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap tabelka_16
        {
            get
            {
                object obj = ResourceManager.GetObject("tabelka_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TextAttachments
        {
            get
            {
                object obj = ResourceManager.GetObject("TextAttachments", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tired_duble_16
        {
            get
            {
                object obj = ResourceManager.GetObject("tired_duble_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tiret_16
        {
            get
            {
                object obj = ResourceManager.GetObject("tiret_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap title
        {
            get
            {
                object obj = ResourceManager.GetObject("title", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tytul_16
        {
            get
            {
                object obj = ResourceManager.GetObject("tytul_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap unknown
        {
            get
            {
                object obj = ResourceManager.GetObject("unknown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap unknown_16
        {
            get
            {
                object obj = ResourceManager.GetObject("unknown_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ustep_16
        {
            get
            {
                object obj = ResourceManager.GetObject("ustep_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap uzasadnienie_16
        {
            get
            {
                object obj = ResourceManager.GetObject("uzasadnienie_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zalacznik_16
        {
            get
            {
                object obj = ResourceManager.GetObject("zalacznik_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zalacznik_binarny_16
        {
            get
            {
                object obj = ResourceManager.GetObject("zalacznik_binarny_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

namespace Legislator.BackstageViewControls.Properties
{
    /// <summary>
    ///   Klasa zasobu fortalnie typowanego służąca do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana przez klasę StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom program ResGen
    // z opcją /str lub ponownie utwórz projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0" )]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        internal Resources()
        {
        }

        /// <summary>
        ///   Zwraca buforowane wystąpienie elementu ResourceManager używanego przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Advanced )]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals( resourceMan, null ))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager( "Legislator.BackstageViewControls.Properties.Resources", typeof( Resources ).Assembly );
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture wątku bieżącego dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej klasy zasobu fortalnie typowanego.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Advanced )]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static global::System.Drawing.Bitmap cyvera16
        {
            get
            {
                object obj = ResourceManager.GetObject( "cyvera16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap AdvencedSettings32
        {
            get
            {
                object obj = ResourceManager.GetObject( "AdvencedSettings32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Alert32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Alert32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Authors32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Authors32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Sollalor32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Sollalor32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Beck32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Beck32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Bestia32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Bestia32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Bip32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Bip32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap CHBeck32
        {
            get
            {
                object obj = ResourceManager.GetObject( "CHBeck32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Colorful_Close
        {
            get
            {
                object obj = ResourceManager.GetObject( "Colorful_Close", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Colorful_Maximize
        {
            get
            {
                object obj = ResourceManager.GetObject( "Colorful_Maximize", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Colorful_Maximized
        {
            get
            {
                object obj = ResourceManager.GetObject( "Colorful_Maximized", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Colorful_Minimize
        {
            get
            {
                object obj = ResourceManager.GetObject( "Colorful_Minimize", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Computer32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Computer32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Contact32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Contact32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Customization32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Customization32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Dark_Close
        {
            get
            {
                object obj = ResourceManager.GetObject( "Dark_Close", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Dark_Maximize
        {
            get
            {
                object obj = ResourceManager.GetObject( "Dark_Maximize", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Dark_Maximized
        {
            get
            {
                object obj = ResourceManager.GetObject( "Dark_Maximized", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Dark_Minimize
        {
            get
            {
                object obj = ResourceManager.GetObject( "Dark_Minimize", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Download32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Download32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap DropBox32
        {
            get
            {
                object obj = ResourceManager.GetObject( "DropBox32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Duplex32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Duplex32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap DuplexLong32
        {
            get
            {
                object obj = ResourceManager.GetObject( "DuplexLong32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Edit32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Edit32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap EditSettings32
        {
            get
            {
                object obj = ResourceManager.GetObject( "EditSettings32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap eDziennik32
        {
            get
            {
                object obj = ResourceManager.GetObject( "eDziennik32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Error32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Error32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportAsTemplate32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportAsTemplate32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportSOLLALOR32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportSOLLALOR32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportBip32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportBip32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportDZU32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportDZU32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportEdap32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportEdap32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportEpub32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportEpub32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportForEdit32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportForEdit32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportForPreview32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportForPreview32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportHtml32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportHtml32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportImages32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportImages32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportMagic32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportMagic32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportOdt32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportOdt32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportPdf32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportPdf32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportPowerPoint32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportPowerPoint32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportRtf32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportRtf32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportSwf32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportSwf32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportWord32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportWord32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportWordDoc32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportWordDoc32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportWordML32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportWordML32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportXaml32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportXaml32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ExportXML32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ExportXML32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Favorites32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Favorites32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Feature32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Feature32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Formatting32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Formatting32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap GoogleDrive32
        {
            get
            {
                object obj = ResourceManager.GetObject( "GoogleDrive32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Help16
        {
            get
            {
                object obj = ResourceManager.GetObject( "Help16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Help32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Help32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Home32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Home32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Import32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Import32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ImportBestia32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ImportBestia32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ImportEdap32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ImportEdap32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ImportLapx32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ImportLapx32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ImportWord32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ImportWord32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ImportXml32
        {
            get
            {
                object obj = ResourceManager.GetObject( "ImportXml32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Info32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Info32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Install32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Install32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Institution32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Institution32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Key32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Key32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Knowledgebase16
        {
            get
            {
                object obj = ResourceManager.GetObject( "Knowledgebase16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Knowledgebase32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Knowledgebase32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MeltazaGov32
        {
            get
            {
                object obj = ResourceManager.GetObject( "MeltazaGov32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Legislator32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Legislator32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap legislator500
        {
            get
            {
                object obj = ResourceManager.GetObject( "legislator500", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap LegislatorFile32
        {
            get
            {
                object obj = ResourceManager.GetObject( "LegislatorFile32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap LegislatorMagicFile32
        {
            get
            {
                object obj = ResourceManager.GetObject( "LegislatorMagicFile32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap LegislatorProces32
        {
            get
            {
                object obj = ResourceManager.GetObject( "LegislatorProces32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Messages32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Messages32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Modules16
        {
            get
            {
                object obj = ResourceManager.GetObject( "Modules16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Modules32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Modules32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MostNeeded16
        {
            get
            {
                object obj = ResourceManager.GetObject( "MostNeeded16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MostNeeded32
        {
            get
            {
                object obj = ResourceManager.GetObject( "MostNeeded32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Network32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Network32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap New16
        {
            get
            {
                object obj = ResourceManager.GetObject( "New16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap New32
        {
            get
            {
                object obj = ResourceManager.GetObject( "New32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewAddins32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewAddins32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewAmendment32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewAmendment32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewBasedOn32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewBasedOn32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewBasedOnAttachment32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewBasedOnAttachment32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewBasedOnTemplate32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewBasedOnTemplate32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewConsolidation32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewConsolidation32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewEmpty16
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewEmpty16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewEmpty32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewEmpty32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewMagic32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewMagic32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewProcess32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewProcess32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewProcessComments32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewProcessComments32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewProcessMultiWay32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewProcessMultiWay32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap News16
        {
            get
            {
                object obj = ResourceManager.GetObject( "News16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap News32
        {
            get
            {
                object obj = ResourceManager.GetObject( "News32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap NewTechnicalAmendment32
        {
            get
            {
                object obj = ResourceManager.GetObject( "NewTechnicalAmendment32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OK32
        {
            get
            {
                object obj = ResourceManager.GetObject( "OK32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OneDrive32
        {
            get
            {
                object obj = ResourceManager.GetObject( "OneDrive32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Open16
        {
            get
            {
                object obj = ResourceManager.GetObject( "Open16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Open32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Open32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OpenWeb32
        {
            get
            {
                object obj = ResourceManager.GetObject( "OpenWeb32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Password32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Password32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Plugins16
        {
            get
            {
                object obj = ResourceManager.GetObject( "Plugins16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Plugins32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Plugins32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap print_32x32
        {
            get
            {
                object obj = ResourceManager.GetObject( "print_32x32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Properties32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Properties32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap RecentlyUsed32
        {
            get
            {
                object obj = ResourceManager.GetObject( "RecentlyUsed32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Refresh32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Refresh32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap RemovePassword32
        {
            get
            {
                object obj = ResourceManager.GetObject( "RemovePassword32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SaveAs32
        {
            get
            {
                object obj = ResourceManager.GetObject( "SaveAs32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SaveGlobal32
        {
            get
            {
                object obj = ResourceManager.GetObject( "SaveGlobal32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Selected_Close
        {
            get
            {
                object obj = ResourceManager.GetObject( "Selected_Close", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Selected_Maximize
        {
            get
            {
                object obj = ResourceManager.GetObject( "Selected_Maximize", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Selected_Maximized
        {
            get
            {
                object obj = ResourceManager.GetObject( "Selected_Maximized", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Selected_Minimize
        {
            get
            {
                object obj = ResourceManager.GetObject( "Selected_Minimize", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SendMessage16
        {
            get
            {
                object obj = ResourceManager.GetObject( "SendMessage16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SendMessage32
        {
            get
            {
                object obj = ResourceManager.GetObject( "SendMessage32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Settings32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Settings32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Share32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Share32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Sign32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Sign32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Simplex32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Simplex32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap BeltetoSettings32
        {
            get
            {
                object obj = ResourceManager.GetObject( "BeltetoSettings32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap suggestion_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject( "suggestion_16x16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap suggestion_32x32
        {
            get
            {
                object obj = ResourceManager.GetObject( "suggestion_32x32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Team32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Team32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Technology32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Technology32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Update32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Update32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MINERO32
        {
            get
            {
                object obj = ResourceManager.GetObject( "MINERO32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap MineroLink32
        {
            get
            {
                object obj = ResourceManager.GetObject( "MineroLink32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ViewOnWeb16
        {
            get
            {
                object obj = ResourceManager.GetObject( "ViewOnWeb16", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap WhatsNew32
        {
            get
            {
                object obj = ResourceManager.GetObject( "WhatsNew32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Wizja32
        {
            get
            {
                object obj = ResourceManager.GetObject( "Wizja32", resourceCulture );
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}

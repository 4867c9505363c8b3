namespace Legislator.Magic.WordAddin.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// The address of the legal-act base service (acts, their units and relations).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://belteto.lawdata.example/")]
        public string BeltetoBrameBexAddress {
            get { return ((string)(this["BeltetoBrameBexAddress"])); }
            set { this["BeltetoBrameBexAddress"] = value; }
        }
        
        /// <summary>
        /// The address of the recognition service (the check of a legal basis).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://recognition.lawdata.example/")]
        public string RecognitionAddress {
            get { return ((string)(this["RecognitionAddress"])); }
            set { this["RecognitionAddress"] = value; }
        }
    }
}

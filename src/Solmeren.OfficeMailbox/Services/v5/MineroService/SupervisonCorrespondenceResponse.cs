namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SupervisonCorrespondenceResponse {
        
        private bool isRedirectedField;
        
        private string mailBoxField;
        
        private string mailBoxResponseField;
        
        /// <remarks/>
        public bool IsRedirected {
            get {
                return this.isRedirectedField;
            }
            set {
                this.isRedirectedField = value;
            }
        }
        
        /// <remarks/>
        public string MailBox {
            get {
                return this.mailBoxField;
            }
            set {
                this.mailBoxField = value;
            }
        }
        
        /// <remarks/>
        public string MailBoxResponse {
            get {
                return this.mailBoxResponseField;
            }
            set {
                this.mailBoxResponseField = value;
            }
        }
    }
}

namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Body {
        
        private int idField;
        
        private int entityIdField;
        
        private string nameForm1Field;
        
        private string nameForm2Field;
        
        private string nameForm3Field;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public int EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
            }
        }
        
        /// <remarks/>
        public string NameForm1 {
            get {
                return this.nameForm1Field;
            }
            set {
                this.nameForm1Field = value;
            }
        }
        
        /// <remarks/>
        public string NameForm2 {
            get {
                return this.nameForm2Field;
            }
            set {
                this.nameForm2Field = value;
            }
        }
        
        /// <remarks/>
        public string NameForm3 {
            get {
                return this.nameForm3Field;
            }
            set {
                this.nameForm3Field = value;
            }
        }
    }
}

namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Address {
        
        private int idField;
        
        private int entityIdField;
        
        private EntityType entityTypeField;
        
        private AddressType addressTypeField;
        
        private string cityField;
        
        private string voivodeshipField;
        
        private string countyField;
        
        private string districtField;
        
        private string postCodeField;
        
        private string buildingNoField;
        
        private string flatNoField;
        
        private StreetSymbol streetSymbolField;
        
        private string streetNameField;
        
        private string postField;
        
        private string countryCodeField;
        
        private string postBoxNoField;
        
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
        public EntityType EntityType {
            get {
                return this.entityTypeField;
            }
            set {
                this.entityTypeField = value;
            }
        }
        
        /// <remarks/>
        public AddressType AddressType {
            get {
                return this.addressTypeField;
            }
            set {
                this.addressTypeField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string Voivodeship {
            get {
                return this.voivodeshipField;
            }
            set {
                this.voivodeshipField = value;
            }
        }
        
        /// <remarks/>
        public string County {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
            }
        }
        
        /// <remarks/>
        public string District {
            get {
                return this.districtField;
            }
            set {
                this.districtField = value;
            }
        }
        
        /// <remarks/>
        public string PostCode {
            get {
                return this.postCodeField;
            }
            set {
                this.postCodeField = value;
            }
        }
        
        /// <remarks/>
        public string BuildingNo {
            get {
                return this.buildingNoField;
            }
            set {
                this.buildingNoField = value;
            }
        }
        
        /// <remarks/>
        public string FlatNo {
            get {
                return this.flatNoField;
            }
            set {
                this.flatNoField = value;
            }
        }
        
        /// <remarks/>
        public StreetSymbol StreetSymbol {
            get {
                return this.streetSymbolField;
            }
            set {
                this.streetSymbolField = value;
            }
        }
        
        /// <remarks/>
        public string StreetName {
            get {
                return this.streetNameField;
            }
            set {
                this.streetNameField = value;
            }
        }
        
        /// <remarks/>
        public string Post {
            get {
                return this.postField;
            }
            set {
                this.postField = value;
            }
        }
        
        /// <remarks/>
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PostBoxNo {
            get {
                return this.postBoxNoField;
            }
            set {
                this.postBoxNoField = value;
            }
        }
    }
}

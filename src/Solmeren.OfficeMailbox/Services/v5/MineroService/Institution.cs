namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Institution {
        
        private int idField;
        
        private int voivodeshipIdField;
        
        private string nameField;
        
        private string internalWebUrlField;
        
        private string bIPUrlField;
        
        private string nIPField;
        
        private string rEGONField;
        
        private int parentInstitutionIdField;
        
        private int defaultReceiverIdField;

        private Address[] addressesField;

        private Contact[] contactsField;

        private Body[] bodiesField;

        private string logoHashField;

        private bool bannedField;

        private byte[] logoBytesField;

        private DistrictType districtTypeField;

        private Department[] departmentsField;

        private int institutionTypeIdField;

        private string tercIdField;

        private bool sentUPPToAllUsersField;

        private string epuapPostBoxUriField;

        private string epuapMailBoxAddressField;
        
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
        public int VoivodeshipId {
            get {
                return this.voivodeshipIdField;
            }
            set {
                this.voivodeshipIdField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string InternalWebUrl {
            get {
                return this.internalWebUrlField;
            }
            set {
                this.internalWebUrlField = value;
            }
        }
        
        /// <remarks/>
        public string BIPUrl {
            get {
                return this.bIPUrlField;
            }
            set {
                this.bIPUrlField = value;
            }
        }
        
        /// <remarks/>
        public string NIP {
            get {
                return this.nIPField;
            }
            set {
                this.nIPField = value;
            }
        }
        
        /// <remarks/>
        public string REGON {
            get {
                return this.rEGONField;
            }
            set {
                this.rEGONField = value;
            }
        }
        
        /// <remarks/>
        public int ParentInstitutionId {
            get {
                return this.parentInstitutionIdField;
            }
            set {
                this.parentInstitutionIdField = value;
            }
        }
        
        /// <remarks/>
        public int DefaultReceiverId {
            get {
                return this.defaultReceiverIdField;
            }
            set {
                this.defaultReceiverIdField = value;
            }
        }
        
        /// <remarks/>
        public Address[] Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
        
        /// <remarks/>
        public Contact[] Contacts {
            get {
                return this.contactsField;
            }
            set {
                this.contactsField = value;
            }
        }
        
        /// <remarks/>
        public Body[] Bodies {
            get {
                return this.bodiesField;
            }
            set {
                this.bodiesField = value;
            }
        }
        
        /// <remarks/>
        public string LogoHash {
            get {
                return this.logoHashField;
            }
            set {
                this.logoHashField = value;
            }
        }
        
        /// <remarks/>
        public bool Banned {
            get {
                return this.bannedField;
            }
            set {
                this.bannedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] LogoBytes {
            get {
                return this.logoBytesField;
            }
            set {
                this.logoBytesField = value;
            }
        }
        
        /// <remarks/>
        public DistrictType DistrictType {
            get {
                return this.districtTypeField;
            }
            set {
                this.districtTypeField = value;
            }
        }
        
        /// <remarks/>
        public Department[] Departments {
            get {
                return this.departmentsField;
            }
            set {
                this.departmentsField = value;
            }
        }
        
        /// <remarks/>
        public int InstitutionTypeId {
            get {
                return this.institutionTypeIdField;
            }
            set {
                this.institutionTypeIdField = value;
            }
        }
        
        /// <remarks/>
        public string TercId {
            get {
                return this.tercIdField;
            }
            set {
                this.tercIdField = value;
            }
        }
        
        /// <remarks/>
        public bool SentUPPToAllUsers {
            get {
                return this.sentUPPToAllUsersField;
            }
            set {
                this.sentUPPToAllUsersField = value;
            }
        }
        
        /// <remarks/>
        public string EpuapPostBoxUri {
            get {
                return this.epuapPostBoxUriField;
            }
            set {
                this.epuapPostBoxUriField = value;
            }
        }
        
        /// <remarks/>
        public string EpuapMailBoxAddress {
            get {
                return this.epuapMailBoxAddressField;
            }
            set {
                this.epuapMailBoxAddressField = value;
            }
        }
    }
}

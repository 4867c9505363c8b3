namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Role {
        
        private int roleIdField;
        
        private string roleNameField;
        
        private string descriptionField;
        
        private bool needAdminRightsField;
        
        private string programmaticRoleNameField;

        private bool? isAppliedField;
        
        /// <remarks/>
        public int RoleId {
            get {
                return this.roleIdField;
            }
            set {
                this.roleIdField = value;
            }
        }
        
        /// <remarks/>
        public string RoleName {
            get {
                return this.roleNameField;
            }
            set {
                this.roleNameField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public bool NeedAdminRights {
            get {
                return this.needAdminRightsField;
            }
            set {
                this.needAdminRightsField = value;
            }
        }
        
        /// <remarks/>
        public string ProgrammaticRoleName {
            get {
                return this.programmaticRoleNameField;
            }
            set {
                this.programmaticRoleNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public bool? IsApplied {
            get {
                return this.isAppliedField;
            }
            set {
                this.isAppliedField = value;
            }
        }
    }
}

namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Issue {
        
        private int idField;
        
        private int procedureIdField;
        
        private System.DateTime issueDateField;
        
        private System.Nullable<System.DateTime> userIssueDateField;
        
        private System.Nullable<System.DateTime> sentDateTimeField;
        
        private bool externalField;
        
        private System.Nullable<System.DateTime> sentUPPDateTimeField;
        
        private string sentUPPErrorField;
        
        private System.Nullable<System.DateTime> uppGenerationDateField;
        
        private System.Nullable<System.DateTime> upoGenerationDateField;
        
        private System.Nullable<System.DateTime> uppSignDateTimeField;
        
        private System.Nullable<System.DateTime> upoSignDateTimeField;
        
        private System.Nullable<System.DateTime> journalDateField;
        
        private string procedureNameField;
        
        private string procedureSymbolField;
        
        private string issueNumberField;

        private User senderUserField;

        private int senderUserIdField;

        private int receiverUserIdField;

        private string packageHashField;

        private Institution sourceInstitutionField;

        private IssuePackageReceiver[] packageReceiverField;

        private Institution targetInstitutionField;

        private IssueStatus statusField;

        private string issueTitleField;

        private string descriptionField;

        private string uppHashField;

        private Request requestField;

        private Attachment[] attachmentsField;

        private Package packageField;

        private bool isConfirmedField;
        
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
        public int ProcedureId {
            get {
                return this.procedureIdField;
            }
            set {
                this.procedureIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> UserIssueDate {
            get {
                return this.userIssueDateField;
            }
            set {
                this.userIssueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SentDateTime {
            get {
                return this.sentDateTimeField;
            }
            set {
                this.sentDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public bool External {
            get {
                return this.externalField;
            }
            set {
                this.externalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SentUPPDateTime {
            get {
                return this.sentUPPDateTimeField;
            }
            set {
                this.sentUPPDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public string SentUPPError {
            get {
                return this.sentUPPErrorField;
            }
            set {
                this.sentUPPErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> UppGenerationDate {
            get {
                return this.uppGenerationDateField;
            }
            set {
                this.uppGenerationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> UpoGenerationDate {
            get {
                return this.upoGenerationDateField;
            }
            set {
                this.upoGenerationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> UppSignDateTime {
            get {
                return this.uppSignDateTimeField;
            }
            set {
                this.uppSignDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> UpoSignDateTime {
            get {
                return this.upoSignDateTimeField;
            }
            set {
                this.upoSignDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> JournalDate {
            get {
                return this.journalDateField;
            }
            set {
                this.journalDateField = value;
            }
        }
        
        /// <remarks/>
        public string ProcedureName {
            get {
                return this.procedureNameField;
            }
            set {
                this.procedureNameField = value;
            }
        }
        
        /// <remarks/>
        public string ProcedureSymbol {
            get {
                return this.procedureSymbolField;
            }
            set {
                this.procedureSymbolField = value;
            }
        }
        
        /// <remarks/>
        public string IssueNumber {
            get {
                return this.issueNumberField;
            }
            set {
                this.issueNumberField = value;
            }
        }
        
        /// <remarks/>
        public User SenderUser {
            get {
                return this.senderUserField;
            }
            set {
                this.senderUserField = value;
            }
        }
        
        /// <remarks/>
        public int SenderUserId {
            get {
                return this.senderUserIdField;
            }
            set {
                this.senderUserIdField = value;
            }
        }
        
        /// <remarks/>
        public int ReceiverUserId {
            get {
                return this.receiverUserIdField;
            }
            set {
                this.receiverUserIdField = value;
            }
        }
        
        /// <remarks/>
        public string PackageHash {
            get {
                return this.packageHashField;
            }
            set {
                this.packageHashField = value;
            }
        }
        
        /// <remarks/>
        public Institution SourceInstitution {
            get {
                return this.sourceInstitutionField;
            }
            set {
                this.sourceInstitutionField = value;
            }
        }
        
        /// <remarks/>
        public IssuePackageReceiver[] PackageReceiver {
            get {
                return this.packageReceiverField;
            }
            set {
                this.packageReceiverField = value;
            }
        }
        
        /// <remarks/>
        public Institution TargetInstitution {
            get {
                return this.targetInstitutionField;
            }
            set {
                this.targetInstitutionField = value;
            }
        }
        
        /// <remarks/>
        public IssueStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string IssueTitle {
            get {
                return this.issueTitleField;
            }
            set {
                this.issueTitleField = value;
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
        public string UppHash {
            get {
                return this.uppHashField;
            }
            set {
                this.uppHashField = value;
            }
        }
        
        /// <remarks/>
        public Request Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
        
        /// <remarks/>
        public Attachment[] Attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        /// <remarks/>
        public Package Package {
            get {
                return this.packageField;
            }
            set {
                this.packageField = value;
            }
        }
        
        /// <remarks/>
        public bool IsConfirmed {
            get {
                return this.isConfirmedField;
            }
            set {
                this.isConfirmedField = value;
            }
        }
    }
}

namespace Solmeren.OfficeMailbox.Services.v5.MineroService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://minero.com.pl/ePocztaV5Service")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IssuePackageReceiver {
        
        private int idField;
        
        private int issueIdField;
        
        private System.DateTime createDateField;
        
        private System.Nullable<System.DateTime> receiveStatusChangedDateField;
        
        private string procedureSymbolField;
        
        private string packageHashField;
        
        private int postboxClientField;
        
        private PostboxClient postboxClientEnumField;

        private int receiveStatusField;

        private ReceiveStatus receiveStatusEnumField;

        private PackageStatisticData statisticInfoField;

        private System.Nullable<System.DateTime> uppGenerationDateField;

        private System.Nullable<System.DateTime> uppSignDateTimeField;

        private System.Nullable<System.DateTime> upoGenerationDateField;

        private System.Nullable<System.DateTime> upoSignDateTimeField;

        private string uppHashField;

        private int receiverInstIdField;

        private int sendUppStatusField;

        private SendUppStatus sendUppStatusEnumField;

        private string brokenMessageResultField;

        private string sendUPPErrorField;

        private int receiverUserIdField;
        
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
        public int IssueId {
            get {
                return this.issueIdField;
            }
            set {
                this.issueIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ReceiveStatusChangedDate {
            get {
                return this.receiveStatusChangedDateField;
            }
            set {
                this.receiveStatusChangedDateField = value;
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
        public string PackageHash {
            get {
                return this.packageHashField;
            }
            set {
                this.packageHashField = value;
            }
        }
        
        /// <remarks/>
        public int PostboxClient {
            get {
                return this.postboxClientField;
            }
            set {
                this.postboxClientField = value;
            }
        }
        
        /// <remarks/>
        public PostboxClient PostboxClientEnum {
            get {
                return this.postboxClientEnumField;
            }
            set {
                this.postboxClientEnumField = value;
            }
        }
        
        /// <remarks/>
        public int ReceiveStatus {
            get {
                return this.receiveStatusField;
            }
            set {
                this.receiveStatusField = value;
            }
        }
        
        /// <remarks/>
        public ReceiveStatus ReceiveStatusEnum {
            get {
                return this.receiveStatusEnumField;
            }
            set {
                this.receiveStatusEnumField = value;
            }
        }
        
        /// <remarks/>
        public PackageStatisticData StatisticInfo {
            get {
                return this.statisticInfoField;
            }
            set {
                this.statisticInfoField = value;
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
        public System.Nullable<System.DateTime> UpoSignDateTime {
            get {
                return this.upoSignDateTimeField;
            }
            set {
                this.upoSignDateTimeField = value;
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
        public int ReceiverInstId {
            get {
                return this.receiverInstIdField;
            }
            set {
                this.receiverInstIdField = value;
            }
        }
        
        /// <remarks/>
        public int SendUppStatus {
            get {
                return this.sendUppStatusField;
            }
            set {
                this.sendUppStatusField = value;
            }
        }
        
        /// <remarks/>
        public SendUppStatus SendUppStatusEnum {
            get {
                return this.sendUppStatusEnumField;
            }
            set {
                this.sendUppStatusEnumField = value;
            }
        }
        
        /// <remarks/>
        public string BrokenMessageResult {
            get {
                return this.brokenMessageResultField;
            }
            set {
                this.brokenMessageResultField = value;
            }
        }
        
        /// <remarks/>
        public string SendUPPError {
            get {
                return this.sendUPPErrorField;
            }
            set {
                this.sendUPPErrorField = value;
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
    }
}

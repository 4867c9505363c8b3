/*
 * Models the Administrative section of the configuration file and its nested parts, and converts
 * each one between object properties and LINQ to XML. AdministrativeData.GetData writes its flags
 * as attributes and then appends the child elements produced by DefaultDirectoryData,
 * TSASerialNumberData, TSAUrlData, AdminPasswordData, SimpleSigningData and DbLogData. LoadData
 * reverses this: it finds each child by that part's ElementName and hands it to the part's own
 * LoadData. Every part also exposes a Default that builds a fresh instance holding preset values.
 * The parent constructor creates all six parts, so GetData and LoadData call into them without
 * null checks. GetSigningDataSettings flattens the loaded values into a single
 * ISigningDataSettings for the signing code.
 */
using System;
using Solmeren.Security;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Newtonsoft.Json;

namespace Legislator.Configuration.Models
{
    public class AdministrativeData :
        IConfigFileItem<AdministrativeData>
    {
        /// <summary>
        /// Fixed element name; LoadData ignores any element whose local name differs from it.
        /// </summary>
        public string ElementName { get { return "Administrative"; } }

        public bool UseUnqualifiedCertificates { get; set; }

        public bool SignInSeparatedProcess { get; set; }

        public bool SignInSeparatedProcessx86 { get; set; } = false;

        public bool UpdateInstitutionOnStartup { get; set; }

        public bool DisableAutoUpdate { get; set; }

        /// <summary>
        /// Starts as true even on an object made by the constructor, which matches the value
        /// Default gives it.
        /// </summary>
        public bool MineroPasswordRequired { get; set; } = true;

        /// <summary>
        /// Public code can read this part but not replace it; only this class's constructor and
        /// Default assign it, and LoadData fills the existing instance in place.
        /// </summary>
        public DefaultDirectoryData DefaultDirectory { get; private set; }

        public TSASerialNumberData TSASerialNumber { get; private set; }

        public TSAUrlData TSAUrl { get; private set; }

        public AdminPasswordData AdminPassword { get; private set; }

        /// <summary>
        /// GetData and LoadData dereference this without checking it, so it must not be set to
        /// null; the same holds for DbLog.
        /// </summary>
        public SimpleSigningData SimpleSigning { get; set; }

        public DbLogData DbLog { get; set; }

        public bool SecureEditingOfTemplates { get; set; }
        public bool DontApplyMarkChangesInNewFilesBasedOnTemplate { get; set; }

        public bool InNetworkVersionUseOnlyRemoteTemplates { get; set; }
        public bool DonotCloseLegislatorAfterRedationWorksFinish { get; set; }

        public bool OnlyAdminCanModifySignatutureTemplates { get; set; }

        public bool InNetworkVersionStoreSignatureTemplatesGlobaly { get; set; }

        /// <summary>
        /// Builds a new instance on every read, so callers may change the result without affecting
        /// anything else. JsonIgnore keeps Json.NET from serializing it; without that, each
        /// serialized Default would itself expose a Default and recurse without end. Each child
        /// Default is reached through a throwaway instance, and the ValueData-based parts return
        /// ValueData, so they are cast back with as.
        /// </summary>
        [JsonIgnore]
        public AdministrativeData Default =>  new AdministrativeData()
        {
            UseUnqualifiedCertificates = false,
            SignInSeparatedProcess = false,
            SignInSeparatedProcessx86 = false,
            UpdateInstitutionOnStartup = false,
            DisableAutoUpdate = false,
            MineroPasswordRequired = true,
            DefaultDirectory = new DefaultDirectoryData().Default as DefaultDirectoryData,
            TSASerialNumber = new TSASerialNumberData().Default as TSASerialNumberData,
            TSAUrl = new TSAUrlData().Default as TSAUrlData,
            AdminPassword = new AdminPasswordData().Default as AdminPasswordData,
            SimpleSigning = new SimpleSigningData().Default,
            DbLog = new DbLogData().Default,
            SecureEditingOfTemplates = false,
            DonotCloseLegislatorAfterRedationWorksFinish = false,
            InNetworkVersionUseOnlyRemoteTemplates = false,
            OnlyAdminCanModifySignatutureTemplates = false,
            InNetworkVersionStoreSignatureTemplatesGlobaly = false,
            DontApplyMarkChangesInNewFilesBasedOnTemplate = false
        };

        /// <summary>
        /// Creates every part so GetData and LoadData can dereference them. These are plain
        /// constructor instances, not Default values: for example, SimpleSigning here starts with
        /// SimpleSigningAttachments false, while Default sets it true.
        /// </summary>
        public AdministrativeData()
        {
            this.DefaultDirectory = new DefaultDirectoryData();
            this.TSASerialNumber = new TSASerialNumberData();
            this.TSAUrl = new TSAUrlData();
            this.AdminPassword = new AdminPasswordData();
            this.SimpleSigning = new SimpleSigningData();
            this.DbLog = new DbLogData();
        }

        /// <summary>
        /// Get XML representation of AdministrativeData object to save in configuration file.
        /// </summary>
        /// <returns></returns>
        public XElement GetData()
        {
            // The flags come first as attributes, which XAttribute writes as lowercase true or
            // false; the six parts follow as child elements in a fixed order. A part whose GetData
            // returns null adds nothing, because XElement skips null content; the SimpleSigning
            // types list does this when it is empty.
            return new XElement(ElementName,
                        new XAttribute("UseUnqualifiedCertificates", UseUnqualifiedCertificates),
                        new XAttribute("SignInSeparatedProcess", SignInSeparatedProcess),
                        new XAttribute("SignInSeparatedProcessx86", SignInSeparatedProcessx86),
                        new XAttribute("UpdateInstitutionOnStartup", UpdateInstitutionOnStartup),
                        new XAttribute("DisableAutoUpdate", DisableAutoUpdate),
                        new XAttribute("MineroPasswordRequired", MineroPasswordRequired),
                        new XAttribute("SecureEditingOfTemplates", SecureEditingOfTemplates),
                        new XAttribute("InNetworkVersionUseOnlyRemoteTemplates", InNetworkVersionUseOnlyRemoteTemplates),
                        new XAttribute("DonotCloseLegislatorAfterRedationWorksFinish", DonotCloseLegislatorAfterRedationWorksFinish),
                        new XAttribute("OnlyAdminCanModifySignatutureTemplates", OnlyAdminCanModifySignatutureTemplates),
                        new XAttribute("InNetworkVersionStoreSignatureTemplatesGlobaly", InNetworkVersionStoreSignatureTemplatesGlobaly),
                        new XAttribute("DontApplyMarkChangesInNewFilesBasedOnTemplate", DontApplyMarkChangesInNewFilesBasedOnTemplate),
                        DefaultDirectory.GetData(),
                        TSASerialNumber.GetData(),
                        TSAUrl.GetData(),
                        AdminPassword.GetData(),
                        SimpleSigning.GetData(),
                        DbLog.GetData()
                   );
        }


        /// <summary>
        /// Set values from XML object to AdministrativeData object properties
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public AdministrativeData LoadData(XElement element)
        {
            // A null element, or one with another local name, leaves every property untouched and
            // still returns this, so a missing section keeps the values the object already had.
            if (element != null && element.Name.LocalName == ElementName)
            {
                // Each attribute name read here must match the one written in GetData exactly, or
                // that setting will not round-trip through the file.
                UseUnqualifiedCertificates = element.Attribute("UseUnqualifiedCertificates").Value().ToBool();
                SignInSeparatedProcess = element.Attribute("SignInSeparatedProcess").Value().ToBool();
                SignInSeparatedProcessx86 = element.Attribute("SignInSeparatedProcessx86").Value().ToBool();
                UpdateInstitutionOnStartup = element.Attribute("UpdateInstitutionOnStartup").Value().ToBool();
                DisableAutoUpdate = element.Attribute("DisableAutoUpdate").Value().ToBool();
                MineroPasswordRequired = element.Attribute("MineroPasswordRequired").Value().ToBool();
                SecureEditingOfTemplates = element.Attribute("SecureEditingOfTemplates").Value().ToBool();
                InNetworkVersionUseOnlyRemoteTemplates = element.Attribute("InNetworkVersionUseOnlyRemoteTemplates").Value().ToBool();
                DonotCloseLegislatorAfterRedationWorksFinish = element.Attribute("DonotCloseLegislatorAfterRedationWorksFinish").Value().ToBool();
                OnlyAdminCanModifySignatutureTemplates = element.Attribute("OnlyAdminCanModifySignatutureTemplates").Value().ToBool();
                InNetworkVersionStoreSignatureTemplatesGlobaly = element.Attribute("InNetworkVersionStoreSignatureTemplatesGlobaly").Value().ToBool();
                DontApplyMarkChangesInNewFilesBasedOnTemplate = element.Attribute("DontApplyMarkChangesInNewFilesBasedOnTemplate").Value().ToBool();
                // Children are located by each part's ElementName, and a missing child is passed
                // on as null for that part to handle. DefaultDirectory and AdminPassword are typed
                // as their own classes, so the LoadData methods declared with new in those classes
                // run here instead of the ValueData ones.
                DefaultDirectory.LoadData(element.Element(DefaultDirectory.ElementName));
                TSASerialNumber.LoadData(element.Element(TSASerialNumber.ElementName));
                TSAUrl.LoadData(element.Element(TSAUrl.ElementName));
                AdminPassword.LoadData(element.Element(AdminPassword.ElementName));
                SimpleSigning.LoadData(element.Element(SimpleSigning.ElementName));
                DbLog.LoadData(element.Element(DbLog.ElementName));
            }

            return this;
        }

        /// <summary>
        /// Builds a fresh settings object on each call from the current values. Most fields come
        /// from SimpleSigning, the TSA values come from the Value of their parts, and
        /// JavaParameters is always empty. The list cast succeeds because the list type derives
        /// from List&lt;LegalActType&gt;. The result therefore refers to the same list object that
        /// SimpleSigning holds, and a change made through either one is seen by both.
        /// </summary>
        public ISigningDataSettings GetSigningDataSettings() =>
            new SigningDataSettings()
            {
                AppendPadesToPDF = this.SimpleSigning.AppendPadesToPDF,
                DoNotShowPadesInPdf = this.SimpleSigning.DoNotShowPadesInPdf,
                JavaParameters = string.Empty,
                SignInSeparatedProcess = this.SignInSeparatedProcess,
                SignInSeparatedProcessx86 = this.SignInSeparatedProcessx86,
                SimpleSigningAttachments = this.SimpleSigning.SimpleSigningAttachments,
                SimpleSigningAutoStatus = this.SimpleSigning.SimpleSigningAutoStatus,
                SimpleSigningCertificate = this.SimpleSigning.SimpleSigningCertificate,
                SimpleSigningCloseAfterSign = this.SimpleSigning.SimpleSigningCloseAfterSign,
                SimpleSigningCommitmentType = this.SimpleSigning.SimpleSigningCommitmentType,
                SimpleSigningHashType = this.SimpleSigning.SimpleSigningHashType,
                SimpleSigningPreviewWindow = this.SimpleSigning.SimpleSigningPreviewWindow,
                SimpleSigningTransformType = this.SimpleSigning.SimpleSigningTransformType,
                SimpleSigningTypesThatNotRequiredNumber = this.SimpleSigning.SimpleSigningTypesThatNotRequiredNumber as List<LegalActType>,
                SimpleSigningUseCurrentDate = this.SimpleSigning.SimpleSigningUseCurrentDate,
                SimpleSigningXadesType = this.SimpleSigning.SimpleSigningXadesType,
                TSASerialNumber = TSASerialNumber.Value,
                TSAUrl =  TSAUrl.Value,
                UseDocumentDateAsSigningDate = this.SimpleSigning.UseDocumentDateAsSigningDate,
                UseSimpleSigning = this.SimpleSigning.UseSimpleSigning,
                UseUnqualifiedCertificates = this.UseUnqualifiedCertificates
            };
   
    }

    /// <summary>
    /// Adds a CreateSubFolders flag to the single Value that ValueData holds, and stores it as an
    /// extra attribute on the element the base class writes.
    /// </summary>
    public class DefaultDirectoryData : ValueData, IConfigFileItem<DefaultDirectoryData>
    {
        public bool CreateSubFolders { get; set; }

        public override string ElementName { get { return "DefaultDirectory"; } }

        /// <summary>
        /// Satisfies the interface's strongly typed Default by casting the override below, which is
        /// typed as ValueData; the cast succeeds because that override always builds a
        /// DefaultDirectoryData.
        /// </summary>
        [JsonIgnore]
        DefaultDirectoryData IConfigFileItem<DefaultDirectoryData>.Default => Default as DefaultDirectoryData;

        [JsonIgnore]
        public override ValueData Default => new DefaultDirectoryData()
        {
            Value = string.Empty,
            CreateSubFolders = false
        };

        public DefaultDirectoryData(XElement e = null) : base(e)
        {
        }

        /// <summary>
        /// Get XML representation of DefaultDirectoryData object to save in configuration file.
        /// </summary>
        /// <returns></returns>
        public override XElement GetData()
        {
            // Extends the base element instead of building a new one, so whatever ValueData writes
            // is kept and the flag is appended as one more attribute.
            XElement returnElement = base.GetData();
            returnElement.Add(new XAttribute("CreateSubFolders", CreateSubFolders));
            return returnElement;
        }

        /// <summary>
        /// Set values from XML object to DefaultDirectoryData object properties
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public new DefaultDirectoryData LoadData(XElement element)
        {
            // Base loading runs first, even for a null element. The flag is then read only when an
            // element exists, and otherwise keeps its current value. No name check is made here
            // before the attribute is read.
            base.LoadData(element);
            if (element != null)
                this.CreateSubFolders = element.Attribute("CreateSubFolders").Value().ToBool();
            return this;
        }
    }

    /// <summary>
    /// Only the element name and the default differ from ValueData; storage and XML handling are
    /// inherited unchanged.
    /// </summary>
    public class TSASerialNumberData : ValueData
    {
        public override string ElementName { get { return "TSASerialNumber"; } }

        public TSASerialNumberData(System.Xml.Linq.XElement e = null) :
            base(e)
        {
        }

        #region Implementation of Providers.ValueData

        [JsonIgnore]
        public override ValueData Default => new TSASerialNumberData()
        {
            Value = string.Empty
        };

        #endregion
    }

    /// <summary>
    /// Like TSASerialNumberData, this changes only the element name and the default empty Value.
    /// </summary>
    public class TSAUrlData : ValueData
    {
        public override string ElementName { get { return "TSAUrl"; } }

        public TSAUrlData(System.Xml.Linq.XElement e = null) :
            base(e)
        {
        }

        #region Implementation of Providers.ValueData

        [JsonIgnore]
        public override ValueData Default => new TSAUrlData()
        {
            Value = string.Empty,
        };
        #endregion
    }
    
    /// <summary>
    /// Keeps the value as plain text in memory and writes it encrypted to the file.
    /// </summary>
    public class AdminPasswordData:
        ValueData
    {
        public override string ElementName { get { return "AdminPassword"; } }

        public AdminPasswordData(System.Xml.Linq.XElement e = null) :
            base(e)
        {

        }

        #region Implementation of Providers.ValueData

        [JsonIgnore]
        public override ValueData Default => new AdminPasswordData()
        {
            Value = string.Empty
        };

        /// <summary>
        /// Get XML representation of ValueData object to save in configuration file.
        /// </summary>
        /// <returns></returns>
        public override XElement GetData()
        {
            // A non-empty Value goes through CryptographyProvider.Encrypt; an empty or null Value
            // is written as empty text, so the element is produced in both cases.
            return new XElement(ElementName, Value.IsNotNullOrEmpty() ? new XText(Solmeren.Common.Cryptography.CryptographyProvider.Encrypt(Value)) : new XText(string.Empty));
        }

        /// <summary>
        /// Set values from XML object to ValueData object properties
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public new void LoadData(XElement e)
        {
            // Declared with new and returning void, this method hides the base LoadData, so it
            // runs only when called through an AdminPasswordData reference. A null or misnamed
            // element leaves Value unchanged. Otherwise the element text is trimmed before
            // Decrypt, so whitespace around the text in the file never reaches the decryptor.
            if (e != null && e.Name.LocalName == ElementName)
            {
                this.Value = Solmeren.Common.Cryptography.CryptographyProvider.Decrypt(e.Value().Trim());
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the simple signing options: all are attributes of one element, and the list of types
    /// is an optional child element.
    /// </summary>
    public class SimpleSigningData: IConfigFileItem<SimpleSigningData>
    {
        #region Implementation of Providers.IConfigFileItem
        public string ElementName { get { return "SimpleSigning"; } }

        /// <summary>
        /// Fresh instance on each read. Attachments and the preview window are on by default, and
        /// the integer settings for commitment, hash, transform and XAdES are preset to 5, 2, 0 and
        /// 1.
        /// </summary>
        [JsonIgnore]
        public SimpleSigningData Default => new SimpleSigningData
        {
            AppendPadesToPDF = false,
            DoNotShowPadesInPdf = false,
            SimpleSigningAttachments = true,
            SimpleSigningAutoStatus = false,
            SimpleSigningCertificate = string.Empty,
            SimpleSigningCloseAfterSign = false,
            SimpleSigningCommitmentType = 5,
            SimpleSigningHashType = 2,
            SimpleSigningPreviewWindow = true,
            SimpleSigningSignNextDocument = false,
            SimpleSigningTransformType = 0,
            SimpleSigningTypesThatNotRequiredNumber = new SimpleSigningTypesThatNotRequiredNumberData().Default,
            SimpleSigningUseCurrentDate = false,
            SimpleSigningXadesType = 1,
            UseDocumentDateAsSigningDate = false,
            UseSimpleSigning = false
        };
        #endregion

        public bool UseSimpleSigning { get; set; }
        public bool SimpleSigningAutoStatus { get; set; }
        public bool SimpleSigningPreviewWindow { get; set; }
        public string SimpleSigningCertificate { get; set; }
        public int SimpleSigningXadesType { get; set; }
        public int SimpleSigningCommitmentType { get; set; }
        public int SimpleSigningHashType { get; set; }
        public int SimpleSigningTransformType { get; set; }
        public bool SimpleSigningAttachments { get; set; }
        public bool SimpleSigningCloseAfterSign { get; set; }
        public bool SimpleSigningSignNextDocument { get; set; }
        public bool UseDocumentDateAsSigningDate { get; set; }
        public bool AppendPadesToPDF { get; set; } = false;
        public bool DoNotShowPadesInPdf { get; set; } = false;
        public bool SimpleSigningUseCurrentDate { get; set; } = false;
        public SimpleSigningTypesThatNotRequiredNumberData SimpleSigningTypesThatNotRequiredNumber { get; set; }

        /// <summary>
        /// Creates the list so GetData and LoadData can call into it. Every other member starts at
        /// its type default, which for SimpleSigningAttachments and SimpleSigningPreviewWindow
        /// differs from Default.
        /// </summary>
        public SimpleSigningData()
        {
            this.SimpleSigningTypesThatNotRequiredNumber = new SimpleSigningTypesThatNotRequiredNumberData();
        }

        public XElement GetData()
        {
            // XAttribute rejects a null value, so a null certificate is written as an empty
            // string. The integers are written as decimal text and read back with ToInt.
            return new XElement(ElementName,
                        new XAttribute("UseSimpleSigning", UseSimpleSigning),
                        new XAttribute("SimpleSigningAutoStatus", SimpleSigningAutoStatus),
                        new XAttribute("SimpleSigningPreviewWindow", SimpleSigningPreviewWindow),
                        new XAttribute("SimpleSigningCertificate", SimpleSigningCertificate??string.Empty),
                        new XAttribute("SimpleSigningXadesType", SimpleSigningXadesType),
                        new XAttribute("SimpleSigningCommitmentType", SimpleSigningCommitmentType),
                        new XAttribute("SimpleSigningHashType", SimpleSigningHashType),
                        new XAttribute("SimpleSigningTransformType", SimpleSigningTransformType),
                        new XAttribute("SimpleSigningAttachments", SimpleSigningAttachments),
                        new XAttribute("SimpleSigningCloseAfterSign", SimpleSigningCloseAfterSign),
                        new XAttribute("SimpleSigningSignNextDocument", SimpleSigningSignNextDocument),
                        new XAttribute("UseDocumentDateAsSigningDate", UseDocumentDateAsSigningDate),
                        new XAttribute("AppendPadesToPDF", AppendPadesToPDF),
                        new XAttribute("DoNotShowPadesInPdf", DoNotShowPadesInPdf),
                        new XAttribute("SimpleSigningUseCurrentDate", SimpleSigningUseCurrentDate),
                        SimpleSigningTypesThatNotRequiredNumber.GetData()
                        );
                        
        }

        public SimpleSigningData LoadData(XElement element)
        {
            // Same guard as the parent class: a null element or a different local name changes
            // nothing.
            if (element != null && element.Name.LocalName == ElementName)
            {
                this.UseSimpleSigning = element.Attribute("UseSimpleSigning").Value().ToBool();
                this.SimpleSigningAutoStatus = element.Attribute("SimpleSigningAutoStatus").Value().ToBool();
                this.SimpleSigningPreviewWindow = element.Attribute("SimpleSigningPreviewWindow").Value().ToBool();
                // The certificate is the only attribute kept as raw text rather than converted.
                this.SimpleSigningCertificate = element.Attribute("SimpleSigningCertificate").Value();
                this.SimpleSigningXadesType = element.Attribute("SimpleSigningXadesType").Value().ToInt();
                this.SimpleSigningCommitmentType = element.Attribute("SimpleSigningCommitmentType").Value().ToInt();
                this.SimpleSigningHashType = element.Attribute("SimpleSigningHashType").Value().ToInt();
                this.SimpleSigningTransformType = element.Attribute("SimpleSigningTransformType").Value().ToInt();
                this.SimpleSigningAttachments = element.Attribute("SimpleSigningAttachments").Value().ToBool();
                this.SimpleSigningCloseAfterSign = element.Attribute("SimpleSigningCloseAfterSign").Value().ToBool();
                this.SimpleSigningSignNextDocument = element.Attribute("SimpleSigningSignNextDocument").Value().ToBool();
                this.UseDocumentDateAsSigningDate = element.Attribute("UseDocumentDateAsSigningDate").Value().ToBool();
                this.AppendPadesToPDF = element.Attribute("AppendPadesToPDF").Value().ToBool();
                this.DoNotShowPadesInPdf = element.Attribute("DoNotShowPadesInPdf").Value().ToBool();
                this.SimpleSigningUseCurrentDate = element.Attribute("SimpleSigningUseCurrentDate").Value().ToBool();
                // The list is filled in place; if the child element is absent, LoadData receives
                // null and the list stays as it was.
                this.SimpleSigningTypesThatNotRequiredNumber.LoadData(element.Element(SimpleSigningTypesThatNotRequiredNumber.ElementName));
            }
            return this;
        }

    }

    /// <summary>
    /// A list of LegalActType values that is also a configuration item; each entry is saved as an
    /// Item child element.
    /// </summary>
    public class SimpleSigningTypesThatNotRequiredNumberData :
        List<LegalActType>,
        IConfigFileItem<SimpleSigningTypesThatNotRequiredNumberData>
    {
        /// <summary>
        /// The default is simply an empty list.
        /// </summary>
        public SimpleSigningTypesThatNotRequiredNumberData Default => new SimpleSigningTypesThatNotRequiredNumberData { };

        public string ElementName { get { return "SimpleSigningTypesThatNotRequiredNumber"; } }

        public XElement GetData()
        {

            // An empty list returns null instead of an empty element. The parent XElement
            // constructor skips null content, so nothing is written, and on load the missing child
            // leaves the list empty.
            if (this.Count > 0)
            {
                XElement returnElement = new XElement(ElementName);
                this.ForEach(x =>
                {
                    // The enum is added as content, and LINQ to XML turns it into text with
                    // ToString, so each Item holds the value's name; LoadData reads it back by
                    // name.
                    returnElement.Add(new XElement("Item", x));
                });
                return returnElement;
            }
            return null;
        }

        public SimpleSigningTypesThatNotRequiredNumberData LoadData(XElement element)
        {
            // Only a matching element that has children is read. Each child, whatever its name, is
            // parsed with GetEnumByName and appended. The list is not cleared first, so entries
            // already present stay, and loading the same element twice adds its entries twice.
            if (element != null && element.Name.LocalName == ElementName && element.HasElements)
            {
                element.Elements().ToList().ForEach(x =>
                {
                    this.Add(x.Value().GetEnumByName<LegalActType>());
                });
            }
            return this;
        }
    }
}

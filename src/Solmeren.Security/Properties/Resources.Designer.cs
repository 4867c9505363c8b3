namespace Solmeren.Security.Properties {
    using System;
    
    
    /// <summary>
    ///   Grupa klas zasobów ze ściśle zdefiniowanymi typami używana do wyszukiwania ciągów lokalizacji itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasa za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie menedżera zasobów używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Solmeren.Security.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłoń właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków odnajdywania zasobów za pomocą tej ściśle określonej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Arg_EmptyOrNullArray {
            get {
                return ResourceManager.GetString("Arg_EmptyOrNullArray", resourceCulture);
            }
        }
        
        public static string Arg_EmptyOrNullString {
            get {
                return ResourceManager.GetString("Arg_EmptyOrNullString", resourceCulture);
            }
        }
        
        public static string Arg_EnumIllegalVal {
            get {
                return ResourceManager.GetString("Arg_EnumIllegalVal", resourceCulture);
            }
        }
        
        public static string Arg_RankMultiDimNotSupported {
            get {
                return ResourceManager.GetString("Arg_RankMultiDimNotSupported", resourceCulture);
            }
        }
        
        public static string Argument_InvalidClassAttribute {
            get {
                return ResourceManager.GetString("Argument_InvalidClassAttribute", resourceCulture);
            }
        }
        
        public static string Argument_InvalidNameType {
            get {
                return ResourceManager.GetString("Argument_InvalidNameType", resourceCulture);
            }
        }
        
        public static string Argument_InvalidOffLen {
            get {
                return ResourceManager.GetString("Argument_InvalidOffLen", resourceCulture);
            }
        }
        
        public static string Argument_InvalidOidValue {
            get {
                return ResourceManager.GetString("Argument_InvalidOidValue", resourceCulture);
            }
        }
        
        public static string Argument_InvalidPermissionState {
            get {
                return ResourceManager.GetString("Argument_InvalidPermissionState", resourceCulture);
            }
        }
        
        public static string Argument_InvalidValue {
            get {
                return ResourceManager.GetString("Argument_InvalidValue", resourceCulture);
            }
        }
        
        public static string Argument_InvalidXMLBadVersion {
            get {
                return ResourceManager.GetString("Argument_InvalidXMLBadVersion", resourceCulture);
            }
        }
        
        public static string Argument_NotAPermissionElement {
            get {
                return ResourceManager.GetString("Argument_NotAPermissionElement", resourceCulture);
            }
        }
        
        public static string Argument_WrongType {
            get {
                return ResourceManager.GetString("Argument_WrongType", resourceCulture);
            }
        }
        
        public static string ArgumentOutOfRange_Index {
            get {
                return ResourceManager.GetString("ArgumentOutOfRange_Index", resourceCulture);
            }
        }
        
        public static string ArgumentOutOfRange_NeedNonNegNum {
            get {
                return ResourceManager.GetString("ArgumentOutOfRange_NeedNonNegNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap cert16 {
            get {
                object obj = ResourceManager.GetObject("cert16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap cert32 {
            get {
                object obj = ResourceManager.GetObject("cert32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap certBad16 {
            get {
                object obj = ResourceManager.GetObject("certBad16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap certBad32 {
            get {
                object obj = ResourceManager.GetObject("certBad32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Cryptography_Asn_MismatchedOidInCollection {
            get {
                return ResourceManager.GetString("Cryptography_Asn_MismatchedOidInCollection", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Envelope_Empty_Content {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Envelope_Empty_Content", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Invalid_Recipient_Info_Type {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Invalid_Recipient_Info_Type", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Invalid_Subject_Identifier_Type {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Invalid_Subject_Identifier_Type", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Invalid_Subject_Identifier_Type_Value_Mismatch {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Invalid_Subject_Identifier_Type_Value_Mismatch", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Key_Agree_Date_Not_Available {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Key_Agree_Date_Not_Available", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Key_Agree_Other_Key_Attribute_Not_Available {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Key_Agree_Other_Key_Attribute_Not_Available", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_MessageNotEncrypted {
            get {
                return ResourceManager.GetString("Cryptography_Cms_MessageNotEncrypted", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_MessageNotSigned {
            get {
                return ResourceManager.GetString("Cryptography_Cms_MessageNotSigned", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_MessageNotSignedByNoSignature {
            get {
                return ResourceManager.GetString("Cryptography_Cms_MessageNotSignedByNoSignature", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Not_Supported {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Not_Supported", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_RecipientCertificateNotFound {
            get {
                return ResourceManager.GetString("Cryptography_Cms_RecipientCertificateNotFound", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Sign_Empty_Content {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Sign_Empty_Content", resourceCulture);
            }
        }
        
        public static string Cryptography_Cms_Sign_No_Signature_First_Signer {
            get {
                return ResourceManager.GetString("Cryptography_Cms_Sign_No_Signature_First_Signer", resourceCulture);
            }
        }
        
        public static string Cryptography_DpApi_InvalidMemoryLength {
            get {
                return ResourceManager.GetString("Cryptography_DpApi_InvalidMemoryLength", resourceCulture);
            }
        }
        
        public static string Cryptography_InvalidContextHandle {
            get {
                return ResourceManager.GetString("Cryptography_InvalidContextHandle", resourceCulture);
            }
        }
        
        public static string Cryptography_InvalidHandle {
            get {
                return ResourceManager.GetString("Cryptography_InvalidHandle", resourceCulture);
            }
        }
        
        public static string Cryptography_InvalidStoreHandle {
            get {
                return ResourceManager.GetString("Cryptography_InvalidStoreHandle", resourceCulture);
            }
        }
        
        public static string Cryptography_Oid_InvalidValue {
            get {
                return ResourceManager.GetString("Cryptography_Oid_InvalidValue", resourceCulture);
            }
        }
        
        public static string Cryptography_Pkcs9_AttributeMismatch {
            get {
                return ResourceManager.GetString("Cryptography_Pkcs9_AttributeMismatch", resourceCulture);
            }
        }
        
        public static string Cryptography_Pkcs9_ExplicitAddNotAllowed {
            get {
                return ResourceManager.GetString("Cryptography_Pkcs9_ExplicitAddNotAllowed", resourceCulture);
            }
        }
        
        public static string Cryptography_Pkcs9_InvalidOid {
            get {
                return ResourceManager.GetString("Cryptography_Pkcs9_InvalidOid", resourceCulture);
            }
        }
        
        public static string Cryptography_Pkcs9_MultipleSigningTimeNotAllowed {
            get {
                return ResourceManager.GetString("Cryptography_Pkcs9_MultipleSigningTimeNotAllowed", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_AddFailed {
            get {
                return ResourceManager.GetString("Cryptography_X509_AddFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_BadEncoding {
            get {
                return ResourceManager.GetString("Cryptography_X509_BadEncoding", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_ExportFailed {
            get {
                return ResourceManager.GetString("Cryptography_X509_ExportFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_ExtensionMismatch {
            get {
                return ResourceManager.GetString("Cryptography_X509_ExtensionMismatch", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_InvalidContentType {
            get {
                return ResourceManager.GetString("Cryptography_X509_InvalidContentType", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_InvalidEncodingFormat {
            get {
                return ResourceManager.GetString("Cryptography_X509_InvalidEncodingFormat", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_InvalidFindType {
            get {
                return ResourceManager.GetString("Cryptography_X509_InvalidFindType", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_InvalidFindValue {
            get {
                return ResourceManager.GetString("Cryptography_X509_InvalidFindValue", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_KeyMismatch {
            get {
                return ResourceManager.GetString("Cryptography_X509_KeyMismatch", resourceCulture);
            }
        }
        
        public static string Cryptography_X509_RemoveFailed {
            get {
                return ResourceManager.GetString("Cryptography_X509_RemoveFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_CipherValueElementRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_CipherValueElementRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_CreatedKeyFailed {
            get {
                return ResourceManager.GetString("Cryptography_Xml_CreatedKeyFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_CreateHashAlgorithmFailed {
            get {
                return ResourceManager.GetString("Cryptography_Xml_CreateHashAlgorithmFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_CreateTransformFailed {
            get {
                return ResourceManager.GetString("Cryptography_Xml_CreateTransformFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_DigestMethodRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_DigestMethodRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_DigestValueRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_DigestValueRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_EnvelopedSignatureRequiresContext {
            get {
                return ResourceManager.GetString("Cryptography_Xml_EnvelopedSignatureRequiresContext", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_IncorrectObjectType {
            get {
                return ResourceManager.GetString("Cryptography_Xml_IncorrectObjectType", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidElement {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidElement", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidEncryptionProperty {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidEncryptionProperty", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidKeySize {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidKeySize", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidReaderState {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidReaderState", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidReference {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidReference", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidSignatureLength {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidSignatureLength", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidSignatureLength2 {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidSignatureLength2", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidSignatureTag {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidSignatureTag", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_InvalidSizeOfNonce {
            get {
                return ResourceManager.GetString("Cryptography_Xml_InvalidSizeOfNonce", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_KeyInfoRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_KeyInfoRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_KW_BadKeySize {
            get {
                return ResourceManager.GetString("Cryptography_Xml_KW_BadKeySize", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_LoadKeyFailed {
            get {
                return ResourceManager.GetString("Cryptography_Xml_LoadKeyFailed", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_MissingAlgorithm {
            get {
                return ResourceManager.GetString("Cryptography_Xml_MissingAlgorithm", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_MissingCipherData {
            get {
                return ResourceManager.GetString("Cryptography_Xml_MissingCipherData", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_MissingDecryptionKey {
            get {
                return ResourceManager.GetString("Cryptography_Xml_MissingDecryptionKey", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_MissingEncryptionKey {
            get {
                return ResourceManager.GetString("Cryptography_Xml_MissingEncryptionKey", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_NotSupportedCryptographicTransform {
            get {
                return ResourceManager.GetString("Cryptography_Xml_NotSupportedCryptographicTransform", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_ReferenceElementRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_ReferenceElementRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_ReferenceTypeRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_ReferenceTypeRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_SelfReferenceRequiresContext {
            get {
                return ResourceManager.GetString("Cryptography_Xml_SelfReferenceRequiresContext", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_SignatureDescriptionNotCreated {
            get {
                return ResourceManager.GetString("Cryptography_Xml_SignatureDescriptionNotCreated", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_SignatureMethodKeyMismatch {
            get {
                return ResourceManager.GetString("Cryptography_Xml_SignatureMethodKeyMismatch", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_SignatureMethodRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_SignatureMethodRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_SignatureValueRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_SignatureValueRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_SignedInfoRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_SignedInfoRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_TransformIncorrectInputType {
            get {
                return ResourceManager.GetString("Cryptography_Xml_TransformIncorrectInputType", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_UnknownKeyValueType {
            get {
                return ResourceManager.GetString("Cryptography_Xml_UnknownKeyValueType", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_UnknownTransform {
            get {
                return ResourceManager.GetString("Cryptography_Xml_UnknownTransform", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_UriNotResolved {
            get {
                return ResourceManager.GetString("Cryptography_Xml_UriNotResolved", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_UriNotSupported {
            get {
                return ResourceManager.GetString("Cryptography_Xml_UriNotSupported", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_UriRequired {
            get {
                return ResourceManager.GetString("Cryptography_Xml_UriRequired", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_XrmlMissingContext {
            get {
                return ResourceManager.GetString("Cryptography_Xml_XrmlMissingContext", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_XrmlMissingIRelDecryptor {
            get {
                return ResourceManager.GetString("Cryptography_Xml_XrmlMissingIRelDecryptor", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_XrmlMissingIssuer {
            get {
                return ResourceManager.GetString("Cryptography_Xml_XrmlMissingIssuer", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_XrmlMissingLicence {
            get {
                return ResourceManager.GetString("Cryptography_Xml_XrmlMissingLicence", resourceCulture);
            }
        }
        
        public static string Cryptography_Xml_XrmlUnableToDecryptGrant {
            get {
                return ResourceManager.GetString("Cryptography_Xml_XrmlUnableToDecryptGrant", resourceCulture);
            }
        }
        
        public static string Environment_NotInteractive {
            get {
                return ResourceManager.GetString("Environment_NotInteractive", resourceCulture);
            }
        }
        
        public static string InvalidOperation_DuplicateItemNotAllowed {
            get {
                return ResourceManager.GetString("InvalidOperation_DuplicateItemNotAllowed", resourceCulture);
            }
        }
        
        public static string InvalidOperation_EnumNotStarted {
            get {
                return ResourceManager.GetString("InvalidOperation_EnumNotStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lupka {
            get {
                object obj = ResourceManager.GetObject("Lupka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Lupka32 {
            get {
                object obj = ResourceManager.GetObject("Lupka32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string NotSupported_InvalidKeyImpl {
            get {
                return ResourceManager.GetString("NotSupported_InvalidKeyImpl", resourceCulture);
            }
        }
        
        public static string NotSupported_KeyAlgorithm {
            get {
                return ResourceManager.GetString("NotSupported_KeyAlgorithm", resourceCulture);
            }
        }
        
        public static string NotSupported_PlatformRequiresNT {
            get {
                return ResourceManager.GetString("NotSupported_PlatformRequiresNT", resourceCulture);
            }
        }
        
        public static string NotSupported_UnreadableStream {
            get {
                return ResourceManager.GetString("NotSupported_UnreadableStream", resourceCulture);
            }
        }
        
        public static string NotSupported_UnseekableStream {
            get {
                return ResourceManager.GetString("NotSupported_UnseekableStream", resourceCulture);
            }
        }
        
        public static string NotSupported_UnwritableStream {
            get {
                return ResourceManager.GetString("NotSupported_UnwritableStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Byte[].
        /// </summary>
        public static byte[] TimeStampingAuthority_Certum {
            get {
                object obj = ResourceManager.GetObject("TimeStampingAuthority_Certum", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static string Unknown_Error {
            get {
                return ResourceManager.GetString("Unknown_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Correct {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Correct", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Correct62 {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Correct62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incomplette {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incomplette", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incomplette62 {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incomplette62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incorrect {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incorrect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap VerifySignatureStatus_Incorrect62 {
            get {
                object obj = ResourceManager.GetObject("VerifySignatureStatus_Incorrect62", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon XAdES {
            get {
                object obj = ResourceManager.GetObject("XAdES", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}

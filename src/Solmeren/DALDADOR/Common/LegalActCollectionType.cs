using System.Runtime.Serialization;
using System.ComponentModel;

namespace DALDADOR.Common
{
   /// <summary>
   /// Represents type of the Legal Act Collection.
   /// </summary>
   /// <remarks>Reference as namespace exactly or use relevant DataContractAttribute and EnumMemberAttribute attributes.</remarks>
   [DataContract(Name = "LegalActCollectionType", Namespace = "http://schema.legalbase.example/daldador/")]
   public enum LegalActCollectionType
   {
      /**
       * Obowiązujące akty prawa
       * */
      [EnumMember(Value = "Regular")]
      [Description("Zbiory aktów")]
      Regular = 0,

      /**
       * Projekty aktów prawa 
       * */
      [EnumMember(Value = "Project")]
      [Description("Zbiory projektów aktów")]
      Project = 1
   }
}

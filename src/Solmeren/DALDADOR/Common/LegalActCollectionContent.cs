using System.ComponentModel;
using System.Runtime.Serialization;

namespace DALDADOR.Common
{
   /// <summary>
   /// Represents content of the Legal Act Collection.
   /// </summary>
   /// <remarks>Reference as namespace exactly or use relevant DataContractAttribute and EnumMemberAttribute attributes.</remarks>
   [DataContract(Name = "LegalActCollectionContent", Namespace = "http://schema.legalbase.example/daldador/")]
   public enum LegalActCollectionContent
   {
      /**
       * Akty prawne normalne
       * */
      [EnumMember(Value="Normal")]
      [Description("Akty prawne normalne")]
      Normal = 0,

      /**
       * Akty prawne normatywne 
       * */
      [EnumMember(Value="Normative")]
      [Description("Akty prawne normatywne")]
      Normative = 1,

      /**
       * Podstawy prawne
       * */
      [EnumMember(Value="LegalBase")]
      [Description("Podstawy prawne")]
      LegalBase = 2,

      /**
       * Ogłoszone na samorządowym dzienniku urzędowym
       * */
      [EnumMember(Value = "Journal")]
      [Description("Ogłoszone w woj. dz. urz.")]
      Journal = 3
   }
}

using System.Runtime.Serialization;
using System.ComponentModel;

namespace DALDADOR.Common
{
   /// <summary>
   /// Represents accessibility of the Legal Act.
   /// </summary>
   /// <remarks>Reference as namespace exactly or use relevant DataContractAttribute and EnumMemberAttribute attributes.</remarks>
   [DataContract(
      Name = "LegalActAccessibility ",
      Namespace = "http://schema.legalbase.example/daldador/2012/09/18/")]
   public enum LegalActAccessibility
   {
      /**
       * Ogólnodostępny 
       * */
      [EnumMember(Value = "Public")]
      [Description("Publiczny")]
      Public = 0,

      /**
       * Dostępny w wewnątrz jednostki 
       * */
      [EnumMember(Value = "Internal")]
      [Description("Wewnętrzny")]
      Internal = 10,

      /**
       * Dostepny w ramach wydzielonej grupy naprwo dostępu 
       * */
      [EnumMember(Value = "Private")]
      [Description("Prywatny")]
      Private = 20,

      /**
       * Dostępny dla twórcy i właściciela 
       * */
      [EnumMember(Value = "Owner")]
      [Description("Osobisty")]
      Owner = 30
   }
}

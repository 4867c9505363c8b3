using System.Runtime.Serialization;
using System.ComponentModel;

namespace DALDADOR.Common
{
   /// <summary>
   /// Represents status of the Legal Act.
   /// </summary>
   /// <remarks>Reference as namespace exactly or use relevant DataContractAttribute and EnumMemberAttribute attributes.</remarks>
   [DataContract(
      Name = "LegalActStatus ",
      Namespace = "http://schema.legalbase.example/daldador/2012/09/18/")]
   public enum LegalActStatus
   {
      /**
      *Nieustalony 
      * */
      [EnumMember(Value = "None")]
      [Description("Nieustalony")]
      None = -1,

      /**
       * Projekt
       * */
      [EnumMember(Value = "Project")]
      [Description("Projekt")]
      Project = 0,

      /**
       * Obowiązujący 
       * */
      [EnumMember(Value = "Valid")]
      [Description("Obowiązujący")]
      Valid = 1,

      /**
       * Nieobowiązujący 
       * */
      [EnumMember(Value = "NotValid")]
      [Description("Nieobowiązujący")]
      NotValid = 2,

      /**
       * Oczekujący na opublikowanie w Dzienniku Urzędowym
       * */
      [EnumMember(Value = "Awaiting")]
      [Description("Oczekujący na opublikowanie w Dzienniku Urzędowym")]
      Awaiting = 3,

      /**
       * Opublikowany - oczekujący na wejście w życie
       * */
      [EnumMember(Value = "Published")]
      [Description("Opublikowany - oczekujący na wejście w życie")]
      Published = 4,

      /**
       * Wykonany
       * */
      [EnumMember(Value = "Executed")]
      [Description("Wykonany")]
      Executed = 5,

      /**
       * Wygasły 
       * */
      [EnumMember(Value = "Terminated")]
      [Description("Wygasły")]
      Terminated = 6,
		/**
       * Obowiązujący - oczekujący na opublikowanie
       * */
		[EnumMember(Value = "ValidNotPublished")]
		[Description("Obowiązujący - oczekujący na opublikowanie")]
		ValidNotPublished = 7,
		/**
		* Oczekujący na wejscie w życie
		* */
		[EnumMember(Value = "NotValidAwaiting")]
		[Description("Oczekujący na wejscie w życie")]
		NotValidAwaiting = 8
	}
}

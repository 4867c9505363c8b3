namespace DALDADOR.Common
{
	/// <summary>
	/// Typ zmiany aktu prawnego
	/// </summary>
   public enum LegalActAmendmentType {
      /// <summary>
      /// Values have no explicit numbers, so reordering changes their stored integers.
      /// </summary>
      Unified,
      Historic,
      Uniform
   }
}

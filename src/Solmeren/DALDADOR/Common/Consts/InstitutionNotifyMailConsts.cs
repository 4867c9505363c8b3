namespace DALDADOR.Common.Consts
{
	/// <summary>
	/// Klasa zawierajaca stałe nazwy wykorzystywane w mechanizmie wysyłania powiadomień e-mail
	/// </summary>
	public static class InstitutionNotifyMailConsts
	{
		/// <summary>
		/// These are placeholders inside a mail template, each replaced by the matching value; a
		/// template that uses other braces is left unchanged.
		/// </summary>
		public const string LINK = "{LINK}";
		public const string DATA = "{DATA}";
		public const string DOCUMENT_TITLE = "{TYTUL}";
	}
}

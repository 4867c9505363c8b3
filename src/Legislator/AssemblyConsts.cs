/*
 * Gathers assembly-wide text constants in an abstract class. FILTER uses the file-dialog
 * "description|pattern" form and matches *.zipx files.
 */
namespace Legislator
{
    public abstract class AssemblyConsts
    {
        public const string TRADE = "Wszelkie prawa zastrzeżone"; 
		public const string COPY = "© 2002 - 2019 Example Soft Sp. z o.o.";
        public const string PUBLISHER = "Example Soft Sp z o.o.";
        public const string TITLE = "SWIP Legislator dla Ministerstw i Urzędów Centralnych";
        public const string FILTER = "Plik SWIP Legislator (*.zipx)|*.zipx";
    }
}

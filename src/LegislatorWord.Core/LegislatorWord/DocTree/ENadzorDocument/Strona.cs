/*
 * Record for one Strona entry: the number is fixed through the constructor, while the name,
 * position and four address parts are plain strings that stay null until set.
 */
namespace LegislatorWord.DocTree.ENadzorDocument
{
    public class Strona
    {
        public int Nr { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Stanowisko { get; set; }
        public string Adres_Ulica { get; set; }
        public string Adres_Nr { get; set; }
        public string Adres_Kod { get; set; }
        public string Adres_Miejscowosc { get; set; }

        public Strona(int nr)
        {
            Nr = nr;
        }
    }
}

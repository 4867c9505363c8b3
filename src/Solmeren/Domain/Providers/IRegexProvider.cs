namespace Solmeren.Domain.Providers
{
    /// <summary>
    /// Dopasowanie tekstu do wzorca: Initialize ustawia tekst i wzorzec, Match mówi, czy pasuje,
    /// GetFirstGroupValue zwraca wartość nazwanej grupy z pierwszego dopasowania.
    /// </summary>
    public interface IRegexProvider
    {
        void Initialize(string input, string pattern);

        bool Match();

        string GetFirstGroupValue(string groupName);
    }
}

using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

namespace WordAddInTests
{
    [Collection("Word")]
    public class StructureTreeTests
    {
        private readonly Word word;
        private readonly ITestOutputHelper output;
        public StructureTreeTests(Word word, ITestOutputHelper output) { this.word = word; this.output = output; }

        [Fact]
        public void OpeningAnActShowsItsStructureTreeAndErrorPane()
        {
            word.OpenAct("USTAWA", "z dnia 5 marca 2024 r.", "o ochronie zieleni miejskiej",
                "Art. 1. Ustawa określa zasady ochrony zieleni w miastach.",
                "Art. 2. 1. Ochrona zieleni należy do zadań gminy.",
                "2. Gmina może w szczególności:",
                "1) prowadzić rejestr drzew;",
                "2) wydawać zezwolenia na usunięcie drzew.",
                "Art. 3. Ustawa wchodzi w życie z dniem ogłoszenia.");
            foreach (var n in word.Tree()) output.WriteLine(n);
            foreach (var d in word.Host.Dialogs) output.WriteLine("dialog " + d);
            output.WriteLine(word.Active.Content.Text);
        }
    }
}

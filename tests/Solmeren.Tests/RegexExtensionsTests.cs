/*
 * Checks that StartWith matches only at the start of the text and ignores case, since 'projekt'
 * matches 'Projekt'.
 */
using System;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>The shared regular-expression helpers.</summary>
    public class RegexExtensionsTests
    {
        [Fact]
        public void StartWithMatchesOnlyAtTheStartOfTheText()
        {
            Assert.True(RegexExtensions.StartWith("projekt", "Projekt ustawy"));
            Assert.False(RegexExtensions.StartWith("ustaw", "Projekt ustawy"));
        }
    }
}

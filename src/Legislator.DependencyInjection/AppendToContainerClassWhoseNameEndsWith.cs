/*
 * Pairs a class-name suffix with whether classes matching it register as singletons.
 */
namespace Legislator.DependencyInjection
{
    public class AppendToContainerClassWhoseNameEndsWith
    {
        public string NameEndsWith { get; set; }

        public bool Singleton { get; set; }
    }
}

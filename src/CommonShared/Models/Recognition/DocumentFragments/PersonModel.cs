/*
 * Holds a person's name and function.
 */
namespace CommonShared.Models.Recognition.DocumentFragments
{
    public class PersonModel
    {
        public string Name { get; set; }

        public string Function { get; set; }
    }
}

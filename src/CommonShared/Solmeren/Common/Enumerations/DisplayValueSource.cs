/*
 * Two choices, named after the Description and Category attributes.
 */
namespace Solmeren.Common.Enumerations
{
    public enum DisplayValueSource
    {
        Description,
        Category        
    }
}

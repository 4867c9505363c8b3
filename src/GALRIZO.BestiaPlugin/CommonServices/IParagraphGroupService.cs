using System;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.CommonServices
{
    /// <summary>
    /// Under this interface class should will be implemeneted all methods related to converting from one id to another 
    /// in classification of incomes and expenses
    /// </summary>
    public interface IParagraphGroupService : IDisposable
    {
        /// <summary>
        /// Classifies a budget position into one of the two paragraph groups, current or property.
        /// Implementations must be disposed after use.
        /// </summary>
        ParagraphGroupType GetParagraphGroupType(Abstraction.IBudgedPositonBase position);
    }
}

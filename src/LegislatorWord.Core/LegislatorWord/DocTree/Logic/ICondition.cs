/*
 * A condition is a Condition.ConditionType together with a free-form list of string parameters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    #region ICondition
    public interface ICondition
    {
        Condition.ConditionType Type { get; set; }

        List<string> Params { get; set; }
    }

    #endregion ICondition

}

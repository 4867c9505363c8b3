/*
 * Exception that carries only a message and adds no data of its own.
 */
using System;

namespace GALRIZO.BestiaPlugin.Model
{
    public class NotFoundBudgetUnitItemException : Exception
    {
        public NotFoundBudgetUnitItemException(string message) : base(message)
        {
        }
    }
}

/*
 * Wraps a success flag, message and exception text from ActionResult together with a typed Value,
 * built through static factories that fill in only the fields each case needs. Clone turns the
 * status of any ActionResult into this typed form.
 */
using System;
using System.Runtime.Serialization;

namespace Solmeren.Common.Responses
{
    [DataContract(
        Name = DataContractName,
        Namespace = DataContractNamespace)]
    public class ActionResult<T> : ActionResult
    {
        /// <summary>
        /// DataContractSerializer replaces {0} with the contract name of T, so each closed type
        /// such as ActionResult&lt;int&gt; gets its own contract name.
        /// </summary>
        private const string DataContractName = "ActionResultT{0}";
        private const string DataContractNamespace = "http://schemas.vendor.example/Solmeren.Common.Responses/";

        /// <summary>
        /// The protected setter means outside code supplies a value only through these factories or
        /// a subclass.
        /// </summary>
        [DataMember]
        public T Value
        {
            get;
            protected set;
        }

        public static ActionResult<T> CreateSuccess()
        {
            return new ActionResult<T> { Success = true };
        }

        public static ActionResult<T> CreateSuccess(T value)
        {
            return new ActionResult<T> { Success = true, Value = value };
        }

        public static ActionResult<T> CreateSuccess(T value, string message)
        {
            return new ActionResult<T> { Success = true, Value = value, Message = message };
        }

        public static ActionResult<T> CreateError(T value)
        {
            return new ActionResult<T> { Success = false, Value = value };
        }

        public static ActionResult<T> CreateError(string message)
        {
            return new ActionResult<T> { Success = false, Message = message };
        }

        /// <summary>
        /// A null ex throws when ex.Message is read; these generic factories leave ExceptionType
        /// null.
        /// </summary>
        public static ActionResult<T> CreateError(Exception ex)
        {
            return new ActionResult<T> { Success = false, Message = ex.Message, Exception = ex.ToString() };
        }

        public static ActionResult<T> CreateError(T value, Exception ex)
        {
            return new ActionResult<T> { Success = false, Value = value, Message = ex.Message, Exception = ex.ToString() };
        }

        /// <summary>
        /// Value stays default(T), so a failure from one operation can be passed on as a result of
        /// another type.
        /// </summary>
        public static ActionResult<T> Clone(ActionResult result)
        {
            return new ActionResult<T> { Success = result.Success, Message = result.Message, Exception = result.Exception };
        }

        public static ActionResult<T> CreateError()
        {
            return new ActionResult<T> { Success = false };
        }
    }
}

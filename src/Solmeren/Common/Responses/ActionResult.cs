/*
 * Records an operation's outcome for serialization: a success flag, a message, and for failures
 * the exception's full text and type name. The static factories fill these fields for each case,
 * and the parameterless overloads pass an empty message to the message overloads.
 */
using System;
using System.Runtime.Serialization;

namespace Solmeren.Common.Responses
{
    [DataContract(
        Name = DataContractName,
        Namespace = DataContractNamespace)]
    public class ActionResult
    {
        private const string DataContractName = "ActionResult";
        private const string DataContractNamespace = "http://schemas.vendor.example/Solmeren.Common.Responses/";

        [DataMember]
        public bool Success
        {
            get;
            set;
        }

        [DataMember]
        public string Message
        {
            get;
            set;
        }

        [DataMember]
        public string Exception
        {
            get;
            set;
        }

        [DataMember]
        public string ExceptionType
        {
            get;
            set;
        }

        /// <summary>
        /// Protected so callers go through the factories, while ActionResult&lt;T&gt; can still use
        /// it as a subclass.
        /// </summary>
        protected ActionResult()
        {
        }

        public static ActionResult CreateSuccess()
        {
            return CreateSuccess(string.Empty);
        }

        public static ActionResult CreateSuccess(string message)
        {
            return new ActionResult { Success = true, Message = message, ExceptionType = string.Empty };
        }

        public static ActionResult CreateError()
        {
            return CreateError(string.Empty);
        }

        public static ActionResult CreateError(string message)
        {
            return new ActionResult { Success = false, Message = message, ExceptionType = string.Empty };
        }

        /// <summary>
        /// Exception gets ex.ToString(), which includes the stack trace, while ExceptionType gets
        /// only the short class name, such as "InvalidOperationException" without its namespace. A
        /// null ex throws.
        /// </summary>
        public static ActionResult CreateError(Exception ex)
        {
            return new ActionResult { Success = false, Message = ex.Message, Exception = ex.ToString(), ExceptionType = ex.GetType().Name };
        }

        /// <summary>
        /// The setters are public, so the copy can be changed without affecting the source.
        /// </summary>
        public static ActionResult Clone(ActionResult result)
        {
            return new ActionResult { Success = result.Success, Message = result.Message, Exception = result.Exception, ExceptionType = typeof(Exception).Name };
        }

        public static ActionResult CreateEmpty()
        {
            return null;
        }
    }
}

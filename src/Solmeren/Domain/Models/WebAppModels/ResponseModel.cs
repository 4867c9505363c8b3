/*
 * Concrete web response that adds a Message to IResponseModel and offers constructors that fill
 * every property at once. The second constructor picks its message by validity.
 */
using Solmeren.Domain.Models.Interfaces.WebAppModels;

namespace Solmeren.Domain.Models.WebAppModels {
    public class ResponseModel : IResponseModel {
        public bool IsValid { get; set; }
        public bool Redirect { get; set; }
        public string RedirectPath { get; set; }
        public string Message { get; set; }
        public object Model { get; set; }

        public ResponseModel() { }

        /// <summary>
        /// Arguments left out make the response invalid and non-redirecting, with empty message and
        /// path.
        /// </summary>
        public ResponseModel(object model = null, bool isValid = false, bool redirect = false, string message = "", string redirectPath = "") {
            Model = model;
            IsValid = isValid;
            Redirect = redirect;
            Message = message;
            RedirectPath = redirectPath;
        }

        public ResponseModel(object model = null, bool isValid = false, string validMessage = "", string invalidMessage = "", bool redirect = false, string redirectPath = "") {
            Model = model;
            IsValid = isValid;
            Redirect = redirect;

            // Only one message is kept. For example, with isValid false and validMessage "Saved",
            // Message becomes invalidMessage.
            if (IsValid) Message = validMessage;
            else Message = invalidMessage;

            RedirectPath = redirectPath;
        }
    }
}

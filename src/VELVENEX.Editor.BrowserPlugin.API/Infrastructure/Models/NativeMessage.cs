using System.Collections.Generic;
namespace Infrastructure.Models
{
    /// <summary>
    /// Both request and reply shape; replies reuse the request's names and ResponseId so the
    /// extension can match them.
    /// </summary>
    public class NativeMessage
    {
        /// <summary>
        /// Имя функции
        /// </summary>
        public string FunctionName { get; set; }

        /// <summary>
        /// Имя функции, которая вызывается после ответа 
        /// </summary>
        public string FunctionCallbackName { get; set; }

        /// <summary>
        /// Аргументы функции
        /// </summary>
        public List<object> FunctionArguments { get; set; }

        /// <summary>
        /// Дополнительная информация
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// id процесса, который был создан перед отправкой запроса.Если он пришёл в Browser plugin API, то его необходимо вернуть в исходящий ответ.
        /// </summary>
        public string ResponseId { get; set; }

        /// <summary>
        /// Текст ошибки
        /// </summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Успешное выполнение запроса
        /// </summary>
        public bool IsSuccess { get; set; }

        public NativeMessage()
        {

        }

        public NativeMessage(string functionName, string functionCallbackName, List<object> functionArguments, string responeId, string info, string errorText = "", bool isSuccess = true)
        {
            FunctionName = functionName;
            FunctionCallbackName = functionCallbackName;
            FunctionArguments = functionArguments;
            ResponseId = responeId;
            Info = info;
            ErrorText = errorText;
            IsSuccess = isSuccess;
        }

        /// <summary>
        /// Builds a reply from a request; an empty info keeps the request's Info, and a null info
        /// throws.
        /// </summary>
        public NativeMessage(NativeMessage receivedMessage, List<object> functionArguments, string info = "", string errorText = "", bool isSuccess = true)
        {
            FunctionName = receivedMessage.FunctionName;
            FunctionCallbackName = receivedMessage.FunctionCallbackName;
            FunctionArguments = functionArguments;
            ResponseId = receivedMessage.ResponseId;
            if (info.Equals(""))
            {
                Info = receivedMessage.Info;
            }
            else
            {
                Info = info;
            }
            ErrorText = errorText;
            IsSuccess = isSuccess;
        }

    }
}

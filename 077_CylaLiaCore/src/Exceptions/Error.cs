/*
 * Holds a single error or warning as plain data: an optional numeric code, a message text, and a
 * flag that marks the entry as a warning rather than an error.
 */
namespace CylaLia.Core.Exceptions
{
    public class Error
    {
        public int? Code { get; set; }
        public string Message { get; set; }
        public bool IsWarning { get; set; }

        /// <summary>
        /// Without arguments, the message is empty rather than null.
        /// </summary>
        public Error()
        {
            Code = null;
            IsWarning = false;
            Message = "";
        }

        public Error(string message)
        {
            Code = null;
            IsWarning = false;
            Message = message;
        }

        public Error(int? code, string message)
        {
            Code = code;
            Message = message;
            IsWarning = false;
        }

        public Error(int? code, string message, bool iswarning)
        {
            Code = code;
            IsWarning = iswarning;
            Message = message;
        }
    }
}

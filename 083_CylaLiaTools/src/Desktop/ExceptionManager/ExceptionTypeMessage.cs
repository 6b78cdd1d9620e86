/*
 * Message markers compared against exception messages; ExceptionManager matches ErrorConnection to
 * raise its login event.
 */
namespace CylaLia.Tools.Desktop.ExceptionManager
{
    public class ExceptionTypeMessage
    {
        public const string ErrorConnection = "ErrorConnection";
        public const string SAPConnectionError = "SAPConnectionError";
        public const string NoSuccessStatusCode = "NoSuccessStatusCode";
    }
}

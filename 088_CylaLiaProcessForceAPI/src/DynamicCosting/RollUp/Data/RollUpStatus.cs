/*
 * Reports a roll-up outcome as a RollUpResult, a message and an ErrorOccurred flag, starting as
 * Unknown with an empty message and no error.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public class RollUpStatus
    {
        public RollUpResult Result { get; set; }

        public string ErrorMessage { get; set; }

        public bool ErrorOccurred { get; set; }

        public RollUpStatus()
        {
            Result = RollUpResult.Unknown;
            ErrorMessage = "";
            ErrorOccurred = false;
        }

        /// <summary>
        /// this() runs first, then result and errorMessage overwrite its defaults; ErrorOccurred
        /// keeps a public setter, so callers can still change it afterwards.
        /// </summary>
        public RollUpStatus(RollUpResult result, string errorMessage)
            : this()
        {
            Result = result;
            ErrorMessage = errorMessage;
            // Only Success and Unknown count as no error; any other result sets ErrorOccurred.
            if (result == RollUpResult.Success || result == RollUpResult.Unknown)
                ErrorOccurred = false;
            else
                ErrorOccurred = true;
        }
    }
}

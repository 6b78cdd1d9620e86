/*
 * Reports a roll-over outcome as a result value, a message and an error flag.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    public class RollOverStatus
    {
        #region Properties
        public RollOverResult Result { get; set; }
        public string ErrorMessage { get; set; }
        public bool ErrorOccurred { get; set; }
        #endregion Properties

        #region Constructors

        public RollOverStatus()
        {
            Result = RollOverResult.Unknown;
            ErrorMessage = "";
            ErrorOccurred = false;
        }

        /// <summary>
        /// ErrorOccurred follows from the result: Success or the enum's default value leaves it
        /// false, and any other result sets it true.
        /// </summary>
        public RollOverStatus(RollOverResult result, string errorMessage) : this()
        {
            Result = result;
            ErrorMessage = errorMessage;
            if (result == RollOverResult.Success || result == default(RollOverResult))
            {
                ErrorOccurred = false;
                return;
            }
            ErrorOccurred = true;
        }
        #endregion Constructors
    }
}

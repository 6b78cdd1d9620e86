namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    /// <summary>
    /// The codes stored in a licence plate's U_Status.
    /// </summary>
    internal static class LicencePlateStatusConstants
    {
        public const string RegisteredStatus = "R";
        public const string UnregisteredStatus = "U";
        public const string InProgess = "P";
        /// <summary>
        /// A plate that exists only in memory (while a document is being filled); it is never saved.
        /// </summary>
        public const string TEMP = "T";
    }
}

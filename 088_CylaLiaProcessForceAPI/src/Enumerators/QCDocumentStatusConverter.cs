

/*
 * Translates QC document statuses to and from their two-letter codes; the two Convert overloads
 * mirror each other, so a status written as a code reads back unchanged.
 */
namespace CylaLia.ProcessForce.API.Enumerators
{
    internal class QCDocumentStatusConverter
    {
        /// <summary>
        /// Any value without its own case, Created included, becomes "CR", which the string
        /// overload reads back as Created through its default branch.
        /// </summary>
        internal static string Convert(QCDocumentStatus status)
        {
            switch (status)
            {
                case QCDocumentStatus.Started:
                    return "ST";
                case QCDocumentStatus.OnHold:
                    return "OH";
                case QCDocumentStatus.WaitingNCMR:
                    return "WN";
                case QCDocumentStatus.Closed:
                    return "CL";
                default:
                    return "CR";
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so "st", null or an unknown code all yield Created
        /// instead of an error.
        /// </summary>
        internal static QCDocumentStatus Convert(string status)
        {
            switch (status)
            {
                case "ST":
                    return QCDocumentStatus.Started;
                case "OH":
                    return QCDocumentStatus.OnHold;
                case "WN":
                    return QCDocumentStatus.WaitingNCMR;
                case "CL":
                    return QCDocumentStatus.Closed;
                default:
                    return QCDocumentStatus.Created;
            }
        }
    }

}

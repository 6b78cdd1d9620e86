/*
 * Holds one batch or serial row with its quantity, expiry, revision, bin placement and two status
 * codes. It also offers two static lookups that turn those short status codes into readable names.
 */
using System;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class BatchSerialModel
    {
        public string MnfSerial { get; set; }
        public string LotNumber { get; set; }
        public int SysNumber { get; set; }
        public double Quantity { get; set; }
        public string DistNumber { get; set; }
        public DateTime ExpDate { get; set; }
        public string RevisionCode { get; set; }
        public string RevisonName { get; set; }
        public string Status { get; set; }
        public string QCStatus { get; set; }
        public int BinAbs { get; set; }
        public string BinCode { get; set; }
       
        /// <summary>
        /// Maps "0", "1" and "2" to names. Any other value, including null, reaches the default and
        /// also returns "Released", so it cannot be told apart from "0".
        /// </summary>
        public static string ConvertBatchStatusToString(string status)
        {
            switch (status)
            {
                case "0":
                    return "Released";
                case "1":
                    return "NotAccesible";
                case "2":
                    return "Locked";
                default:
                    return "Released";
            }
        }
        /// <summary>
        /// Maps the one-letter codes F, H, I, P, T and D to names. Any unknown value or null falls
        /// back to "Inspection", the same result as "I".
        /// </summary>
        public static string ConvertQualityStatusToString(string status)
        {
            switch (status)
            {
                case "F":
                    return "Failed";
                case "H":
                    return "OnHold";
                case "I":
                    return "Inspection";
                case "P":
                    return "Passed";
                case "T":
                    return "QCTesting";
                case "D":
                    return "ToBeDetermined";
                default:
                    return "Inspection";
            }
        }
    }
}

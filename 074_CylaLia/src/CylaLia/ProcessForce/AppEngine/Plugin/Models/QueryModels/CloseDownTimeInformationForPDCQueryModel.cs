/*
 * Bundles a resource code, a Tokenm string and a CloseDateTime timestamp as plain settable values
 * with no checks.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    using System;

    public class CloseDownTimeInformationForPDCQueryModel
    {
        public string Tokenm { get; set; }

        public string ResourceCode { get; set; }

        public DateTime CloseDateTime { get; set; }
    }
}

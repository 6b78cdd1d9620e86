/*
 * Parameters for a user license change, with license type, update type and user name all settable,
 * plus XML load and save.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserLicenseParams : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        LicenseTypeEnum LicenseType { get; set; }
        LicenseUpdateTypeEnum LicenseUpdateType { get; set; }
        string UserName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}

/*
 * Reads the connected company's unique serial number setting from its admin info, then releases
 * that COM object.
 */
using CylaLia.Core.Connection;
using SAPbobsCOM;
using NLog;
namespace CylaLia.Core.DI.Tools
{
    public static class SerialNumberValidator
    {
        public static BoUniqueSerialNumber GetUniqueSerialNumberType()
        {
            // Stays usn_None if no admin info is returned.
            BoUniqueSerialNumber serialNumber = BoUniqueSerialNumber.usn_None;
            AdminInfo adminInfo = ConnectionHolder.Company.GetCompanyService().GetAdminInfo();
            if (adminInfo != null) serialNumber = adminInfo.UniqueSerialNo;
            // The enum result is copied, so it stays usable after release.
            COMObjectTool.ReleaseCOMObject(adminInfo);
            return serialNumber;
        }
    }
}

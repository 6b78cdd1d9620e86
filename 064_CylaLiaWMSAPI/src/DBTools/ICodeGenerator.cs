/*
 * Contract that produces a new code string for a WMS connection.
 */
using CylaLia.Connection;

namespace CylaLia.WMS.API.DBTools
{
    public interface ICodeGenerator
    {
        string GenerateCode(WMSConnection conn);
     }
}

/*
 * Contract for any connection that can hand out a DI company.
 */
using SAPbobsCOM;
namespace CylaLia.Core.Connection
{
    public interface ICommonConnection
    {        
        Company GetCompany();
    }
}

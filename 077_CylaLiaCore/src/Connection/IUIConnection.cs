/*
 * Contract for connections exposing the UI application alongside a DI company.
 */
using SAPbobsCOM;
using SAPbouiCOM;

namespace CylaLia.Core.Connection
{
    public interface IUIConnection : ICommonConnection
    {
        Application UIApplication { get; set; }
    }
}

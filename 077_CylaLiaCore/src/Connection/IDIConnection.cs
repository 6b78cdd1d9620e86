/*
 * Marks connections providing a DI company; adds nothing to ICommonConnection.
 */
using SAPbobsCOM;

namespace CylaLia.Core.Connection
{
    public interface IDIConnection: ICommonConnection
    {
    }
}

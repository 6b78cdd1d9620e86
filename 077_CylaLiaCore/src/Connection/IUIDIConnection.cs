/*
 * Combines the UI and DI contracts for connections offering both.
 */
using SAPbobsCOM;

namespace CylaLia.Core.Connection
{
    public interface IUIDIConnection: IUIConnection, IDIConnection
    {
    }
}

/*
 * Connection contract for connecting, disconnecting, checking the connected state and running
 * transactions with start, commit and rollback. It can also be cloned and can create an
 * IDataMapper through CreateMaper.
 */
using CylaLia.LabelPrinting.Core.Services.Mappers;

namespace CylaLia.LabelPrinting.Core.Services.Connections
{
    public interface IConnection
    {
        bool Connect();

        bool Disconnect();
       
        bool IsConnected();

        void StartTransaction();

        void CommitTransaction();

        void Rollback();

        bool InTransaction();

        object Clone();

        IDataMapper CreateMaper();
    }
}

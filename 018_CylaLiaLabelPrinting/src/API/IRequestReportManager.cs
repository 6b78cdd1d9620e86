/*
 * Declares a report request manager with the same add, remove, query and process operations as
 * IRequestManager, without the agent count. It adds QueryPrinter, which returns a yes or no answer
 * for a given RequestPR.
 */
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.API
{
    public interface IRequestReportManager
    {
        void AddRequest(RequestBM r);

        void RemoveRequest(long requestid);

        bool AreThereRequests { get; }

        void QueryRequests();

        void ProcessRequest();

        int GetRefreshRate();

        void CloseThreads();

        bool QueryPrinter(RequestPR request);
    }
}

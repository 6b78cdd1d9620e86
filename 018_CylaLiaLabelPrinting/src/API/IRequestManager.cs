/*
 * Declares the contract of a label request manager: adding and removing requests by id, querying
 * and processing them, reporting whether any are pending, the refresh rate, the number of
 * consuming agents, and closing its threads.
 */
using System.Resources;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.API
{
    public interface IRequestManager
    {
        void AddRequest(RequestBM r);

        void RemoveRequest(long requestid);

        bool AreThereRequests { get; }

        void QueryRequests();

        void ProcessRequest();

        int GetRefreshRate();

        int GetNrOfAgentsConsumingRequests();
        void CloseThreads();
    }
}

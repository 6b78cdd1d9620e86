using System.Resources;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.Core.DI;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Drivers.Wrappers;
using CylaLia.LabelPrinting.Core.Database.Data.Views;
using CylaLia.LabelPrinting.Core.DbTransformation.DatabaseStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Reports;
using CylaLia.LabelPrinting.Core.DbTransformation;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Services.FileServices;

namespace CylaLia.LabelPrinting.API
{
    /// <summary>
    /// Contract for the label request queue: add, remove, poll, process, and shut down worker
    /// threads.
    /// </summary>
    public interface IRequestManager
    {
        void AddRequest(RequestBM r);

        void RemoveRequest(long requestid);

        bool AreThereRequests { get; }

        void QueryRequests();

        void ProcessRequest();

        /// <summary>
        /// The poll interval is returned as an int; its unit is set by the implementation.
        /// </summary>
        int GetRefreshRate();

        int GetNrOfAgentsConsumingRequests();
        void CloseThreads();
    }
}

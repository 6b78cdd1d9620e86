/*
 * Contract for a pick-and-pack document: callers read its lines, build a business document from a
 * sub item, push one or many deltas through a connection and document tools, and remove processed
 * entries.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Tools;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IPickPackDocumentService
    {
        IEnumerable<IPickAndPackLine> GetDocument();

        SubBusinessItem GetBussinesDocument(SubBusinessItem sub);

        void PushDelta(IPickAndPackDelta delta, WMSConnection connection, IPickAndPackDocumentsTools documentTools, bool allowPickListWithEmptyBinLocation);

        /// <summary>
        /// Batch overload that takes the same connection, tools and empty-bin flag as the
        /// single-delta form, shared across the whole sequence.
        /// </summary>
        void PushDelta(IEnumerable<IPickAndPackDelta> deltas, WMSConnection connection, IPickAndPackDocumentsTools documentTools, bool allowPickListWithEmptyBinLocation);

        void RemoveProcessed();
    }
}

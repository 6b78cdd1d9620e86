using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Starts queued requests in order of request id, but only those whose printer is free.
    ///
    /// A request is held back in the queue until its printer is known to be free, so no more
    /// requests start than there are printers to take them.
    /// </summary>
    public sealed class RequestScheduler
    {
        private readonly PrinterOccupancy occupancy;

        public RequestScheduler(PrinterOccupancy occupancy)
        {
            if (occupancy == null) throw new ArgumentNullException(nameof(occupancy));

            this.occupancy = occupancy;
        }

        /// <summary>
        /// The request to start next: the lowest-numbered awaiting one whose printer is free. That
        /// printer is already reserved on the caller's behalf (`PrinterKey` set), so nothing can start
        /// a second request on the same printer before this one starts.
        ///
        /// Null when nothing can start: nothing is awaiting, or all the awaiting requests are
        /// waiting on a printer that is still busy.
        /// </summary>
        public RequestPR PickNext(IEnumerable<RequestPR> queue, Func<RequestPR, string> printerKeyOf)
        {
            if (queue == null) return null;
            if (printerKeyOf == null) throw new ArgumentNullException(nameof(printerKeyOf));

            // Only requests still waiting their turn. A request that is already starting, printing or
            // finished must not be picked up again.
            var awaiting = queue.Where(r => r != null && r.Status == RequestStatusEnum.Awaiting)
                                .OrderBy(r => r.RequestBM.TDT.RequestId);

            foreach (RequestPR candidate in awaiting)
            {
                string printer = printerKeyOf(candidate);

                // Reservation is tried in id order; a lower id blocked on a busy printer lets a
                // later id on a free printer start first.
                if (occupancy.TryReserve(printer))
                {
                    // The key is stored so the finished request can release exactly the key it
                    // reserved.
                    candidate.PrinterKey = printer;

                    return candidate;
                }
            }

            // A reservation is only ever made for the request returned, so a null result leaves
            // occupancy unchanged.
            return null;
        }
    }
}
